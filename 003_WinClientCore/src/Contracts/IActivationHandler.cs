namespace WinClient.Core.Contracts;

/// <summary>
/// One step of the app's activation: the activation service runs, in registration order, every
/// handler whose CanHandle accepts the activation arguments; deferred handlers run only after the
/// main window is populated.
/// </summary>
public interface IActivationHandler
{
    bool Deferred { get; }

    bool CanHandle(object args);

    /// <summary>
    /// False stops the activation (a non-deferred handler then keeps the window from showing).
    /// </summary>
    Task<bool> HandleAsync(object args);
}
