/*
 * NotSupportedException subtype that names the unsupported window type by its short Name.
 */
namespace WinClient.Core.Exceptions;

public class WindowNotSupportedException : NotSupportedException
{
    public WindowNotSupportedException(Type windowType) : base($"Window type {windowType.Name} is not supported.") { }
}
