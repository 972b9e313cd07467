namespace WinClient.Core.Contracts.Services;

public interface IActivationService
{
    Task LaunchAsync(object activationArgs);

    /// <summary>
    /// Without activationArgs, continues the launch that LaunchAsync was given.
    /// </summary>
    Task InitiateAsync(object activationArgs = null);

    /// <summary>
    /// T must be a window. show defaults to true, and parent is optional.
    /// </summary>
    Task<bool> ActivateAsync<T>(object activationArgs, bool show = true, IBaseWindow parent = null) where T : IBaseWindow;

    void Deactivate<T>(bool hide = false) where T : IBaseWindow;
}
