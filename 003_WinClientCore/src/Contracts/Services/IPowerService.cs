/*
 * Paired calls that block system sleep and then allow it again.
 */
namespace WinClient.Core.Contracts.Services;

public interface IPowerService
{
    void PreventSleep();

    void AllowSleep();
}
