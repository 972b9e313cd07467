/*
 * Groups receive and send statistics for audio, video and slides, wrapping each native sub-struct
 * in MediaStatisticsReceived or MediaStatisticsSent.
 */
using Quabelix.PulseSharp.NativeStructs;

namespace Quabelix.PulseSharp.Api.Domain
{
    public class MediaStatistics
    {
        /// <summary>
        /// Each of the six wrappers copies its values into get-only properties, so the whole object
        /// is a fixed snapshot of one native stats sample.
        /// </summary>
        public MediaStatistics(PulseMediaStats stats)
        {
            AudioRx = new MediaStatisticsReceived(stats.audio_rx);
            AudioTx = new MediaStatisticsSent(stats.audio_tx);
            VideoRx = new MediaStatisticsReceived(stats.video_rx);
            VideoTx = new MediaStatisticsSent(stats.video_tx);
            SlidesRx = new MediaStatisticsReceived(stats.slides_rx);
            SlidesTx = new MediaStatisticsSent(stats.slides_tx);
        }
        
        public MediaStatisticsReceived AudioRx  { get; }
        public MediaStatisticsSent     AudioTx  { get; }
        public MediaStatisticsReceived VideoRx  { get; }
        public MediaStatisticsSent     VideoTx  { get; }
        public MediaStatisticsReceived SlidesRx { get; }
        public MediaStatisticsSent     SlidesTx { get; }
    }
}
