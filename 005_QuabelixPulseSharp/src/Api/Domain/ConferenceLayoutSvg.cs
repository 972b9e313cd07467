using Quabelix.PulseSharp.NativeStructs;

namespace Quabelix.PulseSharp.Api.Domain;

/// <summary>
/// Pairs a layout name with its SVG description, copied from a native layout control entry.
/// </summary>
public class ConferenceLayoutSvg
{
    internal ConferenceLayoutSvg(PulseConferenceControlLayoutSvgEntry layout)
    {
        Layout = layout.name;
        // The native desc field holds the SVG body.
        Svg = layout.desc;
    }

    /// <summary>
    /// The name of the mandated layout.
    /// </summary>
    public string Layout { get; }

    /// <summary>
    /// The body of the SVG layout.
    /// </summary>
    public string Svg { get; }
}
