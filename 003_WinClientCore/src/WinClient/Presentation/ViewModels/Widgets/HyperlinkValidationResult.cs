using System.ComponentModel.DataAnnotations;

namespace WinClient.Presentation.ViewModels.Widgets;

/// <summary>
/// Validation failure whose message quotes the rejected hyperlink.
/// </summary>
public class HyperlinkValidationResult : ValidationResult
{
    public HyperlinkValidationResult(string link)
        : base($"Hyperlink \"{link}\" is invalid.")
    {
    }
}
