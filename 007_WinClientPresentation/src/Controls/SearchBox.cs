using Microsoft.UI.Xaml.Controls;

namespace WinClient.Presentation.Controls
{
	/// <summary>
	/// Represents a search box with a styled icon.
	/// </summary>
	public sealed class SearchBox : TextBox
	{
		/// <summary>
		/// Uses this type's own default style for the icon.
		/// </summary>
		public SearchBox()
		{
			DefaultStyleKey = typeof(SearchBox);
		}
	}
}
