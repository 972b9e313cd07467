using System.Runtime.InteropServices;
using System.Windows.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.Graphics;

namespace WinClient.Presentation.Views.Widgets;

/// <summary>
/// Shows one video of the media library: the swap chain behind <see cref="Handle"/> is attached to
/// the panel, and every size change of the view is passed to <see cref="ResizeCommand"/> so the
/// library renders at that size.
/// </summary>
public sealed partial class PulseVideoView : UserControl
{
    /// <summary>
    /// Registered as long rather than IntPtr (as SelfView's VideoHandle); read and write through
    /// <see cref="Handle"/>.
    /// </summary>
    public static readonly DependencyProperty HandleProperty =
        DependencyProperty.Register(nameof(Handle), typeof(long), typeof(PulseVideoView), new PropertyMetadata(default(long), OnHandleChanged));

    public static readonly DependencyProperty ResizeCommandProperty =
        DependencyProperty.Register(nameof(ResizeCommand), typeof(ICommand), typeof(PulseVideoView), new PropertyMetadata(default(ICommand)));

    public PulseVideoView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The video handle from the meeting orchestrator: the swap chain the library renders into.
    /// </summary>
    public IntPtr Handle
    {
        get => new((long)GetValue(HandleProperty));
        set => SetValue(HandleProperty, value.ToInt64());
    }

    /// <summary>
    /// Receives the view's size as a <see cref="SizeInt32"/>.
    /// </summary>
    public ICommand ResizeCommand
    {
        get => (ICommand)GetValue(ResizeCommandProperty);
        set => SetValue(ResizeCommandProperty, value);
    }

    private static void OnHandleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        => ((PulseVideoView)d).SetSwapChain(new IntPtr((long)e.NewValue));

    private void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        // Rounding up means a fractional layout size never shrinks the surface, e.g. 319.2 x 179.5
        // becomes 320 x 180; an empty size is not passed on.
        var size = new SizeInt32((int)Math.Ceiling(e.NewSize.Width), (int)Math.Ceiling(e.NewSize.Height));
        if (size.Width > 0 && size.Height > 0 && ResizeCommand?.CanExecute(size) == true)
        {
            ResizeCommand.Execute(size);
        }
    }

    /// <summary>
    /// Attaches the swap chain again when a view that was unloaded comes back with the same handle.
    /// </summary>
    private void OnLoaded(object sender, RoutedEventArgs e) => SetSwapChain(Handle);

    /// <summary>
    /// Detaches the swap chain, so an unloaded view no longer holds the library's surface.
    /// </summary>
    private void OnUnloaded(object sender, RoutedEventArgs e) => SetSwapChain(IntPtr.Zero);

    private void SetSwapChain(IntPtr swapChain)
    {
        // The panel's native interface takes the swap chain; zero detaches it.
        var panel = ((WinRT.IWinRTObject)VideoPanel).NativeObject.ThisPtr;
        var iid = typeof(ISwapChainPanelNative).GUID;
        Marshal.ThrowExceptionForHR(Marshal.QueryInterface(panel, in iid, out var native));
        try
        {
            ((ISwapChainPanelNative)Marshal.GetObjectForIUnknown(native)).SetSwapChain(swapChain);
        }
        finally
        {
            Marshal.Release(native);
        }
    }
}
