/*
 * Stores secrets in two ways: one user name with an encrypted password kept in the settings store,
 * and keyed secrets kept in a secure settings repository. Saving encrypts the SecureString with
 * the crypto provider and writes the resulting string through a repository run by RunInScopeAsync,
 * then saves changes. Reading decrypts the stored string back. After saving, the settings-store
 * path also calls RefreshSettings, while Retrieve reads the injected Settings object directly.
 */
using System.Security;

using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Domain.Entities;

namespace WinClient.Presentation.Services;

public class CredentialStore : ICredentialStore
{
    #region Fields

    /// <summary>
    /// Retrieve reads this directly, but writes go through the settings repository and never
    /// through this field.
    /// </summary>
    private readonly Settings settings;
    private readonly IServiceProvider serviceProvider;
    private readonly ICryptoProvider cryptoProvider;

    #endregion Fields

    public CredentialStore(Settings settings, IServiceProvider serviceProvider, ICryptoProvider cryptoProvider)
    {
        this.settings = settings;
        this.serviceProvider = serviceProvider;
        this.cryptoProvider = cryptoProvider;
    }

    #region Public Methods

    public Task<bool> SaveAsync(CredentialDto credential)
    {
        var passwordHash = cryptoProvider.Encrypt(credential.SecurePassword);
        return StoreCredentialsAsync(credential.UserName, passwordHash);
    }

    public Task<bool> SaveAsync(string key, SecureString secureValue)
    {
        var valueHash = cryptoProvider.Encrypt(secureValue);
        return StoreSecureCredentialsAsync(key, valueHash);
    }

    /// <summary>
    /// Clears the stored user name and password hash by writing empty strings, which makes Retrieve
    /// return null afterwards.
    /// </summary>
    public Task<bool> RemoveAsync(string credentialName)
    {
        return StoreCredentialsAsync(String.Empty, String.Empty);
    }

    public CredentialDto? Retrieve()
    {
        // Both values must hold non-whitespace text; a cleared or half-written pair yields null
        // rather than a credential.
        if (!StringExtensions.IsNullOrEmptyOrWhiteSpace(settings.UserName)
            && !StringExtensions.IsNullOrEmptyOrWhiteSpace(settings.PasswordHash))
        {
            var password = cryptoProvider.Decrypt(settings.PasswordHash);
            return new CredentialDto(settings.UserName, password);
        }

        return default;
    }

    public async Task<SecureString?> RetrieveAsync(string key)
    {
        var secureSetting = await serviceProvider.RunInScopeAsync<ISecureSettingsRepository, SecureSetting?>(async secureSettingsRepo =>
        {
            return await secureSettingsRepo.GetByKeyAsync(key).ConfigureAwait(false);
        }).ConfigureAwait(false);

        // A missing key gives null; otherwise the stored encrypted value is decrypted back to a
        // SecureString.
        if (secureSetting is not null)
        {
            return cryptoProvider.Decrypt(secureSetting.Value);
        }

        return default;
    }

    #endregion Public Methods

    #region Private Methods

    private Task<bool> StoreCredentialsAsync(string userName, string passwordHash)
    {
        return UpdateSettingsAsync(new UpdateSettingsDto()
        {
            UserName = userName,
            PasswordHash = passwordHash
        });
    }

    private Task<bool> StoreSecureCredentialsAsync(string key, string valueHash)
    {
        return UpdateSecureSettingsAsync(new UpdateSecureSettingsDto()
        {
            Key = key,
            ValueHash = valueHash
        });
    }

    #endregion Private Methods

    private Task<bool> UpdateSettingsAsync(UpdateSettingsDto settingsDto)
    {
        return serviceProvider.RunInScopeAsync<ISettingsRepository, bool>(async settingsRepo =>
        {
            await settingsRepo.UpdateSettingsAsync(settingsDto).ConfigureAwait(false);

            // RefreshSettings runs after the save whatever its outcome; the returned flag comes
            // only from SaveChangesAsync.
            var updated = await settingsRepo.SaveChangesAsync().ConfigureAwait(false);

            settingsRepo.RefreshSettings();

            return updated;
        });
    }

    private Task<bool> UpdateSecureSettingsAsync(UpdateSecureSettingsDto secureSettingsDto)
    {
        return serviceProvider.RunInScopeAsync<ISecureSettingsRepository, bool>(async secureSettingsRepo =>
        {
            await secureSettingsRepo.UpdateSecureSettingsAsync(secureSettingsDto).ConfigureAwait(false);

            // Unlike UpdateSettingsAsync, no refresh step follows the save here.
            return await secureSettingsRepo.SaveChangesAsync().ConfigureAwait(false);
        });
    }
}
