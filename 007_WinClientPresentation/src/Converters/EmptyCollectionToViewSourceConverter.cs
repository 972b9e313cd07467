/*
 * Chooses between two CollectionViewSource objects set in markup, one for an empty bound
 * collection and one for a non-empty one, and hands the chosen source's View to the binding.
 * Deriving from DependencyObject lets both sources be dependency properties.
 */
using MicrosoftWUX = Microsoft.UI.Xaml;

namespace WinClient.Presentation.Converters
{
    public class EmptyCollectionToViewSourceConverter : MicrosoftWUX.DependencyObject, MicrosoftWUX.Data.IValueConverter
    {
        public static readonly MicrosoftWUX.DependencyProperty NotEmptyViewSourceProperty = MicrosoftWUX.DependencyProperty.Register(
            nameof(NotEmptyViewSource),
            typeof(object),
            typeof(EmptyCollectionToViewSourceConverter),
            new MicrosoftWUX.PropertyMetadata(null));

        public static readonly MicrosoftWUX.DependencyProperty EmptyViewSourceProperty = MicrosoftWUX.DependencyProperty.Register(
            nameof(EmptyViewSource),
            typeof(object),
            typeof(EmptyCollectionToViewSourceConverter),
            new MicrosoftWUX.PropertyMetadata(null));

        public object NotEmptyViewSource
        {
            get
            {
                return GetValue(NotEmptyViewSourceProperty);
            }

            set
            {
                SetValue(NotEmptyViewSourceProperty, value);
            }
        }

        public object EmptyViewSource
        {
            get
            {
                return GetValue(EmptyViewSourceProperty);
            }

            set
            {
                SetValue(EmptyViewSourceProperty, value);
            }
        }

        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // Both properties must hold CollectionViewSource objects, because the cast fails on
            // any other type.
            return ((MicrosoftWUX.Data.CollectionViewSource)(CheckCollectionIsEmpty(value) ? EmptyViewSource : NotEmptyViewSource)).View;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }

        protected bool CheckCollectionIsEmpty(object value)
        {
            // Null and any value that is not IEnumerable count as empty. Strings are enumerable,
            // so an empty string is empty and "a" is not.
            var isEmpty = true;

            if (value is System.Collections.IEnumerable collection)
            {
                // Asking for one element is enough, so a long or lazy sequence is never walked in
                // full.
                isEmpty = !collection.GetEnumerator().MoveNext();
            }

            return isEmpty;
        }
    }
}
