namespace WinClient.Domain.Enums;

/// <summary>
/// Values for Device.State.
/// </summary>
public enum DeviceState
{
    Active,

    Muted,

    Revoked,

    Busy,

    Error,

    /// <summary>
    /// No usable state, e.g. after toggling the mute of a device that is neither active nor muted.
    /// </summary>
    None,
}

public enum DeviceType
{
    Camera,

    Microphone,

    Speaker,
}
