using System.Security;
using System.Security.Cryptography;
using System.Text;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Extensions;

namespace WinClient.Infrastructure.Services;

/// <summary>
/// Uses DPAPI in LocalMachine scope, so any account on this machine can decrypt, but other machines
/// cannot. Changing the entropy makes stored values unreadable.
/// </summary>
public class CryptoProvider : ICryptoProvider
{
    private readonly Encoding encoding = Encoding.UTF8;
    private readonly byte[] entropy = Encoding.UTF8.GetBytes("ENTROPY_PLACEHOLDER");
    private readonly DataProtectionScope protectionScope = DataProtectionScope.LocalMachine;

    /// <inheritdoc cref="ICryptoProvider.Encrypt(SecureString)" />
    public string Encrypt(SecureString secureString)
    {
        string plainString = secureString.ToPlainString();
        return Convert.ToBase64String(
            ProtectedData.Protect(encoding.GetBytes(plainString), entropy, protectionScope));
    }

    /// <inheritdoc cref="ICryptoProvider.Decrypt(string)" />
    public SecureString Decrypt(string base64Hash)
    {
        // Throws FormatException for invalid base64 and CryptographicException for data from
        // another machine or protected with different entropy.
        byte[] bytes = ProtectedData.Unprotect(
            Convert.FromBase64String(base64Hash),
            entropy,
            protectionScope);
        return encoding.GetString(bytes).ToSecureString();
    }
}
