using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using WinClient.Presentation.ViewModels.Pages.ConferencePreview;
using WinClient.Presentation.Windows;
using WinUIEx;

namespace WinClient.Presentation.Views.Pages.ConferencePreview;

/// <summary>
/// Content of the small preview window shown while sharing: the main video and the
/// microphone, camera, expand, minimize and leave controls.
/// </summary>
public sealed partial class ConferencePreviewPage : Page
{
    private readonly IAppResolver appResolver;
    private readonly ConferencePreviewWindow window;

    public ConferencePreviewPage(ConferencePreviewViewModel viewModel, IAppResolver appResolver)
    {
        this.appResolver = appResolver;
        window = appResolver.ConferencePreviewWindow;

        InitializeComponent();

        ViewModel = viewModel;

        window.SetWindowSize(360, 260);
        window.IsAlwaysOnTop = true;
        window.Closed += ConferencePreviewWindow_Closed;
    }

    public ConferencePreviewViewModel ViewModel { get; }

    private async void OnLoaded(object sender, RoutedEventArgs e)
    {
        // The selected camera and microphone must be known before the mute buttons act on them.
        await ViewModel.OnViewLoadedAsync(this);
    }

    private async void ConferencePreviewWindow_Closed(object sender, WindowEventArgs args)
    {
        // On shutdown the window really closes.
        if (appResolver.ShuttingDown)
        {
            return;
        }

        // Otherwise the close is cancelled and the window hidden, so the next collapse reuses it.
        args.Handled = true;

        // A later close (the swap back below closes the window again) finds another page or none;
        // a page that is no longer the content leaves the window to the current one.
        if (window.Content != this)
        {
            if (window.Content is not null)
            {
                window.Closed -= ConferencePreviewWindow_Closed;
            }

            return;
        }

        window.Content = null;
        window.Hide();

        if (await ViewModel.RequestCloseAsync())
        {
            // Closing the preview swaps back to the full meeting instead of ending it.
            await ViewModel.CloseAsync();
        }
    }
}
