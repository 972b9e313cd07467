namespace WinClient.Presentation.Components.Enums;

/// <summary>
/// Icon sizes as numbers 16, 24 and 32, with Unspecified zero.
/// </summary>
public enum IconSize
{
  Unspecified,
  Medium = 24,
  Small = 16,
  Large = 32
}
