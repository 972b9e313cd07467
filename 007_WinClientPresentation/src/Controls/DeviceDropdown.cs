/*
 * Shows a menu with one checkable entry per DeviceModel in ItemsSource and reports picks through
 * SelectedItem and PickCommand. The entries live in a MenuFlyout from the template and are built
 * only once that part is found. OnApplyTemplate, Loaded and a new ItemsSource each rebuild the
 * whole list, while change notifications from an observable source add or remove single entries,
 * matched by the device Uid kept in each entry's Tag. Control picks the IconType for the template.
 */
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using WinClient.Core.Exceptions;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Presentation.Components.Enums;

namespace WinClient.Presentation.Controls;

/// <summary>
/// The template must contain a MenuFlyout with this name, since the menu operations rely on it.
/// </summary>
[TemplatePart(Name = MenuFlyoutPartName, Type = typeof(MenuFlyout))]
public sealed class DeviceDropdown : Control
{
    private const string MenuFlyoutPartName = "PART_DeviceDropdownMenuFlyout";

    /// <summary>
    /// Null until OnApplyTemplate finds the part. The helpers that dereference it with ! are
    /// reached only after a null check, or from a menu entry, which exists only once the flyout
    /// does.
    /// </summary>
    private MenuFlyout? menuFlyout;
    /// <summary>
    /// The observable ItemsSource this control is subscribed to, kept so the handler can be
    /// detached when the source changes or the control unloads. It stays null for a source without
    /// change notifications.
    /// </summary>
    private INotifyCollectionChanged? deviceCollection;

    public DeviceDropdown()
    {
        DefaultStyleKey = typeof(DeviceDropdown);

        Loaded += DeviceDropdown_Loaded;
        Unloaded += DeviceDropdown_Unloaded;
    }

    private void DeviceDropdown_Loaded(object sender, RoutedEventArgs e)
    {
        // Unloaded detaches itself, so a reload re-adds it. Removing first keeps a single
        // subscription when Loaded runs without an Unloaded before it, and the collection handler
        // below follows the same pattern.
        Unloaded -= DeviceDropdown_Unloaded;
        Unloaded += DeviceDropdown_Unloaded;

        if (deviceCollection is not null)
        {
            deviceCollection.CollectionChanged -= OnDeviceCollectionChanged;
            deviceCollection.CollectionChanged += OnDeviceCollectionChanged;
        }

        // Changes made while unloaded were not tracked, so the menu is rebuilt from the current
        // source; a null ItemsSource yields an empty menu.
        RebuildMenuItems();
    }

    private void RebuildMenuItems()
    {
        if (menuFlyout is null)
        {
            return;
        }

        RemoveMenuItems();
        foreach (var device in ItemsSource ?? Enumerable.Empty<DeviceModel>())
        {
            AddMenuItem(device);
        }
    }

    private void DeviceDropdown_Unloaded(object sender, RoutedEventArgs e)
    {
        if (deviceCollection is not null)
        {
            deviceCollection.CollectionChanged -= OnDeviceCollectionChanged;
        }

        Unloaded -= DeviceDropdown_Unloaded;
    }

    /// <summary>
    /// A Reset clears the menu first; the old and new items are then applied in that order, and a
    /// missing list counts as empty.
    /// </summary>
    private void OnDeviceCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // Before the template is applied, OnApplyTemplate builds the whole menu.
        if (menuFlyout is null)
        {
            return;
        }

        if (e.Action == NotifyCollectionChangedAction.Reset)
        {
            RemoveMenuItems();
        }

        // A Replace supplies both lists, so its old entry is removed before the new one is added.
        // RemoveMenuItem throws if the menu holds no entry, or more than one, with the removed
        // device's Uid. An item that is not a DeviceModel makes the foreach cast throw.
        foreach (DeviceModel oldItem in e.OldItems ?? new List<DeviceModel>())
        {
            RemoveMenuItem(oldItem);
        }

