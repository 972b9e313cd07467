/*
 * Stores and looks up credentials in the Windows PasswordVault under one fixed resource name,
 * matching entries by user name. Each lookup lists every credential of that resource and picks the
 * single match.
 */
using Windows.Security.Credentials;

using WinClient.Core.Contracts.Identity;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;

namespace WinClient.Presentation.Services;

public class VaultStore : IVaultStore
{
    /// <remarks>
    ///     This service is not thread-safe because the PasswordVault API is not thread-safe.
    /// </remarks>
    private readonly PasswordVault vault = new();

    private readonly string resourceName = "Quabelix";

    public CredentialDto Retrieve(string credentialName)
    {
        // SingleOrDefault throws if two stored credentials share the user name. With no match,
        // this method returns null.
        var matchedCredential = GetCredentialsFromLocker().SingleOrDefault(c => c.UserName == credentialName);

        // Load the password only when we are sure of its existence
        matchedCredential?.RetrievePassword();

        return matchedCredential is not null
            ? new(matchedCredential.UserName, matchedCredential.Password.ToSecureString())
            : null;
    }

    public Task SaveAsync(CredentialDto credential)
    {
        // The password is converted to plain text only to hand it to the vault.
        vault.Add(new(resourceName, credential.UserName, credential.SecurePassword.ToPlainString()));

        return Task.CompletedTask;
    }

    public Task RemoveAsync(string credentialName)
    {
        var matchedCredential = GetCredentialsFromLocker().SingleOrDefault(c => c.UserName == credentialName);

        if (matchedCredential is not null)
        {
            vault.Remove(matchedCredential);
        }

        return Task.CompletedTask;
    }

    private IReadOnlyList<PasswordCredential> GetCredentialsFromLocker()
    {
        try
        {
            // Any failure of the lookup yields an empty list, so Retrieve returns null and
            // RemoveAsync does nothing.
            return vault.FindAllByResource(resourceName);
        }
        catch
        {
            return [];
        }
    }
}
