using System.Threading.Tasks;
using CommunityToolkit.WinUI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media.Animation;
using WinClient.Core.Contracts.Visuals;
using WinClient.Presentation.Components;
using WinClient.Presentation.Controls;
using WinClient.Presentation.ViewModels.Pages.Main;
using Button = WinClient.Presentation.Components.Button;

namespace WinClient.Presentation.Views.Pages.Main;

public sealed partial class ConferencePage
{
    /// <summary>
    /// Captured at construction so later focus changes are queued on the UI thread that created the
    /// page.
    /// </summary>
    private readonly DispatcherQueue dispatcherQueue
        = DispatcherQueue.GetForCurrentThread();

    public ConferencePage()
    {
        InitializeComponent();
    }

    public override ConferenceViewModel ViewModel { get; }

    private void PageLoaded(object sender, RoutedEventArgs e)
    {
        // Runs on load because the settings frame must exist before the navigation service is
        // bound to it.
        ViewModel.SettingsNavigationService.Init(SettingsNavigationFrame);
        ControlHack.Focus(FocusState.Programmatic);
    }

    protected override void OnPointerEntered(PointerRoutedEventArgs e)
    {
        base.OnPointerEntered(e);

        // Re-entering during a fade-out restarts the fade-in; at full opacity the fade-out is only
        // paused.
        if (Toolbox.Opacity < 1.0)
            FadeInAnimation.Begin();
        else
            FadeOutAnimation.Pause();
    }

    /// <summary>
    /// async void so the awaited delay can run inside a framework override; an exception after the
    /// await is not returned to any caller.
    /// </summary>
    protected override async void OnPointerExited(PointerRoutedEventArgs e)
    {
        base.OnPointerExited(e);

        if (!ViewModel.FadeOutAnimationSuspended)
        {
            if (Toolbox.Opacity == 1.0)
                FadeOutAnimation.Begin();
            else
            {
                // When the pointer leaves mid fade-in, the wait lets the fade-in progress before
                // the fade-out starts.
                await Task.Delay(200);
                FadeOutAnimation.Begin();
            }
        }
    }

    protected override void OnPointerReleased(PointerRoutedEventArgs e)
    {
        base.OnPointerReleased(e);

        // Since a mouse click event leaves focus on a button or a toggle button, we will move
        // focus from those controls and back to the content control. This will allow selecting a
        // toggle button in the side panel when clicking a button in the toolbar. If this action is
        // omitted, the user will have to click twice to activate the previously focused toggle
        // button in the new context.
        dispatcherQueue.EnqueueAsync(() => ControlHack.Focus(FocusState.Keyboard));
    }
}
