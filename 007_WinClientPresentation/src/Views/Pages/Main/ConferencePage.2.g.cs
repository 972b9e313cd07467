namespace WinClient.Presentation.Views.Pages.Main
{
    /// <summary>
    /// ConferencePage.
    /// </summary>
    public sealed partial class ConferencePage : global::WinClient.Presentation.Views.Pages.Base.BasePage, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        private partial class ConferencePage_obj1_Bindings : global::Microsoft.UI.Xaml.Markup.IComponentConnector, IConferencePage_Bindings
        {
            private void Update_ViewModel_AdmitAllParticipantsCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand obj, int phase)
            {
                if((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_ParticipantView_AdmitAllCommand(this.obj162, obj, null);
                }
            }

            private void Update_ViewModel_AdmitParticipantCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<global::WinClient.Core.Models.ParticipantModel> obj, int phase)
            {
                if((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_ParticipantView_AdmitOneCommand(this.obj162, obj, null);
                }
            }

            private void Update_ViewModel_AllowDisallowToUnmuteAllParticipantsCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand obj, int phase)
            {
                if((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_ParticipantView_AllowDisallowToUnmuteAllCommand(this.obj162, obj, null);
                }
            }

            private void Update_ViewModel_DisconnectAllParticipantsCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand obj, int phase)
            {
                if((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_ParticipantView_DisconnectAllCommand(this.obj162, obj, null);
                }
            }

            private void Update_ViewModel_DisconnectParticipantCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<global::WinClient.Core.Models.ParticipantModel> obj, int phase)
            {
                if((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_ParticipantView_DisconnectOneCommand(this.obj162, obj, null);
                }
            }

            private void Update_ViewModel_LowerHandAllParticipantsCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand obj, int phase)
            {
                if((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_ParticipantView_LowerHandAllCommand(this.obj162, obj, null);
                }
            }

            private void Update_ViewModel_LowerHandParticipantCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<global::WinClient.Core.Models.ParticipantModel> obj, int phase)
            {
                if((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_ParticipantView_LowerHandOneCommand(this.obj162, obj, null);
                }
            }

            private void Update_ViewModel_MakeParticipantGuestCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<global::WinClient.Core.Models.ParticipantModel> obj, int phase)
            {
                if((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_ParticipantView_MakeOneGuestCommand(this.obj162, obj, null);
                }
            }

            private void Update_ViewModel_MakeParticipantHostCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<global::WinClient.Core.Models.ParticipantModel> obj, int phase)
            {
                if((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_ParticipantView_MakeOneHostCommand(this.obj162, obj, null);
                }
            }

            private void Update_ViewModel_MuteUnmuteAudioAllParticipantsCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand obj, int phase)
            {
                if((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_ParticipantView_MuteUnmuteAudioAllCommand(this.obj162, obj, null);
                }
            }

            private void Update_ViewModel_MuteUnmuteParticipantAudioCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<global::WinClient.Core.Models.ParticipantModel> obj, int phase)
            {
                if((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_ParticipantView_MuteUnmuteAudioOneCommand(this.obj162, obj, null);
                }
            }

            private void Update_ViewModel_MuteUnmuteParticipantVideoCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<global::WinClient.Core.Models.ParticipantModel> obj, int phase)
            {
                if((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_ParticipantView_MuteUnmuteVideoOneCommand(this.obj162, obj, null);
                }
            }

            private void Update_ViewModel_SpotlightParticipantCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<global::WinClient.Core.Models.ParticipantModel> obj, int phase)
            {
                if((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_ParticipantView_SpotlightOneCommand(this.obj162, obj, null);
                }
            }

            private void Update_ViewModel_ParticipantsExpanded_Cast_ParticipantsExpanded_To_Visibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & ((1 << 0) | (1 << 31) | (1 << 30))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj162, obj);
                }
            }

            private void Update_ViewModel_ChatViewModel(global::WinClient.Presentation.ViewModels.Pages.Main.ChatViewModel obj, int phase)
            {
                this.bindingsTracking.UpdateChildListeners_ViewModel_ChatViewModel(obj);
                if((phase & ((1 << 0) | (1 << 31) | (1 << 30))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_DataContext(this.obj163, obj, null);
                }
            }

            private void Update_ViewModel_OpenMessageLinkCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<global::System.Uri> obj, int phase)
            {
                if((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_ChatView_OpenLinkCommand(this.obj163, obj, null);
                }
            }

            private void Update_ViewModel_SendMessageAllParticipantsCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<string> obj, int phase)
            {
                if((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_ChatView_SendMessageAllCommand(this.obj163, obj, null);
                }
            }

            private void Update_ViewModel_SendMessageParticipantCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<(global::System.Guid, string)> obj, int phase)
            {
                if((phase & ((1 << 0) | (1 << 31))) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_ChatView_SendMessageOneCommand(this.obj163, obj, null);
                }
            }

            private void Update_ViewModel_ChatExpanded_Cast_ChatExpanded_To_Visibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & ((1 << 0) | (1 << 31) | (1 << 30))) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj163, obj);
                }
            }

            private void UpdateTwoWay_17_IsOpen()
            {
                if (this.initialized)
                {
                    if (this.dataRoot != null)
                    {
                        if (this.dataRoot.ViewModel != null)
                        {
                            this.dataRoot.ViewModel.SendPresentationInitiated = this.obj17.IsOpen;
                        }
                    }
                }
            }

            private void UpdateTwoWay_18_IsOpen()
            {
                if (this.initialized)
                {
                    if (this.dataRoot != null)
                    {
                        if (this.dataRoot.ViewModel != null)
                        {
                            this.dataRoot.ViewModel.DialPadOpened = this.obj18.IsOpen;
                        }
                    }
                }
            }

            private void UpdateTwoWay_19_IsOpen()
            {
                if (this.initialized)
                {
                    if (this.dataRoot != null)
                    {
                        if (this.dataRoot.ViewModel != null)
                        {
                            this.dataRoot.ViewModel.StatisticsOpened = this.obj19.IsOpen;
                        }
                    }
                }
            }

            [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2506")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private partial class ConferencePage_obj1_BindingsTracking
            {
                global::System.WeakReference<ConferencePage_obj1_Bindings> weakRefToBindingObj; 
                global::WinClient.Presentation.ViewModels.Pages.Main.ConferenceViewModel cache_ViewModel = null;
                global::WinClient.Presentation.ViewModels.Widgets.StatisticsViewModel cache_ViewModel_StatisticsViewModel = null;
                global::WinClient.Presentation.ViewModels.Widgets.DialPadViewModel cache_ViewModel_DialPadViewModel = null;
                global::WinClient.Presentation.ViewModels.Widgets.CapturePickerViewModel cache_ViewModel_CapturePickerViewModel = null;
                global::WinClient.Presentation.ViewModels.Widgets.SelfViewViewModel cache_ViewModel_SelfViewViewModel = null;
                global::WinClient.Presentation.ViewModels.Widgets.ParticipantViewModel cache_ViewModel_ParticipantViewModel = null;
                global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<bool> cache_ViewModel_LeaveCommand = null;
                global::WinClient.Core.Models.ParticipantModel cache_ViewModel_ParticipantViewModel_SelfParticipant = null;
                global::WinClient.Presentation.Views.Widgets.PulseVideoView cache_PresentationVideo = null;
                long tokenDPC_PresentationVideo_A_Microsoft_UI_Xaml_Controls_Grid_Row;
                global::WinClient.Presentation.Views.Widgets.PulseVideoView cache_PresentationMain = null;
                long tokenDPC_PresentationMain_A_Microsoft_UI_Xaml_Controls_Grid_Row;
                global::WinClient.Presentation.ViewModels.Pages.Main.ChatViewModel cache_ViewModel_ChatViewModel = null;
                
                public ConferencePage_obj1_BindingsTracking(ConferencePage_obj1_Bindings obj)
                {
                    weakRefToBindingObj = new global::System.WeakReference<ConferencePage_obj1_Bindings>(obj);
                }

                public ConferencePage_obj1_Bindings TryGetBindingObject()
                {
                    ConferencePage_obj1_Bindings bindingObject = null; 
                    if (weakRefToBindingObj != null)
                    {
                        weakRefToBindingObj.TryGetTarget(out bindingObject);
                        if (bindingObject == null)
                        {
                            weakRefToBindingObj = null;
                            ReleaseAllListeners();
                        }
                    }
                    return bindingObject; 
                }

                public void ReleaseAllListeners()
                {
                    UpdateChildListeners_ViewModel(null);
                    UpdateChildListeners_ViewModel_StatisticsViewModel(null);
                    UpdateChildListeners_ViewModel_DialPadViewModel(null);
                    UpdateChildListeners_ViewModel_CapturePickerViewModel(null);
                    UpdateChildListeners_ViewModel_SelfViewViewModel(null);
                    UpdateChildListeners_ViewModel_ParticipantViewModel(null);
                    UpdateChildListeners_ViewModel_LeaveCommand(null);
                    UpdateChildListeners_ViewModel_ParticipantViewModel_SelfParticipant(null);
                    UpdateChildListeners_PresentationVideo(null);
                    UpdateChildListeners_PresentationMain(null);
                    UpdateChildListeners_ViewModel_ChatViewModel(null);
                }

                
                public void PropertyChanged_ViewModel(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    ConferencePage_obj1_Bindings bindings = TryGetBindingObject(); 
                    if (bindings != null)
                    {
                        string propName = e.PropertyName;
                        global::WinClient.Presentation.ViewModels.Pages.Main.ConferenceViewModel sourceObj = sender as global::WinClient.Presentation.ViewModels.Pages.Main.ConferenceViewModel;
                        if (string.IsNullOrEmpty(propName))
                        {
                            if (sourceObj != null)
                            {
                                bindings.Update_ViewModel_SettingsOpened(sourceObj.SettingsOpened, DATA_CHANGED);
                                bindings.Update_ViewModel_LeftPanelOpened(sourceObj.LeftPanelOpened, DATA_CHANGED);
                                bindings.Update_ViewModel_ConnectionState(sourceObj.ConnectionState, DATA_CHANGED);
                                bindings.Update_ViewModel_SendPresentationInitiated(sourceObj.SendPresentationInitiated, DATA_CHANGED);
                                bindings.Update_ViewModel_DialPadOpened(sourceObj.DialPadOpened, DATA_CHANGED);
                                bindings.Update_ViewModel_StatisticsViewModel(sourceObj.StatisticsViewModel, DATA_CHANGED);
                                bindings.Update_ViewModel_StatisticsOpened(sourceObj.StatisticsOpened, DATA_CHANGED);
                                bindings.Update_ViewModel_DialPadViewModel(sourceObj.DialPadViewModel, DATA_CHANGED);
                                bindings.Update_ViewModel_CapturePickerViewModel(sourceObj.CapturePickerViewModel, DATA_CHANGED);
                                bindings.Update_ViewModel_ReceivePresentationExpanded(sourceObj.ReceivePresentationExpanded, DATA_CHANGED);
                                bindings.Update_ViewModel_CameraDeviceState(sourceObj.CameraDeviceState, DATA_CHANGED);
                                bindings.Update_ViewModel_SelfViewViewModel(sourceObj.SelfViewViewModel, DATA_CHANGED);
                                bindings.Update_ViewModel_SelfViewExpanded(sourceObj.SelfViewExpanded, DATA_CHANGED);
                                bindings.Update_ViewModel_MicrophoneDeviceState(sourceObj.MicrophoneDeviceState, DATA_CHANGED);
                                bindings.Update_ViewModel_SelfPrimaryActive(sourceObj.SelfPrimaryActive, DATA_CHANGED);
                                bindings.Update_ViewModel_SelfPrimaryMinimizedActive(sourceObj.SelfPrimaryMinimizedActive, DATA_CHANGED);
                                bindings.Update_ViewModel_SelfPrimaryHandle(sourceObj.SelfPrimaryHandle, DATA_CHANGED);
                                bindings.Update_ViewModel_SelectedMediaOption(sourceObj.SelectedMediaOption, DATA_CHANGED);
                                bindings.Update_ViewModel_ReceivePresentationDetached(sourceObj.ReceivePresentationDetached, DATA_CHANGED);
                                bindings.Update_ViewModel_MainFloatActive(sourceObj.MainFloatActive, DATA_CHANGED);
                                bindings.Update_ViewModel_MainVideoHandle(sourceObj.MainVideoHandle, DATA_CHANGED);
                                bindings.Update_ViewModel_PresoFloatActive(sourceObj.PresoFloatActive, DATA_CHANGED);
                                bindings.Update_ViewModel_PresoVideoHandle(sourceObj.PresoVideoHandle, DATA_CHANGED);
                                bindings.Update_ViewModel_ParticipantViewModel(sourceObj.ParticipantViewModel, DATA_CHANGED);
                                bindings.Update_ViewModel_SendPresentationStarted(sourceObj.SendPresentationStarted, DATA_CHANGED);
                                bindings.Update_ViewModel_ReceivePresentationStarted(sourceObj.ReceivePresentationStarted, DATA_CHANGED);
                                bindings.Update_ViewModel_MeetingLocked(sourceObj.MeetingLocked, DATA_CHANGED);
                                bindings.Update_ViewModel_HandRaised(sourceObj.HandRaised, DATA_CHANGED);
                                bindings.Update_ViewModel_ParticipantsExpanded(sourceObj.ParticipantsExpanded, DATA_CHANGED);
                                bindings.Update_ViewModel_ChatExpanded(sourceObj.ChatExpanded, DATA_CHANGED);
                                bindings.Update_ViewModel_ChatUnread(sourceObj.ChatUnread, DATA_CHANGED);
                                bindings.Update_ViewModel_LeaveCommand(sourceObj.LeaveCommand, DATA_CHANGED);
                                bindings.Update_ViewModel_PresoOnlyActive(sourceObj.PresoOnlyActive, DATA_CHANGED);
                                bindings.Update_ViewModel_ReceivePresentationSwapped(sourceObj.ReceivePresentationSwapped, DATA_CHANGED);
                                bindings.Update_ViewModel_PresoMainActive(sourceObj.PresoMainActive, DATA_CHANGED);
                                bindings.Update_ViewModel_PresoVideoActive(sourceObj.PresoVideoActive, DATA_CHANGED);
                                bindings.Update_ViewModel_MainVideoActive(sourceObj.MainVideoActive, DATA_CHANGED);
                                bindings.Update_ViewModel_ChatViewModel(sourceObj.ChatViewModel, DATA_CHANGED);
                            }
                        }
                        else
                        {
                            if (propName == "SettingsOpened")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_SettingsOpened(sourceObj.SettingsOpened, DATA_CHANGED);
                                }
                            }
                            else if (propName == "LeftPanelOpened")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_LeftPanelOpened(sourceObj.LeftPanelOpened, DATA_CHANGED);
                                }
                            }
                            else if (propName == "ConnectionState")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_ConnectionState(sourceObj.ConnectionState, DATA_CHANGED);
                                }
                            }
                            else if (propName == "SendPresentationInitiated")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_SendPresentationInitiated(sourceObj.SendPresentationInitiated, DATA_CHANGED);
                                }
                            }
                            else if (propName == "DialPadOpened")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_DialPadOpened(sourceObj.DialPadOpened, DATA_CHANGED);
                                }
                            }
                            else if (propName == "StatisticsViewModel")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_StatisticsViewModel(sourceObj.StatisticsViewModel, DATA_CHANGED);
                                }
                            }
                            else if (propName == "StatisticsOpened")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_StatisticsOpened(sourceObj.StatisticsOpened, DATA_CHANGED);
                                }
                            }
                            else if (propName == "DialPadViewModel")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_DialPadViewModel(sourceObj.DialPadViewModel, DATA_CHANGED);
                                }
                            }
                            else if (propName == "CapturePickerViewModel")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_CapturePickerViewModel(sourceObj.CapturePickerViewModel, DATA_CHANGED);
                                }
                            }
                            else if (propName == "ReceivePresentationExpanded")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_ReceivePresentationExpanded(sourceObj.ReceivePresentationExpanded, DATA_CHANGED);
                                }
                            }
                            else if (propName == "CameraDeviceState")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_CameraDeviceState(sourceObj.CameraDeviceState, DATA_CHANGED);
                                }
                            }
                            else if (propName == "SelfViewViewModel")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_SelfViewViewModel(sourceObj.SelfViewViewModel, DATA_CHANGED);
                                }
                            }
                            else if (propName == "SelfViewExpanded")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_SelfViewExpanded(sourceObj.SelfViewExpanded, DATA_CHANGED);
                                }
                            }
                            else if (propName == "MicrophoneDeviceState")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_MicrophoneDeviceState(sourceObj.MicrophoneDeviceState, DATA_CHANGED);
                                }
                            }
                            else if (propName == "SelfPrimaryActive")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_SelfPrimaryActive(sourceObj.SelfPrimaryActive, DATA_CHANGED);
                                }
                            }
                            else if (propName == "SelfPrimaryMinimizedActive")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_SelfPrimaryMinimizedActive(sourceObj.SelfPrimaryMinimizedActive, DATA_CHANGED);
                                }
                            }
                            else if (propName == "SelfPrimaryHandle")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_SelfPrimaryHandle(sourceObj.SelfPrimaryHandle, DATA_CHANGED);
                                }
                            }
                            else if (propName == "SelectedMediaOption")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_SelectedMediaOption(sourceObj.SelectedMediaOption, DATA_CHANGED);
                                }
                            }
                            else if (propName == "ReceivePresentationDetached")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_ReceivePresentationDetached(sourceObj.ReceivePresentationDetached, DATA_CHANGED);
                                }
                            }
                            else if (propName == "MainFloatActive")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_MainFloatActive(sourceObj.MainFloatActive, DATA_CHANGED);
                                }
                            }
                            else if (propName == "MainVideoHandle")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_MainVideoHandle(sourceObj.MainVideoHandle, DATA_CHANGED);
                                }
                            }
                            else if (propName == "PresoFloatActive")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_PresoFloatActive(sourceObj.PresoFloatActive, DATA_CHANGED);
                                }
                            }
                            else if (propName == "PresoVideoHandle")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_PresoVideoHandle(sourceObj.PresoVideoHandle, DATA_CHANGED);
                                }
                            }
                            else if (propName == "ParticipantViewModel")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_ParticipantViewModel(sourceObj.ParticipantViewModel, DATA_CHANGED);
                                }
                            }
                            else if (propName == "SendPresentationStarted")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_SendPresentationStarted(sourceObj.SendPresentationStarted, DATA_CHANGED);
                                }
                            }
                            else if (propName == "ReceivePresentationStarted")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_ReceivePresentationStarted(sourceObj.ReceivePresentationStarted, DATA_CHANGED);
                                }
                            }
                            else if (propName == "MeetingLocked")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_MeetingLocked(sourceObj.MeetingLocked, DATA_CHANGED);
                                }
                            }
                            else if (propName == "HandRaised")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_HandRaised(sourceObj.HandRaised, DATA_CHANGED);
                                }
                            }
                            else if (propName == "ParticipantsExpanded")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_ParticipantsExpanded(sourceObj.ParticipantsExpanded, DATA_CHANGED);
                                }
                            }
                            else if (propName == "ChatExpanded")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_ChatExpanded(sourceObj.ChatExpanded, DATA_CHANGED);
                                }
                            }
                            else if (propName == "ChatUnread")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_ChatUnread(sourceObj.ChatUnread, DATA_CHANGED);
                                }
                            }
                            else if (propName == "LeaveCommand")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_LeaveCommand(sourceObj.LeaveCommand, DATA_CHANGED);
                                }
                            }
                            else if (propName == "PresoOnlyActive")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_PresoOnlyActive(sourceObj.PresoOnlyActive, DATA_CHANGED);
                                }
                            }
                            else if (propName == "ReceivePresentationSwapped")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_ReceivePresentationSwapped(sourceObj.ReceivePresentationSwapped, DATA_CHANGED);
                                }
                            }
                            else if (propName == "PresoMainActive")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_PresoMainActive(sourceObj.PresoMainActive, DATA_CHANGED);
                                }
                            }
                            else if (propName == "PresoVideoActive")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_PresoVideoActive(sourceObj.PresoVideoActive, DATA_CHANGED);
                                }
                            }
                            else if (propName == "MainVideoActive")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_MainVideoActive(sourceObj.MainVideoActive, DATA_CHANGED);
                                }
                            }
                            else if (propName == "ChatViewModel")
                            {
                                if (sourceObj != null)
                                {
                                    bindings.Update_ViewModel_ChatViewModel(sourceObj.ChatViewModel, DATA_CHANGED);
                                }
                            }
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                // Update 'this.ViewModel' subscriptions
                public void UpdateChildListeners_ViewModel(global::WinClient.Presentation.ViewModels.Pages.Main.ConferenceViewModel obj)
                {
                    if (obj != cache_ViewModel)
                    {
                        if (cache_ViewModel != null)
                        {
                            ((global::System.ComponentModel.INotifyPropertyChanged)cache_ViewModel).PropertyChanged -= PropertyChanged_ViewModel;
                            cache_ViewModel = null;
                        }
                        if (obj != null)
                        {
                            cache_ViewModel = obj;
                            ((global::System.ComponentModel.INotifyPropertyChanged)obj).PropertyChanged += PropertyChanged_ViewModel;
                        }
                    }
                }
                public void PropertyChanged_ViewModel_StatisticsViewModel(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    ConferencePage_obj1_Bindings bindings = TryGetBindingObject(); 
                    if (bindings != null)
                    {
                        string propName = e.PropertyName;
                        global::WinClient.Presentation.ViewModels.Widgets.StatisticsViewModel sourceObj = sender as global::WinClient.Presentation.ViewModels.Widgets.StatisticsViewModel;
                        if (string.IsNullOrEmpty(propName))
                        {
                            if (sourceObj != null)
                            {
                                bindings.Update_ViewModel_StatisticsViewModel_PopupHeight(sourceObj.PopupHeight, DATA_CHANGED);
                            }
                        }
                        else if (propName == "PopupHeight")
                        {
                            if (sourceObj != null)
                            {
                                bindings.Update_ViewModel_StatisticsViewModel_PopupHeight(sourceObj.PopupHeight, DATA_CHANGED);
                            }
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                // Update 'this.ViewModel.StatisticsViewModel' subscriptions
                public void UpdateChildListeners_ViewModel_StatisticsViewModel(global::WinClient.Presentation.ViewModels.Widgets.StatisticsViewModel obj)
                {
                    if (obj != cache_ViewModel_StatisticsViewModel)
                    {
                        if (cache_ViewModel_StatisticsViewModel != null)
                        {
                            ((global::System.ComponentModel.INotifyPropertyChanged)cache_ViewModel_StatisticsViewModel).PropertyChanged -= PropertyChanged_ViewModel_StatisticsViewModel;
                            cache_ViewModel_StatisticsViewModel = null;
                        }
                        if (obj != null)
                        {
                            cache_ViewModel_StatisticsViewModel = obj;
                            ((global::System.ComponentModel.INotifyPropertyChanged)obj).PropertyChanged += PropertyChanged_ViewModel_StatisticsViewModel;
                        }
                    }
                }
                public void PropertyChanged_ViewModel_DialPadViewModel(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    ConferencePage_obj1_Bindings bindings = TryGetBindingObject(); 
                    if (bindings != null)
                    {
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
                // Update 'this.ViewModel.DialPadViewModel' subscriptions
                public void UpdateChildListeners_ViewModel_DialPadViewModel(global::WinClient.Presentation.ViewModels.Widgets.DialPadViewModel obj)
                {
                    if (obj != cache_ViewModel_DialPadViewModel)
                    {
                        if (cache_ViewModel_DialPadViewModel != null)
                        {
                            ((global::System.ComponentModel.INotifyPropertyChanged)cache_ViewModel_DialPadViewModel).PropertyChanged -= PropertyChanged_ViewModel_DialPadViewModel;
                            cache_ViewModel_DialPadViewModel = null;
                        }
                        if (obj != null)
                        {
                            cache_ViewModel_DialPadViewModel = obj;
                            ((global::System.ComponentModel.INotifyPropertyChanged)obj).PropertyChanged += PropertyChanged_ViewModel_DialPadViewModel;
                        }
                    }
                }
                public void PropertyChanged_ViewModel_CapturePickerViewModel(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    ConferencePage_obj1_Bindings bindings = TryGetBindingObject(); 
                    if (bindings != null)
                    {
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }
            }
        }
    }
}
