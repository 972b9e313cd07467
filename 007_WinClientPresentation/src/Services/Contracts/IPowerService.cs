/*
 * Declares a pair of calls that keep the machine awake and later allow it to sleep again.
 */
namespace WinClient.Presentation.Services.Contracts;

public interface IPowerService
{
    void PreventSleep();

    void AllowSleep();
}
