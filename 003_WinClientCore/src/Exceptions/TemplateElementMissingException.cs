/*
 * Exception for a template element that was not found, plus a guard that throws it. The compiler
 * fills elementName with the caller's argument text, so ThrowIfNull(_button, "Foo") reports
 * "_button Element was not found when looking after Foo Template Name". The NotNull attribute lets
 * nullable analysis treat the element as non-null after a normal return.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace WinClient.Core.Exceptions;

public class TemplateElementMissingException : Exception
{
    public TemplateElementMissingException(string elementName, string templateName)
        : base($"{elementName} Element was not found when looking after {templateName} Template Name.")
    {
        
    }
    public static void ThrowIfNull(
        [NotNull] object element,
        string templateName,
        [CallerArgumentExpression(nameof(element))]
        string? elementName = null)
    { 
        if (element is null) throw new TemplateElementMissingException(elementName!, templateName);
    }
}
