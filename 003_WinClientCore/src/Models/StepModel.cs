/*
 * Observable state of one numbered step, with enabled, completed and failed flags that each raise
 * change notifications.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace WinClient.Core.Models;

public partial class StepModel: ObservableObject
{
    [ObservableProperty] private int number;
    [ObservableProperty] private bool enabled;
    
    [ObservableProperty] private bool completed;
    [ObservableProperty] private bool failed;
}
