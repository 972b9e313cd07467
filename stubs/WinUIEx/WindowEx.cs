// Stand-in for WinUIEx.WindowEx (WinUIEx), which no registry here serves. A Window whose size, state and
// presenter are read and set through its AppWindow and its window handle.
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;

namespace WinUIEx;

public enum WindowState
{
    Normal,
    Minimized,
    Maximized,
}

public class WindowEx : Window
{
    private OverlappedPresenter? Overlapped => AppWindow.Presenter as OverlappedPresenter;

    public AppWindowPresenterKind PresenterKind
    {
        get => AppWindow.Presenter.Kind;
        set => AppWindow.SetPresenter(value);
    }

    public WindowState WindowState
    {
        get => Overlapped?.State switch
        {
            OverlappedPresenterState.Maximized => WindowState.Maximized,
            OverlappedPresenterState.Minimized => WindowState.Minimized,
            _ => WindowState.Normal,
        };
        set
        {
            switch (value)
            {
                case WindowState.Maximized:
                    this.Maximize();
                    break;
                case WindowState.Minimized:
                    this.Minimize();
                    break;
                default:
                    this.Restore();
                    break;
            }
        }
    }

    public bool IsResizable
    {
        get => Overlapped?.IsResizable ?? false;
        set => Overlapped?.IsResizable = value;
    }

    public bool IsMaximizable
    {
        get => Overlapped?.IsMaximizable ?? false;
        set => Overlapped?.IsMaximizable = value;
    }

    public bool IsAlwaysOnTop
    {
        get => Overlapped?.IsAlwaysOnTop ?? false;
        set => this.SetIsAlwaysOnTop(value);
    }

    /// <summary>Width in device-independent pixels.</summary>
    public double Width
    {
        get => AppWindow.Size.Width / this.GetScale();
        set => this.SetWindowSize(value, Height);
    }

    /// <summary>Height in device-independent pixels.</summary>
    public double Height => AppWindow.Size.Height / this.GetScale();

    /// <summary>
    /// Smallest width in device-independent pixels the window is meant to keep. The app only reads it (no
    /// window sets one), so the stand-in does not enforce it.
    /// </summary>
    public double MinWidth { get; set; }
}
