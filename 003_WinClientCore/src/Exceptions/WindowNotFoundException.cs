/*
 * Reports a missing window and keeps its id in WindowId, where handlers can read it.
 */
namespace WinClient.Core.Exceptions;

public class WindowNotFoundException : Exception
{
    public WindowNotFoundException(string windowId) : base($"No Window found with AppWindowId {windowId}.")
    {
        WindowId = windowId;
    }
    public string WindowId { get; }
}
