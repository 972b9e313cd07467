/*
 * Generates a random 16-character database password and stores it in the password vault under the
 * vault name from the database settings. The password is built from cryptographic random bytes
 * mapped onto a fixed alphabet of letters, digits and symbols.
 */
using System.Security;
using System.Security.Cryptography;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;

namespace WinClient.Infrastructure.Persistence;

public class ApplicationDbPasswordSeeder
{
    private readonly IVaultStore passwordVaultStore;
    private readonly DatabaseSettings databaseSettings;

    public ApplicationDbPasswordSeeder(IVaultStore passwordVaultStore, DatabaseSettings databaseSettings)
    {
        this.databaseSettings = databaseSettings;
        this.passwordVaultStore = passwordVaultStore;
    }

    /// <exception cref="ArgumentException">
    /// Credential has null, empty, or whitespace $password.
    /// </exception>
    /// <exception cref="PlatformNotSupportedException">
    /// Operation not supported on the current platform.
    /// </exception>
    /// <exception cref="SecurityException">
    /// Accessing the requested resource is forbidden.
    /// </exception>
    public Task SeedAsync()
    {
        using var password = GenerateSecurePassword(16);
        // Pairs the configured vault name with the new password. Both the credential and the
        // password are disposed when this method returns.
        using var credentialDto = new CredentialDto(databaseSettings.VaultName, password);

        return passwordVaultStore.SaveAsync(credentialDto);
    }

    private SecureString GenerateSecurePassword(int length)
    {
        const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789!@#$%^&*()_+-=[]{}|;:,.<>?";

        var password = new char[length];
        var randomBytes = new byte[length];

        // The cryptographic generator supplies exactly one random byte per output character.
        using var rng = RandomNumberGenerator.Create();
        rng.GetBytes(randomBytes);

        for (var i = 0; i < password.Length; i++)
        {
            // Each byte is reduced modulo the alphabet length to pick a character. For example,
            // with the 88-character alphabet a byte of 200 gives 200 % 88 = 24, which selects 'Y'.
            password[i] = chars[randomBytes[i] % chars.Length];
        }

        // The result is returned as a SecureString, which the caller disposes.
        return (new string(password)).ToSecureString();
    }
}
