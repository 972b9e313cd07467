namespace WinClient.Core.Contracts.Visuals;

// One service instance per window (DI registers each interface with its own instance), so each
// window's frame gets its own navigation, dialogs, toasts and loading overlay.

public interface IMainNavigationService : INavigationService;

public interface IRegistrationNavigationService : INavigationService;

public interface ISettingsNavigationService : INavigationService;

public interface IConferenceSettingsNavigationService : INavigationService;

public interface IMainInteractionService : IInteractionService;

public interface ISettingsInteractionService : IInteractionService;

public interface IMainToastService : IToastService;

public interface ISettingsToastService : IToastService;

public interface IMainLoadingService : ILoadingService;

public interface ISettingsLoadingService : ILoadingService;
