/*
 * Fires the attached actions when a key press on a FrameworkElement produces a chosen character.
 * On PreviewKeyDown it turns the pressed key into text using the Win32 keyboard state and
 * ToUnicode, then compares that text with the first character of Char. Only the first press of a
 * held key runs the actions, which receive Char as their parameter.
 */
using System.Runtime.InteropServices;
using System.Text;
using WinClient.Core.Helpers;
using Microsoft.UI.Xaml;
using Windows.System;
using Microsoft.Xaml.Interactivity;
using Microsoft.UI.Xaml.Input;

namespace WinClient.Presentation.Utilities.Triggers;

[TypeConstraint(typeof(FrameworkElement))]
public class CharDownTriggerBehavior : Trigger<FrameworkElement>
{
    public static readonly DependencyProperty CharProperty
        = DependencyProperty.Register("Char", typeof(string), typeof(KeyDownTriggerBehavior), new PropertyMetadata(null));

    public string Char { get => (string)GetValue(CharProperty); set => SetValue(CharProperty, value); }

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
        // Char must hold at least one character, and only its first character is compared. The
        // full keyboard state goes into the translation, so modifiers matter: Char "A" matches the
        // A key only while the state yields an uppercase letter.
        if (ToKeyChar(keyRoutedEventArgs) == Char[0])
        {
            // Auto-repeat events from a held key report WasKeyDown and are skipped, so holding the
            // key fires the actions once.
            if (!keyRoutedEventArgs.KeyStatus.WasKeyDown)
            {
                keyRoutedEventArgs.Handled = true;
                Interaction.ExecuteActions(sender, Actions, Char);
            }
        }
    }

    /// <summary>
    /// Returns the first UTF-16 unit that ToUnicode writes into the two-character buffer. It
    /// returns '\0' when the key yields no character, such as a bare modifier, so such keys never
    /// match an ordinary Char.
    /// </summary>
    private char ToKeyChar(KeyRoutedEventArgs keyEventArgs)
    {
        var charBuffer = new StringBuilder(2);
        var keyboardState = new byte[256];

        if (!NativeHelper.Execute(() => { return NativeMethods.GetKeyboardState(keyboardState); }))
        {
            throw new Exception("Unable to retrieve keyboard state");
        }

        if (NativeHelper.Execute(() => { return NativeMethods.ToUnicode((uint)keyEventArgs.Key, keyEventArgs.KeyStatus.ScanCode, keyboardState, charBuffer, charBuffer.Capacity, 0); }) > 0)
        {
            return charBuffer[0];
        }

        return '\0';
    }

    private static class NativeMethods
    {
        [DllImport("user32.dll", SetLastError = true)]
        internal static extern bool GetKeyboardState(byte[] lpKeyState);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int ToUnicode(
            uint wVirtKey,
            uint wScanCode,
            byte[] lpKeyState,
            [Out, MarshalAs(UnmanagedType.LPWStr)]
            StringBuilder pwszBuff,
            int cchBuff,
            uint wFlags);
    }
}
