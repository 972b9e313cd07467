/*
 * Reflection helpers that read properties, write auto-property backing fields directly, and build
 * instances of types with or without a public parameterless constructor.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Serialization;

namespace WinClient.Core.Extensions;

public static class ObjectExtensions
{
    public static PropertyInfo? GetProperty([DisallowNull] this object obj, [DisallowNull] string propertyName, [DisallowNull] BindingFlags flags)
        => obj.GetType().GetProperty(propertyName, flags);

    public static void SetProperty([DisallowNull] this object obj, [DisallowNull] string propertyName, object? value)
    {
        // Writing the field named <Name>k__BackingField also sets get-only auto-properties, and
        // when no such field exists nothing happens.
        var backingField = obj.GetBackingField(propertyName);

        backingField?.SetValue(obj, value);
    }

    public static FieldInfo? GetBackingField([DisallowNull] this object obj, [DisallowNull] string propertyName)
    {
        return obj.GetType().GetField("<{0}>k__BackingField".FormatWith(propertyName), BindingFlags.Instance | BindingFlags.NonPublic);
    }

    public static object CreateInstance(this Type type)
    {
        // Without a public parameterless constructor, the object is created with no constructor
        // run and every field at its default.
        return type.GetConstructor(Type.EmptyTypes) == null
            ? FormatterServices.GetUninitializedObject(type)
            : Activator.CreateInstance(type)!;
    }
}
