/*
 * Converts between a SecureString and a string form; the Decrypt parameter name marks that string
 * as Base64.
 */
using System.Security;

namespace WinClient.Core.Contracts.Services;

public interface ICryptoProvider
{
    string Encrypt(SecureString secureString);

    SecureString Decrypt(string base64Hash);
}
