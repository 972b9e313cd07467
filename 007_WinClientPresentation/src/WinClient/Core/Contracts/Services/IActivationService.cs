/*
 * Declares app activation and activation, or deactivation, of a specific BaseWindow type.
 */
using WinClient.Presentation.Windows.Base;

namespace WinClient.Core.Contracts.Services;

public interface IActivationService
{
    Task InitiateAsync(object activationArgs);
    Task ActivateAsync(object activationArgs);
    Task ActivateAsync<T>(object activationArgs) where T : BaseWindow;
    /// <summary>
    /// When hide is true, the window is requested to be hidden.
    /// </summary>
    void Deactivate<T>(bool hide = false) where T : BaseWindow;
}
