/*
 * Empty marker message whose type alone signals a terminated connection.
 */
namespace WinClient.Core.Messages;

public class ConnectionTerminatedMessage;
