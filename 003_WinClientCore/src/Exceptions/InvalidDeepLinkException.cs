/*
 * Wraps a deep-link parse or conversion failure, keeping link text and cause.
 */
namespace WinClient.Core.Exceptions
{
    public class InvalidDeepLinkException : Exception
    {
        public InvalidDeepLinkException(string deepLink, Exception ex) : base($"DeepLink \"{deepLink}\" is invalid.", ex)
        {

        }
    }
}
