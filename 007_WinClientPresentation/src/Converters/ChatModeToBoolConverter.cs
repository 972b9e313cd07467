using Microsoft.UI.Xaml.Data;
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;

namespace WinClient.Presentation.Converters;

/// <summary>
/// Chat mode to boolean converter, true when the value is one of the comma separated modes in the parameter.
/// </summary>
public class ChatModeToBoolConverter : IValueConverter
{
    /// <inheritdoc/>
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (value is ChatMode chatMode)
        {
            // For example, parameter "A,B" accepts A or B. Empty entries from ",," are dropped,
            // but spaces are not trimmed before ParseEnum.
            var options = parameter?.ToString()?
                .Split(",", StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.ParseEnum<ChatMode>());

            // A null parameter yields an empty set, so the result is false.
            return (options ?? []).Contains(chatMode);
        }

        return false;
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
