/*
 * Abstract observable base for a chat conversation. The constructor sets the identity, name and
 * start time once, and the message list is observable. The host and terminated flags raise change
 * notifications through generated properties.
 */
using System;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;

namespace WinClient.Core.Models;

public abstract partial class ChatConversation : ObservableObject
{
    [ObservableProperty]
    private bool _isHost;

    [ObservableProperty]
    private bool _terminated;

    protected ChatConversation(Guid uid, string name, bool isHost)
    {
        Uid = uid;
        Name = name;
        Messages = [];
        StartedAt = DateTime.Now;
        IsHost = isHost;
        Terminated = false;
    }

    public Guid Uid { get; }

    public string Name { get; }

    public ObservableCollection<ChatMessage> Messages { get; }

    public DateTime StartedAt { get; }

    /// <summary>
    /// An empty name gives an empty string; otherwise it is the first character, uppercased with
    /// the invariant culture, so "bob" gives "B".
    /// </summary>
    public string NameInitial => Name.Length > 0 ? Name[..1].ToUpper(System.Globalization.CultureInfo.InvariantCulture) : string.Empty;
}
