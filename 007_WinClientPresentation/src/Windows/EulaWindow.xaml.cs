/*
 * Builds the EULA window from its markup, then leaves it without content.
 */
using Microsoft.UI.Xaml;

namespace WinClient.Presentation.Windows;

public sealed partial class EulaWindow
{
    public EulaWindow()
    {
        InitializeComponent();
        Content = null;
    }
}
