namespace WinClient.Core.Contracts;

/// <summary>
/// A system notification kind: builds its toast payload and handles its activation. ScenarioId
/// travels in the payload's arguments so an activation reaches the notification that built it.
/// </summary>
public interface INotification
{
    int ScenarioId { get; }

    string BuildPayload(object argument);

    Task HandleActivationAsync(IDictionary<string, string> arguments);
}
