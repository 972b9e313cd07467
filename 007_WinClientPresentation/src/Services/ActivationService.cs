/*
 * Runs app startup and window activation. LaunchAsync records the launch arguments, logs version
 * details and initializes the version, language and theme selectors in that order. It then shows
 * the EULA window or continues to InitiateAsync. InitiateAsync decides whether the main window
 * becomes visible, activates it through ActivateAsync, and then either runs StartupAsync or
 * requests shutdown. ActivateAsync gives a window its page on first use and runs the non-deferred
 * handlers before showing it. The deferred handlers and the default launch handler run only after
 * the main window has activated successfully.
 */
using WinClient.Presentation.Windows;
using WinClient.Presentation.Windows.Base;
using WinClient.Presentation.Activation;
using WinClient.Presentation.Utilities.Extensions;
using Microsoft.Extensions.DependencyInjection;
using WinClient.Presentation.Views.Pages.Main;
using WinClient.Presentation.Views.Pages.Eula;
using WinClient.Presentation.Views.Pages.Settings;
using WinClient.Presentation.Views.Pages.ReceivePresentation;
using WinClient.Presentation.Views.Pages.SendPresentation;
using WinClient.Presentation.Views.Pages.ConferencePreview;
using WinClient.Presentation.Views.Pages.Dialog;
using Microsoft.Windows.AppLifecycle;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Quabelix.Logging;
using Quabelix.PulseSharp.Internal.Extensions;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Identity;
using WinUIEx;
using WinClient.Domain.Constants;

namespace WinClient.Presentation.Services;


public class ActivationService : IActivationService
{
	private readonly IServiceProvider serviceProvider;
	private readonly IAppResolver appResolver;
	/// <summary>
	/// Runs last in StartupAsync, after the deferred handlers, and only when it reports that it can
	/// handle the arguments.
	/// </summary>
	private readonly ActivationHandler<LaunchActivatedEventArgs> defaultHandler;
	private readonly IEnumerable<IActivationHandler> activationHandlers;
	private readonly IEnumerable<IActivationHandler> postActivationHandlers;
	private readonly IVersionSelectorService versionSelectorService;
	private readonly IThemeSelectorService themeSelectorService;
	private readonly ILanguageSelectorService languageSelectorService;
	private readonly BrandSettings brandSettings;
	private readonly IVersioningService versioningService;
	private readonly IIdentityValidator identityValidator;
	private readonly ILogger logger;
	/// <summary>
	/// Set by LaunchAsync so that a later InitiateAsync call with no arguments reuses the original
	/// launch arguments.
	/// </summary>
	private object? launchArgs;

	public ActivationService(
		IServiceProvider serviceProvider,
		IAppResolver appResolver,
		ActivationHandler<LaunchActivatedEventArgs> defaultHandler,
		IEnumerable<IActivationHandler> activationHandlers,
		IVersionSelectorService versionSelectorService,
		IThemeSelectorService themeSelectorService,
		ILanguageSelectorService languageSelectorService,
		BrandSettings brandSettings,
		IVersioningService versioningService,
		IIdentityValidator identityValidator,
		ILoggerFactory loggerFactory)
    {
		this.serviceProvider = serviceProvider;
		this.appResolver = appResolver;
		this.defaultHandler = defaultHandler;
		// Where is lazy, so each enumeration filters the injected sequence again. The two fields
		// split the handlers by Deferred: non-deferred ones decide whether a window activates, and
		// deferred ones run in StartupAsync.
		this.activationHandlers = activationHandlers.Where(h => !h.Deferred);
		this.postActivationHandlers = activationHandlers.Where(h => h.Deferred);
		this.versionSelectorService = versionSelectorService;
		this.themeSelectorService = themeSelectorService;
		this.languageSelectorService = languageSelectorService;
		this.brandSettings = brandSettings;
		this.versioningService = versioningService;
		this.identityValidator = identityValidator;
		// The logger is named after the runtime type, so a subclass logs under its own name.
		this.logger = loggerFactory.Create(GetType().Name);
    }


