/*
 * Snapshot of one receive-direction media stream's counters, copied field by field from the native
 * receive stats into get-only properties.
 */
using Quabelix.PulseSharp.NativeStructs;

namespace Quabelix.PulseSharp.Api.Domain
{
    public class MediaStatisticsReceived
    {
        /// <summary>
        /// Property names spell out the native field names; for example, total_packets_lost_pct
        /// becomes TotalPacketsLostPercentage. No scaling or unit conversion is applied.
        /// </summary>
        public MediaStatisticsReceived(PulseMediaRxStats receivedStats)
        {
            TotalPacketsReceived = receivedStats.total_packets_received;
            TotalPacketsLost = receivedStats.total_packets_lost;
            TotalPacketsLostPercentage = receivedStats.total_packets_lost_pct;
            // The windowed and total loss percentages come from separate native fields and can
            // differ. Neither is computed here from the packet counts.
            WindowedPacketsLostPercentage = receivedStats.windowed_packets_lost_pct;
            TotalJitterMilliseconds = receivedStats.total_jitter_ms;
            TotalBitrate = receivedStats.total_bitrate;
            EncodingName = receivedStats.encoding_name;
            Width = receivedStats.width;
            Height = receivedStats.height;
            Framerate = receivedStats.framerate;
        }
        
        public ulong  TotalPacketsReceived           { get; }
        public ulong  TotalPacketsLost               { get; }
        public float  TotalPacketsLostPercentage     { get; }
        public float  WindowedPacketsLostPercentage  { get; }
        public float  TotalJitterMilliseconds        { get; }
        public uint   TotalBitrate                   { get; }
        public string EncodingName                   { get; }
        public uint   Width                          { get; }
        public uint   Height                         { get; }
        public double Framerate                      { get; }
    }
}
