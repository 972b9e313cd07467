// Stand-in for CommunityToolkit.WinUI.Controls.UniformGrid (Windows Community Toolkit), which no registry
// here serves. Lays its visible children out row by row in cells of one size, in the order of their
// Grid.Row; a Grid, as the toolkit's is, so a changed Grid.Row lays them out again.
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.Foundation;

namespace CommunityToolkit.WinUI.Controls;

public partial class UniformGrid : Grid
{
    public static readonly DependencyProperty ColumnsProperty =
        DependencyProperty.Register(nameof(Columns), typeof(int), typeof(UniformGrid), new PropertyMetadata(0, OnLayoutChanged));

    /// <summary>Number of columns; 0 derives it from the number of children (a square grid).</summary>
    public int Columns { get => (int)GetValue(ColumnsProperty); set => SetValue(ColumnsProperty, value); }

    private static void OnLayoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((UniformGrid)d).InvalidateMeasure();

    private List<UIElement> VisibleChildren => Children.Where(c => c.Visibility == Visibility.Visible)
        .OrderBy(c => c is FrameworkElement element ? Grid.GetRow(element) : 0).ToList();

    private (int Rows, int Columns) GetDimensions(int count)
    {
        var columns = Columns > 0 ? Columns : Math.Max(1, (int)Math.Ceiling(Math.Sqrt(count)));
        return (Math.Max(1, (int)Math.Ceiling(count / (double)columns)), columns);
    }

    protected override Size MeasureOverride(Size availableSize)
    {
        var children = VisibleChildren;
        var (rows, columns) = GetDimensions(children.Count);
        var cell = new Size(availableSize.Width / columns, availableSize.Height / rows);

        double width = 0, height = 0;
        foreach (var child in children)
        {
            child.Measure(cell);
            width = Math.Max(width, child.DesiredSize.Width);
            height = Math.Max(height, child.DesiredSize.Height);
        }

        return new Size(width * columns, height * rows);
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
        var children = VisibleChildren;
        var (rows, columns) = GetDimensions(children.Count);
        double width = finalSize.Width / columns, height = finalSize.Height / rows;

        for (var i = 0; i < children.Count; i++)
        {
            children[i].Arrange(new Rect(i % columns * width, i / columns * height, width, height));
        }

        return finalSize;
    }
}
