using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using WinClient.Domain.Enums;

namespace WinClient.Presentation.Converters;

/// <summary>
/// Represents an <see cref="IValueConverter"/> that returns true when the incoming value matches the specified value.
/// </summary>
public partial class DeviceStateToTruthConverter : DependencyObject, IValueConverter
{
    /// <summary>
    /// The default is DeviceState.None, so an unset converter is true only for None.
    /// </summary>
    public static readonly DependencyProperty TruthValueProperty =
        DependencyProperty.Register("TruthValue", typeof(DeviceState), typeof(DeviceStateToTruthConverter), new PropertyMetadata(DeviceState.None));
    public DeviceState TruthValue
    {
        get => (DeviceState)GetValue(TruthValueProperty);
        set => SetValue(TruthValueProperty, value);
    }

    /// <inheritdoc/>
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (value is DeviceState fromValue)
        {
            // This checks a single state only; use DeviceStateToBoolConverter to match a list of
            // states.
            if (fromValue == TruthValue)
            {
                return true;
            }
        }

        return false;
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
