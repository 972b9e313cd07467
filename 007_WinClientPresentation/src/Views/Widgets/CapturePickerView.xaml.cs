/*
 * Hosts a capture picker whose view model comes from DataContext, and forwards each picked display
 * to two commands that the parent binds. On load it sets the sharing option and subscribes to the
 * view model's CaptureItemPicked event. On unload it unsubscribes, so each load cycle holds one
 * subscription. A pick runs StartCommand with the display, then ToggleCommand.
 */
using System.Windows.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Shapes;
using Windows.Foundation;
using Windows.Foundation.Collections;
using WinClient.Presentation.Components;
using WinClient.Presentation.ViewModels.Widgets;
using Button = WinClient.Presentation.Components.Button;
using ToggleSwitch = Microsoft.UI.Xaml.Controls.ToggleSwitch;

namespace WinClient.Presentation.Views.Widgets;

public sealed partial class CapturePickerView : UserControl
{
    /// <summary>
    /// Defaults to null and is meant to be bound by the parent, since it runs after every pick.
    /// </summary>
    public static readonly DependencyProperty ToggleCommandProperty =
        DependencyProperty.Register( nameof(ToggleCommand), typeof(ICommand), typeof(CapturePickerView), new PropertyMetadata( null ) );

    public CapturePickerView()
    {
        InitializeComponent();
        Loaded += CapturePickerView_Loaded;
        Unloaded += CapturePickerView_Unloaded;
    }

    public CapturePickerViewModel ViewModel
    {
        // Casts on every read, so DataContext must hold a CapturePickerViewModel by the time
        // Loaded runs.
        get { return ( CapturePickerViewModel ) DataContext; }
    }

    public static readonly DependencyProperty StartCommandProperty =
        DependencyProperty.Register( nameof(StartCommand), typeof(ICommand), typeof(CapturePickerView), new PropertyMetadata( null ) );

    public ICommand ToggleCommand
    {
        get { return ( ICommand ) GetValue( ToggleCommandProperty ); }
        set { SetValue( ToggleCommandProperty, value ); }
    }

    public ICommand StartCommand
    {
        get { return ( ICommand ) GetValue( StartCommandProperty ); }
        set { SetValue( StartCommandProperty, value ); }
    }

    private void CapturePickerView_Loaded( object sender, RoutedEventArgs e )
    {
        // Passing through None first makes the assignment of Display a change from a different
        // value, even when Display was already set.
        ViewModel.SharingOption = Domain.Enums.SharingOption.None;
        ViewModel.SharingOption = Domain.Enums.SharingOption.Display;
        ViewModel.CaptureItemPicked += ViewModel_CaptureItemPicked;
    }

    private void CapturePickerView_Unloaded( object sender, RoutedEventArgs e )
    {
        ViewModel.CaptureItemPicked -= ViewModel_CaptureItemPicked;
    }

    private void ViewModel_CaptureItemPicked( object? sender, Core.DTOs.DisplayDto display )
    {
        StartCommand.Execute( display );
        ToggleCommand.Execute( null );
    }
}
