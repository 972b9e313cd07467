namespace WinClient.Core.Contracts.Services;

public interface IActivationService
{
    Task LaunchAsync(object activationArgs);

    Task InitiateAsync(object activationArgs);

    /// <summary>
    /// T must be a window. show defaults to true, and parent is optional.
    /// </summary>
    Task<bool> ActivateAsync<T>(object activationArgs, bool show = true, IBaseWindow parent = null) where T : IBaseWindow;

    void Deactivate<T>(bool hide = false) where T : IBaseWindow;
}
