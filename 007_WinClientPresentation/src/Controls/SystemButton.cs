namespace WinClient.Presentation.Controls;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

/// <summary>
/// A flat button in the title bar, next to the caption buttons; the shell uses it to collapse the
/// meeting to the small preview window while sharing.
/// </summary>
public partial class SystemButton : Button
{
    public SystemButton()
    {
        Content = new FontIcon { Glyph = "\uE73F", FontSize = 12 };
        Background = new SolidColorBrush(Microsoft.UI.Colors.Transparent);
        BorderThickness = new Thickness(0);
        VerticalAlignment = VerticalAlignment.Stretch;
    }
}
