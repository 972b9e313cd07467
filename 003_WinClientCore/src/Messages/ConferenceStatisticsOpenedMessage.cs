/*
 * Empty marker message whose type alone signals that conference statistics opened.
 */
namespace WinClient.Core.Messages;

public class ConferenceStatisticsOpenedMessage;
