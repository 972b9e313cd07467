// The hand-written members of ModalDialog, moved out of ModalDialog.g.cs, whose XAML-compiler output
// stays out of the build (README); the markup is ModalDialog.xaml.
namespace WinClient.Presentation.Views.Widgets
{
    /// <summary>
    /// ModalDialog.
    /// </summary>
    public sealed partial class ModalDialog : global::Microsoft.UI.Xaml.Controls.ContentDialog
    {
        /// <summary>
        /// <see cref="global::Microsoft.UI.Xaml.DependencyProperty"/> for the "<see cref="SecondaryAction"/>" property.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty SecondaryActionProperty = global::Microsoft.UI.Xaml.DependencyProperty.Register(
            name: "SecondaryAction",
            propertyType: typeof(global::System.Object),
            ownerType: typeof(global::WinClient.Presentation.Views.Widgets.ModalDialog),
            typeMetadata: new global::Microsoft.UI.Xaml.PropertyMetadata(default(global::System.Object)));

        public double FixedWidth { get; set; } = 370.0;

        public ModalDialog()
        {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Gets or sets the SecondaryAction property. This dependency property 
        /// indicates the content of a second button in the dialog, if the 
        /// property value is not null.
        /// </summary>
        public object SecondaryAction
        {
            get
            {
                return this.GetValue(SecondaryActionProperty);
            }
            set
            {
                this.SetValue(SecondaryActionProperty, value);
            }
        }
        public bool CancelOnEscape { get; set; } = false;

        public bool Dismissed { get; internal set; } = false;
        public void Close()
        {
            Dismissed = true;
            Hide();
        }

        protected override void OnPreviewKeyDown(global::Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
        {
            e.Handled = e.Key == global::Windows.System.VirtualKey.Escape && !CancelOnEscape;
        }
    }
}
