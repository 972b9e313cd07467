/*
 * Media statistics in which each metric holds its own sent value and received value of a fitting
 * type. This lets counters, loss ratios and text fields such as the codec share one shape.
 */
namespace WinClient.Core.Models;

public class StatisticsModel
{
    public TransferModel<ulong> PacketsTransmitted { get; } = new();
    public TransferModel<ulong> PacketsLost { get; } = new();
    public TransferModel<float> RecentPacketLoss { get; } = new();
    public TransferModel<float> TotalPacketLoss { get; } = new();
    public TransferModel<uint> Jitter { get; } = new();
    public TransferModel<uint> Bitrate { get; } = new();
    public TransferModel<string> Codec { get; } = new();
    public TransferModel<string> Resolution{ get; } = new();
    public TransferModel<float> RoundtripTime { get; } = new();
}
