namespace WinClient.Presentation.Components.Enums;

/// <summary>
/// Visual variants of a button, including danger, success and translucent forms.
/// </summary>
public enum ButtonType
{
  Primary,
  Secondary,
  Tertiary,
  Text,
  TextBlack,
  PrimaryDanger,
  TertiaryDanger,
  PrimarySuccess,
  TertiarySuccess,
  Translucent
}
