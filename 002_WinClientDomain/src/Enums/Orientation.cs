namespace WinClient.Domain.Enums;

/// <summary>
/// Specifies the orientations of a monitor.
/// </summary>
public enum Orientation
{
    /// <summary>
    /// Declared in order of rotation by 90 degrees.
    /// </summary>
    Landscape,
    
    Portrait,
    
    LandscapeFlipped,
    
    PortraitFlipped,
}
