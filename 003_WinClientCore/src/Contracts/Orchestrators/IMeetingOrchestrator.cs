using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Api.Domain.Enums;
using WinClient.Core.DTOs;
using WinClient.Core.Models;
using WinClient.Domain.Enums;

namespace WinClient.Core.Contracts.Orchestrators;

/// <summary>
/// One disposable object drives a whole meeting session, so whoever creates it ends its lifetime by
/// disposing it.
/// </summary>
public interface IMeetingOrchestrator : IDisposable
{
    Task InitAsync(bool infinity, bool media);

    Task<bool> JoinAsync(ConferenceDto conference);

    /// <summary>
    /// force defaults to false. The result reports whether leaving succeeded rather than throwing.
    /// </summary>
    Task<bool> LeaveAsync(bool force = false);

    /// <summary>
    /// The caller shows and hides its own notification through the two callbacks while the token is
    /// requested. The token comes back as a string.
    /// </summary>
    Task<string> RequestSSOTokenAsync(Uri url, Func<Task<bool>> showNotification, Func<Task> hideNotification);

    Task<bool> ConnectDesktopAsync(DisplayDto display);

    Task<bool> DisconnectDesktopAsync();

    Task<ConferenceInfo> GetConferenceInfoAsync();

    Task<ParticipantInfo> GetParticipantInfoAsync();

    Task<ConferenceStatus> GetConferenceStatusAsync();

    Task<bool> GetChatEnabledAsync();

    Task<bool> SetVendorAsync();

    /// <summary>
    /// bandWidth is optional and null is the default.
    /// </summary>
    Task SetVideoQualityAsync(uint? bandWidth = null);

    Task<MediaStatistics> GetMediaStatisticsAsync();

    Task<List<LayoutModel>> GetLayoutsAsync();

    Task<bool> SetLayoutAsync(LayoutModel layout);

    Task<bool> SetAspectRatioAsync(double width, double height);

    Task<List<ParticipantModel>> GetParticipantsAsync(bool guestsCanUnmute);

    Task<bool> SortParticipantsAsync();

    /// <summary>
    /// This is the only synchronous participant member. guestsCanUnmute is fed into the mapping, as
    /// in GetParticipantsAsync.
    /// </summary>
    ParticipantModel ToParticipant(ConferenceParticipant participant, bool guestsCanUnmute);

    /// <summary>
    /// Meeting-wide overload. The one below also takes a participant uid.
    /// </summary>
    Task<bool> ExecuteActionAsync(MeetingAction action);

    Task<bool> ExecuteActionAsync(ParticipantAction action, Guid uid);

    Task<bool> SendMessageAsync(string message, Guid? uid = null);

    Task<bool> SendDtmfAsync(string sequence, Guid? uid = null);

    Task<IList<ConferenceAlias>> SearchAsync(string text);

    Task<bool> SendVideoFrameAsync(VideoFrame videoFrame);

    /// <summary>
    /// Open and close are paired per DataSessionType.
    /// </summary>
    Task<bool> OpenSessionAsync(DataSessionType sessionType);

    Task<bool> CloseSessionAsync(DataSessionType sessionType);

    /// <summary>
    /// This method needs to be called after clearing out the video container (when UI disposes of window).
    /// </summary>
    Task<bool> AcquireVideoHandleAsync(VideoType videoType);

    /// <summary>
    /// Get a token to be used for video container window.
    /// </summary>
    nint GetVideoHandle(VideoType videoType);

    /// <summary>
    /// Resize the video container window.
    /// </summary>
    bool ResizeVideoHandle(VideoType videoType, int width, int height);

    /// <summary>
    /// This method needs to be called before clearing out the video container (when UI disposes of window).
    /// </summary>
    Task<bool> ReleaseVideoHandleAsync(VideoType videoType);
}
