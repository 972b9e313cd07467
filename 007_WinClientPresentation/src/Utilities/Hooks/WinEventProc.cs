/*
 * Gives the Win32 window-event callback signature, with the event type and the object id as typed
 * enums.
 */
namespace WinClient.Presentation.Utilities.Hooks;

public delegate void WinEventProc(IntPtr hWinEventHook, WindowEvent eventType, IntPtr hwnd,
    AccessibleObjectID idObject, int idChild, uint dwEventThread, uint dwmsEventTime);
