/*
 * Immutable message carrying one flag telling whether the network is lost.
 */
namespace WinClient.Core.Messages;

public class NetworkLostMessage
{
    public NetworkLostMessage(bool lost) => this.Lost = lost;

    public bool Lost { get; }
}
