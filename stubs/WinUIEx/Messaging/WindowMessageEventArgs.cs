// Stand-in for WinUIEx.Messaging (WinUIEx), which no registry here serves. One window message, and the
// arguments a WindowManager raises it with.
namespace WinUIEx.Messaging;

public readonly struct Message
{
    public Message(uint messageId)
    {
        MessageId = messageId;
    }

    public uint MessageId { get; }
}

public sealed class WindowMessageEventArgs : EventArgs
{
    public WindowMessageEventArgs(uint messageId)
    {
        Message = new Message(messageId);
    }

    public Message Message { get; }

    /// <summary>Set to stop the window from handling the message (the window procedure then returns 0).</summary>
    public bool Handled { get; set; }
}
