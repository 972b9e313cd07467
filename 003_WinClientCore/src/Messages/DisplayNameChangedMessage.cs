/*
 * Carries the new display name as a read-only string set at construction.
 */
namespace WinClient.Core.Messages;

public class DisplayNameChangedMessage(string name)
{
    public string Name { get; } = name;
}
