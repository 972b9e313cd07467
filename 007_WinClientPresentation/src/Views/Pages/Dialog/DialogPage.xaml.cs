/*
 * Shows the dialog view model in the app's shared dialog window, titled with the application name,
 * and intercepts the window's Closed event. Outside shutdown the close is cancelled and the view
 * model decides; on approval the page detaches and hides the window instead.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using WinClient.Core.Configuration;
using WinClient.Core.Extensions;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.ViewModels.Pages.Dialog;
using WinClient.Presentation.Windows;
using WinUIEx;

namespace WinClient.Presentation.Views.Pages.Dialog;

using Settings = global::WinClient.Core.Configuration.Settings;

public sealed partial class DialogPage : Page
{
    private readonly IAppResolver appResolver;
    private readonly DialogWindow window;
    public DialogViewModel ViewModel { get; set; }

    public DialogPage(DialogViewModel viewModel, IAppResolver appResolver, Settings settings)
    {
        this.appResolver = appResolver;
        window = appResolver.DialogWindow;
        InitializeComponent();

        ViewModel = viewModel;
        window.Closed += DialogWindow_Closed;
        window.Title = "Dialog_WindowTitle".GetLocalized().FormatWith(settings.ApplicationName);
    }

    private async void DialogWindow_Closed(object sender, WindowEventArgs args)
    {
        if (!appResolver.ShuttingDown)
        {
            // Set before the await, because an async void handler returns to the window at its
            // first await; setting it later could not cancel the close.
            args.Handled = true;

            if (await ViewModel.RequestCloseAsync())
            {
                window.Closed -= DialogWindow_Closed;
                window.Content = null;
                window.Hide();
            }
        }
    }
}
