/*
 * Code-behind for a guide whose state is held in two bool dependency properties, IsOpen and
 * IsSignedIn. Both default to false and have no change callbacks.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using WinClient.Core.Exceptions;

namespace WinClient.Presentation.Controls
{
	/// <summary>
	/// Represents a dismissible guide showing participants' search tips.
	/// </summary>
	public sealed partial class SearchTip : UserControl
	{
		public SearchTip()
		{
			InitializeComponent();
		}

		public bool IsOpen
		{
			get => (bool)GetValue(IsOpenProperty);

			set => SetValue(IsOpenProperty, value);
		}

		public bool IsSignedIn
		{
			get => (bool)GetValue(IsSignedInProperty);

			set => SetValue(IsSignedInProperty, value);
		}

		private void CloseButton_Click(object sender, RoutedEventArgs e)
		{
			// Dismissing only writes false to IsOpen; nothing else in this class reacts to that
			// change.
			IsOpen = false;
		}

		public static readonly DependencyProperty IsOpenProperty =
			DependencyProperty.Register(
				nameof(IsOpen),
				typeof(bool),
				typeof(SearchTip),
				new PropertyMetadata(false));

		public static readonly DependencyProperty IsSignedInProperty =
			DependencyProperty.Register(
				nameof(IsSignedIn),
				typeof(bool),
				typeof(SearchTip),
				new PropertyMetadata(false));
	}
}
