/*
 * Copies a SecureString's contents into a plain managed string through NetworkCredential's
 * Password.
 */
using System.Net;
using System.Security;

namespace WinClient.Core.Extensions;

public static class SecureStringExtensions
{
    public static string ToPlainString(this SecureString secureValue)
    {
        ArgumentNullException.ThrowIfNull(secureValue);

        return new NetworkCredential(string.Empty, secureValue).Password;
    }
}
