/*
 * Empty marker message; its type alone signals the event, with no data.
 */
namespace WinClient.Core.Messages;

public class ReceivePresentationClosedMessage
{
}
