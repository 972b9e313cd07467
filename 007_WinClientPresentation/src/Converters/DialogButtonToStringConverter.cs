/*
 * Turns a DialogButton value into the localized caption of either its primary or its secondary
 * button, so one enum value can feed both buttons of a dialog through different parameters.
 */
using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities.Extensions;

using MicrosoftWUX = Microsoft.UI.Xaml;

namespace WinClient.Presentation.Converters
{
    public class DialogButtonToStringConverter : Microsoft.UI.Xaml.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value is DialogButton dialogButton)
            {
                // Only a parameter whose text parses as true selects the secondary caption. A
                // null, missing or unparsable parameter leaves isSecondary false. For example,
                // YesNo with "True" gives the localized "No".
                _ = bool.TryParse(parameter?.ToString(), out bool isSecondary);
                // The secondary caption for OK is an empty string. An enum value not listed here
                // throws NotSupportedException.
                return dialogButton switch
                {
                    DialogButton.OK => isSecondary ? string.Empty : "OK".GetLocalized(),
                    DialogButton.OKCancel => isSecondary ? "Cancel".GetLocalized() : "OK".GetLocalized(),
                    DialogButton.ChangeCancel => isSecondary ? "Cancel".GetLocalized() : "Change".GetLocalized(),
                    DialogButton.YesNoCancel => isSecondary ? "Cancel".GetLocalized() : "Yes".GetLocalized(),
                    DialogButton.YesNo => isSecondary ? "No".GetLocalized() : "Yes".GetLocalized(),
                    DialogButton.AcceptDeny => isSecondary ? "Deny".GetLocalized() : "Accept".GetLocalized(),
                    DialogButton.AnswerDecline => isSecondary ? "Decline".GetLocalized() : "Answer".GetLocalized(),
                    DialogButton.MuteUnmute => isSecondary ? "Mute".GetLocalized() : "Unmute".GetLocalized(),
                    DialogButton.TakeOverCancel => isSecondary ? "Cancel".GetLocalized() : "TakeOver".GetLocalized(),
                    DialogButton.SureCancel => isSecondary ? "Cancel".GetLocalized() : "Sure".GetLocalized(),
                    _ => throw new NotSupportedException($"DialogButton '{dialogButton}' is not supported.")
                };
            }

            // Anything that is not a DialogButton, including null, yields an empty caption.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
