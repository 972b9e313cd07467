#nullable disable

using CommunityToolkit.WinUI.Animations;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media.Animation;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using WinClient.Presentation.Components;
using WinClient.Presentation.ViewModels.Pages.Main;
using WinClient.Presentation.Views.Pages.Base;

namespace WinClient.Presentation.Views.Pages.Main;

public sealed partial class SSOSettingsPage : BasePage
{
	public SSOSettingsPage()
	{
		this.InitializeComponent();
	}

	/// <summary>
	/// Hides the base ViewModel with the concrete type so x:Bind paths compile against
	/// SSOSettingsViewModel.
	/// </summary>
	public override SSOSettingsViewModel ViewModel { get; }

	/// <summary>
	/// Invoked when a provider button raises the Click event, as defined in the XAML.
	/// It executes the choose command with the button's CommandParameter.
	/// </summary>
	/// <param name="sender">The object that raised the Click event</param>
	/// <param name="e">The event data associated with the Click event</param>
	private void Button_Click(object sender, RoutedEventArgs e)
	{
		// Each button's CommandParameter is the bound provider item, which is handed unchanged to
		// the choose command. The explicit cast throws InvalidCastException when the sender is not
		// a Microsoft.UI.Xaml.Controls.Button.
		this.ViewModel.ChooseCommand.Execute(((Microsoft.UI.Xaml.Controls.Button)sender).CommandParameter);
	}
}
