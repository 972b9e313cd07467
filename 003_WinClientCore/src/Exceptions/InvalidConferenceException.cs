/*
 * Wraps the cause of an invalid conference, identified either by numeric id or by its VideoAddress
 * rendered through ToString.
 */
using WinClient.Domain.ValueObjects;

namespace WinClient.Core.Exceptions;

public class InvalidConferenceException : Exception
{
    public InvalidConferenceException(long id, Exception ex) : base($"Conference with id \"{id}\" is invalid.", ex) {}
    
    public InvalidConferenceException(VideoAddress videoAddress, Exception ex) : base($"Conference with address \"{videoAddress}\" is invalid.", ex) {}
}
