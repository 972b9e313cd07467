/*
 * Declares the bindable code-behind of a WinUI user control whose markup comes from the paired
 * XAML file. A host binds one boolean flag and a set of ICommand objects into the dependency
 * properties below, and the control's own XAML binds to them by their registered names. The
 * commands split into a group named "All" and a group named "One", plus one for a dial pad. No
 * property-changed callbacks are registered, so values flow in by binding or assignment and are
 * read back out without any code here running in between.
 */
namespace WinClient.Presentation.Views.Widgets
{
    public sealed partial class ParticipantView : global::Microsoft.UI.Xaml.Controls.UserControl
    {
        /// <summary>
        /// Registered with a default of false, so until something sets it the getter unboxes false
        /// rather than failing on a missing value. Because nameof supplies the registered name,
        /// renaming the CLR property keeps the two in step, which XAML binding by name relies on.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty ControlOptionsOpenProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(nameof(ControlOptionsOpen), typeof(bool), typeof(ParticipantView), new global::Microsoft.UI.Xaml.PropertyMetadata(false));

        /// <summary>
        /// Every command identifier below is registered the same way: ICommand as the value type,
        /// this control as owner and a null default. A new command needs its own static field, its
        /// own Register call and a matching wrapper property, or bindings to it will not find the
        /// property.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty ToggleExpandedCommandProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(nameof(ToggleExpandedCommand), typeof(global::System.Windows.Input.ICommand), typeof(ParticipantView), new global::Microsoft.UI.Xaml.PropertyMetadata(null));

        /// <summary>
        /// Commands named "All" sit together here, from AdmitAll through AllowDisallowToUnmuteAll.
        /// The host decides what each one does, because this control only stores the instances it
        /// is given.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty AdmitAllCommandProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(nameof(AdmitAllCommand), typeof(global::System.Windows.Input.ICommand), typeof(ParticipantView), new global::Microsoft.UI.Xaml.PropertyMetadata(null));

        public static readonly global::Microsoft.UI.Xaml.DependencyProperty LowerHandAllCommandProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(nameof(LowerHandAllCommand), typeof(global::System.Windows.Input.ICommand), typeof(ParticipantView), new global::Microsoft.UI.Xaml.PropertyMetadata(null));

        public static readonly global::Microsoft.UI.Xaml.DependencyProperty DisconnectAllCommandProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(nameof(DisconnectAllCommand), typeof(global::System.Windows.Input.ICommand), typeof(ParticipantView), new global::Microsoft.UI.Xaml.PropertyMetadata(null));

        public static readonly global::Microsoft.UI.Xaml.DependencyProperty MuteUnmuteAudioAllCommandProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(nameof(MuteUnmuteAudioAllCommand), typeof(global::System.Windows.Input.ICommand), typeof(ParticipantView), new global::Microsoft.UI.Xaml.PropertyMetadata(null));

        public static readonly global::Microsoft.UI.Xaml.DependencyProperty AllowDisallowToUnmuteAllCommandProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(nameof(AllowDisallowToUnmuteAllCommand), typeof(global::System.Windows.Input.ICommand), typeof(ParticipantView), new global::Microsoft.UI.Xaml.PropertyMetadata(null));

        /// <summary>
        /// Commands named "One" follow from here through MakeOneGuest. This code-behind stores
        /// nothing that picks out a participant, so the target has to travel in the command
        /// parameter or inside the command itself.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty AdmitOneCommandProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(nameof(AdmitOneCommand), typeof(global::System.Windows.Input.ICommand), typeof(ParticipantView), new global::Microsoft.UI.Xaml.PropertyMetadata(null));

        public static readonly global::Microsoft.UI.Xaml.DependencyProperty DisconnectOneCommandProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(nameof(DisconnectOneCommand), typeof(global::System.Windows.Input.ICommand), typeof(ParticipantView), new global::Microsoft.UI.Xaml.PropertyMetadata(null));

        public static readonly global::Microsoft.UI.Xaml.DependencyProperty MuteUnmuteAudioOneCommandProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(nameof(MuteUnmuteAudioOneCommand), typeof(global::System.Windows.Input.ICommand), typeof(ParticipantView), new global::Microsoft.UI.Xaml.PropertyMetadata(null));

