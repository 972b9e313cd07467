/*
 * Keeps three observable participant lists (waiting, hand raised, in meeting) and a set of
 * permission flags for the meeting UI in step with snapshots pushed in from outside.
 * RefreshParticipants splits each snapshot by flags, reconciles every list by Uid and copies fresh
 * state onto the existing models so bound views update in place. When the meeting list changes,
 * the self participant is picked from it, and RefreshControls then reads that self participant's
 * host flag to derive the permission flags. OnConferenceChanged clears all of this between
 * meetings, and Dispose detaches the collection handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using Quabelix.Logging;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.Internal.Extensions;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Presentation.ViewModels.Pages.Base;

namespace WinClient.Presentation.ViewModels.Widgets;

public partial class ParticipantViewModel : BaseViewModel, IDisposable
{
    public ParticipantViewModel(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        // These subscriptions live until Dispose(true); the finalizer path does not remove them.
        MeetingParticipants.CollectionChanged += MeetingParticipants_CollectionChanged;
        WaitingParticipants.CollectionChanged += WaitingParticipants_CollectionChanged;
        HandRaisedParticipants.CollectionChanged += HandRaisedParticipants_CollectionChanged;
    }

    ~ParticipantViewModel()
    {
        Dispose(false);
    }

    public ObservableCollection<ParticipantModel> WaitingParticipants { get; } = new();
    public ObservableCollection<ParticipantModel> HandRaisedParticipants { get; } = new();
    public ObservableCollection<ParticipantModel> MeetingParticipants { get; } = new();

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Counts only meeting participants, yet all three collection handlers raise change
    /// notifications for it.
    /// </summary>
    public int ParticipantCount => MeetingParticipants.Count;

    /// <summary>
    /// A new meeting starts with empty lists and no self participant.
    /// </summary>
    public void OnConferenceChanged(ConferenceDto? conference)
    {
        // Clearing SelfParticipant here lets the ??= in MeetingParticipants_CollectionChanged pick
        // the self participant of the next meeting; otherwise the old model would stick.
        SelectedParticipant = null;
        SelfParticipant = null;
        WaitingParticipants.Clear();
        HandRaisedParticipants.Clear();
        MeetingParticipants.Clear();
    }

    /// <summary>
    /// A participant can land in two lists: e.g. A waiting, B with hand raised, C plain gives
    /// waiting [A], hand raised [B] and meeting [B, C]. Uids must be unique in the snapshot,
    /// because each Single lookup throws if a Uid in a list matches none or several snapshot
    /// entries.
    /// </summary>
    public void RefreshParticipants(IList<ParticipantModel> participants)
    {
        List<ParticipantModel> waitingParticipants = participants.Where(p => p.IsWaiting).ToList();
        List<ParticipantModel> handRaisedParticipants = participants.Where(p => p.HandRaised).ToList();
        List<ParticipantModel> meetingParticipants = participants.Where(p => !p.IsWaiting).ToList();

        // update waiting participants by uniqueness criteria
        WaitingParticipants.UpdateCollection(waitingParticipants, model => model.Uid);
        // populate waiting participants with property changes
        WaitingParticipants.ForEach(participant =>
        {
            // Copies onto the instance already held in the collection instead of swapping it, so
            // views bound to that instance see property changes.
            ParticipantModel refreshedParticipant = waitingParticipants.Single(p => p.Uid == participant.Uid);
            UpdateParticipant(participant, refreshedParticipant);
        });
        // update hand raised participants by uniqueness criteria
        HandRaisedParticipants.UpdateCollection(handRaisedParticipants, model => model.Uid);
        // populate hand raised participants with property changes
        HandRaisedParticipants.ForEach(participant =>
        {
            ParticipantModel refreshedParticipant = handRaisedParticipants.Single(p => p.Uid == participant.Uid);
            UpdateParticipant(participant, refreshedParticipant);
        });
        // update meeting participants by uniqueness criteria
        MeetingParticipants.UpdateCollection(meetingParticipants, model => model.Uid);
        // populate meeting participants with property changes
        MeetingParticipants.ForEach(participant =>
        {
            ParticipantModel refreshedParticipant =
                meetingParticipants.Single(p => p.Uid == participant.Uid);
            UpdateParticipant(participant, refreshedParticipant);
        });

        Logger.LogApplication(
            "Rendering Meeting Participants: {0}, HandRaised Participants: {1}, Waiting Participants: {2}",
            MeetingParticipants.Select(p => $"{p.Uid}/{p.Name}"), HandRaisedParticipants.Select(p => $"{p.Uid}/{p.Name}"),
            WaitingParticipants.Select(p => $"{p.Uid}/{p.Name}"));
    }

    /// <summary>
    /// Reads SelfParticipant, so call it after RefreshParticipants or the host-only flags may use a
    /// stale or missing self (null counts as not host).
    /// </summary>
    public void RefreshControls(ConferenceType conferenceType, ConnectionType connectionType,
        bool directMedia, bool started,
        bool guestsMuted, bool guestsCanUnmute, bool chatEnabled)
    {
        // When directMedia is set the session is treated as a guest. A guest is never given
        // point-to-point (standard) or multipoint (virtual-reception) controls, so tone entry, tone sending and
        // layout stay off.
        var guest = directMedia;
        // A conference type is either point-to-point or multipoint, so tone entry and tone sending
        // are never both on.
        var standardConference = conferenceType == ConferenceType.PointToPoint && !guest;
        var virtualReception = conferenceType == ConferenceType.MultiPoint && !guest;
        var selfHost = SelfParticipant?.IsHost ?? false;

        CanRaiseHand = started && !guest;
        CanLockMeeting = selfHost && started && virtualReception;
        CanEnterDtmf = standardConference;
        CanSendDtmf = virtualReception;
        CanDisconnectParticipants = selfHost && !guest;
        // Mute and unmute are exclusive on guestsMuted: a host in a started-or-not multipoint call
        // with guests muted gets CanUnmuteParticipants true and CanMuteParticipants false.
        CanMuteParticipants = selfHost && virtualReception && !guestsMuted;
        CanUnmuteParticipants = selfHost && virtualReception && guestsMuted;
        CanAllowParticipantsUnmute = selfHost && virtualReception;
        AllowParticipantsUnmute = selfHost && virtualReception && guestsCanUnmute;
        CanChangeLayout = virtualReception;
        // Chat needs chat to be enabled and a full conference connection (not waiting room, IVR, ...).
        CanChat = chatEnabled && connectionType.Is(ConnectionType.Conference);
    }

    /// <summary>
    /// Only meeting and hand-raised entries get speaking state; waiting participants and Uids not
    /// in those lists are ignored.
    /// </summary>
    public void RefreshSpeakerParticipants(IEnumerable<SpeakerParticipant> participants)
    {
        participants.ForEach(speakerParticipant =>
        {
            // Any positive voice activity value counts as speaking, e.g. 0 means silent and 3
            // means speaking.
            var speaking = speakerParticipant.VoiceActivityDetection > 0;

            // FirstOrDefault updates only the first match if a Uid appears twice.
            ParticipantModel? meetingParticipant =
                MeetingParticipants.FirstOrDefault(p => p.Uid == speakerParticipant.Uid);
            if (meetingParticipant != null)
            {
                meetingParticipant.IsSpeaking = speaking;
            }

            ParticipantModel? handRaisedParticipant =
                HandRaisedParticipants.FirstOrDefault(p => p.Uid == speakerParticipant.Uid);
            if (handRaisedParticipant != null)
            {
                handRaisedParticipant.IsSpeaking = speaking;
            }
        });
    }

    /// <summary>
    /// Copies every state flag except Uid, which is the key used to pair the two models.
    /// </summary>
    private void UpdateParticipant(ParticipantModel participant, ParticipantModel refreshedParticipant)
    {
        participant.IsCurrent = refreshedParticipant.IsCurrent;
        participant.Name = refreshedParticipant.Name;
        participant.IsHost = refreshedParticipant.IsHost;
        participant.IsServerAudioMuted = refreshedParticipant.IsServerAudioMuted;
        participant.IsClientAudioMuted = refreshedParticipant.IsClientAudioMuted;
        participant.IsVideoMuted = refreshedParticipant.IsVideoMuted;
        participant.NeedsPresentationInMix = refreshedParticipant.NeedsPresentationInMix;
        participant.IsPresenting = refreshedParticipant.IsPresenting;
        participant.IsSpeaking = refreshedParticipant.IsSpeaking;
        participant.HandRaised = refreshedParticipant.HandRaised;
        participant.Spotlighted = refreshedParticipant.Spotlighted;
        // IsWaiting is copied too, even though the list a model belongs to was already decided by
        // the split in RefreshParticipants.
        participant.IsWaiting = refreshedParticipant.IsWaiting;
        participant.CanUnmute = refreshedParticipant.CanUnmute;
    }

    /// <summary>
    /// Only the disposing path touches managed state; the finalizer call passes false and does
    /// nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            MeetingParticipants.CollectionChanged -= MeetingParticipants_CollectionChanged;
            WaitingParticipants.CollectionChanged -= WaitingParticipants_CollectionChanged;
            HandRaisedParticipants.CollectionChanged -= HandRaisedParticipants_CollectionChanged;

            // Setting null runs OnSelfParticipantChanging, which detaches the PropertyChanged
            // handler from the old self participant.
            SelfParticipant = null;
        }
    }

    private void MeetingParticipants_CollectionChanged(object? sender,
        System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        OnPropertyChanged(nameof(ParticipantCount));

        // Assigns only while no self participant is set, so later refreshes keep the same model;
        // SingleOrDefault throws if more than one participant has IsCurrent set.
        SelfParticipant ??= MeetingParticipants.SingleOrDefault(p => p.IsCurrent);
    }

    private void WaitingParticipants_CollectionChanged(object? sender,
        System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        OnPropertyChanged(nameof(ParticipantCount));
    }

    private void HandRaisedParticipants_CollectionChanged(object? sender,
        System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        OnPropertyChanged(nameof(ParticipantCount));
    }

    /// <summary>
    /// The toolkit calls this before the backing field changes, so SelfParticipant still holds the
    /// old value here and its handler is removed.
    /// </summary>
    partial void OnSelfParticipantChanging(ParticipantModel? value)
    {
        if (SelfParticipant != null)
        {
            SelfParticipant.PropertyChanged -= SelfParticipant_PropertyChanged;
        }
    }

    /// <summary>
    /// Called after the field changes, so the handler goes onto the new value; together with the
    /// changing hook this keeps at most one subscription, on the current self participant.
    /// </summary>
    partial void OnSelfParticipantChanged(ParticipantModel? value)
    {
        if (SelfParticipant != null)
        {
            SelfParticipant.PropertyChanged += SelfParticipant_PropertyChanged;
        }
    }

    private void SelfParticipant_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(ParticipantModel.IsHost):
                break;
            case nameof(ParticipantModel.IsServerAudioMuted):
                break;
        }
    }

    #region Observable properties

    /// <summary>
    /// The toolkit generates public properties from these fields and raises change notifications
    /// only when the new value differs.
    /// </summary>
    [ObservableProperty] private ParticipantModel? selfParticipant;
    [ObservableProperty] private ParticipantModel? selectedParticipant;
    /// <summary>
    /// The Can flags and AllowParticipantsUnmute below are written only by RefreshControls.
    /// </summary>
    [ObservableProperty] private bool canRaiseHand;
    [ObservableProperty] private bool canLockMeeting;
    [ObservableProperty] private bool canEnterDtmf;
    [ObservableProperty] private bool canSendDtmf;
    [ObservableProperty] private bool canDisconnectParticipants;
    [ObservableProperty] private bool canMuteParticipants;
    [ObservableProperty] private bool canUnmuteParticipants;
    [ObservableProperty] private bool canAllowParticipantsUnmute;
    [ObservableProperty] private bool allowParticipantsUnmute;
    [ObservableProperty] private bool canChangeLayout;
    [ObservableProperty] private bool canChat;

    /// <summary>
    /// Set by the conference when it enters or leaves full screen.
    /// </summary>
    [ObservableProperty] private bool pagePresenterVisible = true;

    #endregion
}
