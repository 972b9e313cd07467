namespace WinClient.Domain.Enums;

/// <summary>
/// Specifies the chat modes.
/// </summary>
public enum ChatMode
{
    /// <summary>
    /// Chat with all participants.
    /// </summary>
    All,

    /// <summary>
    /// Chat with all participants, with summary of private chat participants.
    /// </summary>
    Summary,

    /// <summary>
    /// Chat with one participant.
    /// </summary>
    One
}
