/*
 * Holds a media option, its display name, its description and a Selected flag, all as plain
 * auto-properties.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using WinClient.Domain.Enums;

namespace WinClient.Core.Models;

public class MediaOptionModel : ObservableObject
{
    public MediaOption Option { get; set; }
    public string Name { get; set; } = null!;
    public string Description { get; set; } = null!;
    public bool Selected { get; set; }
}
