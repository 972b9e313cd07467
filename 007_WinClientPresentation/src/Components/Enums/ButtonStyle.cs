/*
 * Colour intent of a button: normal, success or danger.
 */
namespace WinClient.Presentation.Components.Enums;

public enum ButtonStyle
{
  Normal,
  Success,
  Danger
}
