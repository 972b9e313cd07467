/*
 * Describes a SIP call target: server, address, display name, PIN and two mode flags, all fixed at
 * construction.
 */
namespace Quabelix.PulseSharp.Api.Domain;

public class SipConnection
{
    public SipConnection(string server, string address, string displayName, string pin, bool enableDirectMedia, bool allowUnregisteredMode)
    {
        Server                = server;
        Address               = address;
        DisplayName           = displayName;
        Pin                   = pin;
        EnableDirectMedia     = enableDirectMedia;
        AllowUnregisteredMode = allowUnregisteredMode;
    }
        
    public string Server        { get; }
    public string Address       { get; }
    public string DisplayName   { get; }
    public string Pin           { get; }
    public bool   EnableDirectMedia { get; }
    public bool   AllowUnregisteredMode { get; }

    /// <summary>
    /// Joins address and server; for example, Address A and Server S give A@S. The PIN is left out,
    /// and a null part prints as empty.
    /// </summary>
    public override string ToString()
    {
        return $"{Address}@{Server}";
    }
}
