using System.Windows.Input;
using Microsoft.UI.Xaml.Controls;

namespace WinClient.Presentation.Services.Contracts;

/// <summary>
/// Declares a busy-indicator service bound to a Frame.
/// </summary>
public interface ILoadingService
{
    Frame Frame { get; set; }

    Task StartBusyIndicatorAsync(string message = null, bool spinning = true);
    /// <summary>
    /// The dismiss command is optional and defaults to null.
    /// </summary>
    Task StartConnectionIndicatorAsync(string message, ICommand dismissCommand = null);
    Task StopBusyIndicatorAsync();
}
