using Microsoft.UI.Xaml.Data;
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;

namespace WinClient.Presentation.Converters;

/// <summary>
/// Device state to boolean converter, true when the value is one of the comma separated states in the parameter.
/// </summary>
public class DeviceStateToBoolConverter : IValueConverter
{
    /// <inheritdoc/>
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (value is DeviceState deviceState)
        {
            // The parameter is a comma-separated list of state names, for example "Muted,Revoked". A name
            // that is not a DeviceState makes ParseEnum decide the outcome.
            var options = parameter?.ToString()?
                .Split(",", StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.ParseEnum<DeviceState>());

            // A null parameter matches nothing, so the result is false.
            return (options ?? []).Contains(deviceState);
        }

        return false;
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
