using WinClient.Presentation.ViewModels.Pages.Main;
using WinClient.Presentation.Views.Pages.Base;

namespace WinClient.Presentation.Views.Pages.Main;

/// <summary>
/// First page when not registered: sign in with single sign-on for a video address, or continue
/// without signing in.
/// </summary>
public sealed partial class HelloPage : BasePage
{
    public HelloPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Set by the navigation service; the XAML's x:Bind paths read VideoAddress two-way,
    /// AllowUnregisteredMode, NextCommand and CancelCommand.
    /// </summary>
    public override HelloViewModel ViewModel { get; }
}
