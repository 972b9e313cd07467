// Stand-in for WinUIEx.Messaging (WinUIEx), which no registry here serves. One window message, and the
// arguments a WindowManager raises it with.
namespace WinUIEx.Messaging;

public readonly struct Message
{
    public Message(IntPtr hwnd, uint messageId, nuint wParam, nint lParam)
    {
        Hwnd = hwnd;
        MessageId = messageId;
        WParam = wParam;
        LParam = lParam;
    }

    public IntPtr Hwnd { get; }

    public uint MessageId { get; }

    public nuint WParam { get; }

    public nint LParam { get; }
}

public sealed class WindowMessageEventArgs : EventArgs
{
    public WindowMessageEventArgs(IntPtr hwnd, uint messageId, nuint wParam, nint lParam)
    {
        Message = new Message(hwnd, messageId, wParam, lParam);
    }

    public Message Message { get; }

    /// <summary>Set to stop the window from handling the message; <see cref="Result"/> is then returned.</summary>
    public bool Handled { get; set; }

    public nint Result { get; set; }
}
