/*
 * Settable host, camera and microphone muting, guest unmute and media options for a conference
 * preview.
 */
using WinClient.Domain.Enums;

namespace WinClient.Core.DTOs;

public class ConferencePreviewOptionsDto
{
    public bool IsHost { get; set; }
    public bool CameraMuted { get; set; }
    public bool MicrophoneMuted { get; set; }
    public bool GuestsCanUnmute { get; set; }
    public MediaOption MediaOption { get; set; }
}
