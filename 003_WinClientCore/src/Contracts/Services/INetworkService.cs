/*
 * Synchronous check for whether a network is available.
 */
namespace WinClient.Core.Contracts.Services;

public interface INetworkService
{
    bool IsNetworkAvailable();
}
