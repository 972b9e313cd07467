namespace WinClient.Presentation.Views.Widgets
{
    using System;
    using Microsoft.UI.Xaml;
    using WinClient.Presentation.ViewModels.Widgets;
    using WinClient.Presentation.Controls;
    using WinClient.Presentation.Components;
    using CommunityToolkit.Mvvm.Input;

    /// <summary>
    /// User control to register a new user.
    /// </summary>
    public sealed partial class RegistrationForm : Microsoft.UI.Xaml.Controls.UserControl
    {
        /// <summary>
        /// Dependency id for the <see cref="SubmitCommand"/> property.
        /// </summary>
        public static readonly DependencyProperty SubmitCommandProperty = DependencyProperty.Register(
            nameof(SubmitCommand),
            typeof(IAsyncRelayCommand),
            typeof(RegistrationForm),
            new PropertyMetadata(null));

        /// <summary>
        /// Dependency id for the <see cref="UnSubmitCommand"/> property.
        /// </summary>
        public static readonly DependencyProperty UnSubmitCommandProperty = DependencyProperty.Register(
            nameof(UnSubmitCommand),
            typeof(IAsyncRelayCommand),
            typeof(RegistrationForm),
            new PropertyMetadata(null));

        /// <summary>
        /// Initializes a new instance of the <see cref="RegistrationForm"/> class.
        /// </summary>
        public RegistrationForm()
        {
            // Loaded and Unloaded can fire more than once if the control is re-parented; Loaded
            // re-subscribes every time, and Unloaded removes itself after each unload, so Loaded
            // attaches it again to remove each FormSubmitted handler it adds.
            this.InitializeComponent();
            this.Loaded += this.RegistrationForm_Loaded;
            this.Unloaded += this.RegistrationForm_Unloaded;
        }

        /// <summary>
        /// Gets the <see cref="RegistrationFormViewModel"/> instance that has been attached to this UI control.
        /// This property is not available until the UI control is loaded.
        /// </summary>
        public RegistrationFormViewModel? ViewModel => (RegistrationFormViewModel?)this.DataContext;

        /// <summary>
        /// Gets or sets the command to submit the form.
        /// </summary>
        public IAsyncRelayCommand? SubmitCommand
        {
            // The cast succeeds on null, so an unset property reads as null and does not throw.
            get => (IAsyncRelayCommand)this.GetValue(RegistrationForm.SubmitCommandProperty);
            set => this.SetValue(RegistrationForm.SubmitCommandProperty, value);
        }

        /// <summary>
        /// Gets or sets the command to abandon the registration.
        /// </summary>
        public IAsyncRelayCommand? UnSubmitCommand
        {
            get => (IAsyncRelayCommand)this.GetValue(RegistrationForm.UnSubmitCommandProperty);
            set => this.SetValue(RegistrationForm.UnSubmitCommandProperty, value);
        }

        /// <summary>
        /// DataContext must already hold a RegistrationFormViewModel when the control loads; a null
        /// ViewModel throws here.
        /// </summary>
        private void RegistrationForm_Loaded(object sender, RoutedEventArgs e)
        {
            // Subscribe to the form submitted event.
            this.ViewModel!.FormSubmitted += this.ViewModel_FormSubmitted;

            // Make sure the matching unload removes the handler.
            this.Unloaded -= this.RegistrationForm_Unloaded;
            this.Unloaded += this.RegistrationForm_Unloaded;
        }

        /// <summary>
        /// The view model is read again at unload; if DataContext changed in between, the handler
        /// stays attached to the earlier view model.
        /// </summary>
        private void RegistrationForm_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribe from the form submitted event.
            this.ViewModel!.FormSubmitted -= this.ViewModel_FormSubmitted;

            // Unsubscribe from the unloaded event.
            this.Unloaded -= this.RegistrationForm_Unloaded;
        }

        /// <summary>
        /// The view model raises FormSubmitted, and this runs the SubmitCommand property set on the
        /// control rather than the view model's own command. The returned task is not awaited, so
        /// failures surface only through the command, and a null SubmitCommand throws.
        /// </summary>
        private void ViewModel_FormSubmitted(object? sender, EventArgs e)
        {
            // Execute the submit command.
            this.SubmitCommand!.ExecuteAsync(null);
        }
    }
}
