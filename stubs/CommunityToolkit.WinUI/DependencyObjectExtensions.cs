// Stand-in for CommunityToolkit.WinUI's DependencyObjectExtensions (Windows Community Toolkit), which no
// registry here serves. Walks the visual tree through VisualTreeHelper.
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;

namespace CommunityToolkit.WinUI;

public static class DependencyObjectExtensions
{
    /// <summary>Every descendant of the element, depth first.</summary>
    public static IEnumerable<DependencyObject> FindDescendants(this DependencyObject element)
    {
        var count = VisualTreeHelper.GetChildrenCount(element);
        for (var i = 0; i < count; i++)
        {
            var child = VisualTreeHelper.GetChild(element, i);
            yield return child;

            foreach (var descendant in child.FindDescendants())
            {
                yield return descendant;
            }
        }
    }

    /// <summary>The first descendant of type <typeparamref name="T"/>, depth first, or null.</summary>
    public static T? FindDescendant<T>(this DependencyObject element)
        where T : DependencyObject
        => element.FindDescendants().OfType<T>().FirstOrDefault();

    /// <summary>The first descendant of type <typeparamref name="T"/> that matches the predicate, or null.</summary>
    public static T? FindDescendant<T>(this DependencyObject element, Func<T, bool> predicate)
        where T : DependencyObject
        => element.FindDescendants().OfType<T>().FirstOrDefault(predicate);

    /// <summary>The nearest ancestor of type <typeparamref name="T"/>, or null.</summary>
    public static T? FindAscendant<T>(this DependencyObject element)
        where T : DependencyObject
    {
        for (var parent = VisualTreeHelper.GetParent(element); parent is not null; parent = VisualTreeHelper.GetParent(parent))
        {
            if (parent is T result)
            {
                return result;
            }
        }

        return null;
    }
}
