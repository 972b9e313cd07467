/*
 * Shows a list of SelectOptionDto values as checkable items in a MenuFlyout taken from the control
 * template, with at most one item checked to mirror SelectedItem. Items are built when the
 * template is applied, rebuilt when ItemsSource is replaced, and patched when an observable source
 * raises CollectionChanged. Clicking an item runs its command, which sets SelectedItem and
 * rechecks every item. Items and the selection are matched by Text throughout.
 */
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Presentation.Components.Enums;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using System.Collections.Specialized;

namespace WinClient.Presentation.Components;

[TemplatePart(Name = MenuFlyoutPartName, Type = typeof(MenuFlyout))]
public sealed partial class IconDropDown : Control
{
    /// <summary>
    /// The template must supply a MenuFlyout under this name, or OnApplyTemplate throws.
    /// </summary>
    private const string MenuFlyoutPartName = "PART_IconDropDownMenuFlyout";

    public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
        nameof(SelectedItem),
        typeof(SelectOptionDto),
        typeof(IconDropDown), new PropertyMetadata(
            defaultValue: null,
            propertyChangedCallback: OnSelectedItemChanged));

    public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
        nameof(ItemsSource),
        typeof(IEnumerable<SelectOptionDto>),
        typeof(IconDropDown), new PropertyMetadata(
            defaultValue: null,
            propertyChangedCallback: OnItemsSourceChanged));

    public static readonly DependencyProperty IconTypeProperty = DependencyProperty.Register(
        nameof(IconType),
        typeof(IconType),
        typeof(IconDropDown),
        new PropertyMetadata(defaultValue: IconType.Home));

    public static readonly DependencyProperty IconSizeProperty = DependencyProperty.Register(
        nameof(IconSize),
        typeof(IconSize),
        typeof(IconDropDown),
        new PropertyMetadata(defaultValue: IconSize.Unspecified));

    /// <summary>
    /// Null until OnApplyTemplate runs; the helpers that dereference it with ! are only reached
    /// after that null check or after the assignment.
    /// </summary>
    private MenuFlyout? menuFlyout;

    public IconDropDown()
    {
        DefaultStyleKey = typeof(IconDropDown);
    }

    public SelectOptionDto? SelectedItem
    {
        get => (SelectOptionDto?)GetValue(SelectedItemProperty);
        set => SetValue(SelectedItemProperty, value);
    }

    public IEnumerable<SelectOptionDto>? ItemsSource
    {
        get => (IEnumerable<SelectOptionDto>?)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    public IconType IconType
    {
        get => (IconType)GetValue(IconTypeProperty);
        set => SetValue(IconTypeProperty, value);
    }

    public IconSize IconSize
    {
        get => (IconSize)GetValue(IconSizeProperty);
        set => SetValue(IconSizeProperty, value);
    }

    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        menuFlyout = GetTemplateChild(MenuFlyoutPartName) as MenuFlyout;

        TemplateElementMissingException.ThrowIfNull(menuFlyout, MenuFlyoutPartName, "this.menuFlyout");

        // A null ItemsSource gives an empty menu rather than an error.
        AddMenuItems(ItemsSource ?? new List<SelectOptionDto>());
        ResetMenuItemsSelection();
    }

    private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var dropDown = (IconDropDown)d;

        // Subscribing to the new collection and dropping the old one means only the current source
        // drives updates.
        if (e.NewValue is INotifyCollectionChanged newCollection)
        {
            newCollection.CollectionChanged += dropDown.OnCollectionChanged;
        }

        if (e.OldValue is INotifyCollectionChanged oldCollection)
        {
            oldCollection.CollectionChanged -= dropDown.OnCollectionChanged;
        }

        // Swapping the source rebuilds the whole menu. Before the template exists nothing is
        // built, and OnApplyTemplate builds the items later.
        if (dropDown.menuFlyout is not null)
        {
            dropDown.RemoveMenuItems();
            dropDown.AddMenuItems(dropDown.ItemsSource ?? new List<SelectOptionDto>());
        }
    }

    private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var dropDown = (IconDropDown)d;

        dropDown.ResetMenuItemsSelection();
    }

    /// <summary>
    /// Items are matched by Text, not by reference, so two options with the same Text make
    /// RemoveMenuItem throw.
    /// </summary>
    private void OnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // Before the template is applied there is no flyout; OnApplyTemplate builds the items then.
        if (menuFlyout is null)
        {
            return;
        }

        // A Reset carries no old or new items, so clearing the menu is all it does; items still in
        // the collection are not added back.
        if (e.Action == NotifyCollectionChangedAction.Reset)
        {
            RemoveMenuItems();
        }

        // Old items are handled before new ones, so a Replace or Move removes the entry and
        // appends the new one at the end of the menu.
        foreach (SelectOptionDto oldItem in e.OldItems ?? new List<SelectOptionDto>())
        {
            RemoveMenuItem(oldItem);
        }

        foreach (SelectOptionDto newItem in e.NewItems ?? new List<SelectOptionDto>())
        {
            AddMenuItem(newItem);
        }
    }

    private void AddMenuItems(IEnumerable<SelectOptionDto> items)
    {
        foreach (var item in items)
        {
            AddMenuItem(item);
        }
    }

    private void AddMenuItem(SelectOptionDto item)
    {
        // Each item gets its own command bound to its DTO, and it starts checked when its Text
        // equals the selected item's Text.
        var menuItem = new ToggleMenuFlyoutItem
        {
            Text = item.Text,
            Command = new RelayCommand<SelectOptionDto>(SelectMenuItem),
            CommandParameter = item,
            IsChecked = item.Text == SelectedItem?.Text,
            Style = Application.Current.Resources["ToggleMenuFlyoutItemStyle"] as Style,
            DataContext = item
        };

        menuFlyout!.Items.Add(menuItem);
    }

    private void RemoveMenuItems()
    {
        menuFlyout!.Items.Clear();
    }

    private void RemoveMenuItem(SelectOptionDto item)
    {
        var menuItem = menuFlyout!.Items
            .OfType<ToggleMenuFlyoutItem>()
            .Single(i => i.Text == item.Text);

        menuFlyout!.Items.Remove(menuItem);
    }

    private void SelectMenuItem(SelectOptionDto? parameter)
    {
        SelectedItem = parameter;
        // This recheck is needed besides the change callback. Picking the item that is already
        // selected leaves SelectedItem unchanged, so no callback fires, yet the click has toggled
        // that item off; this call turns it back on.
        ResetMenuItemsSelection();
    }

    private void ResetMenuItemsSelection()
    {
        // With no flyout yet, or an empty one, there is nothing to check.
        if (menuFlyout?.Items?.Any() ?? false)
        {
            // At most one item is checked and all the others are cleared, so the menu behaves as a
            // single-choice list; a null SelectedItem, or one not in the menu, clears them all.
            var selectedMenuItem = menuFlyout.Items
                .Cast<ToggleMenuFlyoutItem>()
                .FirstOrDefault(i => i.Text == SelectedItem?.Text);
            if (selectedMenuItem is not null)
            {
                selectedMenuItem.IsChecked = true;
            }

            // For items A, B and C with SelectedItem B, B is checked and A and C are cleared. The
            // Cast calls assume every flyout item is a ToggleMenuFlyoutItem, which is what
            // AddMenuItem creates.
            foreach (var menuItem in menuFlyout.Items.Cast<ToggleMenuFlyoutItem>().Where(i => i.Text != SelectedItem?.Text))
            {
                menuItem.IsChecked = false;
            }
        }
    }
}
