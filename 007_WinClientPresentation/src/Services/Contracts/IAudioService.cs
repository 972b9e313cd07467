using WinClient.Presentation.Utilities.Media;

namespace WinClient.Presentation.Services.Contracts;

/// <summary>
/// Declares a service that starts a call ringtone and returns its CallSound.
/// </summary>
public interface IAudioService
{
    CallSound RingCall();
}
