/*
 * A dial-pad button that takes its look from a default style and holds one DtmfDigit, Zero by
 * default.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;

namespace WinClient.Presentation.Controls;

public sealed class DialButton : Button
{
    public static readonly DependencyProperty DigitProperty =
        DependencyProperty.Register(nameof(Digit),
            typeof(DtmfDigit),
            typeof(DialButton),
            new PropertyMetadata(DtmfDigit.Zero));

    public DialButton()
    {
        DefaultStyleKey = typeof(DialButton);
    }

    public DtmfDigit Digit
    {
        get => (DtmfDigit)GetValue(DigitProperty);
        set => SetValue(DigitProperty, value);
    }

    /// <summary>
    /// Both texts are computed from Digit on each read and raise no change notification when Digit
    /// changes.
    /// </summary>
    public string DigitKey => Digit.GetKey();

    public string DigitLetters => Digit.GetLetters();
}
