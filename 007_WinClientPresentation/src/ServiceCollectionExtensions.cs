/*
 * Builds the dependency-injection registrations for the WinUI client's presentation layer:
 * options-bound settings, activation handlers, notifications, orchestrators, services, the
 * messenger, pages and view models. AddUI is the only public entry point and calls one private
 * helper per group. The helpers only add service descriptors, and nothing is resolved until the
 * host builds its provider. Lifetimes decide what state is shared: singletons hold one instance
 * for the provider's lifetime, while transients are created fresh on each resolution.
 */
using CommunityToolkit.Mvvm.Messaging;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Microsoft.UI.Xaml;

using WinClient.Core.Configuration;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Helpers;
using WinClient.Infrastructure.Services;
using WinClient.Presentation.Activation;
using WinClient.Presentation.Notifications;
using WinClient.Presentation.Orchestrators;
using WinClient.Presentation.Services;
using WinClient.Presentation.Utilities.Configuration;
using WinClient.Presentation.ViewModels.Pages.ConferencePreview;
using WinClient.Presentation.ViewModels.Pages.ConferenceSettings;
using WinClient.Presentation.ViewModels.Pages.Dialog;
using WinClient.Presentation.ViewModels.Pages.Main;
using WinClient.Presentation.ViewModels.Pages.ReceivePresentation;
using WinClient.Presentation.ViewModels.Pages.Registration;
using WinClient.Presentation.ViewModels.Pages.SendPresentation;
using WinClient.Presentation.ViewModels.Pages.Settings;
using WinClient.Presentation.ViewModels.Widgets;
using WinClient.Presentation.Views.Pages.ConferencePreview;
using WinClient.Presentation.Views.Pages.ConferenceSettings;
using WinClient.Presentation.Views.Pages.Dialog;
using WinClient.Presentation.Views.Pages.Eula;
using WinClient.Presentation.Views.Pages.Main;
using WinClient.Presentation.Views.Pages.ReceivePresentation;
using WinClient.Presentation.Views.Pages.Registration;
using WinClient.Presentation.Views.Pages.SendPresentation;
using WinClient.Presentation.Views.Pages.Settings;

using ActivationService = WinClient.Presentation.Services.ActivationService;

namespace WinClient.Presentation;

