using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;

namespace WinClient.Presentation.Converters;

/// <summary>
/// Device state to visibility converter, visible when the value is one of the comma separated states in the parameter.
/// </summary>
public class DeviceStateToVisibilityConverter : IValueConverter
{
    /// <inheritdoc/>
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (value is DeviceState deviceState)
        {
            // The same parsing as DeviceStateToBoolConverter: a comma-separated list with empty
            // entries dropped and no trimming.
            var options = parameter?.ToString()?
                .Split(",", StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.ParseEnum<DeviceState>());

            return (options ?? []).Contains(deviceState)
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        // Non-DeviceState input hides the element.
        return Visibility.Collapsed;
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
