using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Internal;
using Quabelix.PulseSharp.Internal.Exceptions;

namespace Quabelix.PulseSharp.Api;

/// <summary>
/// Thin facade over PulseClient that filters its media devices by kind and forwards connect, mute
/// and desktop sharing calls to it.
/// </summary>
public class PulseDeviceManager : IDisposable
{
    readonly PulseClient client;

    /// <summary>
    /// Initializes a new instance of the <see cref="PulseDeviceManager"/> class.
    /// </summary>
    /// <param name="client"></param>
    public PulseDeviceManager(PulseClient client)
    {
        // The client is not owned in spirit but is disposed by this class, so sharing one client
        // with other facades means disposing any of them disposes it for all.
        this.client = client;
    }

    /// <summary>
    /// Finalizes an instance of the <see cref="PulseDeviceManager"/> class.
    /// </summary>
    ~PulseDeviceManager()
    {
        // The finalizer passes false so the client, itself a managed object with its own lifetime,
        // is never touched from the finalizer thread.
        Dispose(disposing: false);
    }

    /// <summary>
    /// The list of available cameras.
    /// </summary>
    public IList<MediaDevice> Cameras =>
        client.MediaDevices
            .Where(d =>
                d.PulseDevice is { media_type: PulseMediaType.PULSE_MEDIA_VIDEO, media_direction: PulseMediaDirection.PULSE_MEDIA_INPUT })
            .Select(d =>
                new MediaDevice(d.PulseDevice.id, d.PulseDevice.name, d.PulseDevice.is_default, d.IsConnected))
            .ToList();

    /// <summary>
    /// The list of available speakers.
    /// </summary>
    public IList<MediaDevice> Speakers =>
        client.MediaDevices
            .Where(d =>
                d.PulseDevice is { media_type: PulseMediaType.PULSE_MEDIA_AUDIO, media_direction: PulseMediaDirection.PULSE_MEDIA_OUTPUT })
            .Select(d =>
                new MediaDevice(d.PulseDevice.id, d.PulseDevice.name, d.PulseDevice.is_default, d.IsConnected))
            .ToList();

    /// <summary>
    /// The list of available microphones.
    /// </summary>
    public IList<MediaDevice> Microphones =>
        client.MediaDevices
            .Where(d =>
                d.PulseDevice is { media_type: PulseMediaType.PULSE_MEDIA_AUDIO, media_direction: PulseMediaDirection.PULSE_MEDIA_INPUT })
            .Select(d =>
                new MediaDevice(d.PulseDevice.id, d.PulseDevice.name, d.PulseDevice.is_default, d.IsConnected))
            .ToList();

    /// <inheritdoc />
    public void Dispose()
    {
        Dispose(disposing: true);
        // Suppressing finalization after an explicit dispose keeps the finalizer from running a
        // second pass.
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Connects the specified device. Any device must be connected before is can be
    /// used in a conference. After a conference is ended, all devices are disconnected.
    /// </summary>
    /// <param name="device">The device to connect.</param>
    /// <exception cref="PulseDeviceSessionException"></exception>
    public void ConnectDevice(MediaDevice device)
    {
        // SingleOrDefault throws if two native devices share the same id, so ids from the client
        // must stay unique. A device that has since vanished yields null.
        var nativeDevice = client.MediaDevices.SingleOrDefault(d => d.PulseDevice.id == device.Uid);

        if (nativeDevice is null)
        {
            // The verb passed here ends up in the exception message, so it should read naturally
            // after the device name.
            throw new PulseDeviceSessionException(device.Name, "connected");
        }

        // Connecting an already connected device is skipped, which makes the call safe to repeat.
        if (!nativeDevice.IsConnected)
        {
            client.CreateDeviceSession(device);
        }
    }

    /// <summary>
    /// Disconnects the specified device. Any device disconnected will no longer
    /// be included as a capability for any subsequent conference.
    /// </summary>
    /// <param name="device">The device to disconnect.</param>
    /// <exception cref="PulseDeviceSessionException"></exception>
    public void DisconnectDevice(MediaDevice device)
    {
        var nativeDevice = client.MediaDevices.SingleOrDefault(d => d.PulseDevice.id == device.Uid);

        if (nativeDevice is null)
        {
            throw new PulseDeviceSessionException(device.Name, "disconnected");
        }

        // Disconnecting a device that is not connected is a no-op rather than an error.
        if (nativeDevice.IsConnected)
        {
            client.DestroyDeviceSession(device);
        }
    }

    /// <summary>
    /// Connects the audio stream of the default desktop audio device or only that of a specific application
    /// if a process identifier is specified.
    /// </summary>
    /// <param name="processId">The identifier of the processs to get the audio from or null for all audio.</param>
    public void ConnectDesktopAudio(uint? processId = null)
    {
        client.ConnectDesktopAudio(processId);
    }

    /// <summary>
    /// Disconnects the audio stream of the default desktop audio device.
    /// </summary>
    public void DisconnectDesktopAudio()
    {
        client.DisconnectDesktopAudio();
    }

    /// <summary>
    /// Connects the video stream of the specified desktop window or display.
    /// </summary>
    /// <param name="handle">The handle of the desktop to share.</param>
    /// <param name="type">The desktop is a window or screen.</param>
    public void ConnectDesktopVideo(uint handle, PulseDesktopVideoType type)
    {
        client.ConnectDesktopVideo(handle, type);
    }

    /// <summary>
    /// Disconnects the video stream of the current desktop.
    /// </summary>
    public void DisconnectDesktopVideo()
    {
        client.DisconnectDesktopVideo();
    }

    /// <summary>
    /// Unmutes or mutes the specified audio device.
    /// </summary>
    /// <param name="device">The device to mute or unmute.</param>
    /// <param name="mute">If true the device is muted, otherwise it is unmuted.</param>
    /// <exception cref="PulseDeviceSessionException"></exception>
    public void MuteDevice(MediaDevice device, bool mute)
    {
        var nativeDevice = client.MediaDevices.SingleOrDefault(d => d.PulseDevice.id == device.Uid);

        if (nativeDevice is null)
        {
            throw new PulseDeviceSessionException(device.Name, "muted");
        }

        // Muting a known but unconnected device silently does nothing, with no error raised.
        if (nativeDevice.IsConnected)
        {
            client.MuteDevice(device, mute);
        }
    }

    /// <summary>
    /// Activates or deactivates this instance's ability to generate events for microphone audio levels.
    /// </summary>
    /// <param name="audioRange">The maximum level generated.</param>
    /// <param name="listen">If true, the level will trigger the DeviceAudioLevelChanged event.</param>
    public void ListenForMicrophoneLevel(uint audioRange, bool listen)
    {
        // Only input devices are watched, so speakers never produce level events through this
        // call.
        client.ListenDeviceLevel(PulseMediaDirection.PULSE_MEDIA_INPUT, audioRange, listen);
    }

    /// <summary>
    /// Disposes the specified disposing.
    /// </summary>
    /// <param name="disposing">if set to <c>true</c> [disposing].</param>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Disposing this manager disposes the shared client as well.
            client.Dispose();
        }
    }
}
