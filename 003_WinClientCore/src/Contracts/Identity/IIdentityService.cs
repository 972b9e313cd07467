using WinClient.Core.DTOs;

namespace WinClient.Core.Contracts.Identity;

/// <summary>
/// Registers and unregisters the client with its video address.
/// </summary>
public interface IIdentityService
{
    bool IsRegistered { get; }

    /// <summary>
    /// Signs in with the stored alias, host and credential.
    /// </summary>
    Task<bool> SignInAsync();

    /// <summary>
    /// Signs in with single sign-on for the stored alias and host.
    /// </summary>
    Task<bool> SignInSSOAsync();

    Task<bool> SignInAsync(LoginDto loginInfo);

    Task<bool> SignInSSOAsync(EndpointDto endpoint);

    Task<bool> SignOutAsync(bool rememberMe = true);

    Task StoreLoginEndpointAsync(EndpointDto endpoint);

    Task StoreLoginCredentialAsync(CredentialDto credential);
}
