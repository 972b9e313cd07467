/*
 * Keeps the conference page's controls in step with view-model state by writing values into named
 * controls in code. Each Update method takes one piece of state and sets it on every control that
 * shows it, often passing it through a converter resource looked up by key, first in the page's
 * resources and then in the application's. Video handles and resize commands for the main and
 * presentation streams are cached in fields, so a floating view that is loaded later can be given
 * the current values. The participant view model is tracked so that its property changes keep the
 * chat, hand-raise, lock, DTMF and participant-count controls current.
 */
#pragma warning disable CS8669 // The annotation for nullable reference types should only be used in code within a '#nullable' annotations context.

#pragma warning disable ND0040 // Implicit Using check. Override required to appropriate Controls.

using System;
using System.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.Xaml.Interactivity;
using Windows.Graphics;
using WinClient.Domain.Enums;
using WinClient.Presentation.Core;
using WinClient.Presentation.DataContexts.Base;
using WinClient.Presentation.Theme;
using WinClient.Presentation.ViewModels;
using WinClient.Presentation.ViewModels.Main;
using WinClient.Presentation.ViewModels.Widgets;
using WinClient.Presentation.Views.Pages.Base;
using WinClient.Presentation.Views.Widgets;

namespace WinClient.Presentation.Views.Pages.Main
{
    public sealed partial class ConferencePage : BasePage
    {
        /// <summary>
        /// Last main-video handle received. It is kept because MainFloat may not be loaded when the
        /// handle arrives, and UpdateMainFloatActive hands it over once MainFloat is loaded.
        /// </summary>
        private nint _mainVideoHandle;
        /// <summary>
        /// Last main-video resize command, cached for the same reason as the handle above.
        /// </summary>
        private IRelayCommand<SizeInt32> _resizeMainVideoCommand;
        /// <summary>
        /// Last presentation-video handle, held for PresoFloat the way _mainVideoHandle is held for
        /// MainFloat.
        /// </summary>
        private nint _presoVideoHandle;
        private IRelayCommand<SizeInt32> _resizePresoCommand;
        /// <summary>
        /// View model whose PropertyChanged this page is subscribed to. It is held so the handler
        /// can be detached when another view model, or null, replaces it.
        /// </summary>
        private ParticipantViewModel _trackedParticipantViewModel;

        /// <summary>
        /// Resolves a converter by resource key. A converter defined on the page takes priority
        /// over one with the same key in application resources.
        /// </summary>
        private IValueConverter GetConverter(string key)
        {
            if (Resources.TryGetValue(key, out var resource))
            {
                // Cast throws InvalidCastException if the resource under this key is not an
                // IValueConverter.
                return (IValueConverter)resource;
            }

            // Fallback to application-wide resources when the page has no resource under this key.
            return (IValueConverter)Application.Current.Resources[key];
        }

        /// <summary>
        /// Runs the keyed converter with a null language argument, so the converter works only from
        /// the value, the target type and the string parameter.
        /// </summary>
        private object ConvertValue(string converterKey, object value, Type targetType, string parameter)
        {
            return GetConverter(converterKey).Convert(value, targetType, parameter, null);
        }

        private Visibility ConvertToVisibility(string converterKey, object value, string parameter)
        {
            // Unboxing cast: the converter must return a boxed Visibility or this throws.
            return (Visibility)ConvertValue(converterKey, value, typeof(Visibility), parameter);
        }

