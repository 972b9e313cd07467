/*
 * NotImplementedException subtype that names the window Type with no implementation.
 */
namespace WinClient.Core.Exceptions;

public class WindowNotImplementedException : NotImplementedException
{
    public WindowNotImplementedException(Type windowType) : base($"Window with type \"{windowType}\" is not implemented.") {}
}
