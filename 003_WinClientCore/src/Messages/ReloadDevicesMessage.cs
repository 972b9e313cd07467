/*
 * Empty marker message; receiving its type is the whole signal, nothing more.
 */
namespace WinClient.Core.Messages;

public class ReloadDevicesMessage
{
}
