/*
 * Lets the user drag a Border from the template within the control's own bounds, and keeps that
 * Border placed when the control resizes. Each manipulation delta moves a rectangle that is
 * clamped to the control's size before the Border's Canvas.Left and Canvas.Top are set. On resize,
 * the Border's old quadrant decides the move. A top-left position scales with the size, while the
 * other quadrants shift by the size difference and so keep their distance to the right or bottom
 * edge. Handlers are attached in the constructor and OnApplyTemplate, detached on Unloaded and
 * re-attached on Loaded.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using System.Windows.Input;
using Windows.Foundation;
using WinClient.Core.Exceptions;

namespace WinClient.Presentation.Controls;

[TemplatePart(Name = BorderPartName, Type = typeof(Border))]
public class FloatingContent : ContentControl
{
    private const string BorderPartName = "PART_Border";

    /// <summary>
    /// Null until OnApplyTemplate. The drag handler is attached only after this is set, which is
    /// why it dereferences with !.
    /// </summary>
    private Border? border;

    public FloatingContent()
    {
        DefaultStyleKey = typeof(FloatingContent);

        SizeChanged += FloatingContent_SizeChanged;
        Unloaded += FloatingContent_Unloaded;
        Loaded += FloatingContent_Loaded;
    }

    private void FloatingContent_Loaded(object sender, RoutedEventArgs e)
    {
        if (border is not null)
        {
            border.ManipulationDelta -= Border_ManipulationDelta;
            border.ManipulationDelta += Border_ManipulationDelta;
        }

        // Removing before adding keeps exactly one subscription whether or not Unloaded ran first.
        SizeChanged -= FloatingContent_SizeChanged;
        SizeChanged += FloatingContent_SizeChanged;
        Unloaded -= FloatingContent_Unloaded;
        Unloaded += FloatingContent_Unloaded;
    }

    protected override void OnApplyTemplate()
    {
        // Detaches from a previous Border before the template is replaced, so an old part no
        // longer moves anything.
        if (border is not null)
        {
            border.ManipulationDelta -= Border_ManipulationDelta;
        }

        base.OnApplyTemplate();

        border = GetTemplateChild(BorderPartName) as Border;
        TemplateElementMissingException.ThrowIfNull(border, BorderPartName, $"this.{nameof(border)}");

        // sync canvas position
        Canvas.SetLeft(border, Canvas.GetLeft(this));
        Canvas.SetTop(border, Canvas.GetTop(this));

        // reassign
        border.ManipulationDelta += Border_ManipulationDelta;
    }

    private void FloatingContent_Unloaded(object sender, RoutedEventArgs e)
    {
        if (border is not null)
        {
            border.ManipulationDelta -= Border_ManipulationDelta;
        }

        SizeChanged -= FloatingContent_SizeChanged;
        Unloaded -= FloatingContent_Unloaded;
    }

    private void FloatingContent_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        // A previous width of zero marks the first layout. Returning then also keeps ScaleCanvas
        // from dividing by zero.
        if ((e.PreviousSize.Width == 0) || (border is null))
        {
            return;
        }

        double previousLeft = Canvas.GetLeft(border), previousTop = Canvas.GetTop(border);
        // The quadrant is taken from the Border's top-left corner against half the old size.
        // Example: with an old size of 800 by 600, a Border at (100, 400) is bottom-left, and a
        // new height of 700 moves its top to 500.
        bool isOnTopLeft = (previousLeft < (e.PreviousSize.Width / 2)) && (previousTop < (e.PreviousSize.Height / 2));
        bool isOnTopRight = (previousLeft >= (e.PreviousSize.Width / 2)) && (previousTop < (e.PreviousSize.Height / 2));
        bool isOnBottomLeft = (previousLeft < (e.PreviousSize.Width / 2)) && (previousTop >= (e.PreviousSize.Height / 2));
        bool isOnBottomRight = (previousLeft >= (e.PreviousSize.Width / 2)) && (previousTop >= (e.PreviousSize.Height / 2));

        if (isOnTopLeft)
        {
            ScaleCanvas(e.PreviousSize, e.NewSize);
            return;
        }

        if (isOnTopRight)
        {
            // left = left + width difference
            Canvas.SetLeft(border, previousLeft + (e.NewSize.Width - e.PreviousSize.Width));
            return;
        }

        if (isOnBottomLeft)
        {
            // top = top + height difference
            Canvas.SetTop(border, previousTop + (e.NewSize.Height - e.PreviousSize.Height));
            return;
        }

        if (isOnBottomRight)
        {
            // left = left + width difference
            Canvas.SetLeft(border, previousLeft + (e.NewSize.Width - e.PreviousSize.Width));

            // top = top + height difference
            Canvas.SetTop(border, previousTop + (e.NewSize.Height - e.PreviousSize.Height));
        }
    }

    private void Border_ManipulationDelta(object sender, ManipulationDeltaRoutedEventArgs e)
    {
        // adjust position
        var left = Canvas.GetLeft(border!) + e.Delta.Translation.X;
        var top = Canvas.GetTop(border!) + e.Delta.Translation.Y;
        var newRect = new global::Windows.Foundation.Rect(left, top, border!.ActualWidth, border.ActualHeight);

        var _ = AdjustCanvasPosition(newRect);
    }

    private bool AdjustCanvasPosition(Rect rect)
    {
        var boundingRect = new Rect(0, 0, ActualWidth, ActualHeight);
        var position = AdjustedPosition(rect, boundingRect);

        Canvas.SetLeft(border!, position.X);
        Canvas.SetTop(border!, position.Y);

        // True when no clamping was needed; the drag handler ignores the result.
        return position == new global::Windows.Foundation.Point(rect.Left, rect.Top);
    }

    private global::Windows.Foundation.Point AdjustedPosition(Rect rect, Rect parentRect)
    {
        var newLeft = rect.Left;
        var newTop = rect.Top;

        // The bounding rectangle starts at (0, 0), so the lower bound is zero. Example: with a
        // width of 800, a Border 200 wide and a left of 700 gives 600.
        if (newLeft < -parentRect.Left)
        {
            newLeft = -parentRect.Left;
        }
        else if (newLeft + rect.Width > parentRect.Width)
        {
            newLeft = parentRect.Width - rect.Width;
        }

        if (newTop < -parentRect.Top)
        {
            newTop = -parentRect.Top;
        }
        else if (newTop + rect.Height > parentRect.Height)
        {
            newTop = parentRect.Height - rect.Height;
        }

        return new global::Windows.Foundation.Point(newLeft, newTop);
    }

    private void ScaleCanvas(Size previousSize, Size newSize)
    {
        // Example: a width change from 800 to 1000 gives a rate of 1.25, so a left of 100 becomes
        // 125.
        var rateWidth = newSize.Width / previousSize.Width;
        var rateHeight = newSize.Height / previousSize.Height;
        var previousLeft = Canvas.GetLeft(border!);
        var previousTop = Canvas.GetTop(border!);

        Canvas.SetLeft(border!, previousLeft * rateWidth);
        Canvas.SetTop(border!, previousTop * rateHeight);
    }
}
