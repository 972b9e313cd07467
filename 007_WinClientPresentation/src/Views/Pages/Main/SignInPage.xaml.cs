using Microsoft.UI.Xaml;

using WinClient.Presentation.ViewModels.Pages.Main;
using WinClient.Presentation.Views.Pages.Base;

namespace WinClient.Presentation.Views.Pages.Main;

/// <summary>
/// Represents the "Sign in" page.
/// </summary>
public sealed partial class SignInPage : BasePage
{
    /// <inheritdoc cref="SignInPage"/>>
    public SignInPage()
    {
        // Builds the XAML tree, including the OneTime x:Bind command bindings that read ViewModel.
        this.InitializeComponent();
    }

    /// <inheritdoc/>
    public override SignInViewModel ViewModel { get; }
}
