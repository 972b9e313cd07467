/*
 * Carries an optional full-screen state, which is null when the argument is omitted.
 */
namespace WinClient.Core.Messages;

public class FullScreenSwitchedMessage(bool? fullScreen = null)
{
    public bool? FullScreen { get; } = fullScreen;
}