        private static Visibility ToVisibility(bool visible)
        {
            // Collapsed, unlike a zero opacity, also removes the element from layout, so hidden
            // items take no space.
            return visible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// The expanded panel and its menu and flyout entries share one visibility taken straight
        /// from the flag. IsChecked on the toggle is also set, so the toggle stays correct when the
        /// state changes from somewhere other than the toggle.
        /// </summary>
        private void UpdateReceivePresentationExpanded(bool expanded)
        {
            var visibility = ToVisibility(expanded);
            PresentationExpandedPanel.Visibility = visibility;
            PresentationExpandedMenuItem.Visibility = visibility;
            PresentationExpandedFlyoutItem.Visibility = visibility;

            // The icons go through BoolToVisibilityConverter with parameter "True" instead of
            // ToVisibility.
            PresentationExpandedIcon.Visibility = ConvertToVisibility("BoolToVisibilityConverter", expanded, "True");
            ExpandPresentationToggle.IsChecked = expanded;
            PresentationExpandedFlyoutIcon.Visibility = ConvertToVisibility("BoolToVisibilityConverter", expanded, "True");
            // Row height comes from a converter, so the expanded and normal sizes are defined in
            // that resource. Its result must unbox to GridLength.
            PresentationVideoRow.Height = (GridLength)ConvertValue("PresentationVideoGridHeightConverter", expanded, typeof(GridLength), null);
        }

        /// <summary>
        /// Camera state goes to the self view and the camera button. Then each of the five action
        /// objects gets the converter's result for one named state, so each action can respond to
        /// its own state only.
        /// </summary>
        private void UpdateCameraDeviceState(DeviceState state)
        {
            SelfView.CameraState = state;
            CameraButton.State = state;
            CameraMutedAction.Value = ConvertValue("DeviceStateToBoolConverter", state, typeof(object), "Muted");
            CameraActiveAction.Value = ConvertValue("DeviceStateToBoolConverter", state, typeof(object), "Active");
            CameraErrorAction.Value = ConvertValue("DeviceStateToBoolConverter", state, typeof(object), "Error");
            CameraBusyAction.Value = ConvertValue("DeviceStateToBoolConverter", state, typeof(object), "Busy");
            CameraRevokedAction.Value = ConvertValue("DeviceStateToBoolConverter", state, typeof(object), "Revoked");
        }

        /// <summary>
        /// Replacing the DataContext rebinds everything inside the self view to the new view model.
        /// </summary>
        private void UpdateSelfViewViewModel(SelfViewViewModel selfViewViewModel)
        {
            SelfView.DataContext = selfViewViewModel;
        }

        private void UpdateSelfViewExpanded(bool expanded)
        {
            SelfView.Expanded = expanded;
        }

        /// <summary>
        /// Same pattern as UpdateCameraDeviceState for the microphone, using the same five state
        /// names as converter parameters.
        /// </summary>
        private void UpdateMicrophoneDeviceState(DeviceState state)
        {
            SelfView.MicrophoneState = state;
            MicrophoneButton.State = state;
            MicrophoneMutedAction.Value = ConvertValue("DeviceStateToBoolConverter", state, typeof(object), "Muted");
            MicrophoneActiveAction.Value = ConvertValue("DeviceStateToBoolConverter", state, typeof(object), "Active");
            MicrophoneErrorAction.Value = ConvertValue("DeviceStateToBoolConverter", state, typeof(object), "Error");
            MicrophoneBusyAction.Value = ConvertValue("DeviceStateToBoolConverter", state, typeof(object), "Busy");
            MicrophoneRevokedAction.Value = ConvertValue("DeviceStateToBoolConverter", state, typeof(object), "Revoked");
        }

        private void UpdateSelfPrimaryActive(bool active)
        {
            SelfView.PrimaryActive = active;
        }

        private void UpdateSelfPrimaryMinimizedActive(bool active)
        {
            SelfView.PrimaryMinimizedActive = active;
        }

        private void UpdateResizeSelfPrimaryCommand(IRelayCommand<SizeInt32> command)
        {
            SelfView.ResizeVideoCommand = command;
        }

        private void UpdateToggleSelfViewExpandedCommand(IRelayCommand command)
        {
            SelfView.ToggleCommand = command;
        }

        private void UpdateSelfPrimaryHandle(nint handle)
        {
            SelfView.VideoHandle = handle;
        }

        /// <summary>
        /// One media option drives both panel visibility and button enablement. Each call passes a
        /// comma-separated list of option names as the converter parameter: for example, the
        /// microphone button gets "Video,Audio" while the camera button gets only "Video".
        /// </summary>
        private void UpdateSelectedMediaOption(MediaOption mediaOption)
        {
            SelfView.Visibility = ConvertToVisibility("MediaOptionToVisibilityConverter", mediaOption, "Video");
            SelfViewMenuItem.Visibility = ConvertToVisibility("MediaOptionToVisibilityConverter", mediaOption, "Video");
            SelfViewFlyoutItem.Visibility = ConvertToVisibility("MediaOptionToVisibilityConverter", mediaOption, "Video");
            // Unboxing cast: MediaOptionToBoolConverter must return a boxed bool here.
            MicrophoneButton.IsEnabled = (bool)ConvertValue("MediaOptionToBoolConverter", mediaOption, typeof(bool), "Video,Audio");
            CameraButton.IsEnabled = (bool)ConvertValue("MediaOptionToBoolConverter", mediaOption, typeof(bool), "Video");
            VideoLayoutPanel.Visibility = ConvertToVisibility("MediaOptionToVisibilityConverter", mediaOption, "Video");
            MainVideoPanel.Visibility = ConvertToVisibility("MediaOptionToVisibilityConverter", mediaOption, "Video");
            AudioPresoPanel.Visibility = ConvertToVisibility("MediaOptionToVisibilityConverter", mediaOption, "Audio,Preso");
            AudioOnlyPanel.Visibility = ConvertToVisibility("MediaOptionToVisibilityConverter", mediaOption, "Audio");
            PresoOnlyPanel.Visibility = ConvertToVisibility("MediaOptionToVisibilityConverter", mediaOption, "Preso");
        }

        /// <summary>
        /// Detaching shows the detached panel and icon and the expand toggle through the converter.
        /// The detach toggle's checked state mirrors the flag.
        /// </summary>
        private void UpdateReceivePresentationDetached(bool detached)
        {
            PresentationDetachedPanel.Visibility = ConvertToVisibility("BoolToVisibilityConverter", detached, "True");
            PresentationDetachedIcon.Visibility = ConvertToVisibility("BoolToVisibilityConverter", detached, "True");
            ExpandPresentationToggle.Visibility = ConvertToVisibility("BoolToVisibilityConverter", detached, "True");
            DetachPresentationToggle.IsChecked = detached;
        }

        /// <summary>
        /// Loads or unloads the floating main video. FindName realizes an element deferred with
        /// x:Load. The cached handle and resize command are applied right away, because updates
        /// that arrived while the element was unloaded reached only the other views.
        /// </summary>
        private void UpdateMainFloatActive(bool active)
        {
            if (active)
            {
                if (FindName("MainFloat") is PulseVideoView mainFloat)
                {
                    mainFloat.Handle = _mainVideoHandle;
                    mainFloat.ResizeCommand = _resizeMainVideoCommand;
                }

                // Return early so the unload branch below runs only when active is false.
                return;
            }

            // MainFloat is null while the element is not loaded, so this check skips unloading an
            // element that was never realized.
            if (MainFloat != null)
            {
                UnloadObject(MainFloat);
            }
        }

        /// <summary>
        /// Caches the handle first so a MainFloat loaded later still gets it, then pushes the
        /// handle to whichever of the three main views exist now. Any of them may be null while
        /// deferred.
        /// </summary>
        private void UpdateMainVideoHandle(nint handle)
        {
            _mainVideoHandle = handle;
            if (MainFloat != null)
            {
                MainFloat.Handle = handle;
            }

            if (MainVideo != null)
            {
                MainVideo.Handle = handle;
            }

            if (MainVideoExpanded != null)
            {
                MainVideoExpanded.Handle = handle;
            }
        }

        /// <summary>
        /// Cached and pushed in the same order as UpdateMainVideoHandle, so all main views share
        /// one resize command.
        /// </summary>
        private void UpdateResizeMainVideoCommand(IRelayCommand<SizeInt32> command)
        {
            _resizeMainVideoCommand = command;
            if (MainFloat != null)
            {
                MainFloat.ResizeCommand = command;
            }

            if (MainVideo != null)
            {
                MainVideo.ResizeCommand = command;
            }

            if (MainVideoExpanded != null)
            {
                MainVideoExpanded.ResizeCommand = command;
            }
        }

        /// <summary>
        /// Same load-on-demand pattern as UpdateMainFloatActive, applied to the presentation stream
        /// with its own cached handle and command.
        /// </summary>
        private void UpdatePresoFloatActive(bool active)
        {
            if (active)
            {
                if (FindName("PresoFloat") is PulseVideoView presoFloat)
                {
                    presoFloat.Handle = _presoVideoHandle;
                    presoFloat.ResizeCommand = _resizePresoCommand;
                }

                return;
            }

            if (PresoFloat != null)
            {
                UnloadObject(PresoFloat);
            }
        }

        /// <summary>
        /// Cache first, then update every presentation view that is currently loaded.
        /// </summary>
        private void UpdatePresoVideoHandle(nint handle)
        {
            _presoVideoHandle = handle;
            if (PresoFloat != null)
            {
                PresoFloat.Handle = handle;
            }

            if (PresoVideo != null)
            {
                PresoVideo.Handle = handle;
            }

            if (PresoVideoExpanded != null)
            {
                PresoVideoExpanded.Handle = handle;
            }
        }

        /// <summary>
        /// Keeps PresoFloat, PresoVideo and PresoVideoExpanded on the same resize command, and
        /// keeps it for a PresoFloat loaded later.
        /// </summary>
        private void UpdateResizePresoCommand(IRelayCommand<SizeInt32> command)
        {
            _resizePresoCommand = command;
            if (PresoFloat != null)
            {
                PresoFloat.ResizeCommand = command;
            }

            if (PresoVideo != null)
            {
                PresoVideo.ResizeCommand = command;
            }

            if (PresoVideoExpanded != null)
            {
                PresoVideoExpanded.ResizeCommand = command;
            }
        }

        /// <summary>
        /// Swaps the tracked participant view model: the old one is unsubscribed, the new one is
        /// subscribed, its current values are pushed to the controls, and it becomes the
        /// participant view's DataContext.
        /// </summary>
        private void UpdateParticipantViewModel(ParticipantViewModel participantViewModel)
        {
            // Detach first. Otherwise the replaced view model would keep updating this page
            // through the handler.
            if (_trackedParticipantViewModel != null)
            {
                _trackedParticipantViewModel.PropertyChanged -= OnParticipantViewModelPropertyChanged;
            }

            _trackedParticipantViewModel = participantViewModel;

            if (participantViewModel != null)
            {
                participantViewModel.PropertyChanged += OnParticipantViewModelPropertyChanged;

                // Push the current values now, because PropertyChanged reports only later changes.
                UpdateParticipantCanChat(participantViewModel.CanChat);
                UpdateParticipantCanRaiseHand(participantViewModel.CanRaiseHand);
                UpdateParticipantCanLockMeeting(participantViewModel.CanLockMeeting);
                UpdateParticipantCanEnterDtmf(participantViewModel.CanEnterDtmf);
                UpdateParticipantCount(participantViewModel.ParticipantCount);
                UpdateSelfParticipant(participantViewModel.SelfParticipant);
            }

            // Set even when null, which clears the participant view's data context. The menu
            // visibilities set above keep their last values in that case.
            ParticipantView.DataContext = participantViewModel;
        }

        /// <summary>
        /// Routes each property change to the matching Update method, so only the affected controls
        /// are touched.
        /// </summary>
        private void OnParticipantViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Events from any other sender type are ignored.
            if (sender is not ParticipantViewModel participantViewModel)
            {
                return;
            }

            switch (e.PropertyName)
            {
                case nameof(ParticipantViewModel.CanChat):
                    UpdateParticipantCanChat(participantViewModel.CanChat);
                    break;
                case nameof(ParticipantViewModel.CanRaiseHand):
                    UpdateParticipantCanRaiseHand(participantViewModel.CanRaiseHand);
                    break;
                case nameof(ParticipantViewModel.CanLockMeeting):
                    UpdateParticipantCanLockMeeting(participantViewModel.CanLockMeeting);
                    break;
                case nameof(ParticipantViewModel.CanEnterDtmf):
                    UpdateParticipantCanEnterDtmf(participantViewModel.CanEnterDtmf);
                    break;
                case nameof(ParticipantViewModel.ParticipantCount):
                    UpdateParticipantCount(participantViewModel.ParticipantCount);
                    break;
                case nameof(ParticipantViewModel.SelfParticipant):
                    UpdateSelfParticipant(participantViewModel.SelfParticipant);
                    break;
                // A null or empty property name means all properties changed, so every tracked
                // value is refreshed. Property names not listed fall through and are ignored.
                case null:
                case "":
                    UpdateParticipantCanChat(participantViewModel.CanChat);
                    UpdateParticipantCanRaiseHand(participantViewModel.CanRaiseHand);
                    UpdateParticipantCanLockMeeting(participantViewModel.CanLockMeeting);
                    UpdateParticipantCanEnterDtmf(participantViewModel.CanEnterDtmf);
                    UpdateParticipantCount(participantViewModel.ParticipantCount);
                    UpdateSelfParticipant(participantViewModel.SelfParticipant);
                    break;
            }
        }

