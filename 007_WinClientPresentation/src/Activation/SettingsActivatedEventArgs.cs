/*
 * Carries whether settings activation should reposition the settings window.
 */
namespace WinClient.Presentation.Activation;

public class SettingsActivatedEventArgs(bool fixedPosition)
{
  public bool FixedPosition { get; } = fixedPosition;
}
