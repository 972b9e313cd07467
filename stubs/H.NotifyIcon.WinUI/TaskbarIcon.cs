// Stand-in for H.NotifyIcon.TaskbarIcon (H.NotifyIcon.WinUI), which no registry here serves. A WinUI
// control that shows a notification-area icon through the served H.NotifyIcon core package: its tooltip,
// its icon, its left-click command and its context flyout as a native popup menu.
using System.Runtime.InteropServices;
using System.Windows.Input;
using H.NotifyIcon.Core;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;

namespace H.NotifyIcon;

public partial class TaskbarIcon : Control, IDisposable
{
    public static readonly DependencyProperty ToolTipTextProperty =
        DependencyProperty.Register(nameof(ToolTipText), typeof(string), typeof(TaskbarIcon), new PropertyMetadata(string.Empty, (d, e) => ((TaskbarIcon)d).UpdateToolTip()));

    public static readonly DependencyProperty IconSourceProperty =
        DependencyProperty.Register(nameof(IconSource), typeof(ImageSource), typeof(TaskbarIcon), new PropertyMetadata(null, (d, e) => ((TaskbarIcon)d).UpdateIcon()));

    public static readonly DependencyProperty LeftClickCommandProperty =
        DependencyProperty.Register(nameof(LeftClickCommand), typeof(ICommand), typeof(TaskbarIcon), new PropertyMetadata(null));

    private readonly DispatcherQueue dispatcherQueue = DispatcherQueue.GetForCurrentThread();
    private TrayIconWithContextMenu? trayIcon;
    private IntPtr iconHandle;

    public TaskbarIcon()
    {
        Loaded += (s, e) => ForceCreate();
    }

    public string ToolTipText { get => (string)GetValue(ToolTipTextProperty); set => SetValue(ToolTipTextProperty, value); }

    /// <summary>The icon, a <see cref="BitmapImage"/> whose source is an .ico file.</summary>
    public ImageSource IconSource { get => (ImageSource)GetValue(IconSourceProperty); set => SetValue(IconSourceProperty, value); }

    public ICommand LeftClickCommand { get => (ICommand)GetValue(LeftClickCommandProperty); set => SetValue(LeftClickCommandProperty, value); }

    /// <summary>Shows the icon now, without waiting for the control to be loaded.</summary>
    public void ForceCreate()
    {
        if (trayIcon is not null)
        {
            return;
        }

        trayIcon = new TrayIconWithContextMenu($"{Environment.ProcessPath}:{Name}")
        {
            ToolTip = ToolTipText ?? string.Empty,
            Icon = iconHandle = LoadIcon(IconSource),
            ContextMenu = ToPopupMenu(ContextFlyout as MenuFlyout),
        };
        trayIcon.MessageWindow.MouseEventReceived += OnMouseEventReceived;
        trayIcon.Create();
    }

    public void Dispose()
    {
        trayIcon?.Dispose();
        trayIcon = null;
        DestroyIcon();
        GC.SuppressFinalize(this);
    }

    private void OnMouseEventReceived(object? sender, MessageWindow.MouseEventReceivedEventArgs e)
    {
        var command = LeftClickCommand;
        // Only the left-button release runs a command, with a null parameter; this stub has no
        // double-click command or command parameter, both of which the library's TaskbarIcon
        // offers.
        if (e.MouseEvent == MouseEvent.IconLeftMouseUp && command is not null)
        {
            dispatcherQueue.TryEnqueue(() =>
            {
                if (command.CanExecute(null))
                {
                    command.Execute(null);
                }
            });
        }
    }

    private void UpdateToolTip() => trayIcon?.UpdateToolTip(ToolTipText ?? string.Empty);

    private void UpdateIcon()
    {
        if (trayIcon is null)
        {
            return;
        }

        var previous = iconHandle;
        iconHandle = LoadIcon(IconSource);
        trayIcon.UpdateIcon(iconHandle);
        if (previous != IntPtr.Zero)
        {
            NativeMethods.DestroyIcon(previous);
        }
    }

    private void DestroyIcon()
    {
        if (iconHandle != IntPtr.Zero)
        {
            NativeMethods.DestroyIcon(iconHandle);
            iconHandle = IntPtr.Zero;
        }
    }

    /// <summary>The flyout's items as a native menu; each item runs its command (or its click handlers' command) on the UI thread.</summary>
    private PopupMenu ToPopupMenu(MenuFlyout? flyout)
    {
        var menu = new PopupMenu();
        foreach (var item in flyout?.Items ?? [])
        {
            switch (item)
            {
                case MenuFlyoutSeparator:
                    menu.Items.Add(new PopupMenuSeparator());
                    break;
                // Only separators and plain items become menu entries here: a submenu is dropped,
                // and a toggle item becomes a plain entry without its check mark, unlike the
                // library's popup-menu mode, which carries both over.
                case MenuFlyoutItem flyoutItem:
                    menu.Items.Add(new PopupMenuItem(flyoutItem.Text, (s, e) => dispatcherQueue.TryEnqueue(() =>
                    {
                        if (flyoutItem.Command?.CanExecute(flyoutItem.CommandParameter) == true)
                        {
                            flyoutItem.Command.Execute(flyoutItem.CommandParameter);
                        }
                    }))
                    {
                        Enabled = flyoutItem.IsEnabled,
                    });
                    break;
            }
        }

        return menu;
    }

    /// <summary>Loads the .ico file behind an image source (ms-appx:/// is the app's folder).</summary>
    private static IntPtr LoadIcon(ImageSource? source)
    {
        if (source is not BitmapImage { UriSource: { } uri })
        {
            return IntPtr.Zero;
        }

        var path = uri.Scheme == "ms-appx"
            ? Path.Combine(AppContext.BaseDirectory, uri.AbsolutePath.TrimStart('/').Replace('/', Path.DirectorySeparatorChar))
            : uri.LocalPath;
        return NativeMethods.LoadImage(IntPtr.Zero, path, NativeMethods.IMAGE_ICON, 0, 0, NativeMethods.LR_LOADFROMFILE | NativeMethods.LR_DEFAULTSIZE);
    }

    private static class NativeMethods
    {
        internal const uint IMAGE_ICON = 1;
        internal const uint LR_LOADFROMFILE = 0x10;
        internal const uint LR_DEFAULTSIZE = 0x40;

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern IntPtr LoadImage(IntPtr hInst, string name, uint type, int cx, int cy, uint fuLoad);

        [DllImport("user32.dll")]
        internal static extern bool DestroyIcon(IntPtr hIcon);
    }
}
