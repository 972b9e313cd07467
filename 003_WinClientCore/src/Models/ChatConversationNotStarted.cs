/*
 * Marks a chat conversation as not yet started and adds nothing to ChatConversation's uid, name
 * and host flag.
 */
namespace WinClient.Core.Models;

public class ChatConversationNotStarted(Guid uid, string name, bool isHost) : ChatConversation(uid, name, isHost)
{
}
