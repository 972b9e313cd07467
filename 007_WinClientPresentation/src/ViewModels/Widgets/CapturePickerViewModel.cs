/*
 * Backs a picker where the user chooses a monitor or a window to share. Setting SharingOption
 * empties both Displays and Windows, then refills the one that matches the option from the
 * enumeration helpers. Selecting a monitor or window copies the current CaptureSound value onto
 * it. The snapshot commands build a capture item through the display service and render a preview
 * into the image control passed in. StartShare raises CaptureItemPicked, preferring the monitor
 * over the window, and OnConferenceChanged clears every choice.
 */
#region Using Directives

using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using Quabelix.PulseSharp.Internal.Extensions;

using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Graphics;
using WinClient.Presentation.Utilities.Helpers;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;

#endregion

#region Referenced Types

using ILoggerFactory = Quabelix.Logging.ILoggerFactory;

#endregion

namespace WinClient.Presentation.ViewModels.Widgets;

public partial class CapturePickerViewModel : BaseViewModel
{
  #region Private Fields

  private readonly IAppResolver appResolver;
  private readonly IMainToastService toastService;
  private readonly IDisplayService displayService;

  /// <summary>
  /// CanStartShare reads all three of these fields, so each change re-queries StartShareCommand and
  /// enables or disables its button.
  /// </summary>
  [ObservableProperty]
  [NotifyCanExecuteChangedFor(nameof(StartShareCommand))]
  private SharingOption sharingOption;

  [ObservableProperty]
  [NotifyCanExecuteChangedFor(nameof(StartShareCommand))]
  private MonitorDto selectedMonitor;

  [ObservableProperty]
  [NotifyCanExecuteChangedFor(nameof(StartShareCommand))]
  private WindowDto selectedWindow;

  /// <summary>
  /// Read only in the selection handlers, where it is copied onto the item that has just been
  /// selected.
  /// </summary>
  [ObservableProperty]
  private bool captureSound;

  /// <summary>
  /// Follows the conference's camera mute.
  /// </summary>
  [ObservableProperty]
  private bool conferenceCameraMuted;

  #endregion

  #region Constructor

  public CapturePickerViewModel(IMainToastService toastService,
    IDisplayService displayService,
    IAppResolver appResolver,
    ILoggerFactory loggerFactory)
    : base(loggerFactory)
  {
    this.toastService = toastService;
    this.displayService = displayService;
    this.appResolver = appResolver;
  }

  #endregion

  #region Public Events

#nullable disable
  public event EventHandler<DisplayDto> CaptureItemPicked;
#nullable enable

  #endregion

  #region Public Properties

  /// <summary>
  /// The monitor wins when both are set, the same order StartShare uses. The result is null when
  /// neither is set, even though the type is not nullable.
  /// </summary>
  public DisplayDto SelectedDisplay
  {
    get => SelectedMonitor ?? (DisplayDto)SelectedWindow;
  }

  public ObservableCollection<MonitorDto> Displays { get; } = [];
  public ObservableCollection<WindowDto> Windows { get; } = [];

  #endregion

  #region Relay Commands

  [RelayCommand]
  [InterceptCommand]
  private void SwitchSharingOption(object param)
  {
    // The parsed value goes through the generated setter. That runs OnSharingOptionChanged, which
    // repopulates the lists.
    SharingOption = EnumExtensions.ParseEnum<SharingOption>(param);
  }

  /// <summary>
  /// Concurrent runs are allowed, so previews for several monitors can be captured at once. Each
  /// run writes only to its own parameter's image.
  /// </summary>
  [RelayCommand(AllowConcurrentExecutions = true)]
  [InterceptCommand]
  private async Task ShotMonitorAsync(MonitorInfoModel param)
  {
    try
    {
      await Task.Delay(100);

      using DisplayCaptureShot snapShot = new(
        appResolver.MainWindow.Compositor);

      // When no capture item can be created, the failure is logged and the image is left
      // untouched.
      if (displayService.CreateItemForMonitor(param.MonitorInfo.Handle) is not
        global::Windows.Graphics.Capture.GraphicsCaptureItem item)
      {
        Logger.LogApplication(
          "Unable to capture snapshot for monitor \"{0}\"",
          param.MonitorInfo.Name);
        return;
      }

      // The captured bitmap is converted to a SoftwareBitmap because SoftwareBitmapSource accepts
      // only that type. Both buffers are disposed when the method ends, after SetBitmapAsync has
      // finished.
      using var bitmap = await snapShot.TakeCaptureAsync(item);
      using var buffer = bitmap.ToSoftwareBitmap();
      var source = new Microsoft.UI.Xaml.Media.Imaging.SoftwareBitmapSource();
      await source.SetBitmapAsync(buffer);
      ((Microsoft.UI.Xaml.Controls.Image)param.MonitorSurface).Source = source;

      Logger.LogApplication(
        "Snapshot captured for monitor \"{0}\"",
        param.MonitorInfo.Name);
    }
    catch (Exception reason)
    {
      // Any failure, including a failed cast of the surface to Image, only reaches debug output.
      // The command never rethrows, so the preview simply stays empty.
      Debug.WriteLine(reason);
    }
  }

