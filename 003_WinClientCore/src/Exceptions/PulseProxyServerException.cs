/*
 * Exception with a fixed message, raised when the proxy server cannot be set.
 */
namespace WinClient.Core.Exceptions;

public class PulseProxyServerException : Exception
{
    public PulseProxyServerException() : base("Proxy Server could not be set.") {}
}
