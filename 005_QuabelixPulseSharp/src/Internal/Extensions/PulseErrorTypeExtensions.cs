/*
 * Turns a native error value into text. pulse_strerror returns a pointer, and the ASCII branch of
 * the pointer-to-string extension reads it.
 */
using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.NativeMethods;
using Quabelix.PulseSharp.Api.Domain.Enums;
using System.Text;

namespace Quabelix.PulseSharp.Internal.Extensions
{
    internal static class PulseErrorTypeExtensions
    {
        internal static string ToErrorString(this PulseErrorType error)
        {
            return PulseError.pulse_strerror(error).ToString(Encoding.ASCII);
        }
    }
}
