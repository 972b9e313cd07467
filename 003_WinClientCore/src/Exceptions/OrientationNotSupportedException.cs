/*
 * Thrown for a display Orientation value with no handling; the message quotes that value.
 */
using WinClient.Domain.Enums;

namespace WinClient.Core.Exceptions;

public class OrientationNotSupportedException : Exception
{
    public OrientationNotSupportedException(Orientation orientation) : base($"Display orientation \"{orientation}\" is not implemented.") {}
}
