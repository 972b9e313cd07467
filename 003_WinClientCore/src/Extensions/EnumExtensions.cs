/*
 * Enum helpers for equality checks, validated case-insensitive parsing and reading a member's
 * Display attribute name.
 */
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace WinClient.Core.Extensions;

public static class EnumExtensions
{
    public static bool Is<T>(this T value, T comparedValue)
        where T : Enum
        => value.Equals(comparedValue);

    public static bool IsOneOf<T>(this T value, params T[] values)
        where T : Enum
        => values.Contains(value);

    public static T ParseEnum<T>(this object value)
        where T : Enum
    {
        ArgumentNullException.ThrowIfNull(value);
        var result = (T)Enum.Parse(typeof(T), value.ToString()!, true);
        // Enum.Parse accepts numeric strings such as "99" even when no member has that value, so
        // undefined results are rejected here.
        if (!Enum.IsDefined(typeof(T), result))
        {
            throw new ArgumentException($"'{value}' is not a named constant in enum {typeof(T).Name}");
        }

        return result;
    }

    public static string? GetDisplayName(this Enum value)
        => value
        .GetType()
        .GetMember(value.ToString())
        .First()
        .GetCustomAttribute<DisplayAttribute>()
        ?.GetName();
}
