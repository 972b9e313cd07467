namespace WinClient.Presentation.Views.Pages.Main
{
	using WinClient.Presentation.ViewModels.Pages.Main;
	using WinClient.Presentation.Views.Pages.Base;

	public sealed partial class RecentPage : BasePage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RecentPage" /> class.
		/// </summary>
		public RecentPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The override narrows the return type so x:Bind can reach NoRecents, Meetings and the
		/// meeting commands at compile time.
		/// </summary>
		public override RecentViewModel ViewModel { get; }
	}
}
