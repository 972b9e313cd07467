/*
 * Interop types for Win32 WinEvent hooks: a delegate with the WinEventProc callback signature, the
 * SetWinEventHook flag values, and the OBJID object identifiers passed to that callback.
 */
using System;

namespace WinClient.Core.Hooks;

/// <summary>
/// From https://www.pinvoke.net/default.aspx/winspool/WinEventProc.html?diff=y
/// https://stackoverflow.com/questions/34105/where-can-i-find-a-list-of-standard-idobject-values-for-oleacc-h
/// </summary>
public delegate void WinEventProc(nint hWinEventHook, WindowEvent eventType, nint hwnd, AccessibleObjectID idObject, int idChild, uint dwEventThread, uint dwmsEventTime);

/// <summary>
/// The values combine by bitwise OR. WINEVENT_OUTOFCONTEXT is 0, so it is what remains when no
/// other bit is set.
/// </summary>
[Flags]
public enum WinEventHookFlags : uint
{
    WINEVENT_OUTOFCONTEXT = 0,
    WINEVENT_SKIPOWNTHREAD = 1,
    WINEVENT_SKIPOWNPROCESS = 2,
    WINEVENT_INCONTEXT = 4,
}

public enum AccessibleObjectID : uint
{
    /// <summary>
    /// Win32 declares these as signed values. Stored as uint, -1 becomes 0xFFFFFFFF and -2 becomes
    /// 0xFFFFFFFE, down to -11 at 0xFFFFFFF5.
    /// </summary>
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
    OBJID_SOUND = 0xFFFFFFF5,
}
