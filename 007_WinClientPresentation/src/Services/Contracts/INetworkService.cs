/*
 * Declares a synchronous check for whether a network is currently available.
 */
namespace WinClient.Presentation.Services.Contracts;

public interface INetworkService
{
    bool IsNetworkAvailable();
}
