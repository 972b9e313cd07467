/*
 * Page code-behind that narrows the base page's view model to FavoritesViewModel and loads its
 * markup.
 */
using WinClient.Presentation.ViewModels.Pages.Main;
using WinClient.Presentation.Views.Pages.Base;

namespace WinClient.Presentation.Views.Pages.Main;

public sealed partial class FavoritesPage : BasePage
{
  public override FavoritesViewModel ViewModel { get; }

  public FavoritesPage()
  {
    // Builds the controls declared in this page's XAML before any of them are used.
    InitializeComponent();
  }
}
