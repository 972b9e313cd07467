namespace WinClient.Presentation.Views.Pages.Main
{
    /// <summary>
    /// CalendarPage.
    /// </summary>
    public sealed partial class CalendarPage : global::WinClient.Presentation.Views.Pages.Base.BasePage
    {
        /// <summary>
        /// CalendarPage
        /// </summary>
        public CalendarPage()
        {
                // Builds the XAML tree, including the Tapped trigger behaviour.
                this.InitializeComponent();
        }

        /// <summary>
        /// The view-model. Both the Connect button and the tapped icon bind ConnectCommand here,
        /// so they share one behaviour.
        /// </summary>
        public override WinClient.Presentation.ViewModels.Pages.Main.CalendarViewModel ViewModel { get; }
    }
}
