/*
 * Carries the connection title as a read-only string set at construction.
 */
namespace WinClient.Core.Messages;

public class ConnectionPreparedMessage(string connectionTitle)
{
    public string ConnectionTitle { get; } = connectionTitle;
}
