/*
 * Turns one Pulse MediaStatistics snapshot into the bindable MediaStatisticsModel that the
 * statistics popup shows. RefreshStatistics first rates overall call quality from the windowed
 * loss of all three streams. It then handles audio, video and presentation in turn: it sets the
 * stream's Connected flag and copies each counter into that stream's StatisticsModel through one
 * static helper per metric. Each change to a Connected flag also raises a change for PopupHeight,
 * so the popup grows by 80 for each active stream above its base of 450. The shown code writes
 * into the existing model's parts and never assigns a new MediaStatisticsModel.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Quabelix.Logging;
using Quabelix.PulseSharp.Api.Domain;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Presentation.ViewModels.Pages.Base;

namespace WinClient.Presentation.ViewModels.Widgets;

/// <summary>
/// View model for the <see cref="Views.Widgets.StatisticsView" />.
/// </summary>
public partial class StatisticsViewModel : BaseViewModel
{
    /// <summary>
    /// Gets or sets the <see cref="MediaStatisticsModel" /> for the call.
    /// </summary>
    [ObservableProperty]
    private MediaStatisticsModel mediaStatisticsModel = new();

    /// <summary>
    /// Gets or sets a value indicating whether the audio line should be visible.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PopupHeight))]
    private bool audioConnected;

    /// <summary>
    /// Gets or sets a value indicating whether the video line should be visible.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PopupHeight))]
    private bool videoConnected;

    /// <summary>
    /// Gets or sets a value indicating whether the presentation line should be visible.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PopupHeight))]
    private bool presoConnected;

    /// <summary>
    /// Initializes a new instance of the <see cref="StatisticsViewModel" /> class. 
    /// </summary>
    /// <param name="loggerFactory">The logger factory for this view model.</param>
    public StatisticsViewModel(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    /// <summary>
    /// The total height of the statistics popup.
    /// </summary>
    public int PopupHeight => (AudioConnected ? 80 : 0) + (VideoConnected ? 80 : 0) + (PresoConnected ? 80 : 0) + 450;

    /// <summary>
    /// Refreshes the Pulse media statistics.
    /// </summary>
    /// <param name="statistics">The statistics from Pulse.</param>
    public void RefreshStatistics(MediaStatistics statistics)
    {
        // Reads only the raw snapshot, so it does not depend on the per-stream updates below.
        RefreshQuality(statistics);

        // A stream counts as connected when either direction names a codec. For example, audio and
        // video on with presentation off gives a PopupHeight of 80 + 80 + 0 + 450 = 610.
        AudioConnected = statistics.AudioTx.EncodingName is not null || statistics.AudioRx.EncodingName is not null;
        RefreshPacketsTransmitted(MediaStatisticsModel.Audio, statistics.AudioRx, statistics.AudioTx);
        RefreshPacketsLost(MediaStatisticsModel.Audio, statistics.AudioRx, statistics.AudioTx);
        RefreshRecentPacketLoss(MediaStatisticsModel.Audio, statistics.AudioRx, statistics.AudioTx);
        RefreshTotalPacketLoss(MediaStatisticsModel.Audio, statistics.AudioRx, statistics.AudioTx);
        RefreshJitter(MediaStatisticsModel.Audio, statistics.AudioRx, statistics.AudioTx);
        RefreshBitrate(MediaStatisticsModel.Audio, statistics.AudioRx, statistics.AudioTx);
        RefreshCodec(MediaStatisticsModel.Audio, statistics.AudioRx, statistics.AudioTx);
        RefreshResolution(MediaStatisticsModel.Audio, statistics.AudioRx, statistics.AudioTx);
        // Unlike the other helpers, round-trip time is passed only the send-side statistics.
        RefreshRoundtripTime(MediaStatisticsModel.Audio, statistics.AudioTx);

        // Same steps as for audio, fed from the video pair.
        VideoConnected = statistics.VideoTx.EncodingName is not null || statistics.VideoRx.EncodingName is not null;
        RefreshPacketsTransmitted(MediaStatisticsModel.Video, statistics.VideoRx, statistics.VideoTx);
        RefreshPacketsLost(MediaStatisticsModel.Video, statistics.VideoRx, statistics.VideoTx);
        RefreshRecentPacketLoss(MediaStatisticsModel.Video, statistics.VideoRx, statistics.VideoTx);
        RefreshTotalPacketLoss(MediaStatisticsModel.Video, statistics.VideoRx, statistics.VideoTx);
        RefreshJitter(MediaStatisticsModel.Video, statistics.VideoRx, statistics.VideoTx);
        RefreshBitrate(MediaStatisticsModel.Video, statistics.VideoRx, statistics.VideoTx);
        RefreshCodec(MediaStatisticsModel.Video, statistics.VideoRx, statistics.VideoTx);
        RefreshResolution(MediaStatisticsModel.Video, statistics.VideoRx, statistics.VideoTx);
        RefreshRoundtripTime(MediaStatisticsModel.Video, statistics.VideoTx);

        // Same steps again for the presentation stream, which Pulse reports under the slides
        // fields.
        PresoConnected = statistics.SlidesTx.EncodingName is not null || statistics.SlidesRx.EncodingName is not null;
        RefreshPacketsTransmitted(MediaStatisticsModel.Preso, statistics.SlidesRx, statistics.SlidesTx);
        RefreshPacketsLost(MediaStatisticsModel.Preso, statistics.SlidesRx, statistics.SlidesTx);
        RefreshRecentPacketLoss(MediaStatisticsModel.Preso, statistics.SlidesRx, statistics.SlidesTx);
        RefreshTotalPacketLoss(MediaStatisticsModel.Preso, statistics.SlidesRx, statistics.SlidesTx);
        RefreshJitter(MediaStatisticsModel.Preso, statistics.SlidesRx, statistics.SlidesTx);
        RefreshBitrate(MediaStatisticsModel.Preso, statistics.SlidesRx, statistics.SlidesTx);
        RefreshCodec(MediaStatisticsModel.Preso, statistics.SlidesRx, statistics.SlidesTx);
        RefreshResolution(MediaStatisticsModel.Preso, statistics.SlidesRx, statistics.SlidesTx);
        RefreshRoundtripTime(MediaStatisticsModel.Preso, statistics.SlidesTx);
    }

    /// <summary>
    /// Condenses the windowed loss of the three streams into one rating and one percentage per
    /// direction, and always keeps the worst stream.
    /// </summary>
    private void RefreshQuality(MediaStatistics statistics)
    {
        // Thresholds on loss percentage: below 1 is Good, below 3 Ok, below 10 Bad,
        // otherwise Terrible. For example 2.5 gives Ok and 10 gives Terrible.
        CallQuality GetQuality(float packetsLost) =>
            packetsLost < 1
                ? CallQuality.Good
                : packetsLost < 3
                    ? CallQuality.Ok
                    : packetsLost < 10
                        ? CallQuality.Bad
                        : CallQuality.Terrible;

        // The cast to uint truncates toward zero before the subtraction, so a loss of 2.7 gives 98
        // rather than 97.3.
        uint GetPercentage(float packetsLost) => 100 - (uint)packetsLost;

        var received = new[]
        {
            statistics.AudioRx.WindowedPacketsLostPercentage,
            statistics.VideoRx.WindowedPacketsLostPercentage,
            statistics.SlidesRx.WindowedPacketsLostPercentage,
        };

        // Max picks the highest enum value, which matches the worst quality only while CallQuality
        // is declared in order from Good to Terrible.
        MediaStatisticsModel.Quality.Type.Received = received.Max(GetQuality);
        // Min keeps the worst stream's figure: losses of 0.4, 2.7 and 0 map to 100, 98 and 100, so
        // 98 is stored.
        MediaStatisticsModel.Quality.Percentage.Received = received.Min(GetPercentage);

        // The sent direction repeats the same rating and percentage steps on the Tx loss figures.
        var sent = new[]
        {
            statistics.AudioTx.WindowedPacketsLostPercentage,
            statistics.VideoTx.WindowedPacketsLostPercentage,
            statistics.SlidesTx.WindowedPacketsLostPercentage,
        };

        MediaStatisticsModel.Quality.Type.Sent = sent.Max(GetQuality);
        MediaStatisticsModel.Quality.Percentage.Sent = sent.Min(GetPercentage);
    }

    private static void RefreshPacketsTransmitted(
        StatisticsModel statistics,
        MediaStatisticsReceived statsRx,
        MediaStatisticsSent statsTx)
    {
        // Cumulative packet counts are copied from Pulse without conversion.
        statistics.PacketsTransmitted.Received = statsRx.TotalPacketsReceived;
        statistics.PacketsTransmitted.Sent = statsTx.TotalPacketsSent;
    }

    private static void RefreshPacketsLost(
        StatisticsModel statistics,
        MediaStatisticsReceived statsRx,
        MediaStatisticsSent statsTx)
    {
        statistics.PacketsLost.Received = statsRx.TotalPacketsLost;
        statistics.PacketsLost.Sent = statsTx.TotalPacketsLost;
    }

    private static void RefreshRecentPacketLoss(
        StatisticsModel statistics,
        MediaStatisticsReceived statsRx,
        MediaStatisticsSent statsTx)
    {
        // This windowed percentage is the same figure that RefreshQuality uses for the rating, so
        // the per-stream line and the overall quality agree.
        statistics.RecentPacketLoss.Received = statsRx.WindowedPacketsLostPercentage;
        statistics.RecentPacketLoss.Sent = statsTx.WindowedPacketsLostPercentage;
    }

    private static void RefreshTotalPacketLoss(
        StatisticsModel statistics,
        MediaStatisticsReceived statsRx,
        MediaStatisticsSent statsTx)
    {
        // This is the running total percentage, kept apart from the windowed figure above.
        statistics.TotalPacketLoss.Received = statsRx.TotalPacketsLostPercentage;
        statistics.TotalPacketLoss.Sent = statsTx.TotalPacketsLostPercentage;
    }

    private static void RefreshJitter(
        StatisticsModel statistics,
        MediaStatisticsReceived statsRx,
        MediaStatisticsSent statsTx)
    {
        // The cast drops the fractional milliseconds, so 12.8 is shown as 12.
        statistics.Jitter.Received = (uint)statsRx.TotalJitterMilliseconds;
        statistics.Jitter.Sent = (uint)statsTx.TotalJitterMilliseconds;
    }

    private static void RefreshBitrate(
        StatisticsModel statistics,
        MediaStatisticsReceived statsRx,
        MediaStatisticsSent statsTx)
    {
        // The Pulse value is scaled down by 1000, so 1536000 is stored as 1536.
        statistics.Bitrate.Received = statsRx.TotalBitrate / 1000;
        statistics.Bitrate.Sent = statsTx.TotalBitrate / 1000;
    }

    private static void RefreshCodec(
        StatisticsModel statistics,
        MediaStatisticsReceived statsRx,
        MediaStatisticsSent statsTx)
    {
        // Names pass through unchanged. A null here on both sides is what makes RefreshStatistics
        // clear the stream's Connected flag.
        statistics.Codec.Received = statsRx.EncodingName;
        statistics.Codec.Sent = statsTx.EncodingName;
    }

    private static void RefreshResolution(
        StatisticsModel statistics,
        MediaStatisticsReceived statsRx,
        MediaStatisticsSent statsTx)
    {
        // Builds width, "x", height, "p", then the frame rate with no decimals, so 1280, 720 and
        // 29.97 give "1280x720p30". Audio also goes through this helper.
        statistics.Resolution.Received = $"{statsRx.Width}x{statsRx.Height}p{statsRx.Framerate:F0}";
        statistics.Resolution.Sent = $"{statsTx.Width}x{statsTx.Height}p{statsTx.Framerate:F0}";
    }

    private static void RefreshRoundtripTime(
        StatisticsModel statistics,
        MediaStatisticsSent statsTx)
    {
        // The send-side round-trip time is stored in the Received slot, and this helper leaves the
        // Sent slot untouched.
        statistics.RoundtripTime.Received = statsTx.RoundtripTime;
    }
}
