using WinClient.Core.Contracts.Services;

namespace WinClient.Presentation.Services;

/// <summary>
/// Implements INetworkService over the operating system's view of the network interfaces.
/// </summary>
public class NetworkService : INetworkService
{
    public bool IsNetworkAvailable() => System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
}
