namespace WinClient.Core.Contracts;

/// <summary>
/// Marks the application's windows, so Core contracts can name them without the UI framework.
/// </summary>
public interface IBaseWindow
{
}
