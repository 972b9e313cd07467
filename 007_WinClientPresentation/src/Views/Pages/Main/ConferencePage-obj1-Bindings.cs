/*
 * Pushes view-model values and named page elements into the ConferencePage controls and behaviors
 * that the page's bindings point at, one update method per step of a binding path. Each method
 * receives the freshly read value plus a phase bit mask, runs only when that mask shares a bit
 * with the set it tests, and then hands the value to XamlBindingSetters for one or more target
 * objects held in the objNN fields. Booleans bound to visibility are mapped to Visible or
 * Collapsed and sent on to a matching cast method. Where a path goes through an object, such as
 * LeaveCommand or SelfParticipant, bindingsTracking re-registers its listeners before any child
 * value is read. Several boolean paths load or unload whole named elements through dataRoot, and
 * the fields ending in DeferredValue store values for targets that are currently null.
 */
#pragma warning disable 1591

namespace WinClient.Presentation.Views.Pages.Main
{
    /// <summary>
    /// ConferencePage.
    /// </summary>
    public sealed partial class ConferencePage : global::WinClient.Presentation.Views.Pages.Base.BasePage, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        /// <summary>
        /// ConferencePage_obj1_Bindings.
        /// </summary>
        private partial class ConferencePage_obj1_Bindings : global::Microsoft.UI.Xaml.Markup.IComponentConnector, IConferencePage_Bindings
        {
            // Update methods for each path node used in binding steps.
            private void Update_ViewModel_ParticipantsExpanded(global::System.Boolean obj, int phase)
            {
                // The test passes when phase has bit 0, NOT_PHASED or DATA_CHANGED set, and fails
                // for a phase of 0. Value-type properties like this one test DATA_CHANGED as well,
                // so they are reapplied when the property changes and not only on the initial
                // passes.
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    // The bool becomes a Visibility before it is forwarded, so true gives Visible
                    // and false gives Collapsed. The same phase is passed on, and the cast method
                    // tests it again.
                    Update_ViewModel_ParticipantsExpanded_Cast_ParticipantsExpanded_To_Visibility((obj) ? global::Microsoft.UI.Xaml.Visibility.Visible : global::Microsoft.UI.Xaml.Visibility.Collapsed, phase);

                }
                // The same bool also sets the IsChecked state of obj49, so that toggle and the
                // visibility target both follow the single ParticipantsExpanded property.
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ToggleButton_IsChecked(obj49, obj, null);
                }
            }
            /// <summary>
            /// One command object goes to two targets: the Command of toggle button obj50 and the
            /// ToggleExpandedCommand of ChatView obj163. Both therefore invoke the same
            /// IRelayCommand instance.
            /// </summary>
            private void Update_ViewModel_ToggleChatExpandedCommand(global::CommunityToolkit.Mvvm.Input.IRelayCommand obj, int phase)
            {
                // Command updates do not include DATA_CHANGED in their mask. They run on the bit-0
                // and NOT_PHASED passes only, so these targets keep whatever command they received
                // then.
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(obj50, obj, null);
                    XamlBindingSetters.Set_WinClient_Presentation_Views_Widgets_ChatView_ToggleExpandedCommand(obj163, obj, null);
                }
            }
            /// <summary>
            /// obj50 receives its IsChecked here and its Command from
            /// Update_ViewModel_ToggleChatExpandedCommand, so the button's pressed state reflects
            /// ChatExpanded while clicking it runs the toggle command.
            /// </summary>
            private void Update_ViewModel_ChatExpanded(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    // For example, ChatExpanded = false becomes Collapsed before it reaches the
                    // cast method.
                    Update_ViewModel_ChatExpanded_Cast_ChatExpanded_To_Visibility((obj) ? global::Microsoft.UI.Xaml.Visibility.Visible : global::Microsoft.UI.Xaml.Visibility.Collapsed, phase);

                }
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ToggleButton_IsChecked(obj50, obj, null);
                }
            }
            /// <summary>
            /// The async command is assigned directly as obj51's Command, with no conversion and no
            /// null test.
            /// </summary>
            private void Update_ViewModel_ToggleHandRaisedCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(obj51, obj, null);
                }
            }
            /// <summary>
            /// Same pattern as the hand-raise command, here targeting obj53.
            /// </summary>
            private void Update_ViewModel_StopSharingCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(obj53, obj, null);
                }
            }
            /// <summary>
            /// Same pattern, targeting obj54.
            /// </summary>
            private void Update_ViewModel_ToggleMeetingLockedCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(obj54, obj, null);
                }
            }
            /// <summary>
            /// Element-reference updates pass a named page element instead of a view-model value.
            /// The EnterDtmfButton toggle becomes the SourceObject of two EventTriggerBehaviors
            /// (obj57, obj58), meaning those triggers listen to events raised by this button.
            /// </summary>
            private void Update_EnterDtmfButton(global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj57, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj58, obj, null);
                }
            }
            /// <summary>
            /// The tooltip becomes the TargetObject of the ChangePropertyAction pair obj59 and
            /// obj60, which means those actions change a property on this HintTooltip. Together
            /// with the button method above, each button's events drive changes on its own tooltip.
            /// </summary>
            private void Update_EnterDtmfTooltip(global::WinClient.Presentation.Controls.HintTooltip obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj59, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj60, obj, null);
                }
            }
            /// <summary>
            /// Single Command target obj62, with no null check. A null command would be assigned as
            /// it is.
            /// </summary>
            private void Update_ViewModel_ToggleReceivePresentationExpandedCommand(global::CommunityToolkit.Mvvm.Input.IRelayCommand obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(obj62, obj, null);
                }
            }
            /// <summary>
            /// Same button-to-trigger pattern as EnterDtmfButton, feeding obj63 and obj64.
            /// </summary>
            private void Update_ExpandPresentationButton(global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj63, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj64, obj, null);
                }
            }
            /// <summary>
            /// Tooltip for the expand-presentation pair, set as TargetObject on obj65 and obj66.
            /// </summary>
            private void Update_ExpandPresentationTooltip(global::WinClient.Presentation.Controls.HintTooltip obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj65, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj66, obj, null);
                }
            }
            /// <summary>
            /// Meeting-lock toggle: SourceObject for obj69 and obj70. Its Command comes separately
            /// from Update_ViewModel_ToggleMeetingLockedCommand (obj54).
            /// </summary>
            private void Update_ToggleMeetingLockedButton(global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj69, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj70, obj, null);
                }
            }
            /// <summary>
            /// Its tooltip is the TargetObject for obj71 and obj72.
            /// </summary>
            private void Update_ToggleMeetingLockedTooltip(global::WinClient.Presentation.Controls.HintTooltip obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj71, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj72, obj, null);
                }
            }
            /// <summary>
            /// Stop-share toggle: SourceObject for triggers obj73 and obj74.
            /// </summary>
            private void Update_StopShareButton(global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj73, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj74, obj, null);
                }
            }
            /// <summary>
            /// Stop-share tooltip: TargetObject for actions obj75 and obj76.
            /// </summary>
            private void Update_StopShareTooltip(global::WinClient.Presentation.Controls.HintTooltip obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj75, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj76, obj, null);
                }
            }
            /// <summary>
            /// Start-share toggle: SourceObject for triggers obj77 and obj78.
            /// </summary>
            private void Update_StartShareButton(global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj77, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj78, obj, null);
                }
            }
            /// <summary>
            /// Start-share tooltip: TargetObject for actions obj79 and obj80.
            /// </summary>
            private void Update_StartShareTooltip(global::WinClient.Presentation.Controls.HintTooltip obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj79, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj80, obj, null);
                }
            }
            /// <summary>
            /// Raise-hand toggle: SourceObject for triggers obj81 and obj82.
            /// </summary>
            private void Update_RaiseHandButton(global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj81, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj82, obj, null);
                }
            }
            /// <summary>
            /// Raise-hand tooltip: TargetObject for actions obj83 and obj84.
            /// </summary>
            private void Update_RaiseHandTooltip(global::WinClient.Presentation.Controls.HintTooltip obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj83, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj84, obj, null);
                }
            }
            /// <summary>
            /// Chat toggle: SourceObject for triggers obj85 and obj86.
            /// </summary>
            private void Update_ChatButton(global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj85, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj86, obj, null);
                }
            }
            /// <summary>
            /// Chat tooltip: TargetObject for actions obj87 and obj88.
            /// </summary>
            private void Update_ChatTooltip(global::WinClient.Presentation.Controls.HintTooltip obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj87, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj88, obj, null);
                }
            }
            /// <summary>
            /// ChatUnread only drives a visibility. The bool is mapped, for example true to
            /// Visible, and passed to the cast method below, which applies it to obj89.
            /// </summary>
            private void Update_ViewModel_ChatUnread(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    Update_ViewModel_ChatUnread_Cast_ChatUnread_To_Visibility((obj) ? global::Microsoft.UI.Xaml.Visibility.Visible : global::Microsoft.UI.Xaml.Visibility.Collapsed, phase);
                }
            }
            /// <summary>
            /// The cast step checks the phase again, even though its caller already checked the
            /// same mask, and then sets obj89's Visibility.
            /// </summary>
            private void Update_ViewModel_ChatUnread_Cast_ChatUnread_To_Visibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj89, obj);
                }
            }
            /// <summary>
            /// Participants toggle: SourceObject for triggers obj90 and obj91.
            /// </summary>
            private void Update_ParticipantsButton(global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj90, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj91, obj, null);
                }
            }
            /// <summary>
            /// Participants tooltip: TargetObject for actions obj92 and obj93.
            /// </summary>
            private void Update_ParticipantsTooltip(global::WinClient.Presentation.Controls.HintTooltip obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj92, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj93, obj, null);
                }
            }
            /// <summary>
            /// The int count goes straight into the ParticipantCounter's Counter on obj94 with no
            /// converter. For example, a ParticipantCount of 3 sets Counter to 3.
            /// </summary>
            private void Update_ViewModel_ParticipantViewModel_ParticipantCount(global::System.Int32 obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Controls_ParticipantCounter_Counter(obj94, obj);
                }
            }
            /// <summary>
            /// LeaveCommand is both a binding target value and an object whose IsRunning property
            /// is bound. So this method has to switch listeners, read the child property and set
            /// the Command.
            /// </summary>
            private void Update_ViewModel_LeaveCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<global::System.Boolean> obj, int phase)
            {
                // Listeners are moved to the new command before anything else, even when obj is
                // null, so IsRunning changes on this command instance reach
                // Update_ViewModel_LeaveCommand_IsRunning.
                bindingsTracking.UpdateChildListeners_ViewModel_LeaveCommand(obj);
                // IsRunning is read only from a non-null command. With null, obj95's IsLoading
                // keeps its previous value.
                if (obj != null)
                {
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        Update_ViewModel_LeaveCommand_IsRunning(obj.IsRunning, phase);
                    }
                }
                // This runs regardless of the null test above, so a null LeaveCommand is still
                // assigned to obj95's Command.
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(obj95, obj, null);
                }
            }
            /// <summary>
            /// obj95 gets both the leave Command and the IsLoading flag, so the button's loading
            /// state tracks whether the async command is executing. For example, IsRunning true
            /// sets IsLoading true.
            /// </summary>
            private void Update_ViewModel_LeaveCommand_IsRunning(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Components_Button_IsLoading(obj95, obj);
                }
            }
            /// <summary>
            /// Sets the MicrophoneButton-specific MuteUnmuteCommand on obj96 rather than a
            /// ButtonBase Command.
            /// </summary>
            private void Update_ViewModel_MuteUnmuteAudioCommand(global::CommunityToolkit.Mvvm.Input.IRelayCommand obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Controls_MicrophoneButton_MuteUnmuteCommand(obj96, obj, null);
                }
            }
            /// <summary>
            /// Sets the CameraButton-specific MuteUnmuteCommand on obj97.
            /// </summary>
            private void Update_ViewModel_MuteUnmuteVideoCommand(global::CommunityToolkit.Mvvm.Input.IRelayCommand obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_WinClient_Presentation_Controls_CameraButton_MuteUnmuteCommand(obj97, obj, null);
                }
            }
            /// <summary>
            /// The camera button is shared by ten targets: triggers obj98–obj101, TeachingTip
            /// targets obj122–obj124, and triggers obj125, obj127 and obj129. Those last three
            /// alternate with obj126, obj128 and obj130, whose TargetObjects are the camera error,
            /// busy and revoked teaching tips set further down. That pairs each camera-button
            /// trigger with an action on one tip.
            /// </summary>
            private void Update_CameraButton(global::WinClient.Presentation.Controls.CameraButton obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj98, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj99, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj100, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj101, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TeachingTip_Target(obj122, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TeachingTip_Target(obj123, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TeachingTip_Target(obj124, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj125, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj127, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj129, obj, null);
                }
            }
            /// <summary>
            /// Camera mute tooltip: TargetObject for actions obj102 and obj103.
            /// </summary>
            private void Update_CameraMuteTooltip(global::WinClient.Presentation.Controls.HintTooltip obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj102, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj103, obj, null);
                }
            }
            /// <summary>
            /// Camera active tooltip: TargetObject for actions obj104 and obj105.
            /// </summary>
            private void Update_CameraActiveTooltip(global::WinClient.Presentation.Controls.HintTooltip obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj104, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj105, obj, null);
                }
            }
            /// <summary>
            /// Mirrors Update_CameraButton with four of each kind. There are triggers
            /// obj106–obj109, TeachingTip targets obj116–obj119, and triggers obj132, obj134,
            /// obj136 and obj138. Each of those four triggers is followed by an action (obj133,
            /// obj135, obj137, obj139) whose TargetObject is one of the microphone teaching tips
            /// set below.
            /// </summary>
            private void Update_MicrophoneButton(global::WinClient.Presentation.Controls.MicrophoneButton obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj106, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj107, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj108, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj109, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TeachingTip_Target(obj116, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TeachingTip_Target(obj117, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TeachingTip_Target(obj118, obj, null);
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TeachingTip_Target(obj119, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj132, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj134, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj136, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_EventTriggerBehavior_SourceObject(obj138, obj, null);
                }
            }
            /// <summary>
            /// Microphone mute tooltip: TargetObject for actions obj110 and obj111.
            /// </summary>
            private void Update_MicrophoneMuteTooltip(global::WinClient.Presentation.Controls.HintTooltip obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj110, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj111, obj, null);
                }
            }
            /// <summary>
            /// Microphone active tooltip: TargetObject for actions obj112 and obj113.
            /// </summary>
            private void Update_MicrophoneActiveTooltip(global::WinClient.Presentation.Controls.HintTooltip obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj112, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj113, obj, null);
                }
            }
            /// <summary>
            /// Listeners are first moved to the new SelfParticipant object, so that later CanUnmute
            /// changes on it are observed.
            /// </summary>
            private void Update_ViewModel_ParticipantViewModel_SelfParticipant(global::WinClient.Core.Models.ParticipantModel obj, int phase)
            {
                bindingsTracking.UpdateChildListeners_ViewModel_ParticipantViewModel_SelfParticipant(obj);
                // With a null participant, CanUnmute is not read, so obj115's Visibility and
                // obj133's Value keep their last values.
                if (obj != null)
                {
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        Update_ViewModel_ParticipantViewModel_SelfParticipant_CanUnmute(obj.CanUnmute, phase);
                    }
                }
            }
            private void Update_ViewModel_ParticipantViewModel_SelfParticipant_CanUnmute(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    // CanUnmute true gives Visible for obj115, and false gives Collapsed.
                    Update_ViewModel_ParticipantViewModel_SelfParticipant_CanUnmute_Cast_CanUnmute_To_Visibility((obj) ? global::Microsoft.UI.Xaml.Visibility.Visible : global::Microsoft.UI.Xaml.Visibility.Collapsed, phase);

                }
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    // The same bool is also run through the converter registered under
                    // BoolNegationConverter, with target type object and null parameter and
                    // language. The result becomes the Value of ChangePropertyAction obj133, whose
                    // TargetObject is the microphone unmute-error teaching tip set in
                    // Update_MicrophoneUnmuteErrorTooltip.
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_Value(obj133, LookupConverter("BoolNegationConverter").Convert(obj, typeof(global::System.Object), null, null), null);
                }
            }
            /// <summary>
            /// Final cast step: applies the Visibility computed from CanUnmute to obj115.
            /// </summary>
            private void Update_ViewModel_ParticipantViewModel_SelfParticipant_CanUnmute_Cast_CanUnmute_To_Visibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj115, obj);
                }
            }
            /// <summary>
            /// Camera error tip: TargetObject of action obj126, which follows trigger obj125 from
            /// the camera-button list.
            /// </summary>
            private void Update_CameraErrorTooltip(global::Microsoft.UI.Xaml.Controls.TeachingTip obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj126, obj, null);
                }
            }
            /// <summary>
            /// Camera busy tip: TargetObject of action obj128, which follows trigger obj127.
            /// </summary>
            private void Update_CameraBusyTooltip(global::Microsoft.UI.Xaml.Controls.TeachingTip obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj128, obj, null);
                }
            }
            /// <summary>
            /// Camera revoked tip: TargetObject of action obj130, which follows trigger obj129.
            /// </summary>
            private void Update_CameraRevokedTooltip(global::Microsoft.UI.Xaml.Controls.TeachingTip obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj130, obj, null);
                }
            }
            /// <summary>
            /// One async command feeds two InvokeCommandActions, obj131 and obj140, so both invoke
            /// the same OpenDevicePrivacySettingsCommand instance.
            /// </summary>
            private void Update_ViewModel_OpenDevicePrivacySettingsCommand(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<global::System.Object> obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_InvokeCommandAction_Command(obj131, obj, null);
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_InvokeCommandAction_Command(obj140, obj, null);
                }
            }
            /// <summary>
            /// obj133 gets its TargetObject here and its Value from the CanUnmute path, so that
            /// action changes a property on this tip to the converted CanUnmute value.
            /// </summary>
            private void Update_MicrophoneUnmuteErrorTooltip(global::Microsoft.UI.Xaml.Controls.TeachingTip obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj133, obj, null);
                }
            }
            /// <summary>
            /// Microphone error tip: TargetObject of action obj135, which follows trigger obj134.
            /// </summary>
            private void Update_MicrophoneErrorTooltip(global::Microsoft.UI.Xaml.Controls.TeachingTip obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj135, obj, null);
                }
            }
            /// <summary>
            /// Microphone busy tip: TargetObject of action obj137, which follows trigger obj136.
            /// </summary>
            private void Update_MicrophoneBusyTooltip(global::Microsoft.UI.Xaml.Controls.TeachingTip obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj137, obj, null);
                }
            }
            /// <summary>
            /// Microphone revoked tip: TargetObject of action obj139, which follows trigger obj138.
            /// </summary>
            private void Update_MicrophoneRevokedTooltip(global::Microsoft.UI.Xaml.Controls.TeachingTip obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_ChangePropertyAction_TargetObject(obj139, obj, null);
                }
            }
            /// <summary>
            /// Single Command target obj147 for the detach-presentation toggle.
            /// </summary>
            private void Update_ViewModel_ToggleReceivePresentationDetachedCommand(global::CommunityToolkit.Mvvm.Input.IRelayCommand obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(obj147, obj, null);
                }
            }
            /// <summary>
            /// This bool decides whether the element named PresentationOnlyVideo exists at all, not
            /// just whether it is visible. For example, true calls dataRoot.FindName with that name
            /// and false calls UnloadObject on obj153.
            /// </summary>
            private void Update_ViewModel_PresoOnlyActive(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    // The requested state is recorded in obj153LoadDeferredValue before the
                    // element is loaded or unloaded.
                    this.obj153LoadDeferredValue = obj;
                    if (obj)
                    {
                        this.dataRoot.FindName("PresentationOnlyVideo");
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(obj153);
                    }
                }
            }
            /// <summary>
            /// The swapped flag is turned into a Grid row for each of two presentation views, each
            /// through its own named converter. The results are unboxed to int, so each converter
            /// has to return a boxed int or the cast throws InvalidCastException.
            /// </summary>
            private void Update_ViewModel_ReceivePresentationSwapped(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    // obj157 may be null while that element is not loaded. In that case the
                    // converted row is stored in obj157RowDeferredValue instead of being set.
                    if (this.obj157 != null)
                    {
                        XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Grid_Row(obj157, (int)LookupConverter("PresentationMainVideGridRowConverter").Convert(obj, typeof(int), null, null));
                    }
                    else
                    {
                        this.obj157RowDeferredValue = (int)LookupConverter("PresentationMainVideGridRowConverter").Convert(obj, typeof(int), null, null);
                    }
                    // The same choice is made for obj158 with the second converter. The two rows
                    // are computed independently and may differ for the same bool.
                    if (this.obj158 != null)
                    {
                        XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Grid_Row(obj158, (int)LookupConverter("PresentationVideoGridRowConverter").Convert(obj, typeof(int), null, null));
                    }
                    else
                    {
                        this.obj158RowDeferredValue = (int)LookupConverter("PresentationVideoGridRowConverter").Convert(obj, typeof(int), null, null);
                    }
                }
            }
            /// <summary>
            /// Same load and unload pattern as PresoOnlyActive, for the element named
            /// PresentationMain (obj157). This is the element whose Grid row
            /// Update_ViewModel_ReceivePresentationSwapped sets.
            /// </summary>
            private void Update_ViewModel_PresoMainActive(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    this.obj157LoadDeferredValue = obj;
                    if (obj)
                    {
                        this.dataRoot.FindName("PresentationMain");
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(obj157);
                    }
                }
            }
            /// <summary>
            /// Same pattern for PresentationVideo (obj158), the second element whose row follows
            /// the swapped flag.
            /// </summary>
            private void Update_ViewModel_PresoVideoActive(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    this.obj158LoadDeferredValue = obj;
                    if (obj)
                    {
                        this.dataRoot.FindName("PresentationVideo");
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(obj158);
                    }
                }
            }
            /// <summary>
            /// The swap command goes to two InvokeCommandActions. When either one is null, the
            /// command is kept in its CommandDeferredValue field instead.
            /// </summary>
            private void Update_ViewModel_ToggleReceivePresentationSwappedCommand(global::CommunityToolkit.Mvvm.Input.IRelayCommand<global::System.Int32> obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    // Each of the two targets is checked separately, so one action can be set
                    // while the other is stored in its field.
                    if (this.obj159 != null)
                    {
                        XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_InvokeCommandAction_Command(obj159, obj, null);
                    }
                    else
                    {
                        this.obj159CommandDeferredValue = obj;
                    }
                    if (this.obj160 != null)
                    {
                        XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_InvokeCommandAction_Command(obj160, obj, null);
                    }
                    else
                    {
                        this.obj160CommandDeferredValue = obj;
                    }
                }
            }
            /// <summary>
            /// Listeners move to the current PresentationVideo view, so a change to its attached
            /// Grid.Row can re-run the row update below.
            /// </summary>
            private void Update_PresentationVideo(global::WinClient.Presentation.Views.Widgets.PulseVideoView obj, int phase)
            {
                bindingsTracking.UpdateChildListeners_PresentationVideo(obj);
                if (obj != null)
                {
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        // Grid.GetRow reads the attached Row value, which is 0 when it was never
                        // set, and passes it on as the swap command's parameter.
                        Update_PresentationVideo_A_Microsoft_UI_Xaml_Controls_Grid_Row(global::Microsoft.UI.Xaml.Controls.Grid.GetRow(obj), phase);

                    }
                }
            }
            /// <summary>
            /// obj159's CommandParameter is the row of PresentationVideo. For example, if that view
            /// sits in row 1, invoking obj159 runs the swap command with 1.
            /// </summary>
            private void Update_PresentationVideo_A_Microsoft_UI_Xaml_Controls_Grid_Row(global::System.Int32 obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    // While obj159 is null, the row is kept in
                    // obj159CommandParameterDeferredValue, the same way as its Command.
                    if (this.obj159 != null)
                    {
                        XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_InvokeCommandAction_CommandParameter(obj159, obj, null);
                    }
                    else
                    {
                        this.obj159CommandParameterDeferredValue = obj;
                    }
                }
            }
            /// <summary>
            /// Counterpart of Update_PresentationVideo for the PresentationMain view, feeding
            /// obj160 instead of obj159.
            /// </summary>
            private void Update_PresentationMain(global::WinClient.Presentation.Views.Widgets.PulseVideoView obj, int phase)
            {
                bindingsTracking.UpdateChildListeners_PresentationMain(obj);
                if (obj != null)
                {
                    if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                    {
                        // The main view's current Grid.Row, 0 if unset, becomes obj160's command
                        // parameter.
                        Update_PresentationMain_A_Microsoft_UI_Xaml_Controls_Grid_Row(global::Microsoft.UI.Xaml.Controls.Grid.GetRow(obj), phase);

                    }
                }
            }
            /// <summary>
            /// obj160 therefore invokes the same swap command as obj159 but passes
            /// PresentationMain's row. Because ReceivePresentationSwapped sets these rows, the
            /// parameter changes whenever the views are swapped.
            /// </summary>
            private void Update_PresentationMain_A_Microsoft_UI_Xaml_Controls_Grid_Row(global::System.Int32 obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    if (this.obj160 != null)
                    {
                        XamlBindingSetters.Set_Microsoft_Xaml_Interactivity_InvokeCommandAction_CommandParameter(obj160, obj, null);
                    }
                    else
                    {
                        this.obj160CommandParameterDeferredValue = obj;
                    }
                }
            }
            /// <summary>
            /// Same load and unload pattern for the element named MainVideo (obj161), with the
            /// requested state recorded in obj161LoadDeferredValue first.
            /// </summary>
            private void Update_ViewModel_MainVideoActive(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 0) | NOT_PHASED | DATA_CHANGED)) != 0)
                {
                    this.obj161LoadDeferredValue = obj;
                    if (obj)
                    {
                        this.dataRoot.FindName("MainVideo");
                    }
                    else
                    {
                        this.dataRoot.UnloadObject(obj161);
                    }
                }
            }
        }
    }
}

#pragma warning restore 1591
