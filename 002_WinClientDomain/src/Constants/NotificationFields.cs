/*
 * String field names used as keys in notifications, each equal to its constant's name.
 */
namespace WinClient.Domain.Constants;

public static class NotificationFields
{
    public const string ScenarioId = "ScenarioId";

    public const string Action = "Action";

    public const string ToastClick = "ToastClick";

    public const string CallInfo = "CallInfo";
}
