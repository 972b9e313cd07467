/*
 * Formats a TextBox placeholder with a parameter, as the TextBlock variant does for text. The
 * original placeholder is kept in Tag as the template. Formatting happens at once when a
 * placeholder exists, or otherwise on the first Loaded event.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;

namespace WinClient.Presentation.Utilities.Bindings;


public static class TextBoxExtensions
{
	public static readonly DependencyProperty ResourceParameterProperty =
	   DependencyProperty.RegisterAttached(
		   name: "ResourceParameter",
		   propertyType: typeof(string),
		   ownerType: typeof(TextBoxExtensions),
		   defaultMetadata: new PropertyMetadata(
			   defaultValue: null,
			   propertyChangedCallback: OnResourceParameterChanged));

	public static string GetResourceParameter(TextBox block) => (string)block.GetValue(ResourceParameterProperty);
 
	public static void SetResourceParameter(TextBox block, string? value) => block.SetValue(ResourceParameterProperty, value);
 
	private static void OnResourceParameterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		if (e.Property == ResourceParameterProperty && e.NewValue is string resourceParameter)
		{
			var box = (TextBox)d;
			void formatText()
			{
				// Tag keeps the first placeholder, so each new parameter formats that template
				// again. A Tag already set by other code becomes the template.
				box.Tag ??= box.PlaceholderText;
				box.PlaceholderText = $"{box.Tag}".FormatWith(resourceParameter);
			}

			// An empty or whitespace placeholder defers formatting until Loaded.
			if (!box.PlaceholderText.IsNullOrEmptyOrWhiteSpace())
			{
				formatText();
				return;
			}

			RoutedEventHandler? onLoaded = null;
			// The handler detaches itself, so each parameter change formats at most once.
			onLoaded = (s, _) =>
			{
				((TextBox)s).Loaded -= onLoaded;
				formatText();
			};
			box.Loaded += onLoaded;
		}
		else
		{
			throw new BindingTargetMissingException(nameof(e.Property));
		}
	}
}
