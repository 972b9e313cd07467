/*
 * Defines a content control that takes its look from a default style keyed to its own type. It
 * carries one bool dependency property, Reconnecting, false by default, for that template to bind
 * to.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using WinClient.Core.Extensions;

namespace WinClient.Presentation.Controls;

/// <summary>
/// A banner whose templated content reflects the <see cref="Reconnecting"/> dependency property.
/// </summary>
public sealed class ConnectionBanner : ContentControl
{
    public ConnectionBanner()
    {
        DefaultStyleKey = typeof(ConnectionBanner);
    }

    public static readonly DependencyProperty ReconnectingProperty =
        DependencyProperty.Register(nameof(Reconnecting), typeof(bool), typeof(ConnectionBanner),
            new PropertyMetadata(false));

    public bool Reconnecting
    {
        get => (bool)GetValue(ReconnectingProperty);
        set => SetValue(ReconnectingProperty, value);
    }
}
