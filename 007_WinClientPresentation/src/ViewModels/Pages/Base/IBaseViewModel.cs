/*
 * Declares the logger that every view model exposes.
 */
using Quabelix.Logging;

namespace WinClient.Presentation.ViewModels.Pages.Base;

public interface IBaseViewModel
{
    ILogger Logger { get; }
}
