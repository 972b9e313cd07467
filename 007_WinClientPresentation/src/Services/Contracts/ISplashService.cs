/*
 * Declares a splash screen shown and hidden asynchronously within a Frame.
 */
using Microsoft.UI.Xaml.Controls;

namespace WinClient.Presentation.Services.Contracts;

public interface ISplashService
{
    Frame Frame { get; set; }

    Task ShowAsync();
    Task HideAsync();
}