        /// <summary>
        /// The chat menu and flyout entries appear and disappear together.
        /// </summary>
        private void UpdateParticipantCanChat(bool canChat)
        {
            var visibility = ToVisibility(canChat);
            ChatMenuItem.Visibility = visibility;
            ChatFlyoutItem.Visibility = visibility;
        }

        /// <summary>
        /// The raise-hand menu item and toggle are shown only when raising a hand is allowed.
        /// </summary>
        private void UpdateParticipantCanRaiseHand(bool canRaiseHand)
        {
            var visibility = ToVisibility(canRaiseHand);
            RaiseHandMenuItem.Visibility = visibility;
            RaiseHandToggle.Visibility = visibility;
        }

        /// <summary>
        /// Menu item and toggle share the flag's visibility, the active icons go through the
        /// converter, and the toggle's checked state mirrors the flag.
        /// </summary>
        private void UpdateSendPresentationStarted(bool started)
        {
            var visibility = ToVisibility(started);
            SendPresentationMenuItem.Visibility = visibility;
            SendPresentationToggle.Visibility = visibility;

            SendPresentationActiveIcon.Visibility = ConvertToVisibility("BoolToVisibilityConverter", started, "True");
            SendPresentationActiveFlyoutIcon.Visibility = ConvertToVisibility("BoolToVisibilityConverter", started, "True");
            SendPresentationToggle.IsChecked = started;
        }

