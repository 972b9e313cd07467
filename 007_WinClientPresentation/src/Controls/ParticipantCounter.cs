/*
 * A templated control that holds a single integer Counter, default 0, for its default style to
 * display. No validation is done, so any int, negative included, passes straight through.
 */
namespace WinClient.Presentation.Controls;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

/// <summary>
/// Control that displays the number of participants
/// </summary>
public sealed class ParticipantCounter : Control
{
    public static readonly DependencyProperty CounterProperty =
        DependencyProperty.Register(nameof(Counter), typeof(int), typeof(ParticipantCounter), new PropertyMetadata(0));

    public ParticipantCounter()
    {
        this.DefaultStyleKey = typeof(ParticipantCounter);
    }

    public int Counter
    {
        get => (int)this.GetValue(CounterProperty);
        set => this.SetValue(CounterProperty, value);
    }
}
