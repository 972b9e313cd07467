/*
 * Extends the conversation with unread and divider flags and two values derived from the newest
 * message. The constructor subscribes to the message collection, so every change raises
 * notifications for both derived properties. Dispose(true) removes that subscription; the
 * finalizer calls Dispose(false), which does not.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;

namespace WinClient.Core.Models;

public partial class ChatConversationStarted : ChatConversation, IDisposable
{
    [ObservableProperty]
    private bool _unread;

    [ObservableProperty]
    private bool _hasDivider;

    public ChatConversationStarted(Guid uid, string name, bool isHost)
        : base(uid, name, isHost)
    {
        Unread = false;
        HasDivider = false;

        Messages.CollectionChanged += Messages_CollectionChanged;
    }

    ~ChatConversationStarted()
    {
        Dispose(false);
    }

    public ChatMessage? LastMessage => Messages.LastOrDefault();

    /// <summary>
    /// Formats the last message's Time as two-digit 24-hour hours and minutes, such as "14:05". It
    /// is empty when there are no messages.
    /// </summary>
    public string TimeDisplay => LastMessage?.Time.ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty;

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            Messages.CollectionChanged -= Messages_CollectionChanged;
        }
    }

    /// <summary>
    /// Runs for every collection change, including removals and resets, not only appends, so
    /// bindings always re-read both derived values.
    /// </summary>
    private void Messages_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        OnPropertyChanged(nameof(LastMessage));
        OnPropertyChanged(nameof(TimeDisplay));
    }
}
