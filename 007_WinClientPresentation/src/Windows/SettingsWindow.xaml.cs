/*
 * Builds the settings window from its markup, then clears its content.
 */
using Microsoft.UI.Xaml;

namespace WinClient.Presentation.Windows;

public sealed partial class SettingsWindow
{
    public SettingsWindow()
    {
        InitializeComponent();
        Content = null;
    }
}
