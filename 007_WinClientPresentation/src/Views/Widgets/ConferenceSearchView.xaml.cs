/*
 * Loads the control's XAML layout and exposes its data context as a typed view model.
 */
namespace WinClient.Presentation.Views.Widgets;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

using WinClient.Presentation.ViewModels.Widgets;

public sealed partial class ConferenceSearchView : UserControl
{

    public ConferenceSearchView()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Throws when DataContext holds another type; returns null when it is unset.
    /// </summary>
    public ConferenceSearchViewModel ViewModel => (ConferenceSearchViewModel)this.DataContext;

}
