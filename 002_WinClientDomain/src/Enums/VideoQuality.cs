/*
 * Video quality levels whose Display names hold Multimedia_ keys.
 */
using System.ComponentModel.DataAnnotations;

namespace WinClient.Domain.Enums;

/// <summary>
/// Members are not declared in rank order, with High 0 and Low 1, so their numeric values do not
/// rank quality.
/// </summary>
public enum VideoQuality
{
    [Display(Name = "Multimedia_QualityHigh/Content")]
    High,

    [Display(Name = "Multimedia_QualityLow/Content")]
    Low,

    [Display(Name = "Multimedia_QualityMedium/Content")]
    Medium,

    [Display(Name = "Multimedia_QualityVeryHigh/Content")]
    VeryHigh,
}
