/*
 * Empty marker message whose type alone signals that conference settings closed.
 */
namespace WinClient.Core.Messages;

public class ConferenceSettingsClosedMessage;
