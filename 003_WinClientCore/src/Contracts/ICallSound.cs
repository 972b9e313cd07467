namespace WinClient.Core.Contracts;

/// <summary>
/// A playing ringtone; disposing it stops the sound.
/// </summary>
public interface ICallSound : IDisposable
{
    void Play();
}
