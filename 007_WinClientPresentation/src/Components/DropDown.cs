/*
 * Builds a flyout menu of toggle items and keeps it in step with ItemsSource and SelectedItem.
 * Items are first created in OnApplyTemplate, once the flyout part exists; before that, changes to
 * either property are only stored. Afterwards, replacing ItemsSource rebuilds the whole menu,
 * while edits to an observable source are applied item by item through OnCollectionChanged.
 * Picking an item runs its command, which writes SelectedItem, and each selection change goes
 * through ResetMenuItemsSelection so that at most one item stays checked.
 */
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;

namespace WinClient.Presentation.Components;

/// <summary>
/// Single-choice picker that mirrors ItemsSource into ToggleMenuFlyoutItems and matches items to
/// SelectedItem by Text, so two options with the same Text make RemoveMenuItem and
/// ResetMenuItemsSelection throw.
/// </summary>
[TemplatePart(Name = MenuFlyoutPartName, Type = typeof(MenuFlyout))]
public sealed class DropDown : Control
{
    public static readonly DependencyProperty SelectedItemProperty =
        DependencyProperty.Register(nameof(SelectedItem),
            typeof(SelectOptionDto), typeof(DropDown), new PropertyMetadata(null,
                new PropertyChangedCallback(OnSelectedItemChanged)));

    public static readonly DependencyProperty ItemsSourceProperty =
        DependencyProperty.Register(nameof(ItemsSource),
            typeof(IEnumerable<SelectOptionDto>),
            typeof(DropDown),
            new PropertyMetadata(null, new PropertyChangedCallback(OnItemsSourceChanged)));

    /// <summary>
    /// Name the control template must give its MenuFlyout; OnApplyTemplate looks the part up by
    /// this name.
    /// </summary>
    private const string MenuFlyoutPartName = "PART_DropDownMenuFlyout";

    /// <summary>
    /// Null until OnApplyTemplate runs; the callbacks test it to tell whether menu items can be
    /// built yet.
    /// </summary>
    private MenuFlyout menuFlyout;

    public DropDown()
    {
        DefaultStyleKey = typeof(DropDown);
    }

    public SelectOptionDto SelectedItem
    {
        get => (SelectOptionDto)GetValue(SelectedItemProperty);
        set => SetValue(SelectedItemProperty, value);
    }

    public IEnumerable<SelectOptionDto> ItemsSource
    {
        get => (IEnumerable<SelectOptionDto>)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        menuFlyout = GetTemplateChild(MenuFlyoutPartName) as MenuFlyout;
        TemplateElementMissingException.ThrowIfNull(menuFlyout, MenuFlyoutPartName, "this.menuFlyout");

        // A null ItemsSource yields an empty menu rather than an exception.
        AddMenuItems(ItemsSource ?? new List<SelectOptionDto>());

        // Aligns the checks with SelectedItem as it stands now, since selection changes made
        // before this point could not reach the menu.
        ResetMenuItemsSelection();
    }

    private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var dropDown = (DropDown)d;

        if (e.NewValue is INotifyCollectionChanged newObservableCollection)
        {
            // Only observable sources are tracked; a plain list is read when set or at template
            // apply, and later edits to it never reach the menu.
            newObservableCollection.CollectionChanged += dropDown.OnCollectionChanged;
        }

        // Detaching from the old source keeps its later edits from reaching this menu.
        if (e.OldValue is INotifyCollectionChanged oldObservableCollection)
        {
            oldObservableCollection.CollectionChanged -= dropDown.OnCollectionChanged;
        }

        // Without the flyout nothing is built now; OnApplyTemplate reads the new source later.
        if (dropDown.menuFlyout != null)
        {
            dropDown.RemoveMenuItems();
            // The rebuilt items take their checked state from SelectedItem inside AddMenuItem, so
            // no separate selection pass is needed here.
            dropDown.AddMenuItems(e.NewValue as IEnumerable<SelectOptionDto> ?? new List<SelectOptionDto>());
        }
    }

    private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var dropDown = (DropDown)d;

        dropDown.ResetMenuItemsSelection();
    }

    private void OnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // Before the template is applied, the whole source is read in OnApplyTemplate.
        if (menuFlyout == null)
        {
            return;
        }

        // For a Reset the whole menu is cleared; the loops below then add whatever NewItems
        // carries.
        if (e.Action == NotifyCollectionChangedAction.Reset)
        {
            RemoveMenuItems();
        }

        // Replace events are handled by removing the old items by Text before adding the new ones.
        foreach (var item in e.OldItems ?? new List<SelectOptionDto>())
        {
            RemoveMenuItem((SelectOptionDto)item);
        }

        // New items are appended at the end of the menu whatever index the event reports, so an
        // insert or a Move shows up last.
        foreach (var item in e.NewItems ?? new List<SelectOptionDto>())
        {
            AddMenuItem((SelectOptionDto)item);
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
        // Each item gets its own command bound to SelectMenuItem, with the option itself as
        // parameter and data context, and starts checked when its Text equals SelectedItem's Text,
        // e.g. with a selected Text of "B" the "B" item is checked and "A" is not.
        var menuFlyoutItem = new ToggleMenuFlyoutItem
        {
            Text = item.Text,
            Command = new RelayCommand<SelectOptionDto>(SelectMenuItem),
            CommandParameter = item,
            IsChecked = item.Text == SelectedItem?.Text,
            Style = Application.Current.Resources["ToggleMenuFlyoutItemStyle"] as Style,
            DataContext = item,
        };

        menuFlyout.Items.Add(menuFlyoutItem);
    }

    private void RemoveMenuItems()
    {
        menuFlyout.Items.Clear();
    }

    private void RemoveMenuItem(SelectOptionDto item)
    {
        // Items are matched by Text, not by reference; Single throws when no item, or more than
        // one, has that Text.
        var menuFlyoutItem = menuFlyout.Items.OfType<ToggleMenuFlyoutItem>().Single(i => i.Text == item.Text);

        menuFlyout.Items.Remove(menuFlyoutItem);
    }

    private void SelectMenuItem(SelectOptionDto? parameter)
    {
        SelectedItem = parameter!;

        // Clicking a ToggleMenuFlyoutItem flips its IsChecked; when the already-selected option is
        // clicked again, the same object is set, no change callback fires, and this explicit call
        // checks it again.
        ResetMenuItemsSelection();
    }

    private void ResetMenuItemsSelection()
    {
        // With no template applied yet or an empty menu there is nothing to update.
        if (menuFlyout?.Items?.Any() == true)
        {
            // Cast expects every flyout item to be a ToggleMenuFlyoutItem; SingleOrDefault returns
            // null when no item matches, e.g. a null SelectedItem with no item whose Text is null.
            var menuFlyoutItem = menuFlyout.Items.Cast<ToggleMenuFlyoutItem>().SingleOrDefault(i => i.Text == SelectedItem?.Text);
            if (menuFlyoutItem != null)
            {
                menuFlyoutItem.IsChecked = true;
            }
            // Every item whose Text differs from the selection is unchecked, which clears the
            // check left on the previously selected item.
            var otherItems = menuFlyout.Items.Cast<ToggleMenuFlyoutItem>().Where(i => i.Text != SelectedItem?.Text);
            foreach (var item in otherItems)
            {
                item.IsChecked = false;
            }
        }
    }
}
