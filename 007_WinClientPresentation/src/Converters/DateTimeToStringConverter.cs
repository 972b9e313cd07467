using System.Globalization;
using Microsoft.UI.Xaml.Data;
using Windows.Globalization;
using WinClient.Core.Helpers;
using WinClient.Presentation.Utilities.Extensions;

namespace WinClient.Presentation.Converters;

/// <summary>
/// DateTime to string converter, using the regular styled converter.
/// </summary>
public class DateTimeToStringConverter : IValueConverter
{
    /// <inheritdoc/>
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (value is DateTime dateTime)
        {
            // Comparison is by calendar date in local time, so any time today shows the localized
            // "today" text.
            if (dateTime.Date == DateTime.Now.Date)
            {
                return "Search_Today".GetLocalized();
            }

            // In MSIX builds, PrimaryLanguageOverride can be empty, in which case CultureInfo
            // falls back to the invariant culture.
            var cultureInfo = RuntimeHelper.IsMSIX
                ? new CultureInfo(ApplicationLanguages.PrimaryLanguageOverride) // Use the language selected by the user
                : CultureInfo.InvariantCulture; // Don't use localized strings when unpackaged
            // "ddd dd" gives the abbreviated weekday and a two-digit day, for example "TUE 05"
            // after upper-casing.
            var dateString = dateTime.ToString("ddd dd", cultureInfo);
            return dateString.ToUpper(cultureInfo);
        }

        // Non-DateTime input binds as null.
        return null;
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
