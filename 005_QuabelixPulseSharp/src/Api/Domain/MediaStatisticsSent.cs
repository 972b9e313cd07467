/*
 * Snapshot of one send-direction media stream, copied from the native transmit stats. It mirrors
 * MediaStatisticsReceived but adds a round-trip time and counts sent rather than received packets.
 */
using Quabelix.PulseSharp.NativeStructs;

namespace Quabelix.PulseSharp.Api.Domain
{
    public class MediaStatisticsSent
    {
        public MediaStatisticsSent(PulseMediaTxStats sentStats)
        {
            TotalPacketsSent = sentStats.total_packets_sent;
            // Copied from rtt_ms unchanged; the property name drops the unit, which the native
            // field name gives as milliseconds.
            RoundtripTime = sentStats.rtt_ms;
            TotalPacketsLost = sentStats.total_packets_lost;
            // Loss counts and percentages are taken as reported rather than derived from
            // TotalPacketsSent, so they need not match a division done by the caller.
            TotalPacketsLostPercentage = sentStats.total_packets_lost_pct;
            WindowedPacketsLostPercentage = sentStats.windowed_packets_lost_pct;
            TotalJitterMilliseconds = sentStats.total_jitter_ms;
            TotalBitrate = sentStats.total_bitrate;
            EncodingName = sentStats.encoding_name;
            Width = sentStats.width;
            Height = sentStats.height;
            Framerate = sentStats.framerate;
        }
        
        public ulong  TotalPacketsSent              { get; }
        public float  RoundtripTime                 { get; }
        public ulong  TotalPacketsLost              { get; }
        public float  TotalPacketsLostPercentage    { get; }
        public float  WindowedPacketsLostPercentage { get; }
        public float  TotalJitterMilliseconds       { get; }
        public uint   TotalBitrate                  { get; }
        public string EncodingName                  { get; }
        public uint   Width                         { get; }
        public uint   Height                        { get; }
        public double Framerate                     { get; }
    }
}
