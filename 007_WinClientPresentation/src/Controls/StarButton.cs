using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Markup;

namespace WinClient.Presentation.Controls;

/// <summary>
/// A meeting's star: checked while its content, the meeting's Starred value, is true. Clicking runs
/// its command, which stars or unstars the meeting; the state then follows the bound value.
/// </summary>
public sealed class StarButton : ToggleButton
{
    public StarButton()
    {
        ContentTemplate = (DataTemplate)XamlReader.Load(
            """<DataTemplate xmlns="http://schemas.microsoft.com/winfx/2006/xaml/presentation"><SymbolIcon Symbol="OutlineStar" /></DataTemplate>""");
    }

    protected override void OnContentChanged(object oldContent, object newContent)
    {
        base.OnContentChanged(oldContent, newContent);
        IsChecked = newContent is true;
    }

    protected override void OnToggle()
    {
    }
}
