/*
 * Lists the Win32 OBJID constants for the idObject argument of WinEventProc. The negative Win32
 * values are stored in two's complement as uint, so -1 becomes 0xFFFFFFFF and -2 becomes
 * 0xFFFFFFFE.
 */
namespace WinClient.Presentation.Utilities.Hooks;

public enum AccessibleObjectID : uint
{
    OBJID_WINDOW = 0x00000000,
    OBJID_SYSMENU = 0xFFFFFFFF,
    OBJID_TITLEBAR = 0xFFFFFFFE,
    OBJID_MENU = 0xFFFFFFFD,
    OBJID_CLIENT = 0xFFFFFFFC,
    OBJID_VSCROLL = 0xFFFFFFFB,
    OBJID_HSCROLL = 0xFFFFFFFA,
    OBJID_SIZEGRIP = 0xFFFFFFF9,
    OBJID_CARET = 0xFFFFFFF8,
    OBJID_CURSOR = 0xFFFFFFF7,
    OBJID_ALERT = 0xFFFFFFF6,
    OBJID_SOUND = 0xFFFFFFF5
}
