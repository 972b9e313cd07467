/*
 * Gives true only when the bound value is a SharingOption equal to TruthValue, which is set on
 * each instance in markup. Deriving from DependencyObject makes TruthValue a dependency property.
 */
using WinClient.Domain.Enums;

using MicrosoftWUX = Microsoft.UI.Xaml;

namespace WinClient.Presentation.Converters
{
    public class SharingOptionToTruthConverter : MicrosoftWUX.DependencyObject, MicrosoftWUX.Data.IValueConverter
    {
        /// <summary>
        /// If markup sets no TruthValue, the comparison is against the enum's default value.
        /// </summary>
        public static readonly MicrosoftWUX.DependencyProperty TruthValueProperty = MicrosoftWUX.DependencyProperty.Register(
            nameof(TruthValue),
            typeof(SharingOption),
            typeof(SharingOptionToTruthConverter),
            new MicrosoftWUX.PropertyMetadata(default(SharingOption)));

        public SharingOption TruthValue
        {
            get
            {
                return (SharingOption)GetValue(TruthValueProperty);
            }

            set
            {
                SetValue(TruthValueProperty, value);
            }
        }

        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value is SharingOption option && option == TruthValue)
            {
                return true;
            }

            // Null and values of any other type give false.
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
