/*
 * Enums for call actions, for call quality grades, and for attended versus missed calls.
 */
namespace WinClient.Domain.Enums;

public enum CallAction
{
    Accept,

    Decline,

    View,

    Dial,
}

public enum CallQuality
{
    Good,

    Ok,

    Bad,

    Terrible,
}

public enum CallType
{
    Attended,

    Missed,
}
