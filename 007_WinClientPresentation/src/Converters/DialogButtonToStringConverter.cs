using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities.Extensions;

using MicrosoftWUX = Microsoft.UI.Xaml;

namespace WinClient.Presentation.Converters
{
    /// <summary>
    /// Turns a DialogButton value into the caption for one of the dialog's two buttons, and the
    /// binding parameter picks which one.
    /// </summary>
    public class DialogButtonToStringConverter : Microsoft.UI.Xaml.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value is DialogButton dialogButton)
            {
                // A missing or unparsable parameter leaves isSecondary false, so you get the
                // primary caption.
                _ = bool.TryParse(parameter?.ToString(), out bool isSecondary);
                // A DialogButton member that is not listed throws, so any new member needs a case
                // here.
                return dialogButton switch
                {
                    DialogButton.Empty => isSecondary ? string.Empty : "OK".GetLocalized(),
                    DialogButton.OK => isSecondary ? "Cancel".GetLocalized() : "OK".GetLocalized(),
                    DialogButton.OKorChange => isSecondary ? "Cancel".GetLocalized() : "Change".GetLocalized(),
                    DialogButton.Yes => isSecondary ? "Cancel".GetLocalized() : "Yes".GetLocalized(),
                    DialogButton.YesOrNo => isSecondary ? "No".GetLocalized() : "Yes".GetLocalized(),
                    DialogButton.YesOrDeny => isSecondary ? "Deny".GetLocalized() : "Accept".GetLocalized(),
                    DialogButton.AcceptOrDecline => isSecondary ? "Decline".GetLocalized() : "Answer".GetLocalized(),
                    DialogButton.UnmuteOrClose => isSecondary ? "Unmute".GetLocalized() : "Mute".GetLocalized(),
                    DialogButton.IKnow => isSecondary ? "Cancel".GetLocalized() : "TakeOver".GetLocalized(),
                    DialogButton.Relogin => isSecondary ? "Cancel".GetLocalized() : "Sure".GetLocalized(),
                    _ => throw new NotSupportedException($"DialogButton '{dialogButton}' is not supported.")
                };
            }

            // A non-DialogButton value, null included, gives an empty caption rather than an
            // exception.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
