/*
 * Settable conference settings: the layout name, whether presentation is mixed, host and muting
 * flags, the media option, and whether the layout may change.
 */
using WinClient.Domain.Enums;

namespace WinClient.Core.DTOs;

public class ConferenceSettingsOptionsDto
{
    public string? Layout { get; set; }
    public bool PresentationInMix { get; set; }
    public bool IsHost { get; set; }
    public bool CameraMuted { get; set; }
    public bool MicrophoneMuted { get; set; }
    public MediaOption MediaOption { get; set; }
    public bool CanChangeLayout { get; set; }
}
