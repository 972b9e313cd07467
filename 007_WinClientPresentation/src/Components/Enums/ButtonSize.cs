/*
 * Size variants available to the button component.
 */
namespace WinClient.Presentation.Components.Enums;

public enum ButtonSize
{
  Medium,
  Small,
  ExtraSmall,
  Large,
  ExtraLarge
}
