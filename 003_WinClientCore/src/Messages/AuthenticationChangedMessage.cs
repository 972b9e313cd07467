/*
 * Carries whether authentication is now on, as one read-only flag.
 */
namespace WinClient.Core.Messages;

public class AuthenticationChangedMessage(bool authenticated)
{
    public bool Authenticated { get; } = authenticated;
}
