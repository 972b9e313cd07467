using Microsoft.UI.Xaml.Automation.Peers;

namespace WinClient.Presentation.Controls;

/// <summary>
/// Exposes a <see cref="CameraButton"/> to UI automation as a button whose item status is the
/// camera's device state (e.g. "Muted"), so screen readers announce it with the button.
/// </summary>
public class CameraButtonAutomationPeer(CameraButton owner) : ButtonAutomationPeer(owner)
{
    protected override string GetClassNameCore() => nameof(CameraButton);

    protected override string GetItemStatusCore() => owner.State.ToString();
}
