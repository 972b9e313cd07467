/*
 * Collection helpers built around a key-based Except, which keeps items whose key has no match in
 * another sequence. Keyed syncing of plain collections and EF Core sets uses it, and the remaining
 * helpers replace, add or flatten items.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Collections;
using Microsoft.EntityFrameworkCore;

namespace WinClient.Core.Extensions;

public static class CollectionExtensions
{
    public static void AddRange<T>(this ICollection<T> source, IEnumerable<T> items)
    {
        ArgumentNullException.ThrowIfNull(source);
        ArgumentNullException.ThrowIfNull(items);

        foreach (var item in items)
        {
            source.Add(item);
        }
    }

    public static void ForEach<T>(this IEnumerable<T> source, Action<T> callback)
    {
        ArgumentNullException.ThrowIfNull(source);
        ArgumentNullException.ThrowIfNull(callback);

        foreach (var item in source)
        {
            callback(item);
        }
    }

    public static void UpdateCollection<T>(this ICollection<T> source, IEnumerable<T> items)
    {
        ArgumentNullException.ThrowIfNull(source);
        ArgumentNullException.ThrowIfNull(items);

        source.Clear();
        source.AddRange(items);
    }

    public static void UpdateCollection<T, TKey>(this ICollection<T> currentItems, IList<T> newItems, Func<T, TKey> getKey)
    {
        // Items whose key is in both lists stay as the existing instances. For example, current
        // keys {1,2} and new keys {2,3} remove 1 and add 3.
        var itemsToRemove = currentItems.Except(newItems, getKey);
        var itemsToAdd = newItems.Except(currentItems, getKey);

        // ToList materializes each lazy Except before mutating, because enumerating currentItems
        // while changing it would fail.
        itemsToRemove.ToList().ForEach(itemToBeRemoved => currentItems.Remove(itemToBeRemoved));
        itemsToAdd.ToList().ForEach(itemToBeAdded => currentItems.Add(itemToBeAdded));
    }

    public static void UpdateDbCollection<T, TKey>(this DbSet<T> currentItems, IList<T> newItems, Func<T, TKey> getKey)
        where T : class
    {
        // The set is enumerated in memory to compare keys, and Remove and Add only mark entities
        // for the next SaveChanges.
        var itemsToRemove = currentItems.Except(newItems, getKey).ToList();
        var itemsToAdd = newItems.Except(currentItems, getKey).ToList();

        itemsToRemove.ForEach(entityToBeRemoved => currentItems.Remove(entityToBeRemoved));
        itemsToAdd.ForEach(entityToBeAdded => currentItems.Add(entityToBeAdded));
    }

    public static void AddIfNotExists<T, TKey>(this ICollection<T> items, T item, Func<T, TKey> getKey)
    {
        // Compares by key with the default equality comparer, scanning the whole collection on
        // each call.
        if (!items.Any(i => EqualityComparer<TKey>.Default.Equals(getKey(i), getKey(item))))
        {
            items.Add(item);
        }
    }

    /// <summary>
    /// This is a left join by key: DefaultIfEmpty gives a default partner to items whose key
    /// matches nothing in other, and only those items are kept. For example, keys {1,2,3} against
    /// {2} return the items keyed 1 and 3.
    /// </summary>
    public static IEnumerable<T> Except<T, TKey>(
        this IEnumerable<T> items,
        IEnumerable<T> other,
        Func<T, TKey> getKeyFunc)
        => items
            .GroupJoin(other, getKeyFunc, getKeyFunc,
                (item, tempItems) => new { item, tempItems })
            .SelectMany(t => t.tempItems.DefaultIfEmpty(), (t, temp) => new { t, temp })
            .Where(t => t.temp is null || t.temp.Equals(default(T)))
            .Select(t => t.t.item);

    public static string JoinWith(this IEnumerable<string> source, string delimiter)
        => string.Join(delimiter, source);

    public static string JoinWith(this IEnumerable<char> source, string delimiter)
        => string.Join(delimiter, source);

    public static void ReplaceItem<TKey, TElement>(
        this ObservableGroupedCollection<TKey, TElement> source,
        TElement oldItem,
        TElement newItem,
        TKey oldGroupKey,
        TKey newGroupKey,
        bool removeGroupIfEmpty = true)
    {
        var oldGroup = source.FirstGroupByKey(oldGroupKey);
        var oldLocation = oldGroup?.IndexOf(oldItem);

        // The item leaves its old group, which is dropped if it becomes empty and
        // removeGroupIfEmpty is set. It then goes into the group for newGroupKey, ordered by key
        // and by the items' ToString text.
        source.RemoveItem(oldGroupKey, oldItem, removeGroupIfEmpty);
        source.InsertItem(newGroupKey, Comparer<TKey>.Default, newItem,
            Comparer<TElement>.Create((left, right) => Comparer<string>.Default.Compare(left.ToString(), right.ToString())));
    }

    public static void ReplaceItem<TElement>(
        this Collection<TElement> source,
        TElement oldItem,
        TElement newItem)
    {
        var location = source.IndexOf(oldItem);
        if (location >= 0)
        {
            // RemoveAt followed by Insert at the same index keeps the item's position, and a
            // missing oldItem changes nothing.
            source.RemoveAt(location);
            source.Insert(location, newItem);
        }
    }

    public static IEnumerable<TResult> SelectMany<TKey, TElement, TResult>(this ObservableGroupedCollection<TKey, TElement> source, Func<ObservableGroup<TKey, TElement>, IEnumerable<TResult>> selector)
    {
        // Flattens lazily, calling selector for each group only when enumeration reaches it.
        foreach (var element in source)
        {
            foreach (var result in selector(element))
            {
                yield return result;
            }
        }
    }
}
