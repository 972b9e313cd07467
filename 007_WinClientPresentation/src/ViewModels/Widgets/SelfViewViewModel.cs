using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Quabelix.Logging;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;

namespace WinClient.Presentation.ViewModels.Widgets;

/// <summary>
/// View model for the <see cref="Views.Widgets.SelfView" />.
/// </summary>
public partial class SelfViewViewModel : BaseViewModel
{
    /// <summary>
    /// Gets or sets a value indicating whether the self view is blurry.
    /// </summary>
    [ObservableProperty]
    private bool blurred;

    /// <summary>
    /// Set by the conference when it enters or leaves full screen.
    /// </summary>
    [ObservableProperty]
    private bool pagePresenterVisible = true;

    /// <summary>
    /// Initializes a new instance of the <see cref="SelfViewViewModel" /> class. 
    /// </summary>
    /// <param name="loggerFactory">The logger factory for this view model.</param>
    public SelfViewViewModel(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    /// <summary>
    /// Called once the devices are connected: the self view reads its state again.
    /// </summary>
    public void UpdatePreview()
    {
        OnPropertyChanged(string.Empty);
    }

    /// <summary>
    /// Toggles the <see cref="Blurred" /> property.
    /// </summary>
    [RelayCommand]
    [InterceptCommand]
    private void ToggleBlurred()
    {
        // Flips the current value, so two calls restore the original state; the generated setter
        // raises a change notification only when the value actually changes.
        Blurred = !Blurred;
    }
}
