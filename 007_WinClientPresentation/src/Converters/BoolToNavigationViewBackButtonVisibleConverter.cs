using CommunityToolkit.WinUI.Converters;
using Microsoft.UI.Xaml.Controls;

namespace WinClient.Presentation.Converters;

/// <summary>
/// Boolean to <see cref="NavigationViewBackButtonVisible"/> converter, using the regular styled converter.
/// </summary>
public partial class BoolToNavigationViewBackButtonVisibleConverter : BoolToObjectConverter
{
    public BoolToNavigationViewBackButtonVisibleConverter()
    {
        // true shows the back button, and false collapses it rather than hiding it, so it takes no
        // space.
        this.TrueValue = NavigationViewBackButtonVisible.Visible;
        this.FalseValue = NavigationViewBackButtonVisible.Collapsed;
    }
}