        public static readonly global::Microsoft.UI.Xaml.DependencyProperty MuteUnmuteVideoOneCommandProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(nameof(MuteUnmuteVideoOneCommand), typeof(global::System.Windows.Input.ICommand), typeof(ParticipantView), new global::Microsoft.UI.Xaml.PropertyMetadata(null));

        public static readonly global::Microsoft.UI.Xaml.DependencyProperty LowerHandOneCommandProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(nameof(LowerHandOneCommand), typeof(global::System.Windows.Input.ICommand), typeof(ParticipantView), new global::Microsoft.UI.Xaml.PropertyMetadata(null));

        public static readonly global::Microsoft.UI.Xaml.DependencyProperty SpotlightOneCommandProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(nameof(SpotlightOneCommand), typeof(global::System.Windows.Input.ICommand), typeof(ParticipantView), new global::Microsoft.UI.Xaml.PropertyMetadata(null));

        public static readonly global::Microsoft.UI.Xaml.DependencyProperty MakeOneHostCommandProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(nameof(MakeOneHostCommand), typeof(global::System.Windows.Input.ICommand), typeof(ParticipantView), new global::Microsoft.UI.Xaml.PropertyMetadata(null));

        public static readonly global::Microsoft.UI.Xaml.DependencyProperty MakeOneGuestCommandProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(nameof(MakeOneGuestCommand), typeof(global::System.Windows.Input.ICommand), typeof(ParticipantView), new global::Microsoft.UI.Xaml.PropertyMetadata(null));

        /// <summary>
        /// Registered after the "One" group but belongs to neither naming group, and it defaults to
        /// null like the rest.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty OpenDialPadCommandProperty =
            global::Microsoft.UI.Xaml.DependencyProperty.Register(nameof(OpenDialPadCommand), typeof(global::System.Windows.Input.ICommand), typeof(ParticipantView), new global::Microsoft.UI.Xaml.PropertyMetadata(null));

        /// <summary>
        /// Does nothing beyond loading the markup, so every property starts at its registered
        /// default.
        /// </summary>
        public ParticipantView()
        {
            // InitializeComponent is generated from the paired XAML file and must run before any
            // named element from that markup is touched. Without it the control shows nothing.
            InitializeComponent();
        }

        /// <summary>
        /// Gives typed access to the data context for code and x:Bind expressions. It is recomputed
        /// on every read, so it always reflects the current DataContext, including one inherited
        /// from a parent element.
        /// </summary>
        public global::WinClient.Presentation.ViewModels.Widgets.ParticipantViewModel ViewModel
        {
            get
            {
                // This is a direct cast. If DataContext is null the property returns null, and if
                // it holds any other type the getter throws InvalidCastException instead of
                // returning null.
                return (global::WinClient.Presentation.ViewModels.Widgets.ParticipantViewModel)this.DataContext;
            }
        }

        /// <summary>
        /// A flag backed by ControlOptionsOpenProperty. Reading it before any assignment yields
        /// false from the metadata default.
        /// </summary>
        public bool ControlOptionsOpen
        {
            get
            {
                return (bool)GetValue(ControlOptionsOpenProperty);
            }
            // Bindings and styles write through SetValue directly and skip this setter. Logic that
            // must run on every change therefore belongs in a callback on the registration's
            // PropertyMetadata, not here.
            set
            {
                SetValue(ControlOptionsOpenProperty, value);
            }
        }

        /// <summary>
        /// Returns whatever was last set or bound, or null by default. Code that invokes it
        /// directly should check for null before calling Execute.
        /// </summary>
        public global::System.Windows.Input.ICommand ToggleExpandedCommand
        {
            get
            {
                return (global::System.Windows.Input.ICommand)GetValue(ToggleExpandedCommandProperty);
            }
            set
            {
                SetValue(ToggleExpandedCommandProperty, value);
            }
        }

        /// <summary>
        /// Like every command wrapper here, the getter's cast to ICommand also passes a null
        /// through unchanged, so a missing binding shows up as null rather than an exception.
        /// </summary>
        public global::System.Windows.Input.ICommand AdmitAllCommand
        {
            get
            {
                return (global::System.Windows.Input.ICommand)GetValue(AdmitAllCommandProperty);
            }
            set
            {
                SetValue(AdmitAllCommandProperty, value);
            }
        }

        public global::System.Windows.Input.ICommand LowerHandAllCommand
        {
            get
            {
                return (global::System.Windows.Input.ICommand)GetValue(LowerHandAllCommandProperty);
            }
            set
            {
                SetValue(LowerHandAllCommandProperty, value);
            }
        }

