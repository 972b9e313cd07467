/*
 * Runs its actions each time a chosen virtual key is released over a FrameworkElement, and hands
 * them the KeyRoutedEventArgs.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Input;
using Microsoft.Xaml.Interactivity;
using Windows.System;

namespace WinClient.Presentation.Utilities.Triggers;

[TypeConstraint(typeof(FrameworkElement))]
public class KeyUpTriggerBehavior : Trigger<FrameworkElement>
{
    public static readonly DependencyProperty KeyProperty
        = DependencyProperty.Register("Key", typeof(VirtualKey), typeof(KeyUpTriggerBehavior), new PropertyMetadata(default(VirtualKey)));

    public VirtualKey Key { get => (VirtualKey)GetValue(KeyProperty); set => SetValue(KeyProperty, value); }

    protected override void OnAttached()
    {
        AssociatedObject.KeyUp += OnAssociatedObjectKeyUp;
    }

    protected override void OnDetaching()
    {
        AssociatedObject.KeyUp -= OnAssociatedObjectKeyUp;
    }

    private void OnAssociatedObjectKeyUp(object sender, KeyRoutedEventArgs keyRoutedEventArgs)
    {
        // Every KeyUp of a matching key fires, with no repeat filter, and the event is marked
        // handled. Key defaults to VirtualKey.None until it is set.
        if (keyRoutedEventArgs.Key == Key)
        {
            keyRoutedEventArgs.Handled = true;
            Interaction.ExecuteActions(sender, Actions, keyRoutedEventArgs);
        }
    }
}
