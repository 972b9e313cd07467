using System;

namespace Quabelix.PulseSharp.Internal.Extensions
{
    internal static class DateTimeExtensions
    {
        /// <summary>
        /// The input is microseconds since the Unix epoch; one microsecond is 10 ticks, so
        /// 1,000,000 becomes 10,000,000 ticks, which is one second.
        /// </summary>
        internal static DateTime ExtractTimestamp(this ulong timestamp)
        {
            DateTime result = new(1970, 1, 1);
            result = result.AddTicks((long)timestamp * 10);
            // The epoch DateTime has Unspecified kind, so ToLocalTime treats it as UTC and converts
            // it to local time.
            return result.ToLocalTime();
        }
    }
}
