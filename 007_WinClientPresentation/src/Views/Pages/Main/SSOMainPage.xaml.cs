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

public sealed partial class SSOMainPage : BasePage
{
	public SSOMainPage()
	{
		this.InitializeComponent();
	}

	/// <summary>
	/// Hides the base ViewModel so x:Bind paths in the XAML resolve against SSOMainViewModel.
	/// </summary>
	public override SSOMainViewModel ViewModel { get; }

	/// <summary>
	/// Invoked when a provider button raises the Click event, as defined in the XAML.
	/// It executes the choose command with the button's CommandParameter.
	/// </summary>
	/// <param name="sender">The object that raised the Click event</param>
	/// <param name="e">The event data associated with the Click event</param>
	private void Button_Click(object sender, RoutedEventArgs e)
	{
		// The template binds CommandParameter to the item itself, so the provider object from
		// Providers is what the choose command receives. The cast throws InvalidCastException if
		// the handler is attached to anything that is not a Microsoft.UI.Xaml.Controls.Button.
		this.ViewModel.ChooseCommand.Execute(((Microsoft.UI.Xaml.Controls.Button)sender).CommandParameter);
	}
}