/// <summary>
/// <see cref="IServiceCollection"/> extension methods to register user-interface-layer dependencies including settings, activation handlers,
/// notifications, orchestrators, services, messaging, views and viewmodels.
/// </summary>
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Adds user-interface-layer dependencies to the <see cref="IServiceCollection"/>.
    /// </summary>
    /// <param name="services">The <see cref="IServiceCollection"/> to which the dependencies will be added.</param>
    /// <returns>The <see cref="IServiceCollection"/> with the user-interface-layer dependencies added; cannot be null.</returns>
    public static IServiceCollection AddUI(this IServiceCollection services, IConfiguration configuration)
    {
        // The helpers register disjoint service types, so their order here has no effect on
        // resolution. Order does matter inside AddActivation, where several implementations share
        // one service type.
        services.AddSettings(configuration);
        services.AddActivation();
        services.AddNotifications();
        services.AddOrchestrators();
        services.AddServices();
        services.AddMessaging();
        services.AddViews();
        services.AddViewModels();

        return services;
    }

    /// <summary>
    /// Binds the "LocalSettings" configuration section to one of two settings types and exposes the
    /// bound value as LocalSettings. GetRequiredSection throws InvalidOperationException when that
    /// section is absent, so startup fails at registration rather than later with empty settings.
    /// </summary>
    private static void AddSettings(this IServiceCollection services, IConfiguration configuration)
    {
        // The packaging check runs once, while services are being registered. The chosen settings
        // type stays fixed for as long as this container is used.
        if (RuntimeHelper.IsMSIX)
        {
            services.Configure<PackagedSettings>(configuration.GetRequiredSection("LocalSettings"));
            // The factory must return a LocalSettings, so the packaged and unpackaged types both
            // have to be assignable to it. Consumers depend only on LocalSettings and never see
            // which concrete type was bound.
            services.AddSingleton<LocalSettings>(provider => provider.GetRequiredService<IOptions<PackagedSettings>>().Value);
        }
        else
        {
            services.Configure<UnPackagedSettings>(configuration.GetRequiredSection("LocalSettings"));
            services.AddSingleton<LocalSettings>(provider => provider.GetRequiredService<IOptions<UnPackagedSettings>>().Value);
        }
    }

    /// <summary>
    /// Every handler except DefaultActivationHandler is registered under IActivationHandler.
    /// Resolving IEnumerable&lt;IActivationHandler&gt; yields them in exactly this registration
    /// order, which is what the ordering notes on each line rely on. Resolving a single
    /// IActivationHandler would return only the last one added. The default handler has its own
    /// service type, so it never appears in that sequence.
    /// </summary>
    private static void AddActivation(this IServiceCollection services)
    {
        // All handlers are transient, so each resolution of the handler set creates new instances.
        services.AddTransient<ActivationHandler<LaunchActivatedEventArgs>, DefaultActivationHandler>();  // need to be there for all app activation
        services.AddTransient<IActivationHandler, FeatureDetectionActivationHandler>();                  // needs to be second
        services.AddTransient<IActivationHandler, SplashActivationHandler>();                            // needs to be before default app activation
        services.AddTransient<IActivationHandler, IncidentReportingActivationHandler>();                 // needs to be before default app activation
        services.AddTransient<IActivationHandler, SettingsActivationHandler>();                         // needs to be before default app activation

        // These handlers each bring up a presentation, preview or dialog page in its own window.
        // Moving them changes where they fall in the enumerated sequence.
        services.AddTransient<IActivationHandler, SendPresentationOverlayActivationHandler>();           // send presentation page on small overlay window
        services.AddTransient<IActivationHandler, SendPresentationControlsActivationHandler>();         // send presentation page on small controls window
        services.AddTransient<IActivationHandler, ReceivePresentationActivationHandler>();               // receive presentation page on fullscreen window
        services.AddTransient<IActivationHandler, ConferencePreviewActivationHandler>();
        services.AddTransient<IActivationHandler, DialogActivationHandler>();

        // Adding a new IActivationHandler shifts the position of everything registered after it.
        // Insert new handlers with that in mind.
        services.AddTransient<IActivationHandler, VaultActivationHandler>();                             // needs to be before default app activation
        services.AddTransient<IActivationHandler, MigrationActivationHandler>();                          // needs to be before default app activation
        services.AddTransient<IActivationHandler, SeedActivationHandler>();                               // needs to be before default app activation
        services.AddTransient<IActivationHandler, AdminProvisionActivationHandler>();                     // needs to be before default app activation
        services.AddTransient<IActivationHandler, BrandingActivationHandler>();                          // needs to be before default app activation

        services.AddTransient<IActivationHandler, LandingActivationHandler>();                           // needs to be before default app activation
        services.AddTransient<IActivationHandler, InfinityActivationHandler>();                          // needs to be before default app activation
        services.AddTransient<IActivationHandler, IdentityActivationHandler>();                          // needs to be before default app activation
        services.AddTransient<IActivationHandler, LaunchActivationHandler>();                            // needs to be before default app activation
        services.AddTransient<IActivationHandler, UserProvisionActivationHandler>();                     // needs to be before default app activation
        services.AddTransient<IActivationHandler, MeetingLinkActivationHandler>();                       // needs to be before default app activation
        services.AddTransient<IActivationHandler, NotificationActivationHandler>();                      // needs to be before default app activation
    }

    /// <summary>
    /// Several INotification implementations are registered under one service type. Consumers get
    /// them all by resolving IEnumerable&lt;INotification&gt;, in this order, and each is a new
    /// transient instance.
    /// </summary>
    private static void AddNotifications(this IServiceCollection services)
    {
        services.AddTransient<INotification, IncomingCallNotification>();
        services.AddTransient<INotification, MissedCallNotification>();
        services.AddTransient<INotification, SignOutNotification>();
    }

    /// <summary>
    /// The orchestrators are singletons, so every consumer shares one instance and whatever state
    /// it holds for the provider's lifetime.
    /// </summary>
    private static void AddOrchestrators(this IServiceCollection services)
    {
        services.AddSingleton<IMeetingOrchestrator, MeetingOrchestrator>();
        services.AddSingleton<IDeviceOrchestrator, DeviceOrchestrator>();
        services.AddSingleton<ICallOrchestrator, CallOrchestrator>();
    }

    private static void AddServices(this IServiceCollection services)
    {
        // The ActivationService alias at the top of the file pins this name to the
        // Presentation.Services type, even though both service namespaces are imported.
        services.AddSingleton<IActivationService, ActivationService>();
        services.AddSingleton<IClipboardService, ClipboardService>();
        services.AddSingleton<ILocalSettingsService, LocalSettingsService>();
        services.AddSingleton<ILanguageSelectorService, LanguageSelectorService>();
        // LocalizationService, provisioning, streaming, crypto and store services are transient:
        // each resolution gets a new instance. A singleton that takes one of them in its
        // constructor keeps the instance it received.
        services.AddTransient<ILocalizationService, LocalizationService>();
        services.AddSingleton<IThemeSelectorService, ThemeSelectorService>();
        services.AddSingleton<IPageService, PageService>();
        // NavigationService is registered under four interfaces with separate AddSingleton calls.
        // The container builds a distinct instance for each interface, so main, registration,
        // settings and conference-settings navigation each keep independent state rather than
        // sharing one navigator.
        services.AddSingleton<IMainNavigationService, NavigationService>();
        services.AddSingleton<IRegistrationNavigationService, NavigationService>();

        services.AddSingleton<ISettingsNavigationService, NavigationService>();
        services.AddSingleton<IConferenceSettingsNavigationService, NavigationService>();
        // As with navigation, InteractionService, ToastService and LoadingService each get one
        // instance per interface, not one instance overall. Main and settings therefore have
        // separate toast, loading and interaction state.
        services.AddSingleton<IMainInteractionService, InteractionService>();
        services.AddSingleton<ISettingsInteractionService, InteractionService>();
        services.AddSingleton<IAudioService, AudioService>();
        services.AddSingleton<IPowerService, PowerService>();
        services.AddSingleton<IPrivacyService, PrivacyService>();
        services.AddSingleton<IProcessRunner, ProcessRunner>();
        services.AddTransient<IProvisioningService, ProvisioningService>();
        services.AddSingleton<ICrashReportingService, CrashReportingService>();
        services.AddSingleton<INetworkService, NetworkService>();
        services.AddSingleton<IDisplayService, DisplayService>();
        services.AddSingleton<ISplashService, SplashService>();
        services.AddSingleton<IMainToastService, ToastService>();
        services.AddSingleton<ISettingsToastService, ToastService>();
        services.AddSingleton<IErrorReporter, ErrorReporter>();
        services.AddSingleton<IMainLoadingService, LoadingService>();
        services.AddSingleton<ISettingsLoadingService, LoadingService>();
        services.AddSingleton<IVersioningService, VersioningService>();
        services.AddSingleton<IVersionSelectorService, VersionSelectorService>();
        services.AddTransient<IStreamingService, StreamingService>();
        services.AddTransient<ICryptoProvider, CryptoProvider>();
        services.AddTransient<ICredentialStore, CredentialStore>();
        services.AddTransient<IVaultStore, VaultStore>();
        // The Services prefix resolves relative to WinClient.Presentation, so this registers the
        // Presentation.Services NotificationService.
        services.AddSingleton<INotificationService, Services.NotificationService>();
    }

    /// <summary>
    /// Registers the messenger so that constructor-injected IMessenger and any code using
    /// WeakReferenceMessenger.Default talk to the same instance.
    /// </summary>
    private static void AddMessaging(this IServiceCollection services)
    {
        // The explicit Func cast makes the generic argument IMessenger. Without it, the lambda's
        // return type would register the service as WeakReferenceMessenger and IMessenger would
        // not resolve. Being a weak-reference messenger, it does not keep recipients alive merely
        // because they are registered.
        services.AddSingleton((Func<IServiceProvider, IMessenger>)(provider => WeakReferenceMessenger.Default));
    }

    /// <summary>
    /// Pages are registered as their concrete types. EulaPage, ShellPage and SettingsPage are
    /// singletons, so one instance and its state persist for the provider's lifetime. Every other
    /// page is transient and gets a new instance each time it is requested.
    /// </summary>
    private static void AddViews(this IServiceCollection services)
    {
        services.AddSingleton<EulaPage>();

        services.AddSingleton<ShellPage>();
        services.AddTransient<NamePage>();
        services.AddTransient<WelcomePage>();
        services.AddTransient<SuccessSSOPage>();
        services.AddTransient<SuccessNotSSOPage>();
        services.AddTransient<FavoritesPage>();
        services.AddTransient<RecentPage>();
        services.AddTransient<JoinMainPage>();
        services.AddTransient<ConferencePage>();

        services.AddTransient<RegistrationPage>();
        services.AddTransient<RegistrationEndpointPage>();
        services.AddTransient<RegistrationCredentialsPage>();
        services.AddTransient<RegistrationSuccessPage>();

        // SettingsPage is a singleton while its sub-pages below are transient. The host page
        // persists, and each sub-page request builds a new page.
        services.AddSingleton<SettingsPage>();
        services.AddTransient<AdvancedSettingsPage>();
        services.AddTransient<MultimediaSettingsPage>();
        services.AddTransient<JoiningSettingsPage>();
        services.AddTransient<RegistrationSettingsPage>();
        services.AddTransient<DevToolsSettingsPage>();
        services.AddTransient<AboutSettingsPage>();

        services.AddTransient<ConferenceMenuSettingsPage>();
        services.AddTransient<ConferenceMultimediaSettingsPage>();
        services.AddTransient<ConferenceQualitySettingsPage>();
        services.AddTransient<ConferenceLayoutSettingsPage>();

        // Presentation, preview and dialog pages are transient, so each window the matching
        // activation handler opens can receive its own page instance.
        services.AddTransient<ReceivePresentationPage>();
        services.AddTransient<SendPresentationOverlayPage>();
        services.AddTransient<SendPresentationControlsPage>();
        services.AddTransient<ConferencePreviewPage>();
        services.AddTransient<DialogPage>();
    }

    /// <summary>
    /// View model lifetimes mirror their pages. EulaViewModel, ShellViewModel and SettingsViewModel
    /// are singletons like EulaPage, ShellPage and SettingsPage, and the rest are transient. Some
    /// view models here have no page registered above, and they are resolved only when a consumer
    /// asks for them.
    /// </summary>
    private static void AddViewModels(this IServiceCollection services)
    {
        services.AddSingleton<EulaViewModel>();

        services.AddSingleton<ShellViewModel>();
        services.AddTransient<HelloViewModel>();
        services.AddTransient<SSOMainViewModel>();
        services.AddTransient<SSOSettingsViewModel>();
        services.AddTransient<NameViewModel>();
        services.AddTransient<WelcomeViewModel>();
        services.AddTransient<SuccessSSOViewModel>();
        services.AddTransient<SuccessNotSSOViewModel>();
        services.AddTransient<FavoritesViewModel>();
        services.AddTransient<RecentViewModel>();
        services.AddTransient<JoinMainViewModel>();
        services.AddTransient<JoinIncomingViewModel>();
        services.AddTransient<ConferenceViewModel>();

        services.AddTransient<RegistrationViewModel>();
        services.AddTransient<RegistrationEndpointViewModel>();
        services.AddTransient<RegistrationCredentialsViewModel>();
        services.AddTransient<RegistrationFailureViewModel>();
        services.AddTransient<RegistrationSuccessViewModel>();

        // SettingsViewModel is a singleton while the per-section settings view models are
        // transient. Section state is rebuilt on each resolution, and the outer settings state is
        // kept.
        services.AddSingleton<SettingsViewModel>();
        services.AddTransient<AdvancedSettingsViewModel>();
        services.AddTransient<LanguageSettingsViewModel>();
        services.AddTransient<MultimediaSettingsViewModel>();
        services.AddTransient<JoiningSettingsViewModel>();
        services.AddTransient<RegistrationSettingsViewModel>();
        services.AddTransient<DevToolsSettingsViewModel>();
        services.AddTransient<PrivacyAndAnalyticsSettingsViewModel>();
        services.AddTransient<AboutSettingsViewModel>();

        services.AddTransient<ConferenceMenuSettingsViewModel>();
        services.AddTransient<ConferenceMultimediaSettingsViewModel>();
        services.AddTransient<ConferenceQualitySettingsViewModel>();
        services.AddTransient<ConferenceLayoutSettingsViewModel>();

        services.AddTransient<ReceivePresentationViewModel>();
        services.AddTransient<SendPresentationOverlayViewModel>();
        services.AddTransient<SendPresentationControlsViewModel>();
        services.AddTransient<ConferencePreviewViewModel>();
        services.AddTransient<DialogViewModel>();

        // AccountViewModel and ConferenceSearchViewModel are singletons, so every page or view
        // model that injects them sees the same account and search state.
        services.AddSingleton<AccountViewModel>();
        services.AddSingleton<ConferenceSearchViewModel>();

        // Form view models are transient, so each host that injects one gets its own instance with
        // separate input state.
        services.AddTransient<RegistrationFormViewModel>();
        services.AddTransient<RegistrationEndpointFormViewModel>();
        services.AddTransient<RegistrationCredentialsFormViewModel>();

        // Widget view models are transient. For example, two views each injecting
        // ParticipantViewModel receive two separate objects, so each can bind to a different
        // participant.
        services.AddTransient<SelfViewViewModel>();
        services.AddTransient<ParticipantViewModel>();

        services.AddTransient<ChatViewModel>();
        services.AddTransient<CapturePickerViewModel>();
        services.AddTransient<DialPadViewModel>();
        services.AddTransient<StatisticsViewModel>();
        services.AddTransient<TrayIconViewModel>();
    }
}
