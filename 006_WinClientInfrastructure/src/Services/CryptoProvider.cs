using System.Security;
using System.Security.Cryptography;
using System.Text;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Extensions;

namespace WinClient.Infrastructure.Services;

/// <summary>
/// Uses DPAPI in CurrentUser scope, so only the account that saved a value can decrypt it, and other
/// accounts and machines cannot. Values saved before in LocalMachine scope still decrypt, since the
/// scope is stored in the protected data. Changing the entropy makes stored values unreadable.
/// </summary>
public class CryptoProvider : ICryptoProvider
{
    private readonly Encoding encoding = Encoding.UTF8;
    private readonly byte[] entropy = Encoding.UTF8.GetBytes("ENTROPY_PLACEHOLDER");
    private readonly DataProtectionScope protectionScope = DataProtectionScope.CurrentUser;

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
        // another account or machine or protected with different entropy.
        byte[] bytes = ProtectedData.Unprotect(
            Convert.FromBase64String(base64Hash),
            entropy,
            protectionScope);
        return encoding.GetString(bytes).ToSecureString();
    }
}
