using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.Internal.Extensions;

namespace Quabelix.PulseSharp.Api.Domain;

/// <summary>
/// Information about a conference entered or joined.
/// </summary>
public class ConferenceInfo
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ConferenceInfo"/> class.
    /// </summary>
    /// <param name="server">The identifier of the conference's server.</param>
    /// <param name="alias">The conference's alias.</param>
    /// <param name="name">The conference's name.</param>
    /// <param name="serviceType">The conference's service type.</param>
    public ConferenceInfo(string server, string alias, string name, PulseConferenceServiceType serviceType)
    {
        Server = server;
        Alias = alias;
        Name = name;
        // The native service type is mapped once here into the library's own ConnectionType, so
        // the native enum is not exposed to callers.
        ConnectionType = serviceType.ToConnectionType();
    }

    /// <summary>
    /// The conference's server.
    /// </summary>
    public string Server { get; }

    /// <summary>
    /// The conference's alias.
    /// </summary>
    public string Alias { get; }

    /// <summary>
    /// The conference's name.
    /// </summary>
    public string Name { get; }

    /// <summary>
    /// The conference's service type.
    /// </summary>
    public ConnectionType ConnectionType { get; }
}
