using Microsoft.UI;
using Microsoft.UI.Input;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using Windows.Graphics;
using Windows.UI;
using Windows.UI.ViewManagement;
using WinClient.Presentation.Windows.Base;

namespace WinClient.Presentation.Utilities.Helpers;

/// <summary>
/// Helps with managing title bar.
/// </summary>
public static class TitleBarHelper
{
    /// <summary>
    /// Updates title bar button colors to reflect changes after the theme changed.
    /// </summary>
    /// <param name="theme">Actual theme of the title bar.</param>
    /// <param name="window">Window containing the title bar.</param>
    public static void UpdateTitleBar(ElementTheme theme, Window window)
    {
        // Custom button colours apply only when app content is drawn into the title bar.
        if (window.ExtendsContentIntoTitleBar == true)
        {
            // If the theme is not specified, derive it from the system background color.
            if (theme == ElementTheme.Default)
            {
                var systemBackground = new UISettings().GetColorValue(UIColorType.Background);
                // Only a pure white system background counts as light; any other colour yields
                // dark.
                theme = systemBackground == Colors.White ? ElementTheme.Light : ElementTheme.Dark;
            }

            // If the theme is still not specified, use the app's theme.
            if (theme == ElementTheme.Default)
            {
                theme = Application.Current.RequestedTheme == ApplicationTheme.Light ? ElementTheme.Light : ElementTheme.Dark;
            }

            window.AppWindow.TitleBar.ButtonForegroundColor = theme == ElementTheme.Dark ? Colors.White : theme == ElementTheme.Light ? Colors.Black : Colors.Transparent;
            window.AppWindow.TitleBar.ButtonHoverForegroundColor = theme == ElementTheme.Dark ? Colors.White : theme == ElementTheme.Light ? Colors.Black : Colors.Transparent;
            // Hover and pressed backgrounds are white or black at alpha 0x33 (51/255, about 20%)
            // and 0x66 (102/255, 40%).
            window.AppWindow.TitleBar.ButtonHoverBackgroundColor = theme == ElementTheme.Dark ? Color.FromArgb(0x33, 255, 255, 255) : theme == ElementTheme.Light ? Color.FromArgb(0x33, 0, 0, 0) : Colors.Transparent;
            window.AppWindow.TitleBar.ButtonPressedBackgroundColor = theme == ElementTheme.Dark ? Color.FromArgb(0x66, 255, 255, 255) : theme == ElementTheme.Light ? Color.FromArgb(0x66, 0, 0, 0) : Colors.Transparent;
            // Transparent so the app's own title bar content shows behind the buttons.
            window.AppWindow.TitleBar.BackgroundColor = Colors.Transparent;
        }
    }

    /// <summary>
    /// Resets title bar buttons color to theme defaults.
    /// </summary>
    /// <param name="window">Window containing the title bar.</param>
    public static void ResetTitleBar(Window window)
    {
        // Null hands each colour back to the system default.
        window.AppWindow.TitleBar.ButtonForegroundColor = null;
        window.AppWindow.TitleBar.ButtonHoverForegroundColor = null;
        window.AppWindow.TitleBar.ButtonHoverBackgroundColor = null;
        window.AppWindow.TitleBar.ButtonPressedBackgroundColor = null;
        window.AppWindow.TitleBar.BackgroundColor = null;
    }

    /// <summary>
    /// Updates title bar button colors to reflect changes after the theme changed.
    /// </summary>
    /// <param name="window">Window containing the title bar.</param>
    public static void ApplyThemeToCaptionButtons(BaseWindow window)
    {
        // ActualTheme is always Light or Dark, so the Default branches in UpdateTitleBar are
        // reached only from other callers.
        if (window.Titlebar is FrameworkElement titleBar)
            UpdateTitleBar(titleBar.ActualTheme, window);
    }

    /// <summary>
    /// Sets the position of the caption buttons to support right-to-left layout.
    /// </summary>
    /// <param name="window">Window containing the title bar.</param>
    /// <param name="titleBar">Element defining the tile bar.</param>
    /// <param name="leftPaddingColumn">Left padding column of the title bar.</param>
    /// <param name="rightPaddingColumn">Right padding column of the title bar.</param>
    /// <param name="interactiveElements">UI elements to be marked as interactive.</param>
    public static void SetInteractiveRegions(this Window window, Grid titleBar, ColumnDefinition leftPaddingColumn, ColumnDefinition rightPaddingColumn, params FrameworkElement[] interactiveElements)
    {
        if (window.ExtendsContentIntoTitleBar == true)
        {
            // Insets arrive in physical pixels, but XAML widths are in effective pixels. For
            // example, a right inset of 276 at scale 1.5 gives a column 184 wide.
            var scaleAdjustment = titleBar.XamlRoot.RasterizationScale;
            var leftInset = window.AppWindow.TitleBar.LeftInset / scaleAdjustment;
            var rightInset = window.AppWindow.TitleBar.RightInset / scaleAdjustment;

            // A negative inset leaves both padding columns as they were.
            if (leftInset >= 0 && rightInset >= 0)
            {
                leftPaddingColumn.Width = new GridLength(leftInset);
                rightPaddingColumn.Width = new GridLength(rightInset);
            }

            var rectArray = new RectInt32[interactiveElements.Length];
            for (var i = 0; i < interactiveElements.Length; i++)
            {
                // Bounds are relative to the window root in effective pixels, then scaled back to
                // physical pixels and rounded. A width of 40.3 at scale 1.25 becomes 50. Elements
                // not yet laid out give zero-size rectangles.
                var transform = interactiveElements[i].TransformToVisual(null);
                var bounds = transform.TransformBounds(new global::Windows.Foundation.Rect(0, 0, interactiveElements[i].ActualWidth, interactiveElements[i].ActualHeight));
                rectArray[i] = new RectInt32((int)Math.Round(bounds.X * scaleAdjustment), (int)Math.Round(bounds.Y * scaleAdjustment), (int)Math.Round(bounds.Width * scaleAdjustment), (int)Math.Round(bounds.Height * scaleAdjustment));
            }

            var nonClientInputSrc = InputNonClientPointerSource.GetForWindowId(window.AppWindow.Id);
            // Passthrough regions let these elements take clicks instead of dragging the window.
            nonClientInputSrc.SetRegionRects(NonClientRegionKind.Passthrough, rectArray);
        }
    }

    /// <summary>
    /// Unsets the position of the caption buttons.
    /// </summary>
    /// <param name="window">Window containing the title bar.</param>
    public static void UnsetInteractiveRegions(this Window window)
    {
        var nonClientInputSrc = InputNonClientPointerSource.GetForWindowId(window.AppWindow.Id);
        // Clears only when passthrough regions are currently set.
        if (nonClientInputSrc.GetRegionRects(NonClientRegionKind.Passthrough)?.Length > 0)
        {
            nonClientInputSrc.ClearRegionRects(NonClientRegionKind.Passthrough);
        }
    }
}
