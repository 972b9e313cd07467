/*
 * Code-behind for the registration failure page that loads its XAML UI, gives the base page's view
 * model a specific type, and opens the content area's attached flyout where it is right-tapped.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media.Imaging;
using Windows.ApplicationModel.DataTransfer;
using WinClient.Presentation.ViewModels.Pages.Registration;
using WinClient.Presentation.Views.Pages.Base;

namespace WinClient.Presentation.Views.Pages.Registration;

public sealed partial class RegistrationFailurePage : BasePage
{
    public RegistrationFailurePage()
    {
        InitializeComponent();
    }

    public override RegistrationFailureViewModel ViewModel { get; }

    /// <summary>
    /// The cast means this handler works only on elements that derive from FrameworkElement.
    /// </summary>
    private void RegistrationFailurePageContentArea_RightTapped(object sender, RightTappedRoutedEventArgs e)
    {
        var senderElement = (FrameworkElement)sender;
        var flyout = FlyoutBase.GetAttachedFlyout(senderElement);
        // Show the menu flyout at the position of the tap.
        flyout.ShowAt(senderElement, new() { Position = e.GetPosition(senderElement) });
    }
}
