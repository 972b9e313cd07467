namespace WinClient.Domain.Enums;

/// <summary>
/// Specifies the presentation sharing source type.
/// </summary>
public enum SharingOption
{
    /// <summary>
    /// None means nothing is shared.
    /// </summary>
    None,

    Display,
    
    Window,
}
