/*
 * An items control that takes its look from a default style keyed to its type. It adds two string
 * header properties, HeaderText and HeaderSubText, for its template.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace WinClient.Presentation.Controls
{
    /// <summary>
    /// A list expander control to provide support for headers that are integrated with a collection
    /// of items.
    /// </summary>
    public sealed class ListExpander : ItemsControl
    {
        public ListExpander()
        {
            DefaultStyleKey = typeof(ListExpander);
        }

        /// <summary>
        /// Neither header property has a change callback. Both are null by default and take effect
        /// only through template bindings.
        /// </summary>
        public static readonly DependencyProperty HeaderTextProperty =
           DependencyProperty.Register(nameof(HeaderText),
               typeof(string),
               typeof(ListExpander),
               new PropertyMetadata(null));

        public static readonly DependencyProperty HeaderSubTextProperty =
          DependencyProperty.Register(nameof(HeaderSubText),
              typeof(string),
              typeof(ListExpander),
              new PropertyMetadata(null));

        public string HeaderText
        {
            get => (string)GetValue(HeaderTextProperty);
            set => SetValue(HeaderTextProperty, value);
        }

        public string HeaderSubText
        {
            get => (string)GetValue(HeaderSubTextProperty);
            set => SetValue(HeaderSubTextProperty, value);
        }
    }
}
