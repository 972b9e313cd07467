/*
 * Splash screen bound to a frame through Init, then shown and hidden asynchronously.
 */
namespace WinClient.Core.Contracts.Visuals;

public interface ISplashService
{
    void Init(object frame);

    Task ShowAsync();

    Task HideAsync();
}
