/*
 * Lets the user pick video, audio or preso from a menu flyout that has three radio items. The
 * Option dependency property defaults to Video, and UpdateRadioItems keeps the radio checks in
 * step with it, both on each change and once the template is applied. SwitchOptionCommand parses
 * its parameter into Option and raises a flag that cancels the flyout's next closing.
 */
namespace WinClient.Presentation.Controls;

using System;
using System.Windows.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using CommunityToolkit.Mvvm.Input;
using WinClient.Domain.Enums;
using WinClient.Core.Extensions;
using WinClient.Core.Exceptions;

/// <summary>
/// Represents a control that lets the user choose a media option (video, audio, and preso)
/// </summary>
[TemplatePart(Name = MenuFlyoutPartName, Type = typeof(MenuFlyout))]
[TemplatePart(Name = VideoRadioItemPartName, Type = typeof(RadioMenuFlyoutItem))]
[TemplatePart(Name = AudioRadioItemPartName, Type = typeof(RadioMenuFlyoutItem))]
[TemplatePart(Name = PresoRadioItemPartName, Type = typeof(RadioMenuFlyoutItem))]
public sealed class MediaOptionDropdown : Control
{
    /// <summary>
    /// Backs the <see cref="Option"/> dependency property
    /// </summary>
    public static readonly DependencyProperty OptionProperty =
        DependencyProperty.Register(nameof(Option), typeof(MediaOption), typeof(MediaOptionDropdown), new PropertyMetadata(MediaOption.Video, OnOptionChanged));

    /// <summary>
    /// Backs the <see cref="SwitchOptionCommand"/> dependency property
    /// </summary>
    public static readonly DependencyProperty SwitchOptionCommandProperty =
        DependencyProperty.Register(nameof(SwitchOptionCommand), typeof(ICommand), typeof(MediaOptionDropdown), new PropertyMetadata(null));

    /// <summary>
    /// Part names the control template must supply. A missing part, or one of the wrong type (the
    /// as-cast gives null), makes OnApplyTemplate throw TemplateElementMissingException.
    /// </summary>
    private const string MenuFlyoutPartName = "PART_MediaOptionDropdownMenuFlyout";
    private const string VideoRadioItemPartName = "PART_VideoRadioMenuFlyoutItem";
    private const string AudioRadioItemPartName = "PART_AudioRadioMenuFlyoutItem";
    private const string PresoRadioItemPartName = "PART_PresoRadioMenuFlyoutItem";

    /// <summary>
    /// These stay null until OnApplyTemplate runs, so UpdateRadioItems null-checks them and a
    /// change to Option before then does nothing.
    /// </summary>
    private MenuFlyout menuFlyout;
    private RadioMenuFlyoutItem videoRadioItem;
    private RadioMenuFlyoutItem audioRadioItem;
    private RadioMenuFlyoutItem presoRadioItem;

    /// <summary>
    /// Set by SwitchOption and read once by the next Closing event, which resets it.
    /// </summary>
    private bool optionSelectedFlag;

    public MediaOptionDropdown()
    {
        this.DefaultStyleKey = typeof(MediaOptionDropdown);

        // Created per instance, and the setter is private, so bindings can read the command but
        // never replace it.
        this.SwitchOptionCommand = new RelayCommand<object>(this.SwitchOption);

        this.Unloaded += this.MediaOptionDropdown_Unloaded;
    }

    /// <summary>
    /// The media option that is enabled
    /// </summary>
    public MediaOption Option
    {
        get => (MediaOption)this.GetValue(OptionProperty);
        set => this.SetValue(OptionProperty, value);
    }

    /// <summary>
    /// Switches to the media option given as the command parameter
    /// </summary>
    public ICommand SwitchOptionCommand
    {
        get => (ICommand)this.GetValue(SwitchOptionCommandProperty);
        private set => this.SetValue(SwitchOptionCommandProperty, value);
    }

    protected override void OnApplyTemplate()
    {
        // When the template is reapplied, the old flyout is unhooked first, so each flyout carries
        // at most one Closing handler.
        if (this.menuFlyout is not null)
        {
            this.menuFlyout.Closing -= this.MenuFlyout_Closing;
        }

        base.OnApplyTemplate();

        this.menuFlyout = this.GetTemplateChild(MenuFlyoutPartName) as MenuFlyout;
        TemplateElementMissingException.ThrowIfNull(this.menuFlyout, MenuFlyoutPartName);

        this.videoRadioItem = this.GetTemplateChild(VideoRadioItemPartName) as RadioMenuFlyoutItem;
        TemplateElementMissingException.ThrowIfNull(this.videoRadioItem, VideoRadioItemPartName);

        this.audioRadioItem = this.GetTemplateChild(AudioRadioItemPartName) as RadioMenuFlyoutItem;
        TemplateElementMissingException.ThrowIfNull(this.audioRadioItem, AudioRadioItemPartName);

        this.presoRadioItem = this.GetTemplateChild(PresoRadioItemPartName) as RadioMenuFlyoutItem;
        TemplateElementMissingException.ThrowIfNull(this.presoRadioItem, PresoRadioItemPartName);

        // Subscribed only after all four parts are found, so a throw above leaves no handler on a
        // partial template.
        this.menuFlyout.Closing += this.MenuFlyout_Closing;

        // Applies any Option already set before the template existed, including the default Video.
        this.UpdateRadioItems();
    }

    private static void OnOptionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // The property is registered on this type, so d is the control whose Option changed.
        var self = d as MediaOptionDropdown;
        self.UpdateRadioItems();
    }

    private void MenuFlyout_Closing(object sender, Microsoft.UI.Xaml.Controls.Primitives.FlyoutBaseClosingEventArgs args)
    {
        // Cancels exactly one close after a selection. For example, picking Audio sets the flag,
        // this Closing sees true and is cancelled, the flag drops to false, and the next close
        // proceeds.
        args.Cancel = this.optionSelectedFlag;
        this.optionSelectedFlag = false;
    }

    private void MediaOptionDropdown_Unloaded(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
    {
        if (this.menuFlyout is not null)
        {
            this.menuFlyout.Closing -= this.MenuFlyout_Closing;
        }

        // The handler removes itself along with the flyout subscription when the control leaves
        // the tree.
        this.Unloaded -= this.MediaOptionDropdown_Unloaded;
    }

    private void SwitchOption(object param)
    {
        // Setting Option fires OnOptionChanged, so the radio checks update before the flag is
        // raised.
        this.Option = param.ParseEnum<MediaOption>();
        this.optionSelectedFlag = true;
    }

    private void UpdateRadioItems()
    {
        // Each item is checked only when Option equals its value, so at most one of the three is
        // checked at a time.
        if (this.videoRadioItem != null)
        {
            this.videoRadioItem.IsChecked = this.Option == MediaOption.Video;
        }

        if (this.audioRadioItem != null)
        {
            this.audioRadioItem.IsChecked = this.Option == MediaOption.Audio;
        }

        if (this.presoRadioItem != null)
        {
            this.presoRadioItem.IsChecked = this.Option == MediaOption.Preso;
        }
    }
}
