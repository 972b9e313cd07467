/*
 * Handles settings activation only while the settings navigation stack is empty. When the
 * arguments ask for a fixed position, it first moves the settings window relative to the main
 * window. It then navigates to the multimedia settings page and reports the activation as handled.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Quabelix.Logging;
using WinClient.Core.Contracts.Visuals;
using WinClient.Presentation.ViewModels.Pages.Settings;
using WinUIEx;

namespace WinClient.Presentation.Activation;

public class SettingsActivationHandler(IAppResolver appResolver, ISettingsNavigationService navigationService, ILoggerFactory loggerFactory) : ActivationHandler<SettingsActivatedEventArgs>(loggerFactory)
{
  protected override bool CanHandleInternal(SettingsActivatedEventArgs args) => navigationService.IsEmpty();

  protected override async Task<bool> HandleInternalAsync(SettingsActivatedEventArgs args)
  {
    if (args.FixedPosition)
    {
      SetWindowLocation();
    }

    await navigationService.NavigateToAsync<MultimediaSettingsViewModel>().ConfigureAwait(false);
    return true;
  }

  private void SetWindowLocation()
  {
    var position = appResolver.MainWindow.AppWindow.Position;
    double width = appResolver.MainWindow.Width;

    // Example: a main window at x=100 with width 800 gives x=500, its horizontal centre; y is 45
    // below the main window's top edge.
    var xCoordinate = position.X + width / 2;
    var yCoordinate = position.Y + 45;

    appResolver.SettingsWindow.Move((int)xCoordinate, yCoordinate);
  }
}
