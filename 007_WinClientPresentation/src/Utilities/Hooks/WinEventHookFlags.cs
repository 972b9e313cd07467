/*
 * Lists the Win32 SetWinEventHook flags.
 */
namespace WinClient.Presentation.Utilities.Hooks;

[Flags]
public enum WinEventHookFlags : uint
{
    /// <summary>
    /// This value is zero, so OR-ing it into a combination changes nothing. SKIPOWNTHREAD |
    /// SKIPOWNPROCESS gives 3.
    /// </summary>
    WINEVENT_OUTOFCONTEXT = 0,
    WINEVENT_SKIPOWNTHREAD = 1,
    WINEVENT_SKIPOWNPROCESS = 2,
    WINEVENT_INCONTEXT = 4
}
