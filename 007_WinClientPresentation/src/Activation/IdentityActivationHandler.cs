/*
 * Signs the user in at launch when the identity validator reports SSO qualification, then tells
 * the UI the outcome. HandleInternalAsync subscribes to the SSO provider events for the length of
 * one sign-in and picks the stored-credential or SSO path. Afterwards it either sends the
 * authentication and onboarding messages or shows the main window in full. Every UI-side step is
 * queued on the main window's dispatcher, because the earlier awaits use ConfigureAwait(false) and
 * may resume on a pool thread.
 */
using Microsoft.UI.Xaml;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.WinUI;
using Microsoft.UI.Dispatching;
using Quabelix.Logging;
using Quabelix.PulseSharp.Internal.Extensions;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Internal;
using WinClient.Core.Messages;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Visuals;
using WinClient.Presentation.Utilities.Extensions;

namespace WinClient.Presentation.Activation;

/// <summary>
/// Deferred handler that signs in with the stored credential when the identity qualifies for it,
/// through SSO otherwise.
/// </summary>
public class IdentityActivationHandler : ActivationHandler<LaunchActivatedEventArgs>
{
    private readonly IMessenger messenger;
    private readonly IIdentityValidator identityValidator;
    /// <summary>
    /// Shared event source; this handler's callbacks are attached only between RegisterEvents and
    /// UnRegisterEvents.
    /// </summary>
    private readonly PulseEventSubscriber eventSubscriber;
    private readonly IAppResolver appResolver;
    private readonly IIdentityService identityService;
    private readonly IMainInteractionService interactionService;

    public IdentityActivationHandler(
        IMessenger messenger,
        IIdentityValidator identityValidator,
        PulseEventSubscriber eventSubscriber,
        IAppResolver appResolver,
        IIdentityService identityService,
        IMainInteractionService interactionService,
        ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        this.messenger = messenger;
        this.identityValidator = identityValidator;
        this.eventSubscriber = eventSubscriber;
        this.appResolver = appResolver;
        this.identityService = identityService;
        this.interactionService = interactionService;
    }

    public override bool Deferred => true;

    protected override bool CanHandleInternal(LaunchActivatedEventArgs args)
    {
        return identityValidator.IsSSOQualified();
    }

    protected override async Task<bool> HandleInternalAsync(LaunchActivatedEventArgs args)
    {
        // Subscribing before sign-in lets SSO provider events raised during sign-in reach this
        // handler.
        RegisterEvents();

        bool signedIn = identityValidator.IsQualified()
            ? await identityService.SignInAsync().ConfigureAwait(false)
            : await identityService.SignInSSOAsync().ConfigureAwait(false);
        // The two messages are queued separately and each is awaited, so
        // AuthenticationChangedMessage is sent before UserOnboardedMessage.
        if (signedIn)
        {
            await appResolver.MainWindow.DispatcherQueue.EnqueueAsync(() =>
            {
                messenger.Send(new AuthenticationChangedMessage(true));
            }, DispatcherQueuePriority.Low).ConfigureAwait(false);

            await appResolver.MainWindow.DispatcherQueue.EnqueueAsync(() =>
            {
                messenger.Send(new UserOnboardedMessage(true));
            }, DispatcherQueuePriority.Low).ConfigureAwait(false);
        }
        else
        {
            // A failed sign-in sends no message and instead brings the main window up fully.
            await appResolver.MainWindow.DispatcherQueue.EnqueueAsync(() =>
            {
                appResolver.MainWindow.ActivateFull();
            }, DispatcherQueuePriority.Low).ConfigureAwait(false);
        }

        UnRegisterEvents();

        // True whatever the sign-in outcome; a failure is answered by the window activation above.
        return true;
    }

    private void RegisterEvents()
    {
        // Register SSO events
        eventSubscriber.SsoRegistrationProviderSelected += OnSsoRegistrationProviderSelectedAsync;
        eventSubscriber.SsoRegistrationProvidersSelected += OnSsoRegistrationProvidersSelectedAsync;
    }

    private void UnRegisterEvents()
    {
        // UnRegister SSO events
        eventSubscriber.SsoRegistrationProviderSelected -= OnSsoRegistrationProviderSelectedAsync;
        eventSubscriber.SsoRegistrationProvidersSelected -= OnSsoRegistrationProvidersSelectedAsync;
    }

    private Task<bool> OnSsoRegistrationProviderSelectedAsync(SsoProviderSelectedEventArgs args)
    {
        // Always return true since the user identification is validated on the management node
        return Task.FromResult(true);
    }

    private Task<string?> OnSsoRegistrationProvidersSelectedAsync(SsoProvidersSelectedEventArgs args)
    {
        // Forwards the offered provider names to a prompt dialog; the chosen name, which may be
        // null, goes back to the event subscriber.
        return interactionService.DisplayIdpProviderPromptDialogAsync(args.Names);
    }
}
