// The hand-written members of LoadingOverlay, moved out of LoadingOverlay.g.cs, whose XAML-compiler
// output stays out of the build (README); the markup is LoadingOverlay.xaml.
namespace WinClient.Presentation.Views.Widgets
{
    /// <summary>
    /// LoadingOverlay.
    /// </summary>
    public sealed partial class LoadingOverlay : global::Microsoft.UI.Xaml.Controls.UserControl
    {
        /// <summary>
        /// <see cref="global::Microsoft.UI.Xaml.DependencyProperty"/> for the "<see cref="Message"/>" property.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty MessageProperty = global::Microsoft.UI.Xaml.DependencyProperty.Register(
            name: "Message",
            propertyType: typeof(global::System.String),
            ownerType: typeof(global::WinClient.Presentation.Views.Widgets.LoadingOverlay),
            typeMetadata: new global::Microsoft.UI.Xaml.PropertyMetadata(default(global::System.String)));

        /// <summary>
        /// <see cref="global::Microsoft.UI.Xaml.DependencyProperty"/> for the "<see cref="Position"/>" property.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty PositionProperty = global::Microsoft.UI.Xaml.DependencyProperty.Register(
            name: "Position",
            propertyType: typeof(global::Microsoft.UI.Xaml.Thickness),
            ownerType: typeof(global::WinClient.Presentation.Views.Widgets.LoadingOverlay),
            typeMetadata: new global::Microsoft.UI.Xaml.PropertyMetadata(default(global::Microsoft.UI.Xaml.Thickness)));

        /// <summary>
        /// <see cref="global::Microsoft.UI.Xaml.DependencyProperty"/> for the "<see cref="IsLoading"/>" property.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty IsLoadingProperty = global::Microsoft.UI.Xaml.DependencyProperty.Register(
            name: "IsLoading",
            propertyType: typeof(global::System.Boolean),
            ownerType: typeof(global::WinClient.Presentation.Views.Widgets.LoadingOverlay),
            typeMetadata: new global::Microsoft.UI.Xaml.PropertyMetadata(default(global::System.Boolean)));

        /// <summary>
        /// <see cref="global::Microsoft.UI.Xaml.DependencyProperty"/> for the "<see cref="IsSpinning"/>" property.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty IsSpinningProperty = global::Microsoft.UI.Xaml.DependencyProperty.Register(
            name: "IsSpinning",
            propertyType: typeof(global::System.Boolean),
            ownerType: typeof(global::WinClient.Presentation.Views.Widgets.LoadingOverlay),
            typeMetadata: new global::Microsoft.UI.Xaml.PropertyMetadata(default(global::System.Boolean)));

        /// <summary>
        /// <see cref="global::Microsoft.UI.Xaml.DependencyProperty"/> for the "<see cref="DismissCommand"/>" property.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty DismissCommandProperty = global::Microsoft.UI.Xaml.DependencyProperty.Register(
            name: "DismissCommand",
            propertyType: typeof(global::System.Windows.Input.ICommand),
            ownerType: typeof(global::WinClient.Presentation.Views.Widgets.LoadingOverlay),
            typeMetadata: new global::Microsoft.UI.Xaml.PropertyMetadata(default(global::System.Windows.Input.ICommand)));

        public LoadingOverlay()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the Message property. This dependency property 
        /// indicates the status message of the loading overlay.
        /// </summary>
        public string Message
        {
            get
            {
                return (string)this.GetValue(MessageProperty);
            }
            set
            {
                this.SetValue(MessageProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Position property. This dependency property 
        /// indicates the margin position of the loading overlay.
        /// </summary>
        public global::Microsoft.UI.Xaml.Thickness Position
        {
            get
            {
                return (global::Microsoft.UI.Xaml.Thickness)this.GetValue(PositionProperty);
            }
            set
            {
                this.SetValue(PositionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the IsLoading property. This dependency property 
        /// indicates whether the spinner should spin.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return (bool)this.GetValue(IsLoadingProperty);
            }
            set
            {
                this.SetValue(IsLoadingProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the IsSpinning property. This dependency property 
        /// indicates whether secondary spinner should spin.
        /// </summary>
        public bool IsSpinning
        {
            get
            {
                return (bool)this.GetValue(IsSpinningProperty);
            }
            set
            {
                this.SetValue(IsSpinningProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the DismissCommand property. This dependency property 
        /// indicates the command to be called when the dismiss 
        /// button is pressed.
        /// </summary>
        public global::System.Windows.Input.ICommand DismissCommand
        {
            get
            {
                return (global::System.Windows.Input.ICommand)this.GetValue(DismissCommandProperty);
            }
            set
            {
                this.SetValue(DismissCommandProperty, value);
            }
        }
    }
}
