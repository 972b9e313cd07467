/*
 * Code-behind for the about settings page, which narrows BasePage's ViewModel to
 * AboutSettingsViewModel.
 */
using WinClient.Presentation.ViewModels.Pages.Settings;
using WinClient.Presentation.Views.Pages.Base;

namespace WinClient.Presentation.Views.Pages.Settings;

public sealed partial class AboutSettingsPage : BasePage
{
	public override AboutSettingsViewModel ViewModel { get; }

	public AboutSettingsPage()
	{
		// Loads the controls declared in this page's XAML markup.
		InitializeComponent();
	}
}
