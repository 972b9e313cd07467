using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using WinClient.Presentation.ViewModels.Widgets;

namespace WinClient.Presentation.Views.Widgets;

/// <summary>
/// Reusable widget for the registration address and server; a valid submit runs the host's
/// <see cref="SubmitCommand"/>.
/// </summary>
public sealed partial class RegistrationEndpointForm : UserControl
{
    public static readonly DependencyProperty SubmitCommandProperty = DependencyProperty.Register(
        nameof(SubmitCommand),
        typeof(IAsyncRelayCommand),
        typeof(RegistrationEndpointForm),
        new PropertyMetadata(null));

    public RegistrationEndpointForm()
    {
        InitializeComponent();

        Loaded += RegistrationEndpointForm_Loaded;
        Unloaded += RegistrationEndpointForm_Unloaded;
    }

    /// <summary>
    /// DataContext must be a RegistrationEndpointFormViewModel.
    /// </summary>
    public RegistrationEndpointFormViewModel ViewModel => (RegistrationEndpointFormViewModel)DataContext;

    public IAsyncRelayCommand SubmitCommand
    {
        get => (IAsyncRelayCommand)GetValue(SubmitCommandProperty);
        set => SetValue(SubmitCommandProperty, value);
    }

    private void RegistrationEndpointForm_Loaded(object sender, RoutedEventArgs e)
    {
        ViewModel.FormSubmitted += ViewModel_FormSubmitted;
    }

    private void RegistrationEndpointForm_Unloaded(object sender, RoutedEventArgs e)
    {
        ViewModel.FormSubmitted -= ViewModel_FormSubmitted;
    }

    /// <summary>
    /// The view model raises FormSubmitted only when the address and server are valid.
    /// </summary>
    private void ViewModel_FormSubmitted(object? sender, EventArgs e)
    {
        _ = SubmitCommand.ExecuteAsync(null);
    }
}