        /// <summary>
        /// The lock toggle is hidden together with its menu item when locking is not allowed. Its
        /// checked state is set separately by UpdateMeetingLocked.
        /// </summary>
        private void UpdateParticipantCanLockMeeting(bool canLockMeeting)
        {
            var visibility = ToVisibility(canLockMeeting);
            LockMeetingMenuItem.Visibility = visibility;
            LockMeetingToggle.Visibility = visibility;
        }

        private void UpdateParticipantCanEnterDtmf(bool canEnterDtmf)
        {
            var visibility = ToVisibility(canEnterDtmf);
            DtmfMenuItem.Visibility = visibility;
            DtmfFlyoutItem.Visibility = visibility;
        }

        /// <summary>
        /// Receiving a presentation shows its menu and flyout entries, the detach toggle, the panel
        /// and the divider together.
        /// </summary>
        private void UpdateReceivePresentationStarted(bool started)
        {
            var visibility = ToVisibility(started);
            PresentationMenuItem.Visibility = visibility;
            PresentationFlyoutItem.Visibility = visibility;
            DetachPresentationToggle.Visibility = visibility;
            PresentationPanel.Visibility = visibility;
            PresentationDivider.Visibility = visibility;

            PresentationIndicator.Visibility = ConvertToVisibility("BoolToVisibilityConverter", started, "True");
        }

        /// <summary>
        /// The indicator uses ToVisibility, the icon uses the converter, and the toggle's checked
        /// state follows the lock flag.
        /// </summary>
        private void UpdateMeetingLocked(bool locked)
        {
            MeetingLockedIndicator.Visibility = ToVisibility(locked);

            MeetingLockedIcon.Visibility = ConvertToVisibility("BoolToVisibilityConverter", locked, "True");
            LockMeetingToggle.IsChecked = locked;
        }

        /// <summary>
        /// Same three-part update as UpdateMeetingLocked, applied to the raised-hand state.
        /// </summary>
        private void UpdateHandRaised(bool raised)
        {
            HandRaisedIndicator.Visibility = ToVisibility(raised);

            HandRaisedIcon.Visibility = ConvertToVisibility("BoolToVisibilityConverter", raised, "True");
            RaiseHandToggle.IsChecked = raised;
        }

        /// <summary>
        /// The same command is given to the participants button and to the participant view's own
        /// expand control, so both trigger the same action.
        /// </summary>
        private void UpdateToggleParticipantExpandedCommand(IRelayCommand command)
        {
            ParticipantsButton.Command = command;
            ParticipantView.ToggleExpandedCommand = command;
        }
    }
}
