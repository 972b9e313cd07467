/*
 * String helpers used across the client core. They cover blank checks, JSON through Newtonsoft,
 * casing and initials, formatting and removal, building a SecureString, character diffs through
 * DiffPlex, and Base64 decoding. They also parse strings into meeting link, provisioning and SSO
 * token DTOs through AutoMapper. The mapping helpers only call the supplied IMapper, and the two
 * provisioning variants differ only in the UserProvisioned item they pass along.
 */
using System.Globalization;
using System.Security;
using AutoMapper;
using DiffPlex;
using DiffPlex.Model;
using Newtonsoft.Json;
using WinClient.Core.DTOs;
using WinClient.Core.Mappings;

namespace WinClient.Core.Extensions;

public static class StringExtensions
{
    /// <summary>
    /// True for null, empty or whitespace-only input; for example, "  " gives true.
    /// </summary>
    public static bool IsNullOrEmptyOrWhiteSpace(this string value)
    {
        return string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value);
    }

    public static string Serialize(this object value)
    {
        return JsonConvert.SerializeObject(value);
    }

    /// <summary>
    /// Throws JsonSerializationException when Newtonsoft returns null, as it does for the JSON text
    /// "null" with a reference type, so callers never get null back.
    /// </summary>
    public static T Deserialize<T>(this string value)
    {
        return JsonConvert.DeserializeObject<T>(value) ??
               throw new JsonSerializationException($"Cannot deserialize into type {typeof(T)}");
    }

    /// <summary>
    /// Upper-cases only the first character with invariant rules and keeps the rest; for example,
    /// "hello world" becomes "Hello world". Null or blank input comes back unchanged.
    /// </summary>
    public static string Capitalize(this string value)
    {
        return value.IsNullOrEmptyOrWhiteSpace() ? value : $"{char.ToUpperInvariant(value[0])}{value[1..]}";
    }

    /// <summary>
    /// Splits on spaces and drops empty pieces, so runs of spaces count once. It then takes the
    /// first count words and upper-cases their first letters; for example, "ada  lovelace byron"
    /// gives "AL". Null input throws NullReferenceException.
    /// </summary>
    public static string Initials(this string value, int count = 2)
    {
        return value.Split(" ", StringSplitOptions.RemoveEmptyEntries)
            .Take(count)
            .Select(n => n[0])
            .JoinWith(string.Empty)
            .ToUpperInvariant();
    }

    public static string Initial(this string value)
    {
        return value.Initials(1);
    }

    /// <summary>
    /// Runs transform only on input with visible text; null or blank input returns fallback, which
    /// defaults to null.
    /// </summary>
    public static string? Transform(this string value, Func<string, string?> transform, string? fallback = null)
    {
        return value.IsNullOrEmptyOrWhiteSpace() ? fallback : transform(value);
    }

    /// <summary>
    /// Formats with the invariant culture; a placeholder index beyond the parameters supplied
    /// throws FormatException.
    /// </summary>
    public static string FormatWith(this string value, params string[] parameters)
    {
        return string.Format(CultureInfo.InvariantCulture, value, parameters);
    }

    /// <summary>
    /// The guard is needed because string.Replace throws for a null or empty old value; in those
    /// cases the input comes back unchanged. Matching uses culture-sensitive invariant comparison,
    /// not ordinal comparison.
    /// </summary>
    public static string Remove(this string value, string? parameter)
    {
        return string.IsNullOrEmpty(parameter) ? value : value.Replace(parameter, string.Empty, StringComparison.InvariantCulture);
    }

    /// <summary>
    /// Copies each character into a new SecureString and makes it read-only, so any later
    /// AppendChar call throws. The caller owns the result and must dispose it, as CredentialDto
    /// does.
    /// </summary>
    public static SecureString ToSecureString(this string value)
    {
        var secureString = new SecureString();
        foreach (var systemChar in value)
        {
            secureString.AppendChar(systemChar);
        }
        secureString.MakeReadOnly();
        return secureString;
    }

    public static MeetingLinkDto ToMeetingLinkDto(this string value, IMapper mapper)
    {
        return mapper.Map<MeetingLinkDto>(value);
    }
        
    public static ProvisionLinkDto ToAdminProvisionLinkDto(this string value, IMapper mapper)
    {
        // The per-call Items entry tells the mapping that this link is admin-provisioned;
        // ToUserProvisionLinkDto sets the same key to true.
        return mapper.Map<ProvisionLinkDto>(value, new Action<IMappingOperationOptions<object, ProvisionLinkDto>>(options =>
        {
            options.Items[ConvertOptions.UserProvisioned] = false;
        }));
    }

    public static ProvisionLinkDto ToUserProvisionLinkDto(this string value, IMapper mapper)
    {
        return mapper.Map<ProvisionLinkDto>(value, new Action<IMappingOperationOptions<object, ProvisionLinkDto>>(options =>
        {
            options.Items[ConvertOptions.UserProvisioned] = true;
        }));
    }
    
    public static SsoTokenDto ToSsoTokenDto(this string value, IMapper mapper)
    {
        return mapper.Map<SsoTokenDto>(value);
    }
    
    /// <summary>
    /// Returns a sequence of differences between the two strings.
    /// </summary>
    public static IList<StringDiffDto> CompareWith(this string value, string other)
    {
        var differ = new Differ();
        // Character-level diff, with whitespace counted because ignoreWhitespace is false.
        var diff = differ.CreateCharacterDiffs(value, other, false);

        return diff.DiffBlocks.Select(block =>
        {
            // Text was removed.
            var remove = block.DeleteCountA > 0 ? value.Substring(block.DeleteStartA, block.DeleteCountA) : string.Empty;
            
            // Text was added.
            var insert = block.InsertCountB > 0 ? other.Substring(block.InsertStartB, block.InsertCountB) : string.Empty;

            // Index points into value when text was removed and into other for a pure insertion.
            // For example, "cat" against "cut" gives one entry with Index 1, Remove "a" and Insert
            // "u".
            return (Remove: remove, Insert: insert, Index: block.DeleteCountA > 0 ? block.DeleteStartA : block.InsertStartB);
        })
        // 1. Filter out stuff that didn't change (i.e. .Remove and .Insert are both empty).
        // 2. Convert them to StringDiffDto objects.
        .Where(diffResult => diffResult.Remove.Length > 0 || diffResult.Insert.Length > 0)
        .Select(d => new StringDiffDto(d.Index, d.Remove, d.Insert))
        .ToList();
    }
    
    /// <summary>
    /// Decodes the Base64 input and reads the bytes as UTF-8; malformed Base64 throws
    /// FormatException.
    /// </summary>
    public static string DecodeFromBase64(this string base64) =>
        System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(base64)); 
}
