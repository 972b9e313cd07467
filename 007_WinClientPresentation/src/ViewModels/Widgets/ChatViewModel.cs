using System.Collections.ObjectModel;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using Quabelix.Logging;

using WinClient.Core.DTOs;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Presentation.ViewModels.Pages.Base;

namespace WinClient.Presentation.ViewModels.Widgets;

/// <summary>
/// The meeting chat: the messages to everyone, with a line for each participant who joins or
/// leaves, and one direct conversation per participant that supports direct chat.
/// </summary>
public partial class ChatViewModel : BaseViewModel
{
    /// <summary>
    /// Which list the chat shows: the messages to everyone, the direct conversations, or one of
    /// them.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(AllModeActive), nameof(SummaryModeActive), nameof(OneModeActive), nameof(InputActive))]
    public partial ChatMode Mode { get; set; }

    /// <summary>
    /// Whether the local participant supports direct chat; the direct conversations are offered
    /// only then.
    /// </summary>
    [ObservableProperty]
    public partial bool OneModeEnabled { get; set; }

    /// <summary>
    /// Set by the conference when it enters or leaves full screen.
    /// </summary>
    [ObservableProperty]
    public partial bool PagePresenterVisible { get; set; }

    /// <summary>
    /// The direct conversation shown in <see cref="ChatMode.One"/>.
    /// </summary>
    [ObservableProperty]
    public partial ChatConversationStarted? SelectedConversation { get; set; }

    public ChatViewModel(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        PagePresenterVisible = true;
    }

    public ObservableCollection<ChatMessage> Messages { get; } = [];

    /// <summary>
    /// A not-started entry per participant that can be chatted with; it becomes a started one with
    /// the first message either way.
    /// </summary>
    public ObservableCollection<ChatConversation> Conversations { get; } = [];

    public bool AllModeActive => Mode == ChatMode.All;

    public bool SummaryModeActive => Mode == ChatMode.Summary;

    public bool OneModeActive => Mode == ChatMode.One;

    /// <summary>
    /// A message can be written to everyone or in a conversation, not on the conversation list.
    /// </summary>
    public bool InputActive => Mode != ChatMode.Summary;

    /// <summary>
    /// A new meeting starts with an empty chat.
    /// </summary>
    public void OnConferenceChanged(ConferenceDto? conference)
    {
        Messages.Clear();
        foreach (var conversation in Conversations.OfType<ChatConversationStarted>())
        {
            conversation.Dispose();
        }

        Conversations.Clear();
        SelectedConversation = null;
        Mode = ChatMode.All;
    }

    public void AddAllMessage(Guid uid, string name, string message, bool sentSelf)
    {
        Messages.Add(sentSelf ? new MineMessage(uid, name, message) : new TheirMessage(uid, name, message));
    }

    /// <summary>
    /// Adds a direct message to the conversation with <paramref name="conversationUid"/> (the other
    /// participant); <paramref name="uid"/> and <paramref name="name"/> are the sender's. A received
    /// message marks the conversation unread unless it is the one shown.
    /// </summary>
    public void AddOneMessage(Guid conversationUid, Guid uid, string name, string message, bool sentSelf)
    {
        var conversation = StartConversation(conversationUid, sentSelf ? string.Empty : name);
        conversation.Messages.Add(sentSelf ? new MineMessage(uid, name, message) : new TheirMessage(uid, name, message));

        if (!sentSelf && !(OneModeActive && SelectedConversation == conversation))
        {
            conversation.Unread = true;
        }
    }

    public void AddInformation(Guid uid, string name, bool added)
    {
        Messages.Add(new InformationMessage(uid, name, added ? "joined the meeting" : "left the meeting"));
    }

    /// <summary>
    /// Keeps one conversation per given participant: new participants get a not-started one, and
    /// for participants who are gone a not-started conversation is removed and a started one kept,
    /// marked terminated.
    /// </summary>
    public void RefreshConversations(IList<ParticipantModel> participants)
    {
        foreach (var participant in participants)
        {
            var conversation = Conversations.FirstOrDefault(c => c.Uid == participant.Uid);
            if (conversation is null)
            {
                Conversations.Add(new ChatConversationNotStarted(participant.Uid, participant.Name, participant.IsHost));
            }
            else
            {
                conversation.IsHost = participant.IsHost;
                conversation.Terminated = false;
            }
        }

        foreach (var conversation in Conversations.Where(c => participants.All(p => p.Uid != c.Uid)).ToList())
        {
            if (conversation is ChatConversationStarted)
            {
                conversation.Terminated = true;
            }
            else
            {
                Conversations.Remove(conversation);
            }
        }
    }

    [RelayCommand]
    private void ShowAll() => Mode = ChatMode.All;

    [RelayCommand]
    private void ShowConversations() => Mode = ChatMode.Summary;

    [RelayCommand]
    private void OpenConversation(ChatConversation conversation)
    {
        SelectedConversation = StartConversation(conversation.Uid, conversation.Name);
        SelectedConversation.Unread = false;
        Mode = ChatMode.One;
    }

    /// <summary>
    /// The started conversation with a participant: a not-started one is replaced in place, and one
    /// is added when there is none.
    /// </summary>
    private ChatConversationStarted StartConversation(Guid uid, string name)
    {
        var index = Conversations.ToList().FindIndex(c => c.Uid == uid);
        if (index >= 0 && Conversations[index] is ChatConversationStarted started)
        {
            return started;
        }

        if (index >= 0)
        {
            var notStarted = Conversations[index];
            started = new ChatConversationStarted(uid, notStarted.Name, notStarted.IsHost);
            Conversations[index] = started;
        }
        else
        {
            started = new ChatConversationStarted(uid, name, false);
            Conversations.Add(started);
        }

        return started;
    }
}
