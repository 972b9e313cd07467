/*
 * Turns a bound ConnectionState into a boolean by comparing it with TrueValue and FalseValue,
 * which are dependency properties so XAML can set or bind them on the converter instance.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using Quabelix.PulseSharp.Api.Domain.Enums;

namespace WinClient.Presentation.Converters;

/// <summary>
/// Represents an IValueConverter that returns true when the incoming value matches the specified value.
/// </summary>
public partial class ConnectionStateToBoolConverter : DependencyObject, IValueConverter
{
    public static readonly DependencyProperty TrueValueProperty =
        DependencyProperty.Register("TrueValue", typeof(ConnectionState), typeof(ConnectionStateToBoolConverter), null);
    public ConnectionState TrueValue
    {
        get => (ConnectionState)GetValue(TrueValueProperty);
        set => SetValue(TrueValueProperty, value);
    }

    public static readonly DependencyProperty FalseValueProperty =
        DependencyProperty.Register("FalseValue", typeof(ConnectionState), typeof(ConnectionStateToBoolConverter), null);
    public ConnectionState FalseValue
    {
        get => (ConnectionState)GetValue(FalseValueProperty);
        set => SetValue(FalseValueProperty, value);
    }

    /// <inheritdoc/>
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (value is ConnectionState fromValue)
        {
            // TrueValue is checked first, so if both properties hold the same state the result is
            // true.
            if (fromValue == TrueValue)
            {
                return true;
            }

            if (fromValue == FalseValue)
            {
                return false;
            }
        }

        // A match with FalseValue, any other state and a value that is not a ConnectionState,
        // including null, all end here with false.
        return false;
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        // Converting back is not supported and always throws.
        throw new NotImplementedException();
    }
}
