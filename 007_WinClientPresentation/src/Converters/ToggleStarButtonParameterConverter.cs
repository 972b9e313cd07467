using MicrosoftWUX = Microsoft.UI.Xaml;

namespace WinClient.Presentation.Converters;

/// <summary>
/// This converter is used to prevent navigating to the meeting details in the recent and scheduled meeting lists when toggling the star button
/// which is part of the item template of the lists.
/// </summary>
public class ToggleStarButtonParameterConverter : MicrosoftWUX.Data.IValueConverter
{
    /// <summary>
    /// Marks the pointer event handled so it stops bubbling up to the list item that opens meeting
    /// details.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (value is MicrosoftWUX.Input.PointerRoutedEventArgs args)
        {
            args.Handled = true;
            // The parameter must be a SearchedMeetingModel, or this cast throws.
            return (Core.Models.SearchedMeetingModel)parameter;
        }

        return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
