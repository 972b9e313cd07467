namespace WinClient.Domain.Enums;

/// <summary>
/// Specifies the type of a video element.
/// </summary>
public enum VideoType
{
    /// <summary>
    /// Self-view connect PRIMARY for local video.
    /// </summary>
    SelfPrimary,

    /// <summary>
    /// Self-view preview for local video.
    /// </summary>
    SelfPreview,

    /// <summary>
    /// Main call.
    /// </summary>
    Main,

    /// <summary>
    /// Presentation call.
    /// </summary>
    Preso,
}
