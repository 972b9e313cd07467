/*
 * Generic observable pair of sent and received values, each raising a notification when it
 * changes.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace WinClient.Core.Models;

public partial class TransferModel<T> : ObservableObject
{
    [ObservableProperty] private T sent;
    [ObservableProperty] private T received;
}
