/*
 * Parameterless handler signature raised when a capture is released.
 */
namespace WinClient.Presentation.Utilities.Graphics;

public delegate void CaptureReleasedEventHandler();