        public global::System.Windows.Input.ICommand DisconnectAllCommand
        {
            get
            {
                return (global::System.Windows.Input.ICommand)GetValue(DisconnectAllCommandProperty);
            }
            set
            {
                SetValue(DisconnectAllCommandProperty, value);
            }
        }

        public global::System.Windows.Input.ICommand MuteUnmuteAudioAllCommand
        {
            get
            {
                return (global::System.Windows.Input.ICommand)GetValue(MuteUnmuteAudioAllCommandProperty);
            }
            set
            {
                SetValue(MuteUnmuteAudioAllCommandProperty, value);
            }
        }

        public global::System.Windows.Input.ICommand AllowDisallowToUnmuteAllCommand
        {
            get
            {
                return (global::System.Windows.Input.ICommand)GetValue(AllowDisallowToUnmuteAllCommandProperty);
            }
            set
            {
                SetValue(AllowDisallowToUnmuteAllCommandProperty, value);
            }
        }

        /// <summary>
        /// The single-participant commands follow the same wrapper pattern. Each getter and setter
        /// must pass its own identifier to GetValue and SetValue, or reads and writes would hit a
        /// different property.
        /// </summary>
        public global::System.Windows.Input.ICommand AdmitOneCommand
        {
            get
            {
                return (global::System.Windows.Input.ICommand)GetValue(AdmitOneCommandProperty);
            }
            set
            {
                SetValue(AdmitOneCommandProperty, value);
            }
        }

        public global::System.Windows.Input.ICommand DisconnectOneCommand
        {
            get
            {
                return (global::System.Windows.Input.ICommand)GetValue(DisconnectOneCommandProperty);
            }
            set
            {
                SetValue(DisconnectOneCommandProperty, value);
            }
        }

        public global::System.Windows.Input.ICommand MuteUnmuteAudioOneCommand
        {
            get
            {
                return (global::System.Windows.Input.ICommand)GetValue(MuteUnmuteAudioOneCommandProperty);
            }
            set
            {
                SetValue(MuteUnmuteAudioOneCommandProperty, value);
            }
        }

        /// <summary>
        /// This is kept separate from MuteUnmuteAudioOneCommand, so a host can bind audio and video
        /// toggles to different commands or leave one of them null.
        /// </summary>
        public global::System.Windows.Input.ICommand MuteUnmuteVideoOneCommand
        {
            get
            {
                return (global::System.Windows.Input.ICommand)GetValue(MuteUnmuteVideoOneCommandProperty);
            }
            set
            {
                SetValue(MuteUnmuteVideoOneCommandProperty, value);
            }
        }

        public global::System.Windows.Input.ICommand LowerHandOneCommand
        {
            get
            {
                return (global::System.Windows.Input.ICommand)GetValue(LowerHandOneCommandProperty);
            }
            set
            {
                SetValue(LowerHandOneCommandProperty, value);
            }
        }

        public global::System.Windows.Input.ICommand SpotlightOneCommand
        {
            get
            {
                return (global::System.Windows.Input.ICommand)GetValue(SpotlightOneCommandProperty);
            }
            set
            {
                SetValue(SpotlightOneCommandProperty, value);
            }
        }

        public global::System.Windows.Input.ICommand MakeOneHostCommand
        {
            get
            {
                return (global::System.Windows.Input.ICommand)GetValue(MakeOneHostCommandProperty);
            }
            set
            {
                SetValue(MakeOneHostCommandProperty, value);
            }
        }

        public global::System.Windows.Input.ICommand MakeOneGuestCommand
        {
            get
            {
                return (global::System.Windows.Input.ICommand)GetValue(MakeOneGuestCommandProperty);
            }
            set
            {
                SetValue(MakeOneGuestCommandProperty, value);
            }
        }

        /// <summary>
        /// The last wrapper reads and writes OpenDialPadCommandProperty. As with every command
        /// here, a null value means the host supplied nothing for it.
        /// </summary>
        public global::System.Windows.Input.ICommand OpenDialPadCommand
        {
            get
            {
                return (global::System.Windows.Input.ICommand)GetValue(OpenDialPadCommandProperty);
            }
            set
            {
                SetValue(OpenDialPadCommandProperty, value);
            }
        }
    }
}
