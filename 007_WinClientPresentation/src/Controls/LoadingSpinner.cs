/*
 * Switches between the LoadingIn and LoadingOut visual states to follow IsLoading, with
 * transitions. A change while the control is in the tree applies the state at once. Otherwise the
 * next Loaded event applies the current value, so no state change is lost.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace WinClient.Presentation.Controls
{
    /// <summary>
    /// An animated loading spinner that is usually shown on top of content.
    /// </summary>
    [TemplateVisualState(GroupName = "CommonStates", Name = "LoadingIn")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "LoadingOut")]
    public sealed class LoadingSpinner : ContentControl
    {
        public LoadingSpinner()
        {
            DefaultStyleKey = typeof(LoadingSpinner);

            Loaded += this.LoadingSpinner_Loaded;
            Unloaded += this.LoadingSpinner_Unloaded;
        }

        public static readonly DependencyProperty IsLoadingProperty =
            DependencyProperty.Register(nameof(IsLoading),
                typeof(bool),
                typeof(LoadingSpinner),
                new PropertyMetadata(false, IsLoadingChanged));

        public bool IsLoading
        {
            get => (bool)GetValue(IsLoadingProperty);
            set => SetValue(IsLoadingProperty, value);
        }

        private void LoadingSpinner_Loaded(object sender, RoutedEventArgs e)
        {
            this.Update();
        }

        /// <summary>
        /// The Loaded handler stays, so a reload applies a change made while the spinner was
        /// unloaded.
        /// </summary>
        private void LoadingSpinner_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= this.LoadingSpinner_Unloaded;
        }

        private static void IsLoadingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (LoadingSpinner)d;
            // While the control is not loaded, the change is left to the Loaded handler.
            if (control.IsLoaded)
            {
                control.Update();
            }
        }

        private void Update()
        {
            // The true argument plays the transitions between the two states. The state names must
            // match the visual states in the template.
            VisualStateManager.GoToState(this, this.IsLoading ? "LoadingIn" : "LoadingOut", true);
        }
    }
}
