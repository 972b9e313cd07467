/*
 * Code-behind for a WinUI page, derived from BasePage, that loads its XAML layout and exposes a
 * NameViewModel.
 */
using Application = Microsoft.UI.Xaml.Application;
using Window = Microsoft.UI.Xaml.Window;

using WinClient.Presentation.ViewModels.Pages.Main;
using WinClient.Presentation.Views.Pages.Base;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Windows.Foundation;
using Windows.Foundation.Collections;

namespace WinClient.Presentation.Views.Pages.Main;

public sealed partial class NamePage : BasePage
{
    public NamePage()
    {
        // Builds the controls declared in the page's XAML before anything uses them.
        this.InitializeComponent();
    }

    /// <summary>
    /// Narrows the base view model type to NameViewModel, so no cast is needed.
    /// </summary>
    public override NameViewModel ViewModel { get; }
}
