/*
 * Carries one read-only flag telling whether the connection is sharing.
 */
namespace WinClient.Core.Messages;

public class ConnectionSharingMessage(bool isSharing)
{
    public bool IsSharing { get; } = isSharing;
}
