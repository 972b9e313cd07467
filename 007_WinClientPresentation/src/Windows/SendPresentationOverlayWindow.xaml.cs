/*
 * Builds the send presentation overlay window from markup and clears its content.
 */
using Microsoft.UI.Xaml;
using WinClient.Presentation.Utilities.Extensions;

namespace WinClient.Presentation.Windows;

public sealed partial class SendPresentationOverlayWindow
{
    public SendPresentationOverlayWindow()
    {
        InitializeComponent();
        Content = null;
        // MakeTransparent runs last, after InitializeComponent and the content reset.
        this.MakeTransparent();
    }
}
