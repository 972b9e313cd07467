/*
 * Carries a dialog answer as one read-only Confirmed flag.
 */
namespace WinClient.Core.Messages;

public class DialogResponseMessage(bool confirmed)
{
    public bool Confirmed { get; } = confirmed;
}
