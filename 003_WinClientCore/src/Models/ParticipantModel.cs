/*
 * Observable state of one conference participant, keyed by a Guid that cannot change after
 * construction. The toolkit source generator turns each private field into a public property that
 * raises change notifications. All flags start false and the name starts null.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace WinClient.Core.Models;

public partial class ParticipantModel(Guid uid) : ObservableObject
{
    [ObservableProperty] private bool isCurrent = false;
    [ObservableProperty] private bool isActive = false;
    [ObservableProperty] private string name;
    
    [ObservableProperty] private bool isHost = false;
    
    /// <summary>
    /// A change to either mute flag also raises a change for IsAudioMuted, because that value is
    /// derived from both flags.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsAudioMuted))]
    private bool isServerAudioMuted = false;
    
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsAudioMuted))]
    private bool isClientAudioMuted = false;
    
    [ObservableProperty] private bool isVideoMuted = false;
    [ObservableProperty] private bool needsPresentationInMix = false;
    [ObservableProperty] private bool supportsDirectChat = false;
    
    [ObservableProperty] private bool isPresenting = false;
    [ObservableProperty] private bool isSpeaking = false;
    
    [ObservableProperty] private bool handRaised = false;
    [ObservableProperty] private bool spotlighted = false;
    
    [ObservableProperty] private bool isWaiting = false;
    [ObservableProperty] private bool canUnmute = false;
    
    public Guid Uid { get; } = uid;

    /// <summary>
    /// True if either the server or the client mutes; for example, server false and client true
    /// gives true.
    /// </summary>
    public bool IsAudioMuted => IsServerAudioMuted || IsClientAudioMuted;
}
