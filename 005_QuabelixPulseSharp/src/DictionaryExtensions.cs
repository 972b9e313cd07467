/*
 * Returns the stored value when the key exists, otherwise the given fallback; the annotation says
 * a non-null fallback yields non-null.
 */
using JetBrains.Annotations;

namespace Quabelix.PulseSharp;

public static class DictionaryExtensions
{
	[ContractAnnotation("defaultValue:notnull => notnull")]
	public static TValue? GetValueOrDefault<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> self, TKey key,
		TValue? defaultValue) where TKey : notnull
	{
		return self.TryGetValue(key, out TValue? result) ? result : defaultValue;
	}
}
