/*
 * Empty marker message with no data; only its type is meaningful.
 */
namespace WinClient.Core.Messages;

public class ReloadSettingsMessage
{
}