  [RelayCommand(AllowConcurrentExecutions = true)]
  [InterceptCommand]
  private async Task ShotWindowAsync(WindowInfoModel param)
  {
    try
    {
      // process icon
      if (param.WindowInfo.Icon is { } icon)
      {
        // The icon preview is independent of the window capture. A missing icon is logged, and the
        // window snapshot still proceeds.
        using var image = icon.ToBitmap();
        using var iconBuffer = await image.ToSoftwareBitmapAsync();
        var iconSource = new Microsoft.UI.Xaml.Media.Imaging.SoftwareBitmapSource();
        await iconSource.SetBitmapAsync(iconBuffer);
        ((Microsoft.UI.Xaml.Controls.Image)param.WindowIcon).Source = iconSource;

        Logger.LogApplication(
          "Snapshot captured for icon of window \"{0}\"",
          param.WindowInfo.Title);
      }
      else
      {
        Logger.LogApplication(
          "Unable to capture snapshot for icon of window \"{0}\"",
          param.WindowInfo.Title);
      }

      using DisplayCaptureShot snapShot = new(
        appResolver.MainWindow.Compositor);

      // The same rule applies as for monitors: without a capture item, the window preview is
      // skipped after logging.
      if (displayService.CreateItemForWindow(param.WindowInfo.Handle) is not
        global::Windows.Graphics.Capture.GraphicsCaptureItem item)
      {
        Logger.LogApplication(
          "Unable to capture snapshot for window \"{0}\"",
          param.WindowInfo.Title);
        return;
      }

      using var bitmap = await snapShot.TakeCaptureAsync(item);
      using var buffer = bitmap.ToSoftwareBitmap();
      var source = new Microsoft.UI.Xaml.Media.Imaging.SoftwareBitmapSource();
      await source.SetBitmapAsync(buffer);
      ((Microsoft.UI.Xaml.Controls.Image)param.WindowSurface).Source = source;

      Logger.LogApplication(
        "Snapshot captured for window \"{0}\"",
        param.WindowInfo.Title);
    }
    catch (Exception reason)
    {
      Debug.WriteLine(reason);
    }
  }

  [RelayCommand(CanExecute = nameof(CanStartShare))]
  [InterceptCommand]
  private void StartShare()
  {
    // Only one item is reported. If a monitor and a window are both set, the window is ignored.
    if (SelectedMonitor is { } monitor)
    {
      CaptureItemPicked?.Invoke(this, monitor);
    }
    else if (SelectedWindow is { } window)
    {
      CaptureItemPicked?.Invoke(this, window);
    }
    else
    {
      // The toast task is discarded, so StartShare returns without waiting for the message to
      // appear.
      _ = toastService.DisplayInfoMessageAsync(
        ResourceExtensions.GetLocalized("SouceNotAvailable_WindowTitle"));
    }
  }

  #endregion

  #region Public Methods

  /// <summary>
  /// A new meeting starts with nothing picked.
  /// </summary>
  public void OnConferenceChanged(ConferenceDto? conference)
  {
    // Setting None runs OnSharingOptionChanged, which empties both lists. Nulling both selections
    // makes CanStartShare return false.
    SharingOption = SharingOption.None;
    SelectedMonitor = null!;
    SelectedWindow = null!;
  }

  public void OnCameraMutedChanged(bool cameraMuted)
  {
    ConferenceCameraMuted = cameraMuted;
  }

  #endregion

  #region Private Methods

  private bool CanStartShare()
  {
    // For example, Window with only SelectedWindow set gives true. None gives false whatever is
    // selected, and Display with nothing selected gives false.
    return SharingOption != SharingOption.None &&
      (SelectedMonitor != null || SelectedWindow != null);
  }

  #endregion

  #region Property Event Handlers

  [SuppressMessage("ReSharper", "NotAccessedPositionalProperty.Local")]
  partial void OnSharingOptionChanged(SharingOption value)
  {
    // Both lists are cleared first, so a switch from Display to Window leaves no stale monitors
    // behind. Any option other than Display or Window leaves both lists empty.
    Displays.Clear();
    Windows.Clear();

    switch (SharingOption)
    {
      case SharingOption.Display:
        {
          // The monitor list is re-read on every switch, so monitors connected since the last
          // switch appear.
          var screens = DisplayEnumerationHelper.GetMonitors();
          Displays.AddRange(screens);
          break;
        }

      case SharingOption.Window:
        // Exclude windows from our own application
        var windows = WindowEnumerationHelper.GetWindows()
          .Where(w => w.ProcessId != Environment.ProcessId)
          .ToList();
        Windows.AddRange(windows);
        break;

      default:
        break;
    }
  }

  [SuppressMessage("ReSharper", "NotAccessedPositionalProperty.Local")]
  partial void OnSelectedMonitorChanged(MonitorDto value)
  {
    // The handler reads the property rather than value. The check skips the null assignment made
    // when the picker resets.
    if (SelectedMonitor is { } monitor)
    {
      monitor.SoundCaptured = CaptureSound;
    }
  }

  [SuppressMessage("ReSharper", "NotAccessedPositionalProperty.Local")]
  partial void OnSelectedWindowChanged(WindowDto value)
  {
    if (SelectedWindow is { } window)
    {
      // The flag is copied once, at the moment of selection, onto the window object itself.
      window.SoundCaptured = CaptureSound;
    }
  }

  #endregion
}
