/*
 * A templated control whose only state is the NetworkLost flag, which defaults to false. The
 * default style chosen through DefaultStyleKey decides how the flag is shown.
 */
namespace WinClient.Presentation.Controls;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

public sealed class NetworkBanner : Control
{
    public static readonly DependencyProperty NetworkLostProperty =
       DependencyProperty.Register(nameof(NetworkLost), typeof(bool), typeof(NetworkBanner), new PropertyMetadata(false));

    public NetworkBanner()
    {
        this.DefaultStyleKey = typeof(NetworkBanner);
    }

    public bool NetworkLost
    {
        get => (bool)this.GetValue(NetworkLostProperty);
        set => this.SetValue(NetworkLostProperty, value);
    }
}
