namespace WinClient.Core.Contracts.Services;

/// <summary>
/// Toasts are keyed by payload. The same string launches one, dismisses it, and comes back in
/// activation arguments.
/// </summary>
public interface INotificationService
{
    /// <summary>
    /// Initialize API (if not done already), create if not exists and show toast notification;
    /// example payload="conversationId=9813&recipientUserId=3412" this will be available in activation arguments.
    /// </summary>
    Task<bool> LaunchAsync(string payload);

    /// <summary>
    /// Dismiss for the given payload (will have no effect for specified payload if it was never
    /// created before).
    /// </summary>
    Task<bool> DismissAsync(string payload);

    /// <summary>
    /// Remove all notifications (will clear the app notifications in Windows Notification Center).
    /// </summary>
    void Unregister();
}
