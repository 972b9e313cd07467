namespace WinClient.Core.Contracts.Orchestrators;

/// <summary>
/// Turns incoming and missed calls into notifications or dialogs and waits for the answer.
/// </summary>
public interface ICallOrchestrator : IDisposable
{
    /// <summary>
    /// Hands the user's answer (from a notification) to the call that waits for it; pending means
    /// the notification itself was clicked, not one of its buttons.
    /// </summary>
    Task ProcessAsync(string caller, bool accepted, bool pending);
}
