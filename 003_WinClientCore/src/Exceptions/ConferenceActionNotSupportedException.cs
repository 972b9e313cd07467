/*
 * Signals an action with no implementation. Separate overloads keep participant and meeting
 * actions apart, and the message names which kind it was.
 */
using WinClient.Domain.Enums;

namespace WinClient.Core.Exceptions;

public class ConferenceActionNotSupportedException : NotSupportedException
{
    public ConferenceActionNotSupportedException(ParticipantAction action) : base($"Participant action \"{action}\" is not implemented.") {}
    
    public ConferenceActionNotSupportedException(MeetingAction action) : base($"Meeting action \"{action}\" is not implemented.") {}
}
