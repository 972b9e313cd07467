using System.Windows.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using WinClient.Presentation.ViewModels.Widgets;

namespace WinClient.Presentation.Views.Widgets;

/// <summary>
/// The call statistics: quality and, for each connected stream, the received and sent
/// figures that StatisticsViewModel refreshes.
/// </summary>
public sealed partial class StatisticsView : UserControl
{
    public static readonly DependencyProperty ToggleCommandProperty =
        DependencyProperty.Register(nameof(ToggleCommand), typeof(ICommand), typeof(StatisticsView), new PropertyMetadata(default(ICommand)));

    public StatisticsView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// DataContext must be a StatisticsViewModel; the XAML's x:Bind paths read it.
    /// </summary>
    public StatisticsViewModel ViewModel => (StatisticsViewModel)DataContext;

    /// <summary>
    /// Closes the statistics.
    /// </summary>
    public ICommand ToggleCommand
    {
        get => (ICommand)GetValue(ToggleCommandProperty);
        set => SetValue(ToggleCommandProperty, value);
    }
}