    public async Task LaunchAsync(object activationArgs)
    {
		// Stored before the consent check, so the arguments are still available when launch stops
		// at the EULA window.
		launchArgs = activationArgs;
		logger.LogApplication(
			"Running {0} with {1} via activation kind {2} on a {3}",
			versioningService.GetAppVersionDescription(brandSettings.Name),
		    versioningService.GetPulseVersionDescription(),
            AppInstance.GetCurrent().GetActivationKind().ToString(),
			versioningService.GetWindowsVersionDescription());

		// The selectors are initialized before any window is activated, because ActivateAsync
		// applies the theme to each new window.
		await InitializeAsync();

        // If consent is missing, the EULA window has already been shown and the main window is not
        // started here.
        if (await ConsentAsync())
        {
    		await InitiateAsync(activationArgs);
		}
    }

    public async Task InitiateAsync(object? activationArgs = null)
	{
		// A null argument falls back to the arguments stored by LaunchAsync.
		activationArgs ??= launchArgs;
		var current = AppInstance.GetCurrent();
		
		bool isStartupTask = current.KindOf(ExtendedActivationKind.StartupTask);
		// The predicate accepts only queries that do not start with "?data=".
		bool isProvisioning = current.HasProtocol(Protocols.QuabelixProvision, query => query.StartsWith("?data=") is false);
		bool isSSOQualified = identityValidator.IsSSOQualified();
		// Example: a startup-task launch with SSO qualification gives false, so the window
		// activates hidden. A startup task without SSO gives true. Any provisioning launch gives
		// false.
		bool showMainWindow = !isProvisioning && !(isStartupTask && isSSOQualified);

		// The window is still populated and its handlers still run when it is not shown.
		// ConfigureAwait(true) keeps the continuation on the UI context.
		var populated = await ActivateAsync<MainWindow>(activationArgs, showMainWindow).ConfigureAwait(true);

		// This holds ActivateAsync's result, which is true only when every applicable non-deferred
		// handler returned true.
		if (populated)
		{
            await StartupAsync(activationArgs);
        }
        else
        {
	        // A handler that refuses activation shuts the app down instead of leaving a window
	        // without its startup.
	        await appResolver.RequestShutdownAsync().ConfigureAwait(false);
        }
	}

    /// <summary>
    /// The resolver must return a BaseWindow, because the cast below throws for any other window
    /// type.
    /// </summary>
    public async Task<bool> ActivateAsync<T>(object? activationArgs, bool show = true, IBaseWindow? parent = null) where T : IBaseWindow
    {
		var window = (BaseWindow)appResolver.GetWindow<T>();
		// Non-null Content marks a window that was set up before, so its page and theme are
		// applied only on first activation.
		var populated = window.Content is not null;

        if (!populated)
        {
			window.Content = (UIElement?)ResolvePage<T>() ?? new Frame();
		}

        // Handlers run after the content is set but before the window is shown. On failure the
        // window is neither shown nor themed, and false is returned.
        if (await HandleActivationAsync(activationArgs).ConfigureAwait(true))
		{
			if (show)
			{
				// A BaseWindow parent makes the window modal to it. Any other parent, or none,
				// activates the window normally.
				if (parent is BaseWindow parentWindow)
				{
					window.ActivateModal(parentWindow);
				}
				else
				{
					window.Activate();
				}
			}

			if (!populated)
			{
				// The theme is applied after showing, and only to a newly populated window.
				await themeSelectorService.SetRequestedThemeAsync(window).ConfigureAwait(false);
			}

			return true;
		}

		return false;
	}

