/*
 * Relays the view model's FormSubmitted event to whatever async command a host binds to
 * SubmitCommand, so the host decides what submitting does. The relay is subscribed on Loaded and
 * removed on Unloaded.
 */
using System;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using WinClient.Presentation.ViewModels.Widgets;

namespace WinClient.Presentation.Views.Widgets;

/// <summary>
///     Reusable widget for updating credentials.
/// </summary>
public sealed partial class RegistrationCredentialsForm
{
    public RegistrationCredentialsForm()
    {
        InitializeComponent();

        Loaded += RegistrationCredentialsForm_Loaded;
        Unloaded += RegistrationCredentialsForm_Unloaded;
    }

    /// <summary>
    /// DataContext must already hold a RegistrationCredentialsFormViewModel when Loaded fires,
    /// because both lifecycle handlers use this cast directly.
    /// </summary>
    public RegistrationCredentialsFormViewModel ViewModel => (RegistrationCredentialsFormViewModel)DataContext;

    public IAsyncRelayCommand SubmitCommand
    {
        get => (IAsyncRelayCommand)GetValue(SubmitCommandProperty);
        set => SetValue(SubmitCommandProperty, value);
    }

    private void RegistrationCredentialsForm_Loaded(object sender, RoutedEventArgs e)
    {
        ViewModel.FormSubmitted += ViewModel_FormSubmitted;
        // The constructor already attached this handler, so removing it first keeps exactly one
        // Unloaded subscription on the first load and on every later load.
        Unloaded -= RegistrationCredentialsForm_Unloaded;
        Unloaded += RegistrationCredentialsForm_Unloaded;
    }

    private void RegistrationCredentialsForm_Unloaded(object sender, RoutedEventArgs e)
    {
        ViewModel.FormSubmitted -= ViewModel_FormSubmitted;
        // Loaded is never detached; it attaches this handler again, so each reload has a
        // matching Unloaded removal.
        Unloaded -= RegistrationCredentialsForm_Unloaded;
    }

    private void ViewModel_FormSubmitted(object sender, EventArgs e)
    {
        // The returned task is discarded so the event handler returns at once, and SubmitCommand
        // must be bound before FormSubmitted is raised.
        _ = SubmitCommand.ExecuteAsync(null);
    }

    public static readonly DependencyProperty SubmitCommandProperty = DependencyProperty.Register(
        nameof(SubmitCommand),
        typeof(IAsyncRelayCommand),
        typeof(RegistrationCredentialsForm),
        new PropertyMetadata(null));
}
