namespace WinClient.Core.Contracts.Identity;

/// <summary>
/// Tells whether the stored settings suffice to sign in without asking the user.
/// </summary>
public interface IIdentityValidator
{
    /// <summary>
    /// Alias, host and a stored credential are present.
    /// </summary>
    bool IsQualified();

    /// <summary>
    /// Alias and host are present (single sign-on needs no password).
    /// </summary>
    bool IsSSOQualified();
}
