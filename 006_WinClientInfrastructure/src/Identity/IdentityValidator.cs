/*
 * Checks whether settings and the credential store hold enough data for a sign-in. IsQualified
 * needs a non-blank alias and host and a stored credential, while IsSSOQualified needs only the
 * alias and host.
 */
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;

namespace WinClient.Infrastructure.Identity;

public class IdentityValidator : IIdentityValidator
{
    private readonly Settings settings;
    private readonly ICredentialStore credentialStore;

    public IdentityValidator(Settings settings, ICredentialStore credentialStore)
    {
        this.settings = settings;
        this.credentialStore = credentialStore;
    }

    public bool IsQualified()
    {
        if (settings.Alias.IsNullOrEmptyOrWhiteSpace() ||
            settings.Host.IsNullOrEmptyOrWhiteSpace())
        {
            return false;
        }

        using CredentialDto? credential = credentialStore.Retrieve();

        // The retrieved credential is only tested for presence and is disposed when the method
        // returns.
        if (credential == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// This is only used for SignInSSO, since no access to password.
    /// </summary>
    public bool IsSSOQualified()
    {
        if (settings.Alias.IsNullOrEmptyOrWhiteSpace() ||
            settings.Host.IsNullOrEmptyOrWhiteSpace())
        {
            return false;
        }

        return true;
    }
}
