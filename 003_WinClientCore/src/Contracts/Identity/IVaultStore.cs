using WinClient.Core.DTOs;

namespace WinClient.Core.Contracts.Identity;

/// <summary>
/// The operating system's credential vault, keyed by credential (user) name.
/// </summary>
public interface IVaultStore
{
    /// <summary>
    /// Null when no credential has that name.
    /// </summary>
    CredentialDto Retrieve(string credentialName);

    Task SaveAsync(CredentialDto credential);

    Task RemoveAsync(string credentialName);
}
