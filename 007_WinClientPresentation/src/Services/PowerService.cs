/*
 * Keeps the display awake on request through one DisplayRequest. A flag makes repeated
 * PreventSleep or AllowSleep calls no-ops, so activations never stack and release never runs
 * without activation.
 */
using WinClient.Core.Contracts.Services;
using Windows.System.Display;

namespace WinClient.Presentation.Services;

public class PowerService : IPowerService
{
    private readonly DisplayRequest displayRequest = new();
    private bool sleepPrevented;

    public void PreventSleep()
    {
        if (!this.sleepPrevented)
        {
            this.displayRequest.RequestActive();
            this.sleepPrevented = true;
        }
    }

    public void AllowSleep()
    {
        if (this.sleepPrevented)
        {
            this.displayRequest.RequestRelease();
            this.sleepPrevented = false;
        }
    }
}
