/*
 * Runs its actions on the first PreviewKeyDown of a chosen virtual key on a FrameworkElement. The
 * actions receive the KeyRoutedEventArgs, so they can read the key details.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Input;
using Microsoft.Xaml.Interactivity;
using Windows.System;

namespace WinClient.Presentation.Utilities.Triggers;

[TypeConstraint(typeof(FrameworkElement))]
public class KeyDownTriggerBehavior : Trigger<FrameworkElement>
{
    /// <summary>
    /// Defaults to VirtualKey.None, so Key has to be set to the key that should fire.
    /// </summary>
    public static readonly DependencyProperty KeyProperty
        = DependencyProperty.Register("Key", typeof(VirtualKey), typeof(KeyDownTriggerBehavior), new PropertyMetadata(default(VirtualKey)));

    public VirtualKey Key { get => (VirtualKey)GetValue(KeyProperty); set => SetValue(KeyProperty, value); }

    protected override void OnAttached()
    {
        AssociatedObject.PreviewKeyDown += OnAssociatedObjectPreviewKeyDown;
    }

    protected override void OnDetaching()
    {
        AssociatedObject.PreviewKeyDown -= OnAssociatedObjectPreviewKeyDown;
    }

    private void OnAssociatedObjectPreviewKeyDown(object sender, KeyRoutedEventArgs keyRoutedEventArgs)
    {
        if (keyRoutedEventArgs.Key == Key)
        {
            // Repeat events from a held key report WasKeyDown and are skipped. The first press is
            // marked handled, so later key handlers don't see it.
            if (!keyRoutedEventArgs.KeyStatus.WasKeyDown)
            {
                keyRoutedEventArgs.Handled = true;
                Interaction.ExecuteActions(sender, Actions, keyRoutedEventArgs);
            }
        }
    }
}
