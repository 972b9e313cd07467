/*
 * A user control that exposes four dependency properties for a host to bind: meetings grouped by a
 * DateTime key, the selected meeting, and two commands. Every property defaults to null and is
 * registered without a change callback, so this class runs no logic of its own when a value
 * changes.
 */
using System;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Collections;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using WinClient.Core.Models;

namespace WinClient.Presentation.Views.Widgets;

public sealed partial class RecentMeetingsList : UserControl
{
    public RecentMeetingsList()
    {
        InitializeComponent();
    }

    public static readonly DependencyProperty MeetingsProperty = DependencyProperty.Register(
        nameof(Meetings),
        typeof(ObservableGroupedCollection<DateTime, RecentMeetingModel>),
        typeof(RecentMeetingsList),
        new PropertyMetadata(null)
    );

    public ObservableGroupedCollection<DateTime, RecentMeetingModel> Meetings
    {
        // The getter is a direct cast, so it returns null until a collection is assigned or bound.
        get => (ObservableGroupedCollection<DateTime, RecentMeetingModel>)GetValue(MeetingsProperty);
        set => SetValue(MeetingsProperty, value);
    }

    public static readonly DependencyProperty SelectedMeetingProperty = DependencyProperty.Register(
        nameof(SelectedMeeting),
        typeof(RecentMeetingModel),
        typeof(RecentMeetingsList),
        new PropertyMetadata(null)
    );

    public RecentMeetingModel SelectedMeeting
    {
        // Setting this value runs no code in this class; any reaction comes only from bindings on
        // it.
        get => (RecentMeetingModel)GetValue(SelectedMeetingProperty);
        set => SetValue(SelectedMeetingProperty, value);
    }

    public static readonly DependencyProperty SelectCommandProperty = DependencyProperty.Register(
        nameof(SelectCommand),
        typeof(ICommand),
        typeof(RecentMeetingsList),
        new PropertyMetadata(null)
    );

    /// <summary>
    /// Both commands default to null, so anything invoking them must allow for none being bound.
    /// </summary>
    public ICommand SelectCommand
    {
        get => (ICommand)GetValue(SelectCommandProperty);
        set => SetValue(SelectCommandProperty, value);
    }

    public static readonly DependencyProperty ToggleStarCommandProperty = DependencyProperty.Register(
        nameof(ToggleStarCommand),
        typeof(ICommand),
        typeof(RecentMeetingsList),
        new PropertyMetadata(null)
    );

    public ICommand ToggleStarCommand
    {
        get => (ICommand)GetValue(ToggleStarCommandProperty);
        set => SetValue(ToggleStarCommandProperty, value);
    }
}
