#pragma warning disable 1591


namespace WinClient.Presentation.Views.Widgets
{
    public sealed partial class FavoriteMeetingsList : global::Microsoft.UI.Xaml.Controls.UserControl
    {
        public FavoriteMeetingsList()
        {
            InitializeComponent();
        }
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty MeetingsProperty = global::Microsoft.UI.Xaml.DependencyProperty.Register(
                  "Meetings"
                , typeof(global::System.Collections.Generic.IList<global::WinClient.Core.Models.FavoriteMeetingModel>)
                , typeof(global::WinClient.Presentation.Views.Widgets.FavoriteMeetingsList)
                , new global::Microsoft.UI.Xaml.PropertyMetadata(default(global::System.Collections.Generic.IList<global::WinClient.Core.Models.FavoriteMeetingModel>))
            );

        public global::System.Collections.Generic.IList<global::WinClient.Core.Models.FavoriteMeetingModel> Meetings
        {
            get
            {
                return (global::System.Collections.Generic.IList<global::WinClient.Core.Models.FavoriteMeetingModel>) GetValue(MeetingsProperty);
            }


            set
            {
                SetValue(MeetingsProperty, value);
            }
        }
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty SelectedMeetingProperty = global::Microsoft.UI.Xaml.DependencyProperty.Register(
                  "SelectedMeeting"
                , typeof(global::WinClient.Core.Models.FavoriteMeetingModel)
                , typeof(global::WinClient.Presentation.Views.Widgets.FavoriteMeetingsList)
                , new global::Microsoft.UI.Xaml.PropertyMetadata(default(global::WinClient.Core.Models.FavoriteMeetingModel))
            );

        public global::WinClient.Core.Models.FavoriteMeetingModel SelectedMeeting
        {
            get
            {
                return (global::WinClient.Core.Models.FavoriteMeetingModel) GetValue(SelectedMeetingProperty);
            }


            set
            {
                SetValue(SelectedMeetingProperty, value);
            }
        }
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty SelectCommandProperty = global::Microsoft.UI.Xaml.DependencyProperty.Register(
                  "SelectCommand"
                , typeof(global::System.Windows.Input.ICommand)
                , typeof(global::WinClient.Presentation.Views.Widgets.FavoriteMeetingsList)
                , new global::Microsoft.UI.Xaml.PropertyMetadata(default(global::System.Windows.Input.ICommand))
            );

        public global::System.Windows.Input.ICommand SelectCommand
        {
            get
            {
                return (global::System.Windows.Input.ICommand) GetValue(SelectCommandProperty);
            }


            set
            {
                SetValue(SelectCommandProperty, value);
            }
        }
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty ToggleStarCommandProperty = global::Microsoft.UI.Xaml.DependencyProperty.Register(
                  "ToggleStarCommand"
                , typeof(global::System.Windows.Input.ICommand)
                , typeof(global::WinClient.Presentation.Views.Widgets.FavoriteMeetingsList)
                , new global::Microsoft.UI.Xaml.PropertyMetadata(default(global::System.Windows.Input.ICommand))
            );

        public global::System.Windows.Input.ICommand ToggleStarCommand
        {
            get
            {
                return (global::System.Windows.Input.ICommand) GetValue(ToggleStarCommandProperty);
            }


            set
            {
                SetValue(ToggleStarCommandProperty, value);
            }
        }
    }
}

#pragma warning restore 1591
