/*
 * ArgumentException subtype that names the Type of the rejected frame.
 */
namespace WinClient.Core.Exceptions;

public class InvalidFrameException : ArgumentException
{
    public InvalidFrameException(Type frameType) : base($"Frame of type \"{frameType}\" is invalid.") {}
}
