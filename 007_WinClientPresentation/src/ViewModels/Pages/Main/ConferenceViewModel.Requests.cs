/*
 * Toggles the raised hand, the meeting lock and presentation sending for the conference page. The
 * hand and lock handlers ask meetingOrchestrator for the action opposite to the current flag. They
 * flip the local flag only when the orchestrator returns true, so a refused or failed action
 * leaves the state unchanged. Presentation sending changes only SendPresentationInitiated, and
 * asks the user first when another participant's presentation is being received.
 */
using System;
using System.Threading.Tasks;
using Windows.System;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Quabelix.PulseSharp;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Messages;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Core.Exceptions;
using Microsoft.Extensions.DependencyInjection;

namespace WinClient.Presentation.ViewModels.Pages.Main;

public partial class ConferenceViewModel :
	PulseBasePageViewModel,
	IRecipient<ReceivePresentationClosedMessage>,
	IRecipient<SendPresentationStoppedMessage>,
	IRecipient<ConferenceLeavedMessage>,
	IRecipient<ConferencePreviewSwappedMessage>,
	IRecipient<ReloadDevicesMessage>,
	IRecipient<ConferenceSettingsClosedMessage>,
	IRecipient<ConferenceStatisticsOpenedMessage>,
	IRecipient<OrientationChangedMessage>,
	IDisposable
{
	public async Task OnRaiseHandAsync()
	{
		if (!HandRaised)
		{
			// If the orchestrator returns false, HandRaised keeps its old value and the next call
			// retries the same action.
			if (await meetingOrchestrator.ExecuteActionAsync(MeetingAction.RaiseHand))
			{
				HandRaised = true;
			}
		}
		else
		{
			if (await meetingOrchestrator.ExecuteActionAsync(MeetingAction.LowerHand))
			{
				HandRaised = false;
			}
		}
	}

	public async Task OnLockMeetingAsync()
	{
		if (!MeetingLocked)
		{
			if (await meetingOrchestrator.ExecuteActionAsync(MeetingAction.Lock))
			{
				MeetingLocked = true;
			}
		}
		else
		{
			if (await meetingOrchestrator.ExecuteActionAsync(MeetingAction.Unlock))
			{
				MeetingLocked = false;
			}
		}
	}

	public async Task OnPresentationAsync()
	{
		// While this client is already sending, the call clears the intent to send instead of
		// toggling it.
		if (SendPresentationStarted)
		{
			SendPresentationInitiated = false;
		}
		else if (ReceivePresentationStarted && !SendPresentationInitiated)
		{
			string title = "Presentation_TakeOverModalTitle".GetLocalized();
			string message = "Presentation_TakeOverModalDescription".GetLocalized();
			// Taking over from an incoming presentation needs a Yes, which sets
			// SendPresentationInitiated to true; a No sets it to false.
			var confirm = await InteractionService.DisplayConfirmDialogAsync(title, message, DialogButton.YesNo);

			SendPresentationInitiated = confirm;
			OnPropertyChanged(nameof(SendPresentationInitiated));
		}
		else
		{
			// Reached when nothing is being received, or when a take-over was already initiated;
			// in both cases the flag simply flips.
			SendPresentationInitiated = !SendPresentationInitiated;
		}
	}
}
