using System.Security;
using WinClient.Core.DTOs;

namespace WinClient.Core.Contracts.Identity;

/// <summary>
/// Keeps the sign-in credential and keyed secrets encrypted in the settings store.
/// </summary>
public interface ICredentialStore
{
    Task<bool> SaveAsync(CredentialDto credential);

    Task<bool> SaveAsync(string key, SecureString secureValue);

    Task<bool> RemoveAsync(string credentialName);

    /// <summary>
    /// The stored sign-in credential, or null when none is stored.
    /// </summary>
    CredentialDto? Retrieve();

    /// <summary>
    /// The secret stored under key, or null when there is none.
    /// </summary>
    Task<SecureString?> RetrieveAsync(string key);
}
