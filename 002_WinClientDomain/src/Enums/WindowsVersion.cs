/*
 * Windows versions after Unknown, listed from newest to oldest and ending with Older.
 */
namespace WinClient.Domain.Enums;

public enum WindowsVersion
{
    Unknown,

    Win11,

    Win10,

    Win81,

    Win8,

    Win7,

    Older,
}
