/*
 * Recursively detaches a visual tree from its data before teardown. Each FrameworkElement loses
 * its DataContext and attached behaviors, and items controls, items repeaters and tab views also
 * lose their item sources. The walk then descends depth-first into every visual child.
 */
using CommunityToolkit.WinUI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.Xaml.Interactivity;

namespace WinClient.Presentation.Utilities.Extensions;

public static class DependencyObjectExtensions
{
    public static void CleanupVisualTree(this DependencyObject root)
    {
        if (root is FrameworkElement element)
        {
            element.DataContext = null;  // Breaks binding (if bound with {Binding ...})
            Interaction.GetBehaviors(element).Clear(); // Removes blend's property binding triggers (if bound with {...})

            // Dispose any items sources
            switch (element)
            {
                case ItemsControl itemsControl:
                    itemsControl.ItemsSource = null;
                    // ClearValue after the null assignment also drops the local value, so the
                    // property falls back to its default rather than holding an explicit null.
                    itemsControl.ClearValue(ItemsControl.ItemsSourceProperty);
                    break;
                case ItemsRepeater itemsRepeater:
                    itemsRepeater.ItemsSource = null;
                    itemsRepeater.ClearValue(ItemsRepeater.ItemsSourceProperty);
                    break;
                case TabView tabView:
                    tabView.TabItemsSource = null;
                    tabView.ClearValue(TabView.TabItemsSourceProperty);
                    break;
                default:
                    break;
            }
        }

        // Children are visited even when root is not a FrameworkElement, so non-framework nodes do
        // not cut the recursion short.
        var childCount = VisualTreeHelper.GetChildrenCount(root);
        for (var i = 0; i < childCount; i++)
        {
            CleanupVisualTree(VisualTreeHelper.GetChild(root, i));
        }
    }
}
