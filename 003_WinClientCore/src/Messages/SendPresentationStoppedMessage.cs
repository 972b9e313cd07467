/*
 * Empty marker message; the type itself is the signal it carries.
 */
namespace WinClient.Core.Messages;

public class SendPresentationStoppedMessage
{
}
