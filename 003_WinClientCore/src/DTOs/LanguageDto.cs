namespace WinClient.Core.DTOs;

/// <summary>
/// ISO 639 Language
/// </summary>
/// <param name="Tag">e.g. en-US, en-UK</param>
/// <param name="DisplayName">The name of the language displayed in the user interface</param>
public record LanguageDto(string Tag, string DisplayName)
{
    /// <summary>
    /// The default value if none has been configured
    /// </summary>
    public static LanguageDto Default => new("en-US", "English");

    /// <summary>
    /// Language without region
    /// </summary>
    public string Language
    {
        get
        {
            if (!HasRegion())
            {
                return Tag;
            }

            // Splits at the first hyphen only, so "zh-Hant-TW" gives "zh". A tag without a hyphen
            // is returned whole.
            return Tag[..Tag.IndexOf("-")];
        }
    }

    /// <summary>
    /// Region without language
    /// </summary>
    public string Region
    {
        get
        {
            if (!HasRegion())
            {
                return string.Empty;
            }

            var start = Tag.IndexOf("-") + 1;
            // Everything after the first hyphen, e.g. "en-US" gives "US" and "zh-Hant-TW" gives
            // "Hant-TW". A trailing hyphen gives an empty string.
            return Tag[start..];
        }
    }

    /// <summary>
    /// A hyphen anywhere counts as a region separator, including a leading one.
    /// </summary>
    private bool HasRegion() => Tag.IndexOf("-") > -1;
}
