// Stand-in for WinUIEx.WindowEx (WinUIEx), which no registry here serves. A Window whose size, state and
// presenter are read and set through its AppWindow and its window handle.
using System.Runtime.InteropServices;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using WinUIEx.Messaging;

namespace WinUIEx;

public enum WindowState
{
    Normal,
    Minimized,
    Maximized,
}

public class WindowEx : Window
{
    private double minWidth;
    private double minHeight;

    public WindowEx()
    {
        // Keeps the window no smaller than MinWidth x MinHeight when the user resizes it.
        WindowManager.Get(this).WindowMessageReceived += OnWindowMessageReceived;
    }

    private OverlappedPresenter? Overlapped => AppWindow.Presenter as OverlappedPresenter;

    public AppWindowPresenter Presenter => AppWindow.Presenter;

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

    public bool IsMinimizable
    {
        get => Overlapped?.IsMinimizable ?? false;
        set => Overlapped?.IsMinimizable = value;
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
    public double Height
    {
        get => AppWindow.Size.Height / this.GetScale();
        set => this.SetWindowSize(Width, value);
    }

    /// <summary>Smallest width in device-independent pixels the user can resize the window to.</summary>
    public double MinWidth
    {
        get => minWidth;
        set
        {
            minWidth = value;
            if (Width < value)
            {
                Width = value;
            }
        }
    }

    /// <summary>Smallest height in device-independent pixels the user can resize the window to.</summary>
    public double MinHeight
    {
        get => minHeight;
        set
        {
            minHeight = value;
            if (Height < value)
            {
                Height = value;
            }
        }
    }

    private void OnWindowMessageReceived(object? sender, WindowMessageEventArgs e)
    {
        const uint WM_GETMINMAXINFO = 0x0024;
        if (e.Message.MessageId != WM_GETMINMAXINFO || (minWidth <= 0 && minHeight <= 0))
        {
            return;
        }

        // MINMAXINFO: ptReserved, ptMaxSize, ptMaxPosition, ptMinTrackSize, ptMaxTrackSize (POINTs of two ints).
        var scale = this.GetScale();
        var info = e.Message.LParam;
        Marshal.WriteInt32(info, 24, Math.Max(Marshal.ReadInt32(info, 24), (int)(minWidth * scale)));
        Marshal.WriteInt32(info, 28, Math.Max(Marshal.ReadInt32(info, 28), (int)(minHeight * scale)));
    }
}
