/*
 * Signals a failed participant or meeting action. Both enum overloads pass the action's ToString
 * text to the string overload, giving a message of the form Conference action "X" failed: "Y",
 * where Y is the ActionResult.
 */
using Quabelix.PulseSharp.Api.Domain;
using WinClient.Domain.Enums;

namespace WinClient.Core.Exceptions;

public class ConferenceActionFailedException : Exception
{
    public ConferenceActionFailedException(ParticipantAction action, ActionResult result) : this(action.ToString(), result) {}
        
    public ConferenceActionFailedException(MeetingAction action, ActionResult result) : this(action.ToString(), result) {}
    
    public ConferenceActionFailedException(string action, ActionResult result) : base($"Conference action \"{action}\" failed: \"{result}\".") {}
}
