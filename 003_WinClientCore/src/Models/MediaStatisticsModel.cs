/*
 * Groups a quality model with audio, video and preso statistics, each created once.
 */
namespace WinClient.Core.Models;

public class MediaStatisticsModel
{
    public QualityModel Quality { get; } = new();
    public StatisticsModel Audio { get; } = new();
    public StatisticsModel Video { get; } = new();
    public StatisticsModel Preso { get; } = new();
}
