/*
 * Switches crash dump collection on and off through two parameterless methods.
 */
namespace WinClient.Core.Contracts.Services;

public interface ICrashReportingService
{
    void EnableCrashDumps();

    void DisableCrashDumps();
}
