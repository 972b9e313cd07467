using Quabelix.Logging;
using Quabelix.PulseSharp.Api.Domain.Enums;

namespace Quabelix.PulseSharp.Internal.Extensions
{
    /// <summary>
    /// Logging extension methods.
    /// </summary>
    public static class LogExtensions
    {
        /// <summary>
        /// Log messages with category 'Application'.
        /// </summary>
        public static void LogApplication(this ILogger logger, string message, params object[] arguments)
        {
            // The category is put inside the message text, so every log line starts with a tag
            // such as [Application].
            logger.Info($"[{LogCategory.Application}] {message}", arguments);
        }

        /// <summary>
        /// Log error messages with category 'Application'.
        /// </summary>
        public static void LogApplicationFailure(this ILogger logger, string message, params object[] arguments)
        {
            logger.Error($"[{LogCategory.Application}] {message}", arguments);
        }

        /// <summary>
        /// Log messages with category 'Activity'.
        /// </summary>
        public static void LogActivity(this ILogger logger, string message, params object[] arguments)
        {
            logger.Info($"[{LogCategory.Activity}] {message}", arguments);
        }

        /// <summary>
        /// Log messages with category 'Pulse'.
        /// </summary>
        public static void LogPulse(this ILogger logger, string message, params object[] arguments)
        {
            logger.Info($"[{LogCategory.Pulse}] {message}", arguments);
        }
    }
}
