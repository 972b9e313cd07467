namespace WinClient.Core.Contracts.Services;

/// <summary>
/// Both methods return object, so callers cast to the type their platform expects.
/// </summary>
public interface IDisplayService
{
    /// <summary>
    /// Gets a display snapshot from the given window handle/identifier.
    /// </summary>
    object CreateItemForWindow(nint hwnd);

    /// <summary>
    /// Gets a display snapshot from the given monitor handle.
    /// </summary>
    object CreateItemForMonitor(nint hmon);
}
