/*
 * Request message whose recipient replies with a Task; Redirect is read-only.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace WinClient.Core.Messages;

public class ConferenceLeavedMessage(bool redirect): AsyncRequestMessage<Task>
{
    public bool Redirect { get; } = redirect;
}
