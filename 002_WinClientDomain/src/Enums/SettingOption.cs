/*
 * Settings sections, Multimedia and Layout, plus None.
 */
namespace WinClient.Domain.Enums;

public enum SettingOption
{
    None,

    Multimedia,

    Layout
}
