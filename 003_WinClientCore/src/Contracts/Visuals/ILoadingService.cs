/*
 * Busy overlay set up with a frame through Init. The busy indicator takes an optional message and
 * a spin flag, and the connection indicator takes a message and an optional dismiss ICommand.
 * StopBusyIndicatorAsync ends the busy indicator.
 */
using System.Threading.Tasks;
using System.Windows.Input;

namespace WinClient.Core.Contracts.Visuals;

public interface ILoadingService
{
    void Init(object frame);

    Task StartBusyIndicatorAsync(string message = null, bool spinning = true);

    Task StartConnectionIndicatorAsync(string message, ICommand dismissCommand = null);

    Task StopBusyIndicatorAsync();
}
