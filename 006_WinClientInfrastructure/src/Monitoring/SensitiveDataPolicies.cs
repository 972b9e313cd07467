using System.Reflection;

using Serilog.Core;
using Serilog.Events;

namespace WinClient.Infrastructure.Monitoring;

/// <summary>
/// Serilog destructuring policy that turns non-primitive, non-enum value types into their public or
/// internal instance fields, since properties alone would miss struct data.
/// </summary>
public class IncludeFieldsPolicy : IDestructuringPolicy
{
    /// <summary>
    /// Attempts to destructure the value of a struct to it's public or internal fields
    /// </summary>
    /// <param name="value"> Object to destructure </param>
    /// <param name="propertyValueFactory"> Factory to create a property value </param>
    /// <param name="result"> Out parameter to pass in the property directly </param>
    public bool TryDestructure(
        object value,
        ILogEventPropertyValueFactory propertyValueFactory,
        out LogEventPropertyValue result)
    {
        Type type = value.GetType();

        // Only include fields in destructuring policy
        if (!type.IsValueType || type.IsPrimitive || type.IsEnum)
        {
            result = null;
            return false;
        }

        // Tuples need special handling because they are immutable
        if (type.FullName?.StartsWith(@"System.ValueTuple`", StringComparison.InvariantCulture) == true)
        {
            // Items are ordered by name so a tuple logs as a positional sequence; a tuple of more
            // than seven elements logs only Item1 to Item7, as the rest sits in its Rest field.
            IEnumerable<LogEventPropertyValue> seq = type
                                                       .GetFields(BindingFlags.Public | BindingFlags.Instance)
                                                       .Where(f => f.Name.StartsWith("Item", StringComparison.InvariantCulture))
                                                       .OrderBy(f => f.Name)
                                                       .Select(f => propertyValueFactory.CreatePropertyValue(f.GetValue(value), true));
            result = new SequenceValue(seq);
            return true;
        }

        // DeclaredFields omits inherited fields, and private and static fields are left out; each
        // value is destructured again so nested structs expand.
        IEnumerable<LogEventProperty> props = type.GetTypeInfo().DeclaredFields
                                                      .Where(f => (f.IsPublic || f.IsAssembly) &&
                                                                  !f.IsStatic)
                                                      .Select(f => new LogEventProperty(f.Name,
                                                                                        propertyValueFactory
                                                                                           .CreatePropertyValue(
                                                                                                f.GetValue(value),
                                                                                                true)));
        result = new StructureValue(props);
        return true;
    }
}

/// <summary>
/// Serilog policy that logs any class with a public property named message, content, body, payload
/// or text, in any case, with those values replaced by a fixed marker.
/// </summary>
public class RedactSensitivePropertiesPolicy : IDestructuringPolicy
{
    private static readonly HashSet<string> SensitivePropertyNames = new(StringComparer.OrdinalIgnoreCase)
    {
        "message",
        "content",
        "body",
        "payload",
        "text"
    };

    public bool TryDestructure(
        object value,
        ILogEventPropertyValueFactory propertyValueFactory,
        out LogEventPropertyValue result)
    {
        Type valueType = value.GetType();

        // Only process complex objects (not primitives, collections, or strings)
        if (!valueType.IsClass ||
            valueType == typeof(string) ||
            value is System.Collections.IEnumerable)
        {
            result = null;
            return false;
        }

        // Indexers are skipped because GetValue would need arguments and throw without them.
        PropertyInfo[] properties = valueType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                             .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                                             .ToArray();

        // Check if this object has any sensitive properties
        bool hasSensitiveProperties = properties.Any(p => SensitivePropertyNames.Contains(p.Name));

        // Returning false here lets later policies or the default destructuring render types
        // without sensitive names.
        if (!hasSensitiveProperties)
        {
            // No sensitive properties, let other policies handle it
            result = null;
            return false;
        }

        // Redact sensitive properties
        List<LogEventProperty> redactedProperties = new();

        foreach (PropertyInfo property in properties)
        {
            LogEventPropertyValue propertyValue;

            if (SensitivePropertyNames.Contains(property.Name))
            {
                // The sensitive getter is never invoked, so its value never reaches the log and
                // its side effects never run.
                propertyValue = new ScalarValue("[REDACTED]");
            }
            else
            {
                object propValue = property.GetValue(value);
                propertyValue = propertyValueFactory.CreatePropertyValue(propValue, true);
            }

            redactedProperties.Add(new LogEventProperty(property.Name, propertyValue));
        }

        // The type name is kept as the structure tag so redacted entries still show what was
        // logged.
        result = new StructureValue(redactedProperties, valueType.Name);
        return true;
    }
}
