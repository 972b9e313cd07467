/*
 * A WinUI user control that loads its XAML layout and exposes its data context as an account view
 * model.
 */
namespace WinClient.Presentation.Views.Widgets
{
    public sealed partial class AccountView : global::Microsoft.UI.Xaml.Controls.UserControl
    {

        public AccountView()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// The cast runs on each read and throws if DataContext holds another type.
        /// </summary>
        public global::WinClient.Presentation.ViewModels.Widgets.AccountViewModel ViewModel => (global::WinClient.Presentation.ViewModels.Widgets.AccountViewModel)this.DataContext;
    }
}
