using Microsoft.UI.Xaml.Controls;

namespace WinClient.Presentation.Controls;

/// <summary>
/// A text field of the registration forms; the form view models validate what it holds.
/// </summary>
public sealed class ValidationTextBox : TextBox
{
}
