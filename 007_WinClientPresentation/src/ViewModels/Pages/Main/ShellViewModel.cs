/*
 * Main-window shell logic: it builds the navigation menu and tracks onboarding, registration,
 * connection, sharing, full-screen and network state from messenger messages. It also runs the
 * link commands for meetings, admin provisioning and user provisioning. The constructor wires the
 * event subscriber's call, SSO and registration events to private handlers through RegisterEvents,
 * and UnRegisterEvents detaches them once closing has succeeded. Handlers that set bound
 * properties or send UI messages from those events queue the work through DispatchAsync onto the
 * main window's dispatcher queue. RequestCloseAsync decides whether the window may close: it asks
 * for confirmation during a call, refuses while registering, and otherwise signs out, resets
 * navigation and disposes both orchestrators.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using AutoMapper;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.WinUI;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Quabelix.Logging;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.Internal;
using Quabelix.PulseSharp.Internal.Extensions;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Core.Models;
using WinClient.Domain;
using WinClient.Domain.Enums;
using WinClient.Presentation.Activation;
using WinClient.Presentation.Notifications;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.ViewModels.Widgets;
using WinClient.Presentation.Views.Pages;
using WinClient.Presentation.Views.Pages.Main;
using WinClient.Presentation.Windows;

using DispatcherQueue = Microsoft.UI.Dispatching.DispatcherQueue;


#pragma warning disable IDE0130


namespace WinClient.Presentation.ViewModels.Pages.Main
{
    using Settings = global::WinClient.Core.Configuration.Settings;

    public partial class ShellViewModel : BaseRecipientViewModel,
        IRecipient<UserOnboardedMessage>,
        IRecipient<ConnectionPreparedMessage>,
        IRecipient<ConnectionEstablishedMessage>,
        IRecipient<ConnectionTerminatedMessage>,
        IRecipient<ConnectionSharingMessage>,
        IRecipient<SettingsClosedMessage>,
        IRecipient<FullScreenSwitchedMessage>,
        IRecipient<NetworkLostMessage>
    {
        private readonly IActivationService activationService;
        private readonly IAppResolver appResolver;
        private readonly INotificationService notificationService;
        private readonly ISettingsLoadingService settingsLoadingService;
        private readonly ICallOrchestrator callOrchestrator;
        private readonly IServiceProvider serviceProvider;
        /// <summary>
        /// Source of the call, SSO and registration events attached in RegisterEvents; several
        /// handlers return a value (OnVersion, OnCallAcceptedAsync, the SSO handlers) that goes
        /// back to the subscriber as their answer.
        /// </summary>
        private readonly PulseEventSubscriber eventSubscriber;
        private readonly IMeetingOrchestrator meetingOrchestrator;
        /// <summary>
        /// Lowest server major version OnVersion accepts: a server reporting major 36 makes
        /// OnVersion return false, while 37 or any higher major returns true.
        /// </summary>
        private readonly ulong minimumSupportedMajorVersion = 37;
        private readonly IMapper mapper;


        /// <summary>
        /// Filled once in the constructor with the four items from ComposeNavigationMenuItems; the
        /// settings item is kept apart in SettingsNavigationMenuItem and is not part of this list.
        /// </summary>
        public ObservableCollection<NavigationItemModel> NavigationMenuItems { get; } = [];


        /// <summary>
        /// Every field and service property is assigned before RegisterEvents runs last, so no
        /// event handler can see an unset dependency.
        /// </summary>
        public ShellViewModel(
                IActivationService activationService,
                IAppResolver appResolver,
                IMainNavigationService navigationService,
                IMainInteractionService interactionService,
                IMainToastService toastService,
                ISplashService splashService,
                IMainLoadingService loadingService,
                ISettingsLoadingService settingsLoadingService,
                ICallOrchestrator callOrchestrator,
                INotificationService notificationService,
                IServiceProvider serviceProvider,
                PulseEventSubscriber eventSubscriber,
                IMeetingOrchestrator meetingOrchestrator,
                IMapper mapper,
                ILoggerFactory loggerFactory,
                TrayIconViewModel trayIconViewModel,
                AccountViewModel accountViewModel,
                ConferenceSearchViewModel conferenceSearchViewModel
            ) : base(loggerFactory)
        {
            this.activationService = activationService;
            this.appResolver = appResolver;
            this.settingsLoadingService = settingsLoadingService;
            this.callOrchestrator = callOrchestrator;
            this.notificationService = notificationService;
            this.serviceProvider = serviceProvider;
            this.eventSubscriber = eventSubscriber;
            this.meetingOrchestrator = meetingOrchestrator;
            this.mapper = mapper;
            IsActive = true;

            NavigationService = navigationService;
            InteractionService = interactionService;
            ToastService = toastService;
            SplashService = splashService;
            LoadingService = loadingService;

            // The tuple is split because the settings entry is shown by the navigation view as its
            // own settings item (see IsSettingsInvoked in OnMenuItemAsync), not among the regular
            // items.
            var (menuItems, settingsItem) = ComposeNavigationMenuItems();
            NavigationMenuItems.AddRange(menuItems);
            settingsNavigationMenuItem = settingsItem;

            TrayIconViewModel = trayIconViewModel;
            AccountViewModel = accountViewModel;
            ConferenceSearchViewModel = conferenceSearchViewModel;

            RegisterEvents();
        }


        public TrayIconViewModel TrayIconViewModel { get; }
        public AccountViewModel AccountViewModel { get; }
        public ConferenceSearchViewModel ConferenceSearchViewModel { get; }
        /// <summary>
        /// Computed with no backing field, so its change notification is raised through
        /// NotifyPropertyChangedFor on SelectedNavigationMenuItem; it is true while the navigation
        /// service reports either join page.
        /// </summary>
        public bool PreFlight =>
            NavigationService.HasPage<JoinMainPage>() ||
            NavigationService.HasPage<JoinIncomingPage>();
        public IMainNavigationService NavigationService { get; }
        public IMainInteractionService InteractionService { get; }
        public IMainToastService ToastService { get; }
        public ISplashService SplashService { get; }
        public IMainLoadingService LoadingService { get; }


        [ObservableProperty] private bool isBackEnabled;
        /// <summary>
        /// Only the false transition is handled: every regular item and the settings item are
        /// hidden, while a true value leaves their visibility unchanged here.
        /// </summary>
        [InterceptProperty]
        partial void OnIsOnboardedChanged(bool value)
        {
            if (!IsOnboarded)
            {
                NavigationMenuItems.ForEach(menuItem => menuItem.IsVisible = false);
                SettingsNavigationMenuItem.IsVisible = false;
            }
        }
        [ObservableProperty] private bool isOnboarded;
        [ObservableProperty] private bool isRegistering;
        [ObservableProperty] private ulong registerDelay;
        [ObservableProperty] private bool isConnected;
        /// <summary>
        /// Each change re-evaluates CollapseCommand, whose CanExecute is CanCollapse and so follows
        /// IsSharing.
        /// </summary>
        [ObservableProperty, NotifyCanExecuteChangedFor(nameof(CollapseCommand))] private bool isSharing;
        [ObservableProperty] private bool fullScreen;
        [ObservableProperty] private bool networkLost;
        [ObservableProperty] private NavigationItemModel settingsNavigationMenuItem;
        [ObservableProperty, NotifyPropertyChangedFor(nameof(PreFlight))] private NavigationItemModel selectedNavigationMenuItem;
        /// <summary>
        /// A null selection is skipped; otherwise the chosen item is activated against the full
        /// menu list.
        /// </summary>
        partial void OnSelectedNavigationMenuItemChanged(NavigationItemModel value)
        {
            SelectedNavigationMenuItem?.Activate(NavigationMenuItems);
        }


        #region IRecipients
        [InterceptMessage]
        public void Receive(UserOnboardedMessage message)
        {
            IsOnboarded = message.Onboarded;
        }

        [InterceptMessage]
        public void Receive(ConnectionPreparedMessage message)
        {
            // Single throws unless exactly one item has the page type; ComposeNavigationMenuItems
            // creates one of each join item, and neither gets a title there, so this message is
            // what gives both join items their visible title.
            NavigationMenuItems.Single(x => x.PageType == typeof(JoinMainPage)).Title = message.ConnectionTitle;
            NavigationMenuItems.Single(x => x.PageType == typeof(JoinIncomingPage)).Title = message.ConnectionTitle;
        }

        [InterceptMessage]
        public void Receive(ConnectionEstablishedMessage message)
        {
            IsConnected = true;
        }

        [InterceptMessage]
        public void Receive(ConnectionTerminatedMessage message)
        {
            IsConnected = false;
        }

        [InterceptMessage]
        public void Receive(ConnectionSharingMessage message)
        {
            IsSharing = message.IsSharing;
        }

        [InterceptMessage]
        public void Receive(SettingsClosedMessage message)
        {
            // After the settings window closes, selection returns to the menu item whose page the
            // navigation service still holds; SingleOrDefault yields null when none matches and
            // throws if more than one does.
            SelectedNavigationMenuItem = NavigationMenuItems.SingleOrDefault(m => NavigationService.HasPage(m.PageType));
        }

        [InterceptMessage]
        public void Receive(FullScreenSwitchedMessage message)
        {
            // A null value toggles the current state, and an explicit value is applied as is. For
            // example, with FullScreen false and a null message, FullScreen becomes true and the
            // window switches to the full-screen presenter.
            FullScreen = message.FullScreen ?? !FullScreen;
            appResolver.MainWindow.PresenterKind = FullScreen
                ? AppWindowPresenterKind.FullScreen
                : AppWindowPresenterKind.Overlapped;
        }

        [InterceptMessage]
        public void Receive(NetworkLostMessage message)
        {
            // During a call, network-loss messages are ignored, so the flag keeps its value;
            // otherwise the assignment is queued on the main window's dispatcher and not awaited.
            if (IsConnected) return;

            DispatchAsync(() => NetworkLost = message.Lost);
        }
        #endregion


        /// <summary>
        /// Returns true only when the window may close. The busy indicators, sign-out, navigation
        /// reset and disposal all run inside TryCloseAsync.
        /// </summary>
        public async Task<bool> RequestCloseAsync()
        {
            async Task<bool> TryCloseAsync()
            {
                // Both busy indicators are started before sign-out and stopped in reverse order,
                // whatever the outcome.
                await LoadingService.StartBusyIndicatorAsync();
                await settingsLoadingService.StartBusyIndicatorAsync();

                // Sign-out must succeed before navigation is reset; if either step returns false,
                // the events stay attached and the orchestrators are kept, so the app keeps
                // running.
                var continueClosing = await serviceProvider.GetRequiredService<IIdentityService>().SignOutAsync(true);
                if (continueClosing) continueClosing = await NavigationService.ResetAsync(true);
                if (continueClosing)
                {
                    UnRegisterEvents();
                    callOrchestrator.Dispose();
                    meetingOrchestrator.Dispose();
                }

                await settingsLoadingService.StopBusyIndicatorAsync();
                await LoadingService.StopBusyIndicatorAsync();

                return continueClosing;
            }

            async Task<bool> DisconnectAsync()
            {
                // Passes false as the redirect flag, so leaving the conference while closing does
                // not navigate elsewhere; returning true lets the && chain below go on.
                await DisconnectConferenceCommand.ExecuteAsync(false);

                return true;
            }

            if (IsConnected)
            {
                var title = "Conference_ClosingModalTitle".GetLocalized();
                var description = "Conference_ClosingModalDescription".GetLocalized();

                // Short-circuits: a No answer returns false without disconnecting, and a failed
                // TryCloseAsync returns false after the conference has already been left.
                return
                    await InteractionService.DisplayConfirmDialogAsync(title, description, DialogButton.YesNo) &&
                    await DisconnectAsync() &&
                    await TryCloseAsync();
            }

            // With no call active, closing is refused while a registration attempt is still
            // connecting.
            if (IsRegistering) return false;

            return await TryCloseAsync();
        }

        [RelayCommand]
        [InterceptCommand]
        private Task OnMenuSettingsAsync()
        {
            // Settings opens in its own window through the activation service instead of the page
            // navigation service.
            return activationService.ActivateAsync<SettingsWindow>(new SettingsActivatedEventArgs(false));
        }

        [RelayCommand]
        [InterceptCommand]
        private Task<bool> OnMenuViewsJoinMainAsync()
        {
            return NavigationService.NavigateToAsync<JoinMainViewModel>();
        }

        [RelayCommand]
        [InterceptCommand]
        private Task<bool> OnMenuViewsJoinIncomingAsync()
        {
            return NavigationService.NavigateToAsync<JoinIncomingViewModel>();
        }

        [RelayCommand]
        [InterceptCommand]
        private Task<bool> OnMenuRecentAsync()
        {
            return NavigationService.NavigateToAsync<RecentViewModel>();
        }

        [RelayCommand]
        [InterceptCommand]
        private Task<bool> OnMenuFavoritesAsync()
        {
            return NavigationService.NavigateToAsync<FavoritesViewModel>();
        }

        [RelayCommand]
        [InterceptCommand]
        private Task<bool> OnMenuBackAsync()
        {
            return NavigationService.GoBackAsync();
        }

        /// <summary>
        /// Handles items invoked in the navigation view; a null argument, or re-invoking the
        /// already selected regular item, does nothing.
        /// </summary>
        [RelayCommand]
        private async Task OnMenuItemAsync(NavigationViewItemInvokedEventArgs? navViewItemArgs)
        {
            var navigationItem = navViewItemArgs?.InvokedItem as NavigationItemModel;
            if (navigationItem is not null && navigationItem != SelectedNavigationMenuItem)
            {
                // The item's command navigates, and the selection itself is updated by
                // OnNavigated; raising the property change makes the bound view re-read the
                // selection, which also restores it when navigation was refused.
                await navigationItem.Command.ExecuteAsync(null);
                OnPropertyChanged(nameof(SelectedNavigationMenuItem));
                return;
            }

            // The settings entry is not a NavigationItemModel, so it is detected through the
            // settings flag; it opens the settings window and then becomes the selection by hand.
            var isSettings = navViewItemArgs?.IsSettingsInvoked ?? false;
            if (isSettings)
            {
                await SettingsNavigationMenuItem.Command.ExecuteAsync(null);
                SelectedNavigationMenuItem = SettingsNavigationMenuItem;
                return;
            }
        }

        [RelayCommand]
        [InterceptCommand]
        // There is currently no better way to ensure the display name is captured as is to perform validation
        private async Task LinkMeetingAsync([Required][Display(Name = "Link URL")] string meetingLinkUrl)
        {
            // Flow: sign-in check, parse and validate the link, load the linked conference,
            // navigate to the join page, then broadcast the conference name so both join items
            // show it. Any exception on the way ends in the same error dialog carrying its
            // message.
            try
            {
                if (!AccountViewModel.IsSignedIn)
                {
                    // Joining the two values with a newline separator puts two line breaks, a
                    // blank line, before the not-signed-in text that fills the description's
                    // second placeholder.
                    var description = string.Join(Environment.NewLine, Environment.NewLine, "Meeting_ErrorModalNotSignedIn".GetLocalized());
                    await InteractionService.DisplayErrorDialogAsync("Meeting_ErrorModalTitle".GetLocalized(), "Meeting_ErrorModalDescription".GetLocalized().FormatWith(meetingLinkUrl, description)).ConfigureAwait(false);
                    return;
                }

                // The URL is mapped into a DTO whose validation results supply the messages shown
                // when the link is malformed.
                MeetingLinkDto meetingLink = meetingLinkUrl.ToMeetingLinkDto(mapper);
                if (!meetingLink.Validate(out IList<ValidationResult> errors))
                {
                    // Each validation message ends up on its own line, and a blank line is put in
                    // front, as for the other error descriptions.
                    var errorMessages = string.Join(Environment.NewLine, errors.Select(x => x.ErrorMessage).JoinWith(Environment.NewLine));
                    var description = string.Join(Environment.NewLine, Environment.NewLine, errorMessages);
                    await InteractionService.DisplayErrorDialogAsync("Meeting_ErrorModalTitle".GetLocalized(), "Meeting_ErrorModalDescription".GetLocalized().FormatWith(meetingLinkUrl, description)).ConfigureAwait(false);
                    return;
                }

                // The repository is resolved inside a scope made for this single call.
                ConferenceDto conference = await serviceProvider.RunInScopeAsync((IConferenceRepository conferenceRepo) => conferenceRepo.GetLinkedAsync(meetingLink));
                await NavigationService.NavigateToAsync<JoinMainViewModel>(conference, false);
                // Sent after navigation; this class receives it as well and sets the join items'
                // titles to the conference name.
                Messenger.Send(new ConnectionPreparedMessage(conference.NameOrDescriptionOrAlias));

                Logger.LogApplication("Successfully set-up the meeting with the link \"{0}\"", meetingLinkUrl);
            }
            catch (Exception exception)
            {
                await InteractionService.DisplayErrorDialogAsync("Meeting_ErrorModalTitle".GetLocalized(), "Meeting_ErrorModalDescription".GetLocalized().FormatWith(meetingLinkUrl, Environment.NewLine + Environment.NewLine + exception.Message)).ConfigureAwait(false);
            }
        }

        [RelayCommand]
        [InterceptCommand]
        private async Task LinkAdminProvisioningAsync([Required][Display(Name = "Link URL")] string provisionLinkUrl)
        {
            // Runs with no dialogs: unknown keys, validation errors, partial failures and
            // exceptions are only written to the log.
            try
            {
                var provisionLink = provisionLinkUrl.ToAdminProvisionLinkDto(mapper);

                // Keys in the URL that the DTO does not map are logged and skipped; they do not
                // stop provisioning.
                var unmapped = provisionLink.GetUnmappedKeysInUrl(provisionLinkUrl);
                if (unmapped.Length != 0)
                {
                    Logger.LogApplication("Skipping unknown provision keys configuration for the link \"{0}\". Skipped keys: {1}", provisionLinkUrl, unmapped);
                }

                if (!provisionLink.Validate(out IList<ValidationResult> errors))
                {
                    var errorMessages = string.Join(Environment.NewLine, errors.Select(x => x.ErrorMessage).JoinWith(Environment.NewLine));
                    Logger.LogApplicationFailure("Unable to provision the configuration for the link \"{0}\". Errors: {1}", provisionLinkUrl, errorMessages);
                    return;
                }

                var result = await serviceProvider.GetRequiredService<IProvisioningService>().ProvisionAsync(provisionLink, false).ConfigureAwait(false);
                // AutoStartFailed is checked first, so when both flags are set only the autostart
                // failure is logged.
                if (result.AutoStartFailed)
                {
                    var error = "AutoStart could not be applied. This feature is disabled either by the user or policy.";
                    Logger.LogApplicationFailure("Unable to provision the configuration for the link \"{0}\". {1}",
                        provisionLinkUrl, error);
                }
                else if (result.IncidentReportsFailed)
                {
                    var error = "IncidentReports could not be applied. Elevated privileges required.";
                    Logger.LogApplicationFailure("Unable to provision the configuration for the link \"{0}\". {1}",
                        provisionLinkUrl, error);
                }
                else
                {
                    Logger.LogApplication("Successfully provisioned the configuration for the link \"{0}\"", provisionLinkUrl);
                }
            }
            catch (Exception exception)
            {
                Logger.LogApplicationFailure("Unable to provision the configuration for the link \"{0}\". {1}", provisionLinkUrl, exception.Message);
            }
        }

        [RelayCommand]
        [InterceptCommand]
        private async Task LinkUserProvisioningAsync([Required][Display(Name = "Link URL")] string provisionLinkUrl)
        {
            try
            {
                // Refused during a call: the user gets an error dialog and nothing is provisioned.
                if (IsConnected)
                {
                    var description = Environment.NewLine + Environment.NewLine + "Provision_ErrorModalAutoStart".GetLocalized();
                    await InteractionService.DisplayErrorDialogAsync("Provision_ErrorModalTitle".GetLocalized(), "Provision_ErrorModalIsConnected".GetLocalized().FormatWith(provisionLinkUrl, description)).ConfigureAwait(false);
                    return;
                }

                // Any open dialog is closed first so the validation, prompt and result dialogs
                // below can be shown.
                _ = await InteractionService.CloseDialogAsync().ConfigureAwait(false);
                // Close Settings if open to avoid a lockdown imposed by MDI-style windows
                serviceProvider.GetService<IActivationService>().Deactivate<SettingsWindow>();


                var provisionLink = provisionLinkUrl.ToUserProvisionLinkDto(mapper);

                var unmapped = provisionLink.GetUnmappedKeysInUrl(provisionLinkUrl);
                if (unmapped.Length != 0)
                {
                    Logger.LogApplication("Skipping unknown provision keys configuration for the link \"{0}\". Skipped keys: {1}", provisionLinkUrl, unmapped);
                }

                // On invalid input the errors are shown to the user, unlike the admin variant,
                // which only logs them.
                if (!provisionLink.Validate(out IList<ValidationResult> errors))
                {
                    var errorMessages = string.Join(Environment.NewLine, errors.Select(x => x.ErrorMessage).JoinWith(Environment.NewLine));
                    var description = Environment.NewLine + Environment.NewLine + errorMessages;
                    await InteractionService.DisplayErrorDialogAsync("Provision_ErrorModalTitle".GetLocalized(), "Provision_ErrorModalDescription".GetLocalized().FormatWith(provisionLinkUrl, description)).ConfigureAwait(false);
                    return;
                }

                var settings = serviceProvider.GetRequiredService<Settings>();
                // The user confirms the provisioning in a prompt that also receives the current
                // alias from settings; declining only writes a log entry.
                if (!await InteractionService.DisplayUserProvisionPromptDialogAsync(provisionLink, settings.Alias))
                {
                    Logger.LogApplication("User cancelled provisioning the configuration for the link \"{0}\"", provisionLinkUrl);
                    return;
                }

                var result = await serviceProvider.GetRequiredService<IProvisioningService>().ProvisionAsync(provisionLink, true).ConfigureAwait(false);
                // As in the admin variant, an autostart failure takes precedence over an
                // incident-report failure, and each shows its own localized description.
                if (result.AutoStartFailed)
                {
                    var description = Environment.NewLine + Environment.NewLine + "Provision_ErrorModalAutoStart".GetLocalized();
                    await InteractionService.DisplayErrorDialogAsync("Provision_ErrorModalTitle".GetLocalized(), "Provision_ErrorModalDescription".GetLocalized().FormatWith(provisionLinkUrl, description)).ConfigureAwait(false);
                }
                else if (result.IncidentReportsFailed)
                {
                    var description = Environment.NewLine + Environment.NewLine + "Provision_ErrorModalIncidentReports".GetLocalized();
                    await InteractionService.DisplayErrorDialogAsync("Provision_ErrorModalTitle".GetLocalized(), "Provision_ErrorModalDescription".GetLocalized().FormatWith(provisionLinkUrl, description)).ConfigureAwait(false);
                }
                else
                {
                    Logger.LogApplication("Successfully provisioned the configuration for the link \"{0}\"", provisionLinkUrl);
                    // Applied incident reports are confirmed in a modal dialog; otherwise a
                    // lighter toast is shown.
                    if (result.IncidentReportsApplied)
                    {
                        await InteractionService.DisplayInformationDialogAsync("Provision_SuccessModalTitle".GetLocalized(), "Provision_SuccessModalDescription".GetLocalized());
                    }
                    else
                    {
                        await ToastService.DisplayInfoMessageAsync("Provision_SuccessModalTitle".GetLocalized(), false);
                    }

                    // A changed alias triggers Unregister, which signs out and, when unregistered
                    // mode is not allowed, sends the user back to onboarding; otherwise, while a
                    // join page is present, settings are reloaded through a message.
                    if (result.AliasApplied)
                    {
                        await UnregisterCommand.ExecuteAsync(null).ConfigureAwait(false);
                    }
                    else if (PreFlight)
                    {
                        Messenger.Send(new ReloadSettingsMessage());
                    }
                }
            }
            catch (Exception exception)
            {
                await InteractionService.DisplayErrorDialogAsync("Provision_ErrorModalTitle".GetLocalized(), "Provision_ErrorModalDescription".GetLocalized().FormatWith(provisionLinkUrl, Environment.NewLine + Environment.NewLine + exception.Message)).ConfigureAwait(false);
            }
        }

        [RelayCommand]
        [InterceptCommand]
        private async Task DisconnectConferenceAsync(bool redirect)
        {
            // Only acts during a call with the conference page in the navigation service; the
            // awaited Send waits for the response to the leave request before the command
            // completes.
            if (IsConnected && NavigationService.HasPage<ConferencePage>())
            {
                _ = await Messenger.Send(new ConferenceLeavedMessage(redirect));
            }
        }

        [RelayCommand]
        [InterceptCommand]
        private async Task UnregisterAsync()
        {
            // The whole sign-out runs under the main busy indicator, which is stopped on both the
            // success and failure paths.
            var settings = serviceProvider.GetRequiredService<Settings>();

            await LoadingService.StartBusyIndicatorAsync();

            var identityService = serviceProvider.GetRequiredService<IIdentityService>();
            if (await identityService.SignOutAsync(true))
            {
                // After a successful sign-out, authentication is reported as lost; if unregistered
                // mode is not allowed, onboarding is also reset, which hides the menu through
                // OnIsOnboardedChanged, and navigation restarts at the hello page with its history
                // cleared.
                Messenger.Send(new AuthenticationChangedMessage(false));
                if (!settings.AllowUnregisteredMode)
                {
                    Messenger.Send(new UserOnboardedMessage(false));

                    _ = await NavigationService.NavigateToAsync<HelloViewModel>(clearNavigation: true);
                }
            }
            else
            {
                // A failed sign-out keeps the current state and only shows an error toast.
                await ToastService.DisplayErrorMessageAsync("Registration_SignOutFailed".GetLocalized(), true);
            }

            await LoadingService.StopBusyIndicatorAsync();
        }

        [RelayCommand(CanExecute = nameof(CanCollapse))]
        [InterceptCommand]
        private void Collapse()
        {
            // Enabled only while sharing; it asks for the conference preview to be swapped.
            Messenger.Send(new ConferencePreviewSwappedMessage(true));
        }

        [RelayCommand]
        [InterceptCommand]
        private async Task GoBackAsync(KeyboardAcceleratorInvokedEventArgs args)
        {
            // Keyboard back navigation only runs when smooth navigation is enabled; marking the
            // accelerator as handled only when navigation went back leaves it free for other
            // handlers otherwise.
            if (serviceProvider.GetRequiredService<Settings>().EnableSmoothNavigation)
            {
                args.Handled = await NavigationService.GoBackAsync();
            }
        }

        /// <summary>
        /// Raised by the navigation service after each navigation; pages without a menu item, such
        /// as the hello or conference page, yield null and clear the selection.
        /// </summary>
        private void OnNavigated(Type pageType)
        {
            IsBackEnabled = NavigationService.CanGoBack;
            SelectedNavigationMenuItem = NavigationMenuItems.SingleOrDefault(m => m.PageType == pageType);
        }

        #region Eventing

        private bool OnVersion(VersionEventArgs args)
        {
            return args.ServerVersion.Major >= minimumSupportedMajorVersion;
        }

        /// <summary>
        /// The returned value is the accept decision: during a call the user must first agree to
        /// leave it, and a No answer returns false at once.
        /// </summary>
        private async Task<bool> OnCallAcceptedAsync(CallAcceptedEventArgs args)
        {
            if (IsConnected)
            {
                var title = "Conference_ClosingModalTitle".GetLocalized();
                var description = "Conference_ClosingModalDescription".GetLocalized();
                if (!await InteractionService.DisplayConfirmDialogAsync(title, description, DialogButton.YesNo))
                {
                    return false;
                }

                // Leaving the current conference is queued on the UI thread and awaited, so the
                // old call has ended before the new conference is loaded.
                await DispatchAsync(async () =>
                {
                    _ = await Messenger.Send(new ConferenceLeavedMessage(true));
                }).ConfigureAwait(false);
            }

            _ = await InteractionService.CloseDialogAsync().ConfigureAwait(false);


            // Loads the conference for the incoming call and stamps it with the call's timestamp
            // before it is handed to the join page.
            ConferenceDto conference = await serviceProvider.RunInScopeAsync((IConferenceRepository conferenceRepo) => conferenceRepo.GetIncomingAsync(args.IncomingCall)).ConfigureAwait(false);
            conference.Initiate(null, args.IncomingCall.Timestamp, null, null, null);

            // MainWindow has to navigate to JoinIncomingPage before its service dialogs get their XamlRoot assigned which happens on OnMainWindowLoaded
            var promise = new TaskCompletionSource<bool>();
            // The task source travels with the conference to the incoming join view model, so the
            // final result is whatever that page sets on it, and this handler stays pending until
            // it does. The navigation task itself is not awaited.
            await DispatchAsync(() =>
            {
                NavigationService.NavigateToAsync<JoinIncomingViewModel>((promise, conference));
                Messenger.Send(new ConnectionPreparedMessage(conference.Name));
            }).ConfigureAwait(false);

            return await promise.Task;
        }


        /// <summary>
        /// A declined call is saved as a missed call and the missed-call message is sent on the UI
        /// thread, with no toast.
        /// </summary>
        private Task OnCallDeclinedAsync(CallDeclinedEventArgs args)
        {
            return serviceProvider.RunInScopeAsync(async (IConferenceRepository conferenceRepo) =>
            {
                ConferenceDto conference = await conferenceRepo.GetIncomingAsync(args.IncomingCall).ConfigureAwait(false);
                conference.Initiate(null, args.IncomingCall.Timestamp, null, null, null);
                await conferenceRepo.UpsertMissedAsync(conference);
                await conferenceRepo.SaveChangesAsync();

                await DispatchAsync(() => Messenger.Send(new MissedCallMessage(conference.Id)));
            });
        }

        /// <summary>
        /// Same steps as a declined call, plus a toast that shows the caller's display name.
        /// </summary>
        private Task OnCallMissedAsync(CallMissedEventArgs args)
        {
            return serviceProvider.RunInScopeAsync(async (IConferenceRepository conferenceRepo) =>
            {
                ConferenceDto conference = await conferenceRepo.GetIncomingAsync(args.IncomingCall).ConfigureAwait(false);
                conference.Initiate(null, args.IncomingCall.Timestamp, null, null, null);
                await conferenceRepo.UpsertMissedAsync(conference);
                await conferenceRepo.SaveChangesAsync();

                await DispatchAsync(() => Messenger.Send(new MissedCallMessage(conference.Id)));

                await ToastService.DisplayInfoMessageAsync("MissedCall_Title".GetLocalized().FormatWith(args.IncomingCall.RemoteDisplayName), false);
            });
        }

        /// <summary>
        /// Accepts the reselected provider at once without prompting the user.
        /// </summary>
        private Task<bool> OnSsoRegistrationProviderReselectedAsync(SsoProviderSelectedEventArgs args)
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// Lets the user pick one of the offered provider names; the dialog's result, possibly
        /// null, is passed back unchanged.
        /// </summary>
        private async Task<string?> OnSsoRegistrationProvidersReselectedAsync(SsoProvidersSelectedEventArgs args)
        {
            return await InteractionService.DisplayIdpProviderPromptDialogAsync(args.Names);
        }

        private async Task<string> OnSSOTokenRequestAsync(SsoTokenRequestEventArgs args)
        {
            // The provider's page opens in the browser; its quabelix-auth:// callback reaches this
            // instance through the line channel (Bootstrapper.HandleSSORequest). The loading dialog
            // shows meanwhile: cancelling it aborts the wait, and it is closed once the line is read.
            string? token = await meetingOrchestrator.RequestSSOTokenAsync(args.Url,
                () => InteractionService.DisplayLoadingDialogAsync("SSO_IdpLoadingModalTitle".GetLocalized()),
                () => InteractionService.CloseDialogAsync());

            // No token means sign-in did not finish: the app unregisters on the UI thread and, if
            // still not signed in, shows a toast and launches the sign-out notification.
            if (token == default)
            {
                await DispatchAsync(async () =>
                {
                    await UnregisterCommand.ExecuteAsync(null);
                    if (!AccountViewModel.IsSignedIn)
                    {
                        // Single throws unless exactly one registered notification is a
                        // SignOutNotification.
                        var signOutNotification = serviceProvider.GetRequiredService<IEnumerable<INotification>>().Single(n => n is SignOutNotification);
                        await ToastService.DisplayInfoMessageAsync("Registration_SignInNotCompleted".GetLocalized(), true);
                        await notificationService.LaunchAsync(signOutNotification.BuildPayload(null));
                    }
                });
            }

            // A null token is returned as an empty string, so the subscriber never receives null.
            return token ?? string.Empty;
        }

        private void OnRegistrationAborted(RegistrationAbortedEventArgs args)
        {
            // Stops the busy indicator without awaiting it, since the event handler returns void.
            _ = LoadingService.StopBusyIndicatorAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// The busy indicator is stopped and an error dialog is shown, both without awaiting.
        /// </summary>
        private void OnRegistrationFailed(RegistrationFailedEventArgs args)
        {
            _ = LoadingService.StopBusyIndicatorAsync().ConfigureAwait(false);

            var title = "SSO_RegistrationErrorModalTitle".GetLocalized();
            // The error type's name serves as the resource key, and the event's message is used
            // when no localized text exists.
            var description = args.ErrorType.ToString().GetLocalizedOr(args.ErrorMessage);
            _ = InteractionService.DisplayErrorDialogAsync(title, description).ConfigureAwait(false);
        }

        /// <summary>
        /// Both properties are set together on the UI thread. For example, a Reconnecting state
        /// with NextReconnectSeconds 15 gives IsRegistering false and RegisterDelay 15; Connecting
        /// gives IsRegistering true and RegisterDelay 0.
        /// </summary>
        private void OnRegistrationChanged(RegistrationChangedEventArgs args)
        {
            DispatchAsync(() =>
            {
                IsRegistering = args.State == ConnectionState.Connecting;
                RegisterDelay = (args.State == ConnectionState.Reconnecting) ? args.NextReconnectSeconds : 0UL;
            });
        }
        #endregion


        #region Method

        /// <summary>
        /// Guard for CollapseCommand, re-checked on every IsSharing change through
        /// NotifyCanExecuteChangedFor.
        /// </summary>
        private bool CanCollapse()
        {
            return IsSharing;
        }

        /// <summary>
        /// Builds the menu items: Recent and Favorites each list the other and Settings as
        /// relatives, while each join item lists only Settings. The join items get no title until
        /// ConnectionPreparedMessage sets one, and the settings item has no page type.
        /// </summary>
        private (IList<NavigationItemModel> menuItems, NavigationItemModel settingsItem) ComposeNavigationMenuItems()
        {
            var recentItem = new NavigationItemModel
            {
                Title = "Navigation_Recent".GetLocalized(),
                PageType = typeof(RecentPage),
                Command = MenuRecentCommand,
                IsIndicated = true
            };

            var favoritesItem = new NavigationItemModel
            {
                Title = "Navigation_Favorites".GetLocalized(),
                PageType = typeof(FavoritesPage),
                Command = MenuFavoritesCommand,
                IsIndicated = true
            };

            var joinMainItem = new NavigationItemModel
            {
                PageType = typeof(JoinMainPage),
                Command = MenuViewsJoinMainCommand
            };

            var joinIncomingItem = new NavigationItemModel
            {
                PageType = typeof(JoinIncomingPage),
                Command = MenuViewsJoinIncomingCommand
            };

            var settingsItem = new NavigationItemModel
            {
                Title = "Navigation_Settings".GetLocalized(),
                Command = MenuSettingsCommand,
                IsIndicated = true
            };

            recentItem.Relatives = [favoritesItem, settingsItem];
            favoritesItem.Relatives = [recentItem, settingsItem];
            joinMainItem.Relatives = [settingsItem];
            joinIncomingItem.Relatives = [settingsItem];

            return ([recentItem, favoritesItem, joinMainItem, joinIncomingItem], settingsItem);
        }

        /// <summary>
        /// Each subscriber event has one handler here; the navigation service's Navigated event is
        /// attached as well so the menu selection follows navigation.
        /// </summary>
        private void RegisterEvents()
        {
            NavigationService.Navigated += OnNavigated;
            eventSubscriber.Version += OnVersion;
            eventSubscriber.CallAccepted += OnCallAcceptedAsync;
            eventSubscriber.CallDeclined += OnCallDeclinedAsync;
            eventSubscriber.CallMissed += OnCallMissedAsync;
            eventSubscriber.SsoRegistrationProviderReselected += OnSsoRegistrationProviderReselectedAsync;
            eventSubscriber.SsoRegistrationProvidersReselected += OnSsoRegistrationProvidersReselectedAsync;
            eventSubscriber.SSOTokenRequest += OnSSOTokenRequestAsync;
            eventSubscriber.RegistrationAborted += OnRegistrationAborted;
            eventSubscriber.RegistrationFailed += OnRegistrationFailed;
            eventSubscriber.RegistrationChanged += OnRegistrationChanged;
        }

        /// <summary>
        /// Called only from TryCloseAsync, after sign-out and navigation reset have both succeeded,
        /// so that no event reaches the view model once it is torn down.
        /// </summary>
        private void UnRegisterEvents()
        {
            eventSubscriber.Version -= OnVersion;
            eventSubscriber.CallAccepted -= OnCallAcceptedAsync;
            eventSubscriber.CallDeclined -= OnCallDeclinedAsync;
            eventSubscriber.CallMissed -= OnCallMissedAsync;
            eventSubscriber.SsoRegistrationProviderReselected -= OnSsoRegistrationProviderReselectedAsync;
            eventSubscriber.SsoRegistrationProvidersReselected -= OnSsoRegistrationProvidersReselectedAsync;
            eventSubscriber.SSOTokenRequest -= OnSSOTokenRequestAsync;
            eventSubscriber.RegistrationAborted -= OnRegistrationAborted;
            eventSubscriber.RegistrationFailed -= OnRegistrationFailed;
            eventSubscriber.RegistrationChanged -= OnRegistrationChanged;
        }

        /// <summary>
        /// Queues the callback on the main window's dispatcher queue; the returned task completes
        /// after the callback has run there.
        /// </summary>
        private Task DispatchAsync(Action callback)
        {
            return appResolver.MainWindow.DispatcherQueue.EnqueueAsync(callback);
        }

        /// <summary>
        /// For asynchronous callbacks, the returned task completes only once the callback's own
        /// task has completed, which lets callers await UI-side work such as leaving a conference.
        /// </summary>
        private Task DispatchAsync(Func<Task> callback)
        {
            return appResolver.MainWindow.DispatcherQueue.EnqueueAsync(callback);
        }
        #endregion
    }
}