    public void Deactivate<T>(bool hide = false) where T : IBaseWindow
    {
		// Nothing happens when the resolver reports that the window is not ready, so GetWindow is
		// not reached for it.
		if (appResolver.IsWindowReady<T>())
		{
			var window = (BaseWindow)appResolver.GetWindow<T>();

			if (window.AppWindow.Presenter is Microsoft.UI.Windowing.OverlappedPresenter presenter)
			{
				// Modal state is cleared before the window is hidden or closed.
				presenter.IsModal = false;
			}

			if (hide)
			{
				window.Hide();
			}
			else
			{
				window.Close();
			}
		}
	}

	private async Task<bool> HandleActivationAsync(object? activationArgs)
	{
		// Handlers run in sequence, and the first false result stops the loop. If no handler
		// applies, the result is true.
		foreach (var activationHandler in activationHandlers.Where(h => h.CanHandle(activationArgs)))
		{
			if (await activationHandler.HandleAsync(activationArgs).ConfigureAwait(false) is false)
			{
				return false;
			}
		}

		return true;
	}

	private async Task<bool> ConsentAsync()
	{
		var current = AppInstance.GetCurrent();
		
		bool isProvisioning = current.HasProtocol(Protocols.QuabelixProvision, query => query.StartsWith("?data=") is false);
		bool isFirstInstall = versionSelectorService.FirstInstall;
		bool hasEula = brandSettings.Eula;
		// Example: a first install with the EULA enabled and no provisioning gives false. A
		// provisioning launch always skips the EULA.
		bool consented = isProvisioning || !(isFirstInstall && hasEula);

        if (!consented)
		{
			// The EULA window gets no activation arguments, and its activation result is not
			// checked.
			await ActivateAsync<EulaWindow>(null);
			return false;
		}
		return true;
	}

	private async Task InitializeAsync()
	{
		// Runs version, then language, then theme initialization in sequence.
		await versionSelectorService.InitializeAsync().ConfigureAwait(false);
		await languageSelectorService.InitializeAsync().ConfigureAwait(false);
		await themeSelectorService.InitializeAsync().ConfigureAwait(false);
	}

	private async Task StartupAsync(object? activationArgs)
	{
		// The current version is recorded only after the main window has activated successfully.
		await versionSelectorService.SetCurrentVersionAsync().ConfigureAwait(false);

		// Deferred handler results are ignored, and every applicable handler runs.
		foreach (var activationHandler in postActivationHandlers.Where(h => h.CanHandle(activationArgs)))
		{
			await activationHandler.HandleAsync(activationArgs).ConfigureAwait(false);
		}

		if (defaultHandler.CanHandle(activationArgs))
		{
			await defaultHandler.HandleAsync(activationArgs).ConfigureAwait(false);
		}
	}

	/// <summary>
	/// Maps each window type to its page from the service provider. Unlisted types throw
	/// NotSupportedException.
	/// </summary>
	private Page? ResolvePage<T>() where T : IBaseWindow
	{
		return 
			typeof(T) == typeof(EulaWindow) ? serviceProvider.GetRequiredService<EulaPage>() :
			typeof(T) == typeof(MainWindow) ? serviceProvider.GetRequiredService<ShellPage>() :
			typeof(T) == typeof(SettingsWindow) ? serviceProvider.GetRequiredService<SettingsPage>() :
			typeof(T) == typeof(ReceivePresentationWindow) ? serviceProvider.GetRequiredService<ReceivePresentationPage>() :
			typeof(T) == typeof(SendPresentationOverlayWindow) ? serviceProvider.GetRequiredService<SendPresentationOverlayPage>() :
			typeof(T) == typeof(SendPresentationControlsWindow) ? serviceProvider.GetRequiredService<SendPresentationControlsPage>() :
			typeof(T) == typeof(ConferencePreviewWindow) ? serviceProvider.GetRequiredService<ConferencePreviewPage>() :
			typeof(T) == typeof(DialogWindow) ? serviceProvider.GetRequiredService<DialogPage>() :
			throw new NotSupportedException($"Window type {typeof(T).Name} is not supported.");
	}
}
