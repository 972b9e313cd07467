/*
 * Base for value objects that are compared by content. Subclasses yield their component values in
 * order, and Equals, the == and != operators, and GetHashCode all derive from that sequence. Two
 * objects are equal only when they have the same runtime type and the same values pairwise.
 */
using System.Linq;
using System.Collections.Generic;

namespace WinClient.Domain.ValueObjects.Base;

public abstract class ValueObject
{
    protected abstract IEnumerable<object?> GetAtomicValues();

    public static bool operator ==(ValueObject? left, ValueObject? right)
    {
        // Two nulls are equal, and exactly one null is unequal; otherwise Equals decides.
        if (left is null ^ right is null)
        {
            return false;
        }

        return left is null || left.Equals(right);
    }

    public static bool operator !=(ValueObject? left, ValueObject? right) => !(left == right);

    public override bool Equals(object? obj)
    {
        if (obj == null || obj.GetType() != GetType())
        {
            return false;
        }

        var other = (ValueObject)obj;
        using var thisValues = GetAtomicValues().GetEnumerator();
        using var otherValues = other.GetAtomicValues().GetEnumerator();

        bool thisHasValue;
        bool otherHasValue;
        // The single & runs both MoveNext calls on each pass, so after the loop both flags show
        // whether each sequence has ended; with && a shorter sequence on this side would leave
        // otherHasValue stale.
        while ((thisHasValue = thisValues.MoveNext()) & (otherHasValue = otherValues.MoveNext()))
        {
            if (thisValues.Current is null ^ otherValues.Current is null)
            {
                return false;
            }

            // Null pairs count as equal, and non-null values are compared with their own Equals.
            if (!(thisValues.Current is null) && !thisValues.Current.Equals(otherValues.Current))
            {
                return false;
            }
        }

        // True only when both sequences end together, so values (a, b) against (a, b, c) return
        // false.
        return !thisHasValue && !otherHasValue;
    }

    /// <summary>
    /// Hash is the XOR of the element hashes, with null counted as 0. Subclasses must yield at
    /// least one value, since Aggregate without a seed throws on an empty sequence.
    /// </summary>
    public override int GetHashCode() => GetAtomicValues().Select(x => x != null ? x.GetHashCode() : 0).Aggregate((x, y) => x ^ y);
}
