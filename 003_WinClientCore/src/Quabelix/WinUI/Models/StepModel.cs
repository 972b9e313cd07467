/*
 * Observable state for one numbered step; the toolkit's source generator turns each field into a
 * notifying property, such as Number.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace Quabelix.WinUI.Models
{
    public partial class StepModel : ObservableObject
    {
        [ObservableProperty]
        private int number;
        [ObservableProperty]
        private bool enabled;
        [ObservableProperty]
        private bool completed;
        [ObservableProperty]
        private bool failed;
    }
}
