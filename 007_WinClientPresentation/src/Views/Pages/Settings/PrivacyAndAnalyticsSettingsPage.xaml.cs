/*
 * Settings page whose switch turns crash dump collection on or off. Each user toggle after load is
 * passed to the view model's async command, and the switch is then reset to the view model's
 * resulting value.
 */
namespace WinClient.Presentation.Views.Pages.Settings;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Navigation;
using WinClient.Presentation.Views.Pages.Base;
using WinClient.Presentation.Views.Pages.Main;
using WinClient.Presentation.ViewModels.Pages.Settings;
using WinClient.Domain.Enums;
using CommunityToolkit.WinUI;

[WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.IUIElementOverrides")]
public sealed partial class PrivacyAndAnalyticsSettingsPage: BasePage
{
    #region ViewModel

    public override PrivacyAndAnalyticsSettingsViewModel ViewModel { get; }

    #endregion

    #region Constructor

    public PrivacyAndAnalyticsSettingsPage()
    {
        InitializeComponent();
    }

    #endregion

    private async void EnableIncidentReportsSwitch_Toggled(object sender, RoutedEventArgs e)
    {
        // Ignore toggle events until the UI has been fully loaded, especially the first
        // that occurs automatically while the value is initialized from the view model.
        if (this.IsLoaded)
        {
            // Detached so that setting IsOn below does not fire this handler again and run the
            // command a second time.
            this.EnableIncidentReportsSwitch.Toggled -= EnableIncidentReportsSwitch_Toggled;

            // Resumes on the captured UI context, so the switch can be updated afterwards.
            await this.ViewModel.ToggleEnableCrashDumpsCollectingCommand.ExecuteAsync(EnableIncidentReportsSwitch.IsOn).ConfigureAwait(continueOnCapturedContext: true);

            // Shows the view model's stored value rather than the requested one, so the switch
            // reverts if the command did not apply the change.
            EnableIncidentReportsSwitch.IsOn = this.ViewModel.EnableCrashDumpsCollecting;
            this.EnableIncidentReportsSwitch.Toggled += EnableIncidentReportsSwitch_Toggled;
        }
    }

}
