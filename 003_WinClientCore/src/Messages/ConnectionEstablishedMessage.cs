/*
 * Empty marker message whose type alone signals an established connection.
 */
namespace WinClient.Core.Messages;

public class ConnectionEstablishedMessage;
