namespace WinClient.Presentation.Views.Widgets;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

/// <summary>
/// Interaction logic for RegistrationForm.xaml.
/// </summary>
public sealed partial class RegistrationForm
{
}
