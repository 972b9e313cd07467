namespace WinClient.Core.Contracts.Services;

/// <summary>
/// Returns a handle rather than playing once. Playback lasts as long as the handle does.
/// </summary>
public interface IAudioService
{
    /// <summary>
    /// Starts a repeating ringtone using the app's existing WAV file.
    /// The caller must keep the returned handle alive and dispose it when audio should stop.
    /// </summary>
    ICallSound RingCall();
}
