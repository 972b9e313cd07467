/*
 * A templated control that holds a step's number, its text and its completed and failed flags as
 * dependency properties, which its default style displays. It has no logic of its own, and
 * Completed and Failed are independent, so nothing here stops both from being true.
 */
namespace WinClient.Presentation.Controls;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

public sealed class MultiStepItem : Control
{
    /// <summary>
    /// Defaults to 0 until a value is set or bound.
    /// </summary>
    public static readonly DependencyProperty NumberProperty =
        DependencyProperty.Register(nameof(Number), typeof(int), typeof(MultiStepItem), new PropertyMetadata(0));

    public static readonly DependencyProperty TextProperty =
        DependencyProperty.Register(nameof(Text), typeof(string), typeof(MultiStepItem), new PropertyMetadata(null));

    public static readonly DependencyProperty CompletedProperty =
        DependencyProperty.Register(nameof(Completed), typeof(bool), typeof(MultiStepItem), new PropertyMetadata(false));

    public static readonly DependencyProperty FailedProperty =
        DependencyProperty.Register(nameof(Failed), typeof(bool), typeof(MultiStepItem), new PropertyMetadata(false));

    public MultiStepItem()
    {
        // Makes the theme style for this type supply every visual part.
        this.DefaultStyleKey = typeof(MultiStepItem);
    }

    public int Number
    {
        get => (int)this.GetValue(NumberProperty);
        set => this.SetValue(NumberProperty, value);
    }

    public string Text
    {
        get => (string)this.GetValue(TextProperty);
        set => this.SetValue(TextProperty, value);
    }

    public bool Completed
    {
        get => (bool)this.GetValue(CompletedProperty);
        set => this.SetValue(CompletedProperty, value);
    }

    public bool Failed
    {
        get => (bool)this.GetValue(FailedProperty);
        set => this.SetValue(FailedProperty, value);
    }
}
