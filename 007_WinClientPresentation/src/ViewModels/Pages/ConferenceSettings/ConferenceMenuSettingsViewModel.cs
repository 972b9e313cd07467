using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Quabelix.Logging;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Messages;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;

namespace WinClient.Presentation.ViewModels.Pages.ConferenceSettings;

public partial class ConferenceMenuSettingsViewModel : BasePageViewModel
{
	/// <summary>
	/// Set only on navigation; the multimedia and layout commands forward it to their pages.
	/// </summary>
	private ConferenceSettingsOptionsDto conferenceOptions;

	[ObservableProperty]
	private bool canChangeLayout;


	/// <summary>
	/// Initializes a new instance of the <see cref="ConferenceMenuSettingsViewModel"/> class.
	/// </summary>
	/// <param name="navigationService">The conference settings navigation service.</param>
	/// <param name="interactionService">The main interaction service.</param>
	/// <param name="loggerFactory">The logger Factory.</param>
	public ConferenceMenuSettingsViewModel(
		IConferenceSettingsNavigationService navigationService,
		IMainInteractionService interactionService,
		ILoggerFactory loggerFactory)
			: base(navigationService, interactionService, loggerFactory)
	{
		// empty
	}

	/// <summary>
	/// Called just after the ViewModel has been navigated to.
	/// </summary>
	/// <param name="parameter">Dynamic parameter that is passed in by the navigation service.</param>
	public override void OnNavigatedTo(object parameter)
	{
		base.OnNavigatedTo(parameter);
		// The cast throws if the navigation parameter is null or not a
		// ConferenceSettingsOptionsDto, so callers must always pass the options here.
		this.conferenceOptions = (ConferenceSettingsOptionsDto)parameter;
		// Copied into an observable property so the view can hide the layout entry when the
		// meeting does not allow layout changes.
		CanChangeLayout = this.conferenceOptions.CanChangeLayout;
	}

	#region Commands
	[RelayCommand]
	[InterceptCommand]
	private Task OnMenuMultimediaAsync() => this.NavigationService.NavigateToAsync<ConferenceMultimediaSettingsViewModel>(this.conferenceOptions);

	/// <summary>
	/// The quality page gets no options parameter.
	/// </summary>
	[RelayCommand]
	[InterceptCommand]
	private Task OnMenuQualityAsync() => this.NavigationService.NavigateToAsync<ConferenceQualitySettingsViewModel>();

	[RelayCommand]
	[InterceptCommand]
	private Task OnMenuLayoutAsync() => this.NavigationService.NavigateToAsync<ConferenceLayoutSettingsViewModel>(this.conferenceOptions);

	[RelayCommand]
	[InterceptCommand]
	private Task OnMenuStatisticsAsync() => this.ShowStatisticsAsync();
	#endregion

	private Task ShowStatisticsAsync()
	{
		// The closed message is not awaited, so both messages go out without waiting for the first
		// to finish; the closed message is still sent first.
		_ = this.SendMessageAsync(new ConferenceSettingsClosedMessage());
		return this.SendMessageAsync(new ConferenceStatisticsOpenedMessage());
	}
}
