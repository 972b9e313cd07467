/*
 * Navigation menu entry with an observable title and flags for visibility, indication and enabled
 * state. Activate shows this entry and adjusts the other items in the list it is given.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WinClient.Core.Extensions;

namespace WinClient.Core.Models;

public partial class NavigationItemModel : ObservableObject
{
    [ObservableProperty] private string title = null!;
    [ObservableProperty] private bool isVisible;
    [ObservableProperty] private bool isIndicated;
    [ObservableProperty] private bool isEnabled;

    public bool Exclusive { get; set; }
    public Type PageType { get; set; } = null!;
    public IAsyncRelayCommand Command { get; set; } = null!;
    public List<NavigationItemModel>? Relatives { get; set; }

    public void Activate(IEnumerable<NavigationItemModel> allMenuItems)
    {
        IsVisible = true;

        // When Relatives is set, every other item outside that list is hidden and the relatives
        // are shown. When it is null, the other items keep their visibility.
        if (Relatives is not null)
        {
            allMenuItems
                .Where(m => m != this)
                .Except(Relatives)
                .ForEach(m => m.IsVisible = false);

            Relatives.ForEach(m => m.IsVisible = true);
        }

        // Runs whether or not Relatives is set. An exclusive item disables all the others, and a
        // non-exclusive one re-enables them.
        allMenuItems
            .Where(m => m != this)
            .ForEach(m => m.IsEnabled = !Exclusive);
    }
}
