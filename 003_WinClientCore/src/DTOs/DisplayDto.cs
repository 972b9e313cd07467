/*
 * Abstract base holding a display's native handle and whether its sound is captured.
 */
namespace WinClient.Core.DTOs;

public abstract class DisplayDto
{
    public nint Handle { get; set; }
    public bool SoundCaptured { get; set; }
}
