/*
 * Media options for joining, each with a Joining_ key as its Display name.
 */
using System.ComponentModel.DataAnnotations;

namespace WinClient.Domain.Enums;

public enum MediaOption
{
    [Display(Name = "Joining_OptionVideo")]
    Video,

    [Display(Name = "Joining_OptionAudio")]
    Audio,

    [Display(Name = "Joining_OptionPreso")]
    Preso,
}
