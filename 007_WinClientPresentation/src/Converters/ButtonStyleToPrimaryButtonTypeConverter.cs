/*
 * Maps a ButtonStyle bound in XAML to the matching primary ButtonType, one way only.
 */
using Microsoft.UI.Xaml.Data;
using WinClient.Presentation.Components.Enums;

namespace WinClient.Presentation.Converters;

/// <summary>
/// Button style to primary button type converter.
/// </summary>
public class ButtonStyleToPrimaryButtonTypeConverter : IValueConverter
{
    /// <inheritdoc/>
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (value is ButtonStyle buttonStyle)
        {
            // Normal, Success and Danger map to Primary, PrimarySuccess and PrimaryDanger; any
            // other ButtonStyle value, such as an undefined integer cast to the enum, throws
            // NotSupportedException.
            return buttonStyle switch
            {
                ButtonStyle.Normal => ButtonType.Primary,
                ButtonStyle.Success => ButtonType.PrimarySuccess,
                ButtonStyle.Danger => ButtonType.PrimaryDanger,
                _ => throw new NotSupportedException($"ButtonStyle '{buttonStyle}' is not supported."),
            };
        }

        return ButtonStyle.Normal;
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        // Only one-way bindings work, since converting back always throws.
        throw new NotImplementedException();
    }
}
