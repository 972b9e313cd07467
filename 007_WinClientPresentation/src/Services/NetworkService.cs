using WinClient.Core.Contracts.Services;

namespace WinClient.Presentation.Services;

/// <summary>
/// Implements INetworkService without adding any members.
/// </summary>
public class NetworkService : INetworkService
{
}
