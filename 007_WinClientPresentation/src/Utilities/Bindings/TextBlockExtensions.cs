/*
 * Three attached behaviors for TextBlock. CharacterCasing rewrites the text to lower or upper case
 * whenever it changes. ResourceParameter keeps the original text in Tag as a template and formats
 * it with a parameter. Inlines copies a bound inline sequence into the block, then runs an
 * optional command with it.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;

using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;

namespace WinClient.Presentation.Utilities.Bindings;


public static class TextBlockExtensions
{
	public static readonly DependencyProperty CharacterCasingProperty =
	   DependencyProperty.RegisterAttached(
		   name: "CharacterCasing",
		   propertyType: typeof(CharacterCasing),
		   ownerType: typeof(TextBlockExtensions),
		   defaultMetadata: new PropertyMetadata(
			   defaultValue: CharacterCasing.Normal,
			   propertyChangedCallback: OnCharacterCasingChanged));

	public static CharacterCasing GetCharacterCasing(TextBlock block) => (CharacterCasing)block.GetValue(CharacterCasingProperty);

	public static void SetCharacterCasing(TextBlock block, CharacterCasing value) => block.SetValue(CharacterCasingProperty, value);

	/// <summary>
	/// Maps each block to its text-callback token, so a casing change can remove the old callback
	/// without keeping the block alive.
	/// </summary>
	private static readonly ConditionalWeakTable<TextBlock, object> CasingCallbackTokens = new();

	private static void OnCharacterCasingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		// Any value that is not a CharacterCasing throws.
		if (e.Property == CharacterCasingProperty && e.NewValue is CharacterCasing casing)
		{
			var block = (TextBlock)d;

			// The previous callback for this block is removed before a new one is added; the casing
			// captured at that time stays in effect for that callback.
			if (CasingCallbackTokens.TryGetValue(block, out var previousToken))
			{
				// The stored token is unboxed to long, the type returned by
				// RegisterPropertyChangedCallback.
				block.UnregisterPropertyChangedCallback(TextBlock.TextProperty, (long)previousToken);
			}
			// The callback fires only on later Text changes, so text present when casing is set
			// stays as it is. Example: with Upper, a later change to "New" becomes "NEW".
			var token = block.RegisterPropertyChangedCallback(TextBlock.TextProperty, (s, _) =>
			{
				block.Text = casing switch
				{
					CharacterCasing.Normal => block.Text,
					CharacterCasing.Lower => block.Text.ToLowerInvariant(),
					CharacterCasing.Upper => block.Text.ToUpperInvariant(),
					_ => block.Text,
				};
			});
			// Replaces any earlier token, so each block has at most one casing callback.
			CasingCallbackTokens.AddOrUpdate(block, token);
		}
		else
		{
			throw new BindingTargetMissingException(nameof(e.Property));
		}
	}


	public static readonly DependencyProperty ResourceParameterProperty =
	   DependencyProperty.RegisterAttached(
		   name: "ResourceParameter",
		   propertyType: typeof(string),
		   ownerType: typeof(TextBlockExtensions),
		   defaultMetadata: new PropertyMetadata(
			   defaultValue: null,
			   propertyChangedCallback: OnResourceParameterChanged));

	public static string GetResourceParameter(TextBlock block) => (string)block.GetValue(ResourceParameterProperty);

	public static void SetResourceParameter(TextBlock block, string? value) => block.SetValue(ResourceParameterProperty, value);

	private static void OnResourceParameterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		if (e.Property == ResourceParameterProperty && e.NewValue is string resourceParameter)
		{
			var block = (TextBlock)d;
			// Tag is filled only when it is empty, so later parameter changes format the first
			// template again rather than the already formatted text. A Tag set elsewhere is used
			// as the template.
			void formatText()
			{
				block.Tag ??= block.Text;
				block.Text = $"{block.Tag}".FormatWith(resourceParameter);
			}

			// Text that is already present is formatted at once. Otherwise formatting waits for
			// the first Loaded event.
			if (!block.Text.IsNullOrEmptyOrWhiteSpace())
			{
				formatText();
				return;
			}

			RoutedEventHandler? onLoaded = null;
			// The handler removes itself, so it formats only once per parameter change.
			onLoaded = (s, _) =>
			{
				((TextBlock)s).Loaded -= onLoaded;
				formatText();
			};
			block.Loaded += onLoaded;
		}
		else
		{
			throw new BindingTargetMissingException(nameof(e.Property));
		}
	}


	public static readonly DependencyProperty InlinesProperty =
	   DependencyProperty.RegisterAttached(
		   name: "Inlines",
		   propertyType: typeof(IEnumerable<Inline>),
		   ownerType: typeof(TextBlockExtensions),
		   defaultMetadata: new PropertyMetadata(
			   defaultValue: null,
			   propertyChangedCallback: OnInlinesChanged));

	public static IEnumerable<Inline>? GetInlines(TextBlock block) => (IEnumerable<Inline>?)block.GetValue(InlinesProperty);

	public static void SetInlines(TextBlock block, IEnumerable<Inline>? value) => block.SetValue(InlinesProperty, value);


	/// <summary>
	/// Has no change callback and is read only when Inlines changes, so a command set after a
	/// change misses that change.
	/// </summary>
	public static readonly DependencyProperty InlinesChangedCommandProperty =
	   DependencyProperty.RegisterAttached(
		   name: "InlinesChangedCommand",
		   propertyType: typeof(ICommand),
		   ownerType: typeof(TextBlockExtensions),
		   defaultMetadata: new PropertyMetadata(
			   defaultValue: null));

	public static ICommand? GetInlinesChangedCommand(TextBlock block) => (ICommand?)block.GetValue(InlinesChangedCommandProperty);

	public static void SetInlinesChangedCommand(TextBlock block, ICommand? value) => block.SetValue(InlinesChangedCommandProperty, value);

	private static void OnInlinesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		// Null clears the block's inlines.
		if (e.Property == InlinesProperty && e.NewValue is null)
		{
			((TextBlock)d).Inlines.Clear();
		}
		else if (e.Property == InlinesProperty && e.NewValue is IEnumerable<Inline> inlines)
		{
			var block = (TextBlock)d;
			// Copies the new inlines into the block's collection through UpdateCollection.
			block.Inlines.UpdateCollection(inlines);

			var command = GetInlinesChangedCommand(block);
			// The command receives the new inline sequence and runs only when CanExecute allows
			// it.
			if (command is not null && command.CanExecute(inlines))
			{
				command.Execute(inlines);
			}
		}
		else
		{
			throw new BindingTargetMissingException(nameof(e.Property));
		}
	}
}
