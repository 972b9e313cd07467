/*
 * Wraps a templated PasswordBox for PIN entry. It sets a numeric PIN input scope on the inner box,
 * filters key presses before they reach it, and re-raises the inner box's PasswordChanged through
 * its own event. Handlers on the inner box are attached in OnApplyTemplate, removed on unload and
 * attached again on load. The Password getter reads straight from the inner box, so the template
 * must be applied before it is used.
 */
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;

using Windows.System;
using Windows.UI.Core;
using WinClient.Core.Exceptions;

namespace WinClient.Presentation.Controls
{
	/// <summary>
	/// Represents a control that restricts keyboard input to numeric characters.
	/// </summary>
	[TemplatePart(Name = PasswordBoxName, Type = typeof(PasswordBox))]
	public sealed class PinBox : Control
	{
		public PinBox()
		{
			DefaultStyleKey = typeof(PinBox);
			Unloaded       += OnUnloaded;
			Loaded         += OnLoaded;
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			if (passwordBox is not null)
			{
				// Removing before adding keeps exactly one subscription when Loaded follows
				// OnApplyTemplate, which has already attached these handlers.
				passwordBox.PreviewKeyDown   -= PasswordBox_PreviewKeyDown;
				passwordBox.PasswordChanged -= PasswordBox_PasswordChanged;
				passwordBox.PreviewKeyDown   += PasswordBox_PreviewKeyDown;
				passwordBox.PasswordChanged += PasswordBox_PasswordChanged;
			}

			// OnUnloaded removes itself, so it is attached again here for the next unload.
			Unloaded -= OnUnloaded;
			Unloaded += OnUnloaded;
		}

		public event RoutedEventHandler PasswordChanged;

		public string Password
		{
			get => passwordBox.Password;
		}

		protected override void OnApplyTemplate()
		{
			if (passwordBox is not null)
			{
				passwordBox.PreviewKeyDown   -= PasswordBox_PreviewKeyDown;
				passwordBox.PasswordChanged -= PasswordBox_PasswordChanged;
			};

			base.OnApplyTemplate();

			passwordBox = (PasswordBox)GetTemplateChild(PasswordBoxName);
			TemplateElementMissingException.ThrowIfNull(passwordBox, PasswordBoxName, nameof(this.passwordBox));

			InputScope inputScope = new InputScope();
			inputScope.Names.Add(new InputScopeName() { NameValue = InputScopeNameValue.NumericPin });
			passwordBox.InputScope = inputScope;

			passwordBox.PreviewKeyDown   += PasswordBox_PreviewKeyDown;
			passwordBox.PasswordChanged += PasswordBox_PasswordChanged;
		}

		protected override void OnGotFocus(RoutedEventArgs e)
		{
			base.OnGotFocus(e);

			// Moves focus into the inner box so that typed keys go there.
			passwordBox.Focus(FocusState.Pointer);
		}

		private void OnUnloaded(object sender, RoutedEventArgs e)
		{
			if (passwordBox is not null)
			{
				passwordBox.PreviewKeyDown   -= PasswordBox_PreviewKeyDown;
				passwordBox.PasswordChanged -= PasswordBox_PasswordChanged;
			};

			Unloaded -= OnUnloaded;
		}

		/// <summary>
		/// Marking the event handled swallows the key before the PasswordBox sees it. For example,
		/// B pressed alone is dropped, while Ctrl+V passes through and pastes.
		/// </summary>
		private void PasswordBox_PreviewKeyDown(object sender, KeyRoutedEventArgs e)
		{
			// Allow digits, backspace, enter and the Ctrl+A / Ctrl+V shortcuts
			e.Handled = !IsNumericKey(e.Key) && !AreValidKeyCombinations(e.Key);
		}

		private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
		{
			PasswordChanged?.Invoke(sender, e);
		}

		private bool IsNumericKey(VirtualKey key)
		{
			return
				(key >= VirtualKey.Number0 && key <= VirtualKey.Number9) ||
				(key >= VirtualKey.NumberPad0 && key <= VirtualKey.NumberPad9) ||
				key == VirtualKey.Back ||
				key == VirtualKey.Enter;
		}

		private bool AreValidKeyCombinations(VirtualKey key)
		{
			// Ctrl counts as held only for the exact states Down, or Down combined with Locked;
			// any other flag combination fails the equality test.
			CoreVirtualKeyStates virtualKeyState = InputKeyboardSource.GetKeyStateForCurrentThread(VirtualKey.Control);

			return
				(virtualKeyState == CoreVirtualKeyStates.Down || virtualKeyState == (CoreVirtualKeyStates.Locked | CoreVirtualKeyStates.Down)) &&
				(key == VirtualKey.A || key == VirtualKey.V);
		}

		private const string      PasswordBoxName = "PART_PasswordBox";
		private       PasswordBox passwordBox;
	}
}
