using Quabelix.PulseSharp.NativeStructs;

namespace Quabelix.PulseSharp.Api.Domain;

/// <summary>
/// Snapshot of a native layout event. Only the primary screen's chair and guest requested layouts
/// are kept.
/// </summary>
public class ConferenceLayout
{
    internal ConferenceLayout(PulseConferenceEventLayout layout)
    {
        MainLayout = layout.layout;
        // Chair is the native name for the host role.
        HostLayout = layout.requested_layout.primary_screen.chair;
        GuestLayout = layout.requested_layout.primary_screen.guest;
    }

    /// <summary>
    /// The name of the mandated layout.
    /// </summary>
    public string MainLayout { get; }

    /// <summary>
    /// The name of the host layout.
    /// </summary>
    public string HostLayout { get; }

    /// <summary>
    /// The name of the guest layout.
    /// </summary>
    public string GuestLayout { get; }
}
