/*
 * WinUI page code-behind that loads its XAML markup and exposes a JoinMainViewModel through the
 * base page's ViewModel property.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using WinClient.Presentation.ViewModels.Pages.Main;

namespace WinClient.Presentation.Views.Pages.Main;

public sealed partial class JoinMainPage : Base.BasePage
{
    public JoinMainPage()
    {
        // Builds the controls declared in the page's XAML.
        InitializeComponent();
    }

    public override JoinMainViewModel ViewModel { get; }
}
