/*
 * Couples a native device pointer with its PulseDevice data. IsConnected is the only settable
 * property, so connection state can change later.
 */
using Quabelix.PulseSharp.NativeStructs;

namespace Quabelix.PulseSharp.Api.Domain;

public sealed class PulseMediaDevice
{
    public PulseMediaDevice(nint devicePtr, PulseDevice pulseDevice)
    {
        DevicePtr = devicePtr;
        PulseDevice = pulseDevice;
    }

    public nint        DevicePtr   { get; }
    public PulseDevice PulseDevice { get; }
    public bool        IsConnected { get; set; }
}
