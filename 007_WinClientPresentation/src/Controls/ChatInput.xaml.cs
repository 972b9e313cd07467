/*
 * Provides a chat input control whose Text, Recipient and SendCommand are dependency properties
 * for binding. Tapping an emoji appends it to Text, and pressing Enter without Shift runs a
 * private submit command. That command is enabled only while Text holds non-whitespace characters.
 * It passes the trimmed text to SendCommand and then clears Text.
 */
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using WinClient.Core.Extensions;
using Windows.System;

namespace WinClient.Presentation.Controls;

public sealed partial class ChatInput
{
	public static readonly DependencyProperty TextProperty = DependencyProperty.Register(nameof(Text), typeof(string),
		typeof(ChatInput), new PropertyMetadata(string.Empty, OnTextChanged));

	public static readonly DependencyProperty RecipientProperty = DependencyProperty.Register(nameof(Recipient),
		typeof(string), typeof(ChatInput), new PropertyMetadata(null));

	public static readonly DependencyProperty SendCommandProperty = DependencyProperty.Register(nameof(SendCommand),
		typeof(ICommand), typeof(ChatInput), new PropertyMetadata(null));
	private readonly RelayCommand submitCommand;

	/// <summary>
	/// Every Text change re-queries CanSubmit so the command's enabled state follows the text. This
	/// covers typing, an emoji tap and the clear after sending.
	/// </summary>
	private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		((ChatInput)d).submitCommand.NotifyCanExecuteChanged();
	}

	public ObservableCollection<string> Emojis { get; } = new()
	{
		"😀", "😂", "😍", "🤣", "😊", "🙏", "🥰", "😎", "😉", "😭", "😘", "👍", "🥲", "😅", "👏", "🔥", "🥳", "😢", "❤️",
		"🎉", "🤔", "😋", "😏", "🙌", "💯", "🤗", "😜", "😇", "😃", "😆", "😝"
	};

	public ChatInput()
	{
		InitializeComponent();
		submitCommand = new RelayCommand(Submit, CanSubmit);
	}

	public string Text
	{
		get => (string)GetValue(TextProperty);
		set => SetValue(TextProperty, value);
	}

	public string Recipient
	{
		get => (string)GetValue(RecipientProperty);
		set => SetValue(RecipientProperty, value);
	}

	public ICommand SendCommand
	{
		get => (ICommand)GetValue(SendCommandProperty);
		set => SetValue(SendCommandProperty, value);
	}

	private void Emoji_Tapped(object sender, Microsoft.UI.Xaml.Input.TappedRoutedEventArgs e)
	{
		// Appends the tapped TextBlock's text at the end of Text, not at the caret.
		Text += ((TextBlock)sender).Text;
	}

	private void TextBox_PreviewKeyDown(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
	{
		global::Windows.UI.Core.CoreVirtualKeyStates shiftKeyState =
				InputKeyboardSource.GetKeyStateForCurrentThread(VirtualKey.Shift);
		// Down or Locked both count as held, so Shift+Enter is left to the TextBox.
		bool isShiftHeld = shiftKeyState is global::Windows.UI.Core.CoreVirtualKeyStates.Down or global::Windows.UI.Core.CoreVirtualKeyStates.Locked;

		if (e.Key == VirtualKey.Enter && !isShiftHeld)
		{
			// Marking Enter handled keeps it from the TextBox even when nothing is sent, such as
			// for whitespace-only text.
			e.Handled = true;
			if (submitCommand.CanExecute(null))
			{
				submitCommand.Execute(null);
			}
		}
	}

	private void Submit()
	{
		// For example, "  hi " is sent as "hi". Clearing afterwards disables the command again.
		SendCommand.Execute(Text.Trim());
		Text = string.Empty;
	}

	private bool CanSubmit()
	{
		return !Text.IsNullOrEmptyOrWhiteSpace();
	}
}
