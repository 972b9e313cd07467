/*
 * Splits plain text into inlines. Each http or https URL that passes HyperlinkValidator becomes a
 * Hyperlink, and everything else stays a Run, including URLs the validator rejects. Text between
 * matches is cut out by tracking where the previous match ended.
 */
using System.Text.RegularExpressions;

using Microsoft.UI.Xaml.Documents;

using WinClient.Core.Validation;

using MicrosoftWUX = Microsoft.UI.Xaml;

namespace WinClient.Presentation.Converters;

public class TextToInlinesConverter : MicrosoftWUX.Data.IValueConverter
{
    /// <summary>
    /// A match runs until the next whitespace, so punctuation right after a URL, such as a closing
    /// period, becomes part of it.
    /// </summary>
    private static readonly Regex UrlRegex = new Regex(@"(https?://[^\s]+)", RegexOptions.Compiled);

    public object Convert(object value, Type targetType, object parameter, string language)
    {
        var inlines = new List<Inline>();
        if (value is string text)
        {
            int lastPosition = 0;

            foreach (Match match in UrlRegex.Matches(text))
            {
                if (match.Index > lastPosition)
                {
                    inlines.Add(new Run() { Text = text.Substring(lastPosition, match.Index - lastPosition) });
                }

                Inline inline;
                var linkValidator = new HyperlinkValidator();
                if (!linkValidator.ValidateHyperlink(match.Value))
                {
                    inline = new Run() { Text = match.Value };
                }
                else
                {
                    inline = ToHyperLink(match.Value);
                };

                inlines.Add(inline);
                lastPosition = match.Index + match.Length;
            }

            // Text with one URL in the middle yields three inlines: a Run before the URL, the link
            // itself, and a Run after it.
            if (lastPosition < text.Length)
            {
                inlines.Add(new Run() { Text = text.Substring(lastPosition) });
            }
        }

        // A value that is not a string gives an empty list.
        return inlines;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }

    private Inline ToHyperLink(string url)
    {
        var result = new Hyperlink();
        result.Inlines.Add(new Run() { Text = url });
        return result;
    }
}
