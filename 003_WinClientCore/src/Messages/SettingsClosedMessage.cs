/*
 * Empty marker message carrying no data; its type alone is sent.
 */
namespace WinClient.Core.Messages;

public class SettingsClosedMessage
{
}
