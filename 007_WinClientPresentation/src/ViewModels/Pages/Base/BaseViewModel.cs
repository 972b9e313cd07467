/*
 * Plain ObservableObject base that supplies the IBaseViewModel logger, created once from the
 * concrete class name when the view model is built.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using WinClient.Presentation.ViewModels.Pages.Base;
using Quabelix.Logging;
using Quabelix.PulseSharp.Internal.Extensions;

namespace WinClient.Presentation.ViewModels.Pages.Base;

public abstract class BaseViewModel
    : ObservableObject, IBaseViewModel
{
    protected BaseViewModel(ILoggerFactory loggerFactory)
    {
        Logger = loggerFactory.Create(GetType().Name);
    }

    public ILogger Logger { get; }
}
