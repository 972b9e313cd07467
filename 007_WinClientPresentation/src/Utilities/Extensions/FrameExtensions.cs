/*
 * Reflection helpers that read and write the ViewModel member of the page a Frame currently shows,
 * and check what the frame holds.
 */
using System.Reflection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Quabelix.Logging;
using WinClient.Core.Extensions;
using WinClient.Presentation.Views.Pages.Base;

namespace WinClient.Presentation.Utilities.Extensions;

public static class FrameExtensions
{
    /// <summary>
    /// Returns null for a null frame or empty content; otherwise it reads a public instance
    /// ViewModel property declared on the content's own type, giving null if there is none.
    /// </summary>
    public static object? GetPageViewModel(this Frame frame)
    {
        if (frame == null)
        {
            return null;
        }

        var target = frame.Content;
        if (target == null)
        {
            return null;
        }

        return target
            .GetProperty("ViewModel", BindingFlags.Public | BindingFlags.DeclaredOnly | BindingFlags.Instance)
            ?.GetValue(frame.Content, null);
    }

    public static void SetPageViewModel(this Frame frame, object? value)
    {
        var target = frame.Content;
        // Writes through the backing field rather than a setter, so a get-only ViewModel can still
        // be replaced.
        target.GetBackingField("ViewModel")?.SetValue(frame.Content, value);
    }

    public static Type? GetPageViewModelType(this BasePage page)
    {
        return page.GetProperty("ViewModel", BindingFlags.Public | BindingFlags.DeclaredOnly | BindingFlags.Instance)?.PropertyType;
    }

    public static bool IsEmpty(this Frame frame)
    {
        return frame?.Content == null;
    }

    public static bool HasPage<T>(this Frame frame) where T : BasePage
    {
        // The page type must match T exactly.
        return frame?.Content != null && frame.SourcePageType == typeof(T);
    }
}
