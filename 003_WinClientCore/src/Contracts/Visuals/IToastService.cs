/*
 * Toast messages in success, info and error variants. Init takes the frame that hosts them, and
 * each message has a persist flag that defaults to false.
 */
using System.Threading.Tasks;

namespace WinClient.Core.Contracts.Visuals;

public interface IToastService
{
    /// <summary>
    /// Initialize toast overlay.
    /// </summary>
    void Init(object frame);

    Task DisplaySuccessMessageAsync(string message, bool persist = false);

    Task DisplayInfoMessageAsync(string message, bool persist = false);

    Task DisplayErrorMessageAsync(string message, bool persist = false);
}