        foreach (DeviceModel newItem in e.NewItems ?? new List<DeviceModel>())
        {
            AddMenuItem(newItem);
        }
    }

    /// <summary>
    /// The default BackgroundBlur raises no callback, so IconType keeps its default Home until
    /// Control is set. Camera, Microphone and Speaker are the only values ChangeIconSource accepts.
    /// </summary>
    public static readonly DependencyProperty ControlProperty =
        DependencyProperty.Register(nameof(Control),
            typeof(MediaControl),
            typeof(DeviceDropdown),
            new PropertyMetadata(MediaControl.BackgroundBlur, new PropertyChangedCallback(OnControlChanged)));

    public static readonly DependencyProperty IconTypeProperty =
        DependencyProperty.Register(nameof(IconType),
            typeof(IconType),
            typeof(DeviceDropdown),
            new PropertyMetadata(IconType.Home));

    public static readonly DependencyProperty SelectedItemProperty =
        DependencyProperty.Register(nameof(SelectedItem),
            typeof(DeviceModel),
            typeof(DeviceDropdown),
            new PropertyMetadata(null, new PropertyChangedCallback(OnSelectedItemChanged)));

    public static readonly DependencyProperty FaultedProperty =
        DependencyProperty.Register(nameof(Faulted),
            typeof(bool),
            typeof(DeviceDropdown),
            new PropertyMetadata(false));

    public static readonly DependencyProperty ItemsSourceProperty =
        DependencyProperty.Register(nameof(ItemsSource),
            typeof(IEnumerable<DeviceModel>),
            typeof(DeviceDropdown),
            new PropertyMetadata(null, new PropertyChangedCallback(OnItemsSourceChanged)));

    /// <summary>
    /// Executed after a pick, with the newly selected device as parameter; a null command is
    /// skipped.
    /// </summary>
    public static readonly DependencyProperty PickCommandProperty =
        DependencyProperty.Register(nameof(PickCommand),
            typeof(System.Windows.Input.ICommand),
            typeof(DeviceDropdown),
            new PropertyMetadata(null));

    public MediaControl Control
    {
        get => (MediaControl)GetValue(ControlProperty);
        set => SetValue(ControlProperty, value);
    }

    public IconType IconType
    {
        get => (IconType)GetValue(IconTypeProperty);
        private set => SetValue(IconTypeProperty, value);
    }

    public DeviceModel? SelectedItem
    {
        get => (DeviceModel)GetValue(SelectedItemProperty);
        set => SetValue(SelectedItemProperty, value);
    }

    public bool Faulted
    {
        get => (bool)GetValue(FaultedProperty);
        set => SetValue(FaultedProperty, value);
    }

    public IEnumerable<DeviceModel> ItemsSource
    {
        get => (IEnumerable<DeviceModel>)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    public System.Windows.Input.ICommand PickCommand
    {
        get => (System.Windows.Input.ICommand)GetValue(PickCommandProperty);
        set => SetValue(PickCommandProperty, value);
    }

    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        menuFlyout = GetTemplateChild(MenuFlyoutPartName) as MenuFlyout;
        // Throws when the template lacks the flyout, so a template without it cannot be applied.
        // The rebuild below then picks up an ItemsSource and SelectedItem set before the template
        // existed.
        TemplateElementMissingException.ThrowIfNull(menuFlyout, MenuFlyoutPartName, $"this.{nameof(menuFlyout)}");
        RebuildMenuItems();
    }

    [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Needed for callback method")]
    private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var dropdown = (DeviceDropdown)d;

        // remove handler from old collection
        if (dropdown.deviceCollection is not null)
        {
            dropdown.deviceCollection.CollectionChanged -= dropdown.OnDeviceCollectionChanged;
            dropdown.deviceCollection = null;
        }

        // The ItemsSource getter already returns e.NewValue here, so the menu reflects the new
        // source. Before the template exists this does nothing.
        dropdown.RebuildMenuItems();

        // A source that does not raise change notifications is shown as it is, but later changes
        // to it are not tracked.
        if (e.NewValue is not INotifyCollectionChanged collection)
        {
            return;
        }

        collection.CollectionChanged += dropdown.OnDeviceCollectionChanged;
        dropdown.deviceCollection = collection;
    }

    [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Needed for callback method")]
    private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var dropdown = (DeviceDropdown)d;
        // A null new value is passed on too, and ResetMenuItemsSelection then unchecks every
        // entry.
        dropdown.SelectMenuItem(e.NewValue);
    }

    [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Needed for callback method")]
    private static void OnControlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var dropdown = (DeviceDropdown)d;
        dropdown.ChangeIconSource();
    }

    private void AddMenuItem(DeviceModel device)
    {
        // Each entry is sized to the control's current ActualWidth, and entries created earlier
        // keep their old width. Tag holds the Uid that the lookups unbox as uint, and the command
        // routes a click to PickMenuItem with the device as parameter. IsChecked starts from the
        // current selection. The style is null when the resource is not a Style.
        var menuItem = new ToggleMenuFlyoutItem
        {
            Width = ActualWidth,
            Text = device.Name,
            Tag = device.Uid,
            Command = new RelayCommand<object?>(PickMenuItem!),
            CommandParameter = device,
            IsChecked = device.Uid == SelectedItem?.Uid,
            Style = Application.Current.Resources["ToggleMenuFlyoutItemStyle"] as Style
        };

        menuFlyout!.Items.Add(menuItem);
    }

    private void RemoveMenuItems()
    {
        menuFlyout!.Items.Clear();
    }

    private void RemoveMenuItem(DeviceModel device)
    {
        // Cast assumes every menu item is a ToggleMenuFlyoutItem, which holds because AddMenuItem
        // is the only method that adds items. Single needs exactly one match, so Uids must be
        // unique in the menu.
        var itemToRemove = menuFlyout!.Items
            .Cast<ToggleMenuFlyoutItem>()
            .Single(item => (uint)item.Tag == device.Uid);

        menuFlyout.Items.Remove(itemToRemove);
    }

    private void PickMenuItem(object parameter)
    {
        SelectMenuItem(parameter);
        PickCommand?.Execute(SelectedItem);
    }

    private void SelectMenuItem(object parameter)
    {
        // When the value changes, this setter re-enters through OnSelectedItemChanged. That inner
        // call sets the same value and so stops there, which means the check marks are reset twice
        // for one pick.
        SelectedItem = (DeviceModel)parameter;
        ResetMenuItemsSelection();
    }

    /// <summary>
    /// Checks the item matching SelectedItem, if any, and unchecks the rest; does nothing before
    /// the template is applied.
    /// </summary>
    private void ResetMenuItemsSelection()
    {
        if (menuFlyout is null)
        {
            return;
        }

        // Example: with entries whose Uids are 1, 2 and 3 and a SelectedItem with Uid 2, entry 2
        // is checked and entries 1 and 3 are unchecked. With SelectedItem null, comparing against
        // a null Uid fails for each entry, so nothing is checked and all are unchecked.
        var selectedItem = menuFlyout.Items
            .Cast<ToggleMenuFlyoutItem>()
            .FirstOrDefault(item => (uint)item.Tag == SelectedItem?.Uid);

        if (selectedItem is not null)
        {
            selectedItem.IsChecked = true;
        }

        var unselectedItems = menuFlyout.Items
            .Cast<ToggleMenuFlyoutItem>()
            .Where(item => (uint)item.Tag != SelectedItem?.Uid);

        foreach (var unselectedItem in unselectedItems)
        {
            unselectedItem.IsChecked = false;
        }
    }

    private void ChangeIconSource()
    {
        // Any other value throws ArgumentOutOfRangeException, and that includes BackgroundBlur
        // when it is set explicitly after another value.
        IconType = Control switch
        {
            MediaControl.Camera => IconType.VideoOffNo,
            MediaControl.Microphone => IconType.MicrophoneOffNo,
            MediaControl.Speaker => IconType.Speaker,
            _ => throw new ArgumentOutOfRangeException("Device Dropdown Icon cannot be null", nameof(Control))
        };
    }
}
