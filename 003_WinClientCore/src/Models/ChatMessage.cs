/*
 * Chat message records. An abstract base holds the sender uid, name, text and creation time. Its
 * subtypes add no members, so only their type tells mine, theirs, information and divider messages
 * apart.
 */
using System.Globalization;

namespace WinClient.Core.Models;

public abstract class ChatMessage(Guid uid, string name, string message)
{
    public Guid Uid { get; } = uid;
    public string Name { get; } = name;
    public string Message { get; } = message;
    /// <summary>
    /// Set once from the local clock when the object is built. TimeDisplay renders it as a 24-hour
    /// HH:mm value, such as 14:05.
    /// </summary>
    public DateTime Time { get; } = DateTime.Now;
    public string TimeDisplay => Time.ToString("HH:mm", CultureInfo.InvariantCulture);
}

public class MineMessage(Guid uid, string name, string message) : ChatMessage(uid, name, message);

public class TheirMessage(Guid uid, string name, string message) : ChatMessage(uid, name, message);

public class InformationMessage(Guid uid, string name, string message) : ChatMessage(uid, name, message);

/// <summary>
/// A divider has no sender or text, so its uid is Guid.Empty and its name and message are empty.
/// </summary>
public class DividerMessage() : ChatMessage(Guid.Empty, string.Empty, string.Empty);
