/*
 * Immutable message carrying one flag telling whether the user is onboarded.
 */
namespace WinClient.Core.Messages;

public class UserOnboardedMessage
{
    public UserOnboardedMessage(bool onboarded) => this.Onboarded = onboarded;

    public bool Onboarded { get; }
}
