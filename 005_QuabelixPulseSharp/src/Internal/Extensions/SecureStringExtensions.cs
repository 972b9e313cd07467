/*
 * Converts between SecureString and plain strings. NetworkCredential exposes a SecureString
 * password as a string, and the reverse direction appends characters one at a time.
 */
using System.Net;
using System.Security;

namespace Quabelix.PulseSharp.Internal.Extensions
{
    internal static class SecureStringExtensions
    {
        internal static string ToPlainString(this SecureString secureValue)
        {
            // https://stackoverflow.com/a/818626
            return new NetworkCredential(string.Empty, secureValue).Password;
        }

        internal static SecureString ToSecureString(this string value)
        {
            // https://learn.microsoft.com/en-us/dotnet/api/system.security.securestring.appendchar
            SecureString secureValue = new();
            foreach (char c in value)
            {
                secureValue.AppendChar(c);
            }
            // Sealed so receivers cannot append to or alter the value; an empty input yields an
            // empty sealed instance.
            secureValue.MakeReadOnly();

            return secureValue;
        }
    }
}
