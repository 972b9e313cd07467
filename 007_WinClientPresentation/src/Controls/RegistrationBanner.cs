/*
 * Counts ReconnectingDelay down by one each second. Each change schedules a decrement a second
 * later, and that decrement is itself a change, so the chain repeats. For example, setting 3 gives
 * 2, then 1, then 0, one second apart. The change to 0 schedules one more delay, and the chain
 * stops there because the value is no longer above zero.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System.Threading.Tasks;

namespace WinClient.Presentation.Controls
{
	/// <summary>
	/// Represents a banner displayed in case of connection issues.
	/// </summary>
	public sealed class RegistrationBanner : ContentControl
	{
		public RegistrationBanner()
		{
			DefaultStyleKey = typeof(RegistrationBanner);
		}

		public ulong ReconnectingDelay
		{
			get => (ulong)GetValue(ReconnectingDelayProperty);
			set => SetValue(ReconnectingDelayProperty, value);
		}

		private static void OnReconnectingDelayChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((RegistrationBanner)d).UpdateCountDownAsync();
		}
		
		private async Task UpdateCountDownAsync()
		{
			await Task.Delay(1000).ConfigureAwait(true);
			if (ReconnectingDelay > 0u)
			{
				ReconnectingDelay--;
			}
		}
		public static readonly DependencyProperty ReconnectingDelayProperty =
			DependencyProperty.Register(
				"ReconnectingDelay",
				typeof(ulong),
				typeof(RegistrationBanner),
				new PropertyMetadata(0ul, OnReconnectingDelayChanged));

	}
}
