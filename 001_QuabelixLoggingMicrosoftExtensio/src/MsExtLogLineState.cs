/*
 * Exposes the merged property list as the read-only key/value state that
 * Microsoft.Extensions.Logging providers enumerate, and renders the entry's text line. Enumeration
 * yields the template names, the explicit properties and the trailing template entry. The text
 * shows only the formatted message and the explicit properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Quabelix.Logging.MicrosoftExtensions;

sealed internal class MsExtLogLineState : IReadOnlyList<KeyValuePair<string, object?>>
{
    readonly MsExtFormatterLogger                     formatterLogger;
    readonly List<string>                             explicitPropertyNames;
    readonly List<string>                             propertyNames;
    readonly Dictionary<string, object?>              propertyValues;

    public MsExtLogLineState(MsExtFormatterLogger formatterLogger, List<string> explicitPropertyNames, List<string> propertyNames, Dictionary<string, object?> propertyValues)
    {
        this.formatterLogger             = formatterLogger;
        this.explicitPropertyNames       = explicitPropertyNames;
        this.propertyNames               = propertyNames;
        this.propertyValues              = propertyValues;
    }

    public int     Count => this.propertyNames.Count;

    public KeyValuePair<string, object?> this[int index]
    {
        get
        {
            if (index < 0 || index >= this.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            var propName = propertyNames[index];
            // Values are looked up by name, so a name listed twice yields the same value at both
            // positions.
            return new(propName, propertyValues[propName]);
        }
    }

    public IEnumerator<KeyValuePair<string, object?>> GetEnumerator()
    {
        for (int i = 0; i < this.Count; i++)
        {
            yield return this[i];
        }
    }

    public override string ToString()
    {
        // Runs the formatter captured by MsExtFormatterLogger, which is the library's rendering of
        // the original template and arguments.
        string mainMessage = this.formatterLogger.ToString()!;

        // Each explicit property becomes name="value", joined by spaces. With "User 42 logged in"
        // and Region=eu the result is Message="User 42 logged in" Region="eu".
        string propertyString = string.Join(" ", explicitPropertyNames.Select(x => string.Format(CultureInfo.InvariantCulture, "{0}={1}", x, EscapeAndWrapInQuotes(this.propertyValues[x]))));
        
        if (propertyString.Length > 0)
        {
            propertyString = " " + propertyString;
        }

        return string.Format(CultureInfo.InvariantCulture, "Message={0}{1}", EscapeAndWrapInQuotes(mainMessage), propertyString);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }

    private static string EscapeAndWrapInQuotes(object? obj)
    {
        return EscapeAndWrapInQuotes(Convert.ToString(obj, CultureInfo.InvariantCulture));
    }

    private static string EscapeAndWrapInQuotes(string? value)
    {
        if (value is null)
        {
            return "\"(null)\"";
        }

        // Backslashes are doubled before quotes are escaped. In the reverse order the backslash
        // just put before each quote would be doubled too, so a"b would become a\\"b instead of
        // a\"b.
        value = Regex.Replace(value, @"\\", @"\\", RegexOptions.CultureInvariant);
        value = Regex.Replace(value, "\"", "\\\"", RegexOptions.CultureInvariant);
        return string.Format(CultureInfo.InvariantCulture, "\"{0}\"", value);
    }
}
