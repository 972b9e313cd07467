/*
 * Meeting-wide actions: locking, muting everyone, hands, mixed presentation, and rotation of the
 * main or presentation video.
 */
namespace WinClient.Domain.Enums;

public enum MeetingAction
{
    Lock,

    Unlock,

    DisconnectAll,

    MuteAll,

    UnmuteAll,

    AllowToUnmuteAll,

    DisallowToUnmuteAll,

    RaiseHand,

    LowerHand,

    EnableMixPresentation,

    DisableMixPresentation,

    /// <summary>
    /// Rotation members come in steps of 0, 90, 180 and 270 for each of the two streams.
    /// </summary>
    RotateMain0,

    RotateMain90,

    RotateMain180,

    RotateMain270,

    RotatePresentation0,

    RotatePresentation90,

    RotatePresentation180,

    RotatePresentation270,
}
