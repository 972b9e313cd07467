/*
 * Shows or hides a hint by playing the show or hide storyboard from its template whenever Show
 * changes. Both storyboards are required parts and are fetched in OnApplyTemplate. Changes made
 * before that point are not played, but a Show that is already true when the template arrives
 * starts the show storyboard.
 */
using CommunityToolkit.WinUI.Animations;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Animation;
using WinClient.Core.Exceptions;

namespace WinClient.Presentation.Controls;

[TemplatePart(Name = ShowStoryboardPartName, Type = typeof(Storyboard))]
[TemplatePart(Name = HideStoryboardPartName, Type = typeof(Storyboard))]
public sealed class HintTooltip : ContentControl
{
    private const string ShowStoryboardPartName = "PART_ShowStoryboard";
    private const string HideStoryboardPartName = "PART_HideStoryboard";

    private Storyboard? showStoryBoard;
    private Storyboard? hideStoryBoard;

    public HintTooltip()
    {
        DefaultStyleKey = typeof(HintTooltip);
    }

    public static readonly DependencyProperty ShowProperty =
        DependencyProperty.Register(nameof(Show),
            typeof(bool),
            typeof(HintTooltip),
            new PropertyMetadata(false, OnShowChanged));

    public bool Show
    {
        get => (bool)GetValue(ShowProperty);
        set => SetValue(ShowProperty, value);
    }

    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // A direct cast, so a part of another type throws InvalidCastException, while a missing
        // part is caught by the null check.
        this.showStoryBoard = (Storyboard)GetTemplateChild(ShowStoryboardPartName);
        TemplateElementMissingException.ThrowIfNull(showStoryBoard, ShowStoryboardPartName, $"this.{nameof(showStoryBoard)}");

        this.hideStoryBoard = (Storyboard)GetTemplateChild(HideStoryboardPartName);
        TemplateElementMissingException.ThrowIfNull(hideStoryBoard, HideStoryboardPartName, $"this.{nameof(hideStoryBoard)}");

        // A false value plays nothing here.
        if (Show)
        {
            ShowTooltip();
        }
    }

    /// <summary>
    /// Each change starts the matching storyboard; a change before the template is applied is
    /// picked up when the template is applied.
    /// </summary>
    private static void OnShowChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var hintTooltip = (HintTooltip)d;
        // Both fields are set together in OnApplyTemplate, so this only returns before the
        // template is applied.
        if (hintTooltip.showStoryBoard is null || hintTooltip.hideStoryBoard is null)
        {
            return;
        }

        hintTooltip.ToggleTooltip();
    }

    private void ToggleTooltip()
    {
        if (Show)
        {
            ShowTooltip();
        }
        else
        {
            HideTooltip();
        }
    }

    private void ShowTooltip()
    {
        // Reached only after the storyboards were checked, so the ! holds.
        showStoryBoard!.Begin();
    }

    private void HideTooltip()
    {
        hideStoryBoard!.Begin();
    }
}
