/*
 * Choice of visual theme: Default, Light or Dark.
 */
namespace WinClient.Domain.Enums;

public enum VisualTheme
{
    Default,

    Light,

    Dark,
}
