/*
 * Gives components access to the application's windows and its shutdown state. It has typed
 * properties for each window, readiness checks and lookup by window type, and enumeration of all
 * windows. It can also find a window from its app window id and request an asynchronous shutdown.
 */
using Microsoft.UI;
using Microsoft.UI.Xaml;
using WinClient.Core.Contracts;
using WinClient.Presentation.Windows;

namespace WinClient.Presentation;

public interface IAppResolver
{
  EulaWindow EulaWindow { get; }

  MainWindow MainWindow { get; }

  SettingsWindow SettingsWindow { get; }

  ReceivePresentationWindow ReceivePresentationWindow { get; }

  SendPresentationOverlayWindow SendPresentationOverlayWindow { get; }

  SendPresentationControlsWindow SendPresentationControlsWindow { get; }

  ConferencePreviewWindow ConferencePreviewWindow { get; }

  DialogWindow DialogWindow { get; }

  bool ShuttingDown { get; }

  bool IsWindowReady<T>() where T : IBaseWindow;

  IBaseWindow GetWindow<T>() where T : IBaseWindow;

  IEnumerable<IBaseWindow> EnumerateWindows();

  Task RequestShutdownAsync();

  Window GetWindowByAppWindowId(WindowId windowId);
}
