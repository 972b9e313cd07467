/*
 * Pairs a conference layout's name with its SVG image and adds an observable Selected flag
 * generated from the field.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Quabelix.PulseSharp.Api.Domain;

namespace WinClient.Core.Models;

public partial class LayoutModel(ConferenceLayoutSvg layoutSvg) : ObservableObject
{
    public string Name { get; } = layoutSvg.Layout;

    public string Image { get; } = layoutSvg.Svg;

    [ObservableProperty] private bool selected;
}
