using Microsoft.UI.Xaml.Automation.Peers;

namespace WinClient.Presentation.Controls;

/// <summary>
/// Exposes a <see cref="MicrophoneButton"/> to UI automation as a button whose item status is the
/// microphone's device state (e.g. "Muted"), so screen readers announce it with the button.
/// </summary>
public class MicrophoneButtonAutomationPeer(MicrophoneButton owner) : ButtonAutomationPeer(owner)
{
    protected override string GetClassNameCore() => nameof(MicrophoneButton);

    protected override string GetItemStatusCore() => owner.State.ToString();
}
