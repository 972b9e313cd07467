/*
 * Actions applied to one participant, most of them in do and undo pairs.
 */
namespace WinClient.Domain.Enums;

public enum ParticipantAction
{
    LowerHand,

    Admit,

    Disconnect,

    MuteAudio,

    UnmuteAudio,

    MuteVideo,

    UnmuteVideo,

    Spotlight,

    Unspotlight,

    MakeHost,

    MakeGuest
}
