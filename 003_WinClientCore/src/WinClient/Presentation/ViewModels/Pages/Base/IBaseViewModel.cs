/*
 * Base view model contract that exposes an ILogger.
 */
using Quabelix.Logging;

namespace WinClient.Presentation.ViewModels.Pages.Base;

public interface IBaseViewModel
{
    ILogger Logger { get; }
}
