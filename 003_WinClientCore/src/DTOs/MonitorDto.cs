using System.Drawing;
using WinClient.Domain.Enums;

namespace WinClient.Core.DTOs;

/// <summary>
/// A display monitor that can be shared or that a window is placed on (physical pixels).
/// </summary>
public class MonitorDto : DisplayDto
{
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// 1-based position in the monitor list, as shown to the user.
    /// </summary>
    public int OrderNo { get; set; }

    /// <summary>
    /// The monitor without taskbar and docked bars.
    /// </summary>
    public Rectangle WorkArea { get; set; }

    /// <summary>
    /// Full monitor size: X is the width, Y the height.
    /// </summary>
    public Point ScreenSize { get; set; }

    /// <summary>
    /// How the monitor's picture is rotated.
    /// </summary>
    public Orientation Orientation { get; set; }
}
