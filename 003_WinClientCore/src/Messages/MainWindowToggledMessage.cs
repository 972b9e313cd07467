/*
 * Empty marker message whose type alone signals the main window toggle.
 */
namespace WinClient.Core.Messages;

public class MainWindowToggledMessage;
