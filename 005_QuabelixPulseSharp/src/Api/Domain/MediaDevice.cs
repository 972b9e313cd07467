/*
 * Immutable description of a media device: numeric id, name, default flag and connected flag.
 * Unlike PulseMediaDevice, nothing changes after construction.
 */
namespace Quabelix.PulseSharp.Api.Domain;

public class MediaDevice
{
    public MediaDevice(uint uid, string name, bool isDefault, bool isConnected)
    {
        Uid         = uid;
        Name        = name;
        IsDefault   = isDefault;
        IsConnected = isConnected;
    }
    
    public uint   Uid         { get; }
    public string Name        { get; }
    public bool   IsDefault   { get; }
    public bool   IsConnected { get; }
}
