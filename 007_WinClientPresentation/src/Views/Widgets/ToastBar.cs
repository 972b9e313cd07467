using Microsoft.UI.Xaml.Controls;

namespace WinClient.Presentation.Views.Widgets;

/// <summary>
/// One toast of the toast service: an info bar whose title, message, severity and open state the
/// service sets.
/// </summary>
public sealed partial class ToastBar : InfoBar
{
}
