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
}

public enum DeviceType
{
    Camera,

    Microphone,

    Speaker,
}
