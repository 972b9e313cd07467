using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Presentation.ViewModels.Widgets;

namespace WinClient.Presentation.Views.Widgets;

/// <summary>
/// The meeting chat: messages to everyone, the direct conversations and one conversation;
/// sending and opening links go through the commands the conference page hands in.
/// </summary>
public sealed partial class ChatView : UserControl
{
    public static readonly DependencyProperty ToggleExpandedCommandProperty =
        DependencyProperty.Register(nameof(ToggleExpandedCommand), typeof(ICommand), typeof(ChatView), new PropertyMetadata(default(ICommand)));

    public static readonly DependencyProperty SendMessageAllCommandProperty =
        DependencyProperty.Register(nameof(SendMessageAllCommand), typeof(ICommand), typeof(ChatView), new PropertyMetadata(default(ICommand)));

    public static readonly DependencyProperty SendMessageOneCommandProperty =
        DependencyProperty.Register(nameof(SendMessageOneCommand), typeof(ICommand), typeof(ChatView), new PropertyMetadata(default(ICommand)));

    public static readonly DependencyProperty OpenLinkCommandProperty =
        DependencyProperty.Register(nameof(OpenLinkCommand), typeof(ICommand), typeof(ChatView), new PropertyMetadata(default(ICommand)));

    public ChatView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// DataContext must be a ChatViewModel; the XAML's x:Bind paths read it.
    /// </summary>
    public ChatViewModel ViewModel => (ChatViewModel)DataContext;

    /// <summary>
    /// Closes the chat.
    /// </summary>
    public ICommand ToggleExpandedCommand
    {
        get => (ICommand)GetValue(ToggleExpandedCommandProperty);
        set => SetValue(ToggleExpandedCommandProperty, value);
    }

    /// <summary>
    /// Sends a message (a string) to everyone.
    /// </summary>
    public ICommand SendMessageAllCommand
    {
        get => (ICommand)GetValue(SendMessageAllCommandProperty);
        set => SetValue(SendMessageAllCommandProperty, value);
    }

    /// <summary>
    /// Sends a message to one participant; its parameter is (participant id, text).
    /// </summary>
    public ICommand SendMessageOneCommand
    {
        get => (ICommand)GetValue(SendMessageOneCommandProperty);
        set => SetValue(SendMessageOneCommandProperty, value);
    }

    /// <summary>
    /// Opens a link (a Uri) found in a message.
    /// </summary>
    public ICommand OpenLinkCommand
    {
        get => (ICommand)GetValue(OpenLinkCommandProperty);
        set => SetValue(OpenLinkCommandProperty, value);
    }

    /// <summary>
    /// The input's text goes to the conversation shown, or to everyone.
    /// </summary>
    [RelayCommand]
    private void SendMessage(string text)
    {
        if (ViewModel.Mode == ChatMode.One && ViewModel.SelectedConversation is { } conversation)
        {
            SendMessageOneCommand?.Execute((conversation.Uid, text));
        }
        else
        {
            SendMessageAllCommand?.Execute(text);
        }
    }

    /// <summary>
    /// Makes the links of a message's text open through <see cref="OpenLinkCommand"/>.
    /// </summary>
    [RelayCommand]
    private void HandleHyperlinks(IEnumerable<Inline> inlines)
    {
        foreach (var hyperlink in inlines.OfType<Hyperlink>())
        {
            hyperlink.Click += Hyperlink_Click;
        }
    }

    private void Hyperlink_Click(Hyperlink sender, HyperlinkClickEventArgs args)
    {
        var url = string.Concat(sender.Inlines.OfType<Run>().Select(run => run.Text));
        if (Uri.TryCreate(url, UriKind.Absolute, out var uri))
        {
            OpenLinkCommand?.Execute(uri);
        }
    }

    private void Conversation_ItemClick(object sender, ItemClickEventArgs e)
    {
        ViewModel.OpenConversationCommand.Execute((ChatConversation)e.ClickedItem);
    }
}
