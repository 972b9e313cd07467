/*
 * Declares toast messages in three severities, shown within a Frame.
 */
using Microsoft.UI.Xaml.Controls;

namespace WinClient.Presentation.Services.Contracts;

public interface IToastService
{
    Frame Frame { get; set; }

    Task DisplaySuccessMessageAsync(string message);
    Task DisplayInfoMessageAsync(string message);
    Task DisplayErrorMessageAsync(string message);
}
