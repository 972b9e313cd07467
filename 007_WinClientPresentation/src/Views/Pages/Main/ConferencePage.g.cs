#pragma warning disable 1591

namespace WinClient.Presentation.Views.Pages.Main {
    
    
    /// <summary>
    /// ConferencePage
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::WinRT.WinRTExposedTypeAttribute(typeof(global::WinRT.WinClient_PresentationVtableClasses.WinClient_Presentation_Views_Pages_Main_ConferencePageWinRTTypeDetails))]
    public sealed partial class ConferencePage : global::WinClient.Presentation.Views.Pages.Base.BasePage, global::Microsoft.UI.Xaml.Markup.IComponentConnector {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::WinRT.WinRTExposedTypeAttribute(typeof(global::WinRT.WinClient_PresentationVtableClasses.WinClient_Presentation_Views_Pages_Main_ConferencePage_ConferencePage_obj1_BindingsWinRTTypeDetails))]
        private partial class ConferencePage_obj1_Bindings :
            global::Microsoft.UI.Xaml.Markup.IComponentConnector,
            IConferencePage_Bindings{
            
            /// <summary>
            /// DisconnectUnloadedObject(Int32)
            /// </summary>
            public void DisconnectUnloadedObject(int connectionId)
            {
                switch(connectionId)
                {
                    case 27: 
                        {
                            var element27 = obj27;
                            if (element27 is not null)
                            {
                                obj27HandleDeferredValue = element27.Handle;
                                obj27ResizeCommandDeferredValue = element27.ResizeCommand;
                                obj27 = null;
                            }
                        }
                        break;
                    case 28: 
                        {
                            var element28 = obj28;
                            if (element28 is not null)
                            {
                                obj28HandleDeferredValue = element28.Handle;
                                obj28ResizeCommandDeferredValue = element28.ResizeCommand;
                                obj28 = null;
                            }
                        }
                        break;
                    case 153: 
                        {
                            var element153 = obj153;
                            if (element153 is not null)
                            {
                                obj153HandleDeferredValue = element153.Handle;
                                obj153ResizeCommandDeferredValue = element153.ResizeCommand;
                                obj153 = null;
                            }
                        }
                        break;
                    case 157: 
                        {
                            var element157 = obj157;
                            if (element157 is not null)
                            {
                                obj157RowDeferredValue = global::Microsoft.UI.Xaml.Controls.Grid.GetRow(element157);
                                obj157HandleDeferredValue = element157.Handle;
                                obj157ResizeCommandDeferredValue = element157.ResizeCommand;
                                obj157 = null;
                            }
                            DisconnectUnloadedObject(160);
                            UnloadableBindingSourcesToUpdate.Enqueue(
                                () =>
                                {
                                    this.Update_PresentationMain(null, NOT_PHASED);
                                }
                            );
                        }
                        break;
                    case 158: 
                        {
                            var element158 = obj158;
                            if (element158 is not null)
                            {
                                obj158RowDeferredValue = global::Microsoft.UI.Xaml.Controls.Grid.GetRow(element158);
                                obj158HandleDeferredValue = element158.Handle;
                                obj158ResizeCommandDeferredValue = element158.ResizeCommand;
                                obj158 = null;
                            }
                            DisconnectUnloadedObject(159);
                            UnloadableBindingSourcesToUpdate.Enqueue(
                                () =>
                                {
                                    this.Update_PresentationVideo(null, NOT_PHASED);
                                }
                            );
                        }
                        break;
                    case 159: 
                        {
                            var element159 = obj159;
                            if (element159 is not null)
                            {
                                obj159CommandDeferredValue = element159.Command;
                                obj159CommandParameterDeferredValue = element159.CommandParameter;
                                obj159 = null;
                            }
                        }
                        break;
                    case 160: 
                        {
                            var element160 = obj160;
                            if (element160 is not null)
                            {
                                obj160CommandDeferredValue = element160.Command;
                                obj160CommandParameterDeferredValue = element160.CommandParameter;
                                obj160 = null;
                            }
                        }
                        break;
                    case 161: 
                        {
                            var element161 = obj161;
                            if (element161 is not null)
                            {
                                obj161HandleDeferredValue = element161.Handle;
                                obj161ResizeCommandDeferredValue = element161.ResizeCommand;
                                obj161 = null;
                            }
                        }
                        break;
                    default:
                        throw new global::System.ArgumentException("Invalid connectionId.");
                }
            }
            
            /// <summary>
            /// UpdateUnloadedElement(Int32)
            /// </summary>
            private void UpdateUnloadedElement(int connectionId)
            {
                switch(connectionId)
                {
                    case 27: 
                        if (this.obj27LoadDeferredValue)
                        {
                            global::Microsoft.UI.Xaml.FrameworkElement rootElement_obj27 =
                                (global::Microsoft.UI.Xaml.FrameworkElement) this.dataRoot;
                            rootElement_obj27.FindName("MainFloat");
                        }
                        else
                        {
                            this.dataRoot.UnloadObject(obj27);
                        }
                        break;

                    case 28: 
                        if (this.obj28LoadDeferredValue)
                        {
                            global::Microsoft.UI.Xaml.FrameworkElement rootElement_obj28 =
                                (global::Microsoft.UI.Xaml.FrameworkElement) this.dataRoot;
                            rootElement_obj28.FindName("PresoFloat");
                        }
                        else
                        {
                            this.dataRoot.UnloadObject(obj28);
                        }
                        break;

                    case 153: 
                        if (this.obj153LoadDeferredValue)
                        {
                            global::Microsoft.UI.Xaml.FrameworkElement rootElement_obj153 =
                                (global::Microsoft.UI.Xaml.FrameworkElement) this.dataRoot;
                            rootElement_obj153.FindName("PresentationOnlyVideo");
                        }
                        else
                        {
                            this.dataRoot.UnloadObject(obj153);
                        }
                        break;

                    case 157: 
                        if (this.obj157LoadDeferredValue)
                        {
                            global::Microsoft.UI.Xaml.FrameworkElement rootElement_obj157 =
                                (global::Microsoft.UI.Xaml.FrameworkElement) this.dataRoot;
                            rootElement_obj157.FindName("PresentationMain");
                        }
                        else
                        {
                            this.dataRoot.UnloadObject(obj157);
                        }
                        break;

                    case 158: 
                        if (this.obj158LoadDeferredValue)
                        {
                            global::Microsoft.UI.Xaml.FrameworkElement rootElement_obj158 =
                                (global::Microsoft.UI.Xaml.FrameworkElement) this.dataRoot;
                            rootElement_obj158.FindName("PresentationVideo");
                        }
                        else
                        {
                            this.dataRoot.UnloadObject(obj158);
                        }
                        break;

                    case 161: 
                        if (this.obj161LoadDeferredValue)
                        {
                            global::Microsoft.UI.Xaml.FrameworkElement rootElement_obj161 =
                                (global::Microsoft.UI.Xaml.FrameworkElement) this.dataRoot;
                            rootElement_obj161.FindName("MainVideo");
                        }
                        else
                        {
                            this.dataRoot.UnloadObject(obj161);
                        }
                        break;

                    default:
                        throw new global::System.ArgumentException("Invalid connectionId.");
                }
            }
            
            /// <summary>
            /// SetDataRoot(Object)
            /// </summary>
            public bool SetDataRoot(object newDataRoot)
            {
                bindingsTracking.ReleaseAllListeners();
                if(newDataRoot is not null)
                {
                    this.dataRoot = global::WinRT.CastExtensions.As<global::WinClient.Presentation.Views.Pages.Main.ConferencePage>(newDataRoot);
                    return true;
                }
                return false;
            }
            
            /// <summary>
            /// Activated(Object, WindowActivatedEventArgs)
            /// </summary>
            public void Activated(object obj, global::Microsoft.UI.Xaml.WindowActivatedEventArgs data)
            {
                Initialize();
            }
            
            /// <summary>
            /// Loading(FrameworkElement, Object)
            /// </summary>
            public void Loading(global::Microsoft.UI.Xaml.FrameworkElement src, object data)
            {
                Initialize();
            }
            
            /// <summary>
            /// SetConverterLookupRoot(FrameworkElement)
            /// </summary>
            public void SetConverterLookupRoot(global::Microsoft.UI.Xaml.FrameworkElement rootElement)
            {
                this.converterLookupRoot = new global::System.WeakReference<global::Microsoft.UI.Xaml.FrameworkElement>(rootElement);
            }
            
            /// <summary>
            /// LookupConverter(String)
            /// </summary>
            public global::Microsoft.UI.Xaml.Data.IValueConverter LookupConverter(string key)
            {
                if (localResources == null)
                {
                    this.converterLookupRoot.TryGetTarget(out var converterLookupRootInner);
                    localResources = converterLookupRootInner.Resources;
                    converterLookupRoot = null;
                }
                return (global::Microsoft.UI.Xaml.Data.IValueConverter)(localResources.ContainsKey(key) ? localResources[key] : global::Microsoft.UI.Xaml.Application.Current.Resources[key]);
            }
            
            /// <summary>
            /// CompleteUpdate(Int32)
            /// </summary>
            private void CompleteUpdate(int phase)
            {
                do
                {
                    while (this.UnloadableBindingSourcesToUpdate.Count > 0)
                    {
                        UnloadableBindingSourcesToUpdate.Dequeue()();
                    }

                    while (this.UnloadedElementsToUpdate.Count > 0)
                    {
                        int connectionId = this.UnloadedElementsToUpdate.Dequeue();
                        UpdateUnloadedElement(connectionId);
                    }
                } while (this.UnloadableBindingSourcesToUpdate.Count > 0 || this.UnloadedElementsToUpdate.Count > 0);
            }
            
            /// <summary>
            /// Update_(ConferencePage, Int32)
            /// </summary>
            private void Update_(global::WinClient.Presentation.Views.Pages.Main.ConferencePage obj, int phase)
            {
                if (obj is not null)
                {
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        this.Update_ViewModel(obj.ViewModel, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        this.Update_LeftPanelFadeOutAnimation(obj.LeftPanelFadeOutAnimation, phase);
                        this.Update_LeftPanelFadeInAnimation(obj.LeftPanelFadeInAnimation, phase);
                        this.Update_SettingsFlyout(obj.SettingsFlyout, phase);
                        this.Update_EnterDtmfButton(obj.EnterDtmfButton, phase);
                        this.Update_EnterDtmfTooltip(obj.EnterDtmfTooltip, phase);
                        this.Update_ExpandPresentationButton(obj.ExpandPresentationButton, phase);
                        this.Update_ExpandPresentationTooltip(obj.ExpandPresentationTooltip, phase);
                        this.Update_ToggleMeetingLockedButton(obj.ToggleMeetingLockedButton, phase);
                        this.Update_ToggleMeetingLockedTooltip(obj.ToggleMeetingLockedTooltip, phase);
                        this.Update_StopShareButton(obj.StopShareButton, phase);
                        this.Update_StopShareTooltip(obj.StopShareTooltip, phase);
                        this.Update_StartShareButton(obj.StartShareButton, phase);
                        this.Update_StartShareTooltip(obj.StartShareTooltip, phase);
                        this.Update_RaiseHandButton(obj.RaiseHandButton, phase);
                        this.Update_RaiseHandTooltip(obj.RaiseHandTooltip, phase);
                        this.Update_ChatButton(obj.ChatButton, phase);
                        this.Update_ChatTooltip(obj.ChatTooltip, phase);
                        this.Update_ParticipantsButton(obj.ParticipantsButton, phase);
                        this.Update_ParticipantsTooltip(obj.ParticipantsTooltip, phase);
                        this.Update_CameraButton(obj.CameraButton, phase);
                        this.Update_CameraMuteTooltip(obj.CameraMuteTooltip, phase);
                        this.Update_CameraActiveTooltip(obj.CameraActiveTooltip, phase);
                        this.Update_MicrophoneButton(obj.MicrophoneButton, phase);
                        this.Update_MicrophoneMuteTooltip(obj.MicrophoneMuteTooltip, phase);
                        this.Update_MicrophoneActiveTooltip(obj.MicrophoneActiveTooltip, phase);
                        this.Update_CameraErrorTooltip(obj.CameraErrorTooltip, phase);
                        this.Update_CameraBusyTooltip(obj.CameraBusyTooltip, phase);
                        this.Update_CameraRevokedTooltip(obj.CameraRevokedTooltip, phase);
                        this.Update_MicrophoneUnmuteErrorTooltip(obj.MicrophoneUnmuteErrorTooltip, phase);
                        this.Update_MicrophoneErrorTooltip(obj.MicrophoneErrorTooltip, phase);
                        this.Update_MicrophoneBusyTooltip(obj.MicrophoneBusyTooltip, phase);
                        this.Update_MicrophoneRevokedTooltip(obj.MicrophoneRevokedTooltip, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        this.Update_PresentationVideo(obj.PresentationVideo, phase);
                        this.Update_PresentationMain(obj.PresentationMain, phase);
                    }
                }
                CompleteUpdate(phase);
            }
            
            /// <summary>
            /// Update_ViewModel(ConferenceViewModel, Int32)
            /// </summary>
            private void Update_ViewModel(global::WinClient.Presentation.ViewModels.Pages.Main.ConferenceViewModel obj, int phase)
            {
                this.bindingsTracking.UpdateChildListeners_ViewModel(obj);
                if (obj is not null)
                {
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        this.Update_ViewModel_SettingsOpened(obj.SettingsOpened, phase);
                        this.Update_ViewModel_LeftPanelOpened(obj.LeftPanelOpened, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        this.Update_ViewModel_ToggleFullScreenCommand(obj.ToggleFullScreenCommand, phase);
                        this.Update_ViewModel_ResizeCommand(obj.ResizeCommand, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        this.Update_ViewModel_ConnectionState(obj.ConnectionState, phase);
                        this.Update_ViewModel_SendPresentationInitiated(obj.SendPresentationInitiated, phase);
                        this.Update_ViewModel_DialPadOpened(obj.DialPadOpened, phase);
                        this.Update_ViewModel_StatisticsViewModel(obj.StatisticsViewModel, phase);
                        this.Update_ViewModel_StatisticsOpened(obj.StatisticsOpened, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        this.Update_ViewModel_ToggleStatisticsOpenedCommand(obj.ToggleStatisticsOpenedCommand, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        this.Update_ViewModel_DialPadViewModel(obj.DialPadViewModel, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        this.Update_ViewModel_SendDtmfToneCommand(obj.SendDtmfToneCommand, phase);
                        this.Update_ViewModel_ToggleDialPadOpenedCommand(obj.ToggleDialPadOpenedCommand, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        this.Update_ViewModel_CapturePickerViewModel(obj.CapturePickerViewModel, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        this.Update_ViewModel_StartSharingCommand(obj.StartSharingCommand, phase);
                        this.Update_ViewModel_ToggleSendPresentationInitiatedCommand(obj.ToggleSendPresentationInitiatedCommand, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        this.Update_ViewModel_ReceivePresentationExpanded(obj.ReceivePresentationExpanded, phase);
                        this.Update_ViewModel_CameraDeviceState(obj.CameraDeviceState, phase);
                        this.Update_ViewModel_SelfViewViewModel(obj.SelfViewViewModel, phase);
                        this.Update_ViewModel_SelfViewExpanded(obj.SelfViewExpanded, phase);
                        this.Update_ViewModel_MicrophoneDeviceState(obj.MicrophoneDeviceState, phase);
                        this.Update_ViewModel_SelfPrimaryActive(obj.SelfPrimaryActive, phase);
                        this.Update_ViewModel_SelfPrimaryMinimizedActive(obj.SelfPrimaryMinimizedActive, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        this.Update_ViewModel_ResizeSelfPrimaryCommand(obj.ResizeSelfPrimaryCommand, phase);
                        this.Update_ViewModel_ToggleSelfViewExpandedCommand(obj.ToggleSelfViewExpandedCommand, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        this.Update_ViewModel_SelfPrimaryHandle(obj.SelfPrimaryHandle, phase);
                        this.Update_ViewModel_SelectedMediaOption(obj.SelectedMediaOption, phase);
                        this.Update_ViewModel_ReceivePresentationDetached(obj.ReceivePresentationDetached, phase);
                        this.Update_ViewModel_MainFloatActive(obj.MainFloatActive, phase);
                        this.Update_ViewModel_MainVideoHandle(obj.MainVideoHandle, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        this.Update_ViewModel_ResizeMainVideoCommand(obj.ResizeMainVideoCommand, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        this.Update_ViewModel_PresoFloatActive(obj.PresoFloatActive, phase);
                        this.Update_ViewModel_PresoVideoHandle(obj.PresoVideoHandle, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        this.Update_ViewModel_ResizePresoCommand(obj.ResizePresoCommand, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        this.Update_ViewModel_ParticipantViewModel(obj.ParticipantViewModel, phase);
                        this.Update_ViewModel_SendPresentationStarted(obj.SendPresentationStarted, phase);
                        this.Update_ViewModel_ReceivePresentationStarted(obj.ReceivePresentationStarted, phase);
                        this.Update_ViewModel_MeetingLocked(obj.MeetingLocked, phase);
                        this.Update_ViewModel_HandRaised(obj.HandRaised, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        this.Update_ViewModel_ToggleParticipantExpandedCommand(obj.ToggleParticipantExpandedCommand, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        this.Update_ViewModel_ParticipantsExpanded(obj.ParticipantsExpanded, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        this.Update_ViewModel_ToggleChatExpandedCommand(obj.ToggleChatExpandedCommand, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        this.Update_ViewModel_ChatExpanded(obj.ChatExpanded, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        this.Update_ViewModel_ToggleHandRaisedCommand(obj.ToggleHandRaisedCommand, phase);
                        this.Update_ViewModel_StopSharingCommand(obj.StopSharingCommand, phase);
                        this.Update_ViewModel_ToggleMeetingLockedCommand(obj.ToggleMeetingLockedCommand, phase);
                        this.Update_ViewModel_ToggleReceivePresentationExpandedCommand(obj.ToggleReceivePresentationExpandedCommand, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        this.Update_ViewModel_ChatUnread(obj.ChatUnread, phase);
                        this.Update_ViewModel_LeaveCommand(obj.LeaveCommand, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        this.Update_ViewModel_MuteUnmuteAudioCommand(obj.MuteUnmuteAudioCommand, phase);
                        this.Update_ViewModel_MuteUnmuteVideoCommand(obj.MuteUnmuteVideoCommand, phase);
                        this.Update_ViewModel_OpenDevicePrivacySettingsCommand(obj.OpenDevicePrivacySettingsCommand, phase);
                        this.Update_ViewModel_ToggleReceivePresentationDetachedCommand(obj.ToggleReceivePresentationDetachedCommand, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        this.Update_ViewModel_PresoOnlyActive(obj.PresoOnlyActive, phase);
                        this.Update_ViewModel_ReceivePresentationSwapped(obj.ReceivePresentationSwapped, phase);
                        this.Update_ViewModel_PresoMainActive(obj.PresoMainActive, phase);
                        this.Update_ViewModel_PresoVideoActive(obj.PresoVideoActive, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        this.Update_ViewModel_ToggleReceivePresentationSwappedCommand(obj.ToggleReceivePresentationSwappedCommand, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        this.Update_ViewModel_MainVideoActive(obj.MainVideoActive, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        this.Update_ViewModel_AdmitAllParticipantsCommand(obj.AdmitAllParticipantsCommand, phase);
                        this.Update_ViewModel_AdmitParticipantCommand(obj.AdmitParticipantCommand, phase);
                        this.Update_ViewModel_AllowDisallowToUnmuteAllParticipantsCommand(obj.AllowDisallowToUnmuteAllParticipantsCommand, phase);
                        this.Update_ViewModel_DisconnectAllParticipantsCommand(obj.DisconnectAllParticipantsCommand, phase);
                        this.Update_ViewModel_DisconnectParticipantCommand(obj.DisconnectParticipantCommand, phase);
                        this.Update_ViewModel_LowerHandAllParticipantsCommand(obj.LowerHandAllParticipantsCommand, phase);
                        this.Update_ViewModel_LowerHandParticipantCommand(obj.LowerHandParticipantCommand, phase);
                        this.Update_ViewModel_MakeParticipantGuestCommand(obj.MakeParticipantGuestCommand, phase);
                        this.Update_ViewModel_MakeParticipantHostCommand(obj.MakeParticipantHostCommand, phase);
                        this.Update_ViewModel_MuteUnmuteAudioAllParticipantsCommand(obj.MuteUnmuteAudioAllParticipantsCommand, phase);
                        this.Update_ViewModel_MuteUnmuteParticipantAudioCommand(obj.MuteUnmuteParticipantAudioCommand, phase);
                        this.Update_ViewModel_MuteUnmuteParticipantVideoCommand(obj.MuteUnmuteParticipantVideoCommand, phase);
                        this.Update_ViewModel_SpotlightParticipantCommand(obj.SpotlightParticipantCommand, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        this.Update_ViewModel_ChatViewModel(obj.ChatViewModel, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        this.Update_ViewModel_OpenMessageLinkCommand(obj.OpenMessageLinkCommand, phase);
                        this.Update_ViewModel_SendMessageAllParticipantsCommand(obj.SendMessageAllParticipantsCommand, phase);
                        this.Update_ViewModel_SendMessageParticipantCommand(obj.SendMessageParticipantCommand, phase);
                    }
                }
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj144, obj, null);
                    ConferencePage.XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj145, obj, null);
                }
            }
            // Update_ViewModel
            private void Update_ViewModel_SettingsOpened(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_DataTriggerBehavior_Binding(obj2, obj, null);
                }
            }
            private void Update_ViewModel_LeftPanelOpened(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_DataTriggerBehavior_Binding(obj3, obj, null);
                    ConferencePage.XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_DataTriggerBehavior_Binding(obj4, obj, null);
                }
            }
            private void Update_ViewModel_ToggleFullScreenCommand(global::CommunityToolkit.Mvvm.Input.IRelayCommand obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_InvokeCommandAction_Command(obj5, obj, null);
                    ConferencePage.XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_InvokeCommandAction_Command(obj6, obj, null);
                }
            }
            // Update_LeftPanelFadeOutAnimation
            private void Update_LeftPanelFadeOutAnimation(global::Microsoft.UI.Xaml.Media.Animation.Storyboard obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ControlStoryboardAction_Storyboard(obj7, obj, null);
                }
            }
            // Update_LeftPanelFadeInAnimation
            private void Update_LeftPanelFadeInAnimation(global::Microsoft.UI.Xaml.Media.Animation.Storyboard obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ControlStoryboardAction_Storyboard(obj8, obj, null);
                }
            }
            // Update_SettingsFlyout
            private void Update_SettingsFlyout(global::Microsoft.UI.Xaml.Controls.Flyout obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_CallMethodAction_TargetObject(obj9, obj, null);
                }
            }
            // Update_ViewModel
            private void Update_ViewModel_ResizeCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<global::Microsoft.UI.Xaml.SizeChangedEventArgs> obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_InvokeCommandAction_Command(obj10, obj, null);
                }
            }
            private void Update_ViewModel_ConnectionState(global::Quabelix.PulseSharp.Api.Domain.Enums.ConnectionState obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_WinClient_Presentation_Controls_ConnectionBanner_Reconnecting(obj15, (global::System.Boolean)LookupConverter("ReconnetingConnectionStateConverter").Convert(obj, typeof(global::System.Boolean), null, null));
                }
            }
            private void Update_ViewModel_SendPresentationInitiated(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_Popup_IsOpen(obj17, obj);
                    ConferencePage.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ToggleButton_IsChecked(obj52, obj, null);
                }
            }
            private void Update_ViewModel_DialPadOpened(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_Popup_IsOpen(obj18, obj);
                    ConferencePage.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ToggleButton_IsChecked(obj56, obj, null);
                }
            }
            private void Update_ViewModel_StatisticsViewModel(global::WinClient.Presentation.ViewModels.Widgets.StatisticsViewModel obj, int phase)
            {
                this.bindingsTracking.UpdateChildListeners_ViewModel_StatisticsViewModel(obj);
                if (obj is not null)
                {
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        this.Update_ViewModel_StatisticsViewModel_PopupHeight(obj.PopupHeight, phase);
                    }
                }
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_DataContext(obj20, obj, null);
                }
            }
            private void Update_ViewModel_StatisticsViewModel_PopupHeight(global::System.Int32 obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_Height(obj19, obj);
                }
            }
            private void Update_ViewModel_StatisticsOpened(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_Popup_IsOpen(obj19, obj);
                }
            }
            private void Update_ViewModel_ToggleStatisticsOpenedCommand(global::CommunityToolkit.Mvvm.Input.IRelayCommand obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_StatisticsView_ToggleCommand(obj20, obj, null);
                }
            }
            private void Update_ViewModel_DialPadViewModel(global::WinClient.Presentation.ViewModels.Widgets.DialPadViewModel obj, int phase)
            {
                this.bindingsTracking.UpdateChildListeners_ViewModel_DialPadViewModel(obj);
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_DataContext(obj21, obj, null);
                }
            }
            private void Update_ViewModel_SendDtmfToneCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<global::WinClient.Domain.Enums.DtmfDigit[]> obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_DialPadView_SendCommand(obj21, obj, null);
                }
            }
            private void Update_ViewModel_ToggleDialPadOpenedCommand(global::CommunityToolkit.Mvvm.Input.IRelayCommand obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_DialPadView_ToggleCommand(obj21, obj, null);
                    ConferencePage.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(obj56, obj, null);
                    ConferencePage.XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_ParticipantView_OpenDialPadCommand(obj162, obj, null);
                }
            }
            private void Update_ViewModel_CapturePickerViewModel(global::WinClient.Presentation.ViewModels.Widgets.CapturePickerViewModel obj, int phase)
            {
                this.bindingsTracking.UpdateChildListeners_ViewModel_CapturePickerViewModel(obj);
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_DataContext(obj22, obj, null);
                }
            }
            private void Update_ViewModel_StartSharingCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<global::WinClient.Core.DTOs.DisplayDto> obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_CapturePickerView_StartCommand(obj22, obj, null);
                }
            }
            private void Update_ViewModel_ToggleSendPresentationInitiatedCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    ConferencePage.XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_CapturePickerView_ToggleCommand(obj22, obj, null);
                    ConferencePage.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(obj52, obj, null);
                }
            }
        }
    }
}

#pragma warning restore 1591
