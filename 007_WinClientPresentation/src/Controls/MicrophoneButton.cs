namespace WinClient.Presentation.Controls;

using System;
using System.Windows.Input;
using global::Windows.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using CommunityToolkit.WinUI.Helpers;
using CommunityToolkit.WinUI;
using WinClient.Presentation.Components.Enums;
using WinClient.Domain.Enums;

/// <summary>
/// Represents a control that handles state for the microphone device (mute, unmuted, etc.)
/// </summary>
public class MicrophoneButton : Button
{
    /// <summary>
    /// Backs the <see cref="State"/> dependency property
    /// </summary>
    public static readonly DependencyProperty StateProperty =
        DependencyProperty.Register(nameof(State), typeof(DeviceState), typeof(MicrophoneButton), new PropertyMetadata(DeviceState.Active, OnStateChanged));

    /// <summary>
    /// Backs the <see cref="IconType"/> dependency property
    /// </summary>
    public static readonly DependencyProperty IconTypeProperty =
        DependencyProperty.Register(nameof(IconType), typeof(IconType), typeof(MicrophoneButton), new PropertyMetadata(IconType.Home));

    /// <summary>
    /// Backs the <see cref="LevelAnimated"/> dependency property
    /// </summary>
    public static readonly DependencyProperty LevelAnimatedProperty =
        DependencyProperty.Register(nameof(LevelAnimated), typeof(bool), typeof(MicrophoneButton), new PropertyMetadata(false, OnLevelAnimatedChanged));

    /// <summary>
    /// Backs the <see cref="Level"/> dependency property
    /// </summary>
    public static readonly DependencyProperty LevelProperty =
        DependencyProperty.Register(nameof(Level), typeof(float), typeof(MicrophoneButton), new PropertyMetadata(0.0f, OnLevelChanged));

    /// <summary>
    /// Backs the <see cref="LevelBrush"/> dependency property
    /// </summary>
    public static readonly DependencyProperty LevelBrushProperty =
        DependencyProperty.Register(nameof(LevelBrush), typeof(Brush), typeof(MicrophoneButton), new PropertyMetadata(null));

    /// <summary>
    /// Backs the <see cref="PreFlight"/> dependency property
    /// </summary>
    public static readonly DependencyProperty PreFlightProperty =
        DependencyProperty.Register(nameof(PreFlight), typeof(bool), typeof(MicrophoneButton), new PropertyMetadata(false));

    /// <summary>
    /// Backs the <see cref="MuteUnmuteCommand"/> dependency property
    /// </summary>
    public static readonly DependencyProperty MuteUnmuteCommandProperty =
        DependencyProperty.Register(nameof(MuteUnmuteCommand), typeof(ICommand), typeof(MicrophoneButton), new PropertyMetadata(null));

    /// <summary>
    /// Peak-hold value for the meter. It rises at once with Level and only drops back to Level when
    /// the 1500 ms timer ticks.
    /// </summary>
    private float delayedLevel;
    private DispatcherTimer delayedLevelTimer = new()
    {
        Interval = TimeSpan.FromMilliseconds(1500),
    };

    public MicrophoneButton()
    {
        this.DefaultStyleKey = typeof(MicrophoneButton);
        // A click runs MuteUnmuteCommand, which the pages bind (they set no Command).
        this.Click += (_, _) => this.MuteUnmuteCommand?.Execute(null);

        this.Unloaded += this.OnUnloaded;
        this.Loaded += this.OnLoaded;
        this.delayedLevelTimer.Tick += this.OnDelayedLevelTimerTick;
    }

    /// <summary>
    /// The state of the device
    /// </summary>
    public DeviceState State
    {
        get => (DeviceState)this.GetValue(StateProperty);
        set => this.SetValue(StateProperty, value);
    }

    /// <summary>
    /// The icon visualization type
    /// </summary>
    public IconType IconType
    {
        get => (IconType)this.GetValue(IconTypeProperty);
        private set => this.SetValue(IconTypeProperty, value);
    }

    public bool LevelAnimated
    {
        get => (bool)this.GetValue(LevelAnimatedProperty);
        set => this.SetValue(LevelAnimatedProperty, value);
    }

    public float Level
    {
        get => (float)this.GetValue(LevelProperty);
        set => this.SetValue(LevelProperty, value);
    }

    public Brush LevelBrush
    {
        get => (Brush)this.GetValue(LevelBrushProperty);
        private set => this.SetValue(LevelBrushProperty, value);
    }

    /// <summary>
    /// Displays a disabled state that is used during pre-flight device check
    /// </summary>
    public bool PreFlight
    {
        get => (bool)this.GetValue(PreFlightProperty);
        set => this.SetValue(PreFlightProperty, value);
    }

    /// <summary>
    /// Mute/unmutes the microphone device
    /// </summary>
    public ICommand MuteUnmuteCommand
    {
        get => (ICommand)this.GetValue(MuteUnmuteCommandProperty);
        set => this.SetValue(MuteUnmuteCommandProperty, value);
    }

    protected override AutomationPeer OnCreateAutomationPeer() => new MicrophoneButtonAutomationPeer(this);

    protected override void OnPointerEntered(PointerRoutedEventArgs e)
    {
        base.OnPointerEntered(e);
        // Hover only changes Foreground for Active and Muted. Other states keep whatever
        // UpdateState set.
        this.Foreground = this.State is DeviceState.Active or DeviceState.Muted
            ? new SolidColorBrush((Color)Application.Current.Resources["Shades00"])
            : this.Foreground;

        // A state outside the listed values throws rather than falling back to a brush.
        this.Background = this.State switch
        {
            DeviceState.Active => new SolidColorBrush(this.PreFlight ? (Color)Application.Current.Resources["Shades100"] : (Color)Application.Current.Resources["Shades80"]),
            DeviceState.Muted => new SolidColorBrush(this.PreFlight ? (Color)Application.Current.Resources["Shades90"] : (Color)Application.Current.Resources["Shades80"]),
            DeviceState.Revoked or DeviceState.Busy or DeviceState.Error or DeviceState.None => new SolidColorBrush((Color)Application.Current.Resources["ExtendedRed90"]),
            _ => throw new ArgumentOutOfRangeException($"Device State cannot be null", $"{nameof(State)}"),
        };

        // The meter gradient uses IsPointerOver to darken its colors, so it is rebuilt on hover.
        if (this.LevelAnimated)
        {
            this.UpdateLevelBrush();
        }
    }

    protected override void OnPointerExited(PointerRoutedEventArgs e)
    {
        base.OnPointerExited(e);
        // Leaving the pointer restores the non-hover brushes and icon from State.
        this.UpdateState();
    }

    protected override void OnPointerReleased(PointerRoutedEventArgs e)
    {
        base.OnPointerReleased(e);
        // UpdateState resets the brushes after the click. Reapplying the hover look afterwards
        // keeps the button styled as hovered while the pointer is still over it.
        this.UpdateState();
        this.OnPointerEntered(e);
    }

    private static void OnStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var self = d as MicrophoneButton;
        self.UpdateState();
    }

    private static void OnLevelAnimatedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var self = d as MicrophoneButton;
        self.UpdateLevelAnimated();
    }

    private static void OnLevelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var self = d as MicrophoneButton;
        self.UpdateLevel();
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Reattach what OnUnloaded dropped, without doubling the handlers on the first load.
        this.delayedLevelTimer.Tick -= this.OnDelayedLevelTimerTick;
        this.delayedLevelTimer.Tick += this.OnDelayedLevelTimerTick;
        this.Unloaded -= this.OnUnloaded;
        this.Unloaded += this.OnUnloaded;
        // The default State raises no change callback, so the initial icon and colours are
        // applied here.
        this.UpdateState();

        if (this.LevelAnimated)
        {
            this.delayedLevelTimer.Start();
        }
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        // Stop the timer and drop its handler so an unloaded button is no longer ticked.
        this.delayedLevelTimer.Stop();
        this.delayedLevelTimer.Tick -= this.OnDelayedLevelTimerTick;
        this.Unloaded -= this.OnUnloaded;
    }

    private void OnDelayedLevelTimerTick(object sender, object e)
    {
        // Each tick lets the held peak fall to the current level, for example from 0.8 to 0.3 when
        // Level is 0.3.
        this.delayedLevel = this.Level;
        this.UpdateLevelBrush();
    }

    private void UpdateState()
    {
        // A disabled button always shows the muted icon, whatever its State is.
        this.IconType = this.IsEnabled
            ? this.State switch
            {
                DeviceState.Active => IconType.MicrophoneOffNo,
                DeviceState.Muted => IconType.MicrophoneOffYes,
                DeviceState.Revoked or DeviceState.Busy or DeviceState.Error or DeviceState.None => IconType.MicrophoneOffYes,
                _ => throw new ArgumentOutOfRangeException($"Device State cannot be null", $"{nameof(State)}"),
            }
            : IconType.MicrophoneOffYes;

        this.Foreground = this.IsEnabled
            ? this.State switch
            {
                DeviceState.Active => new SolidColorBrush((Color)Application.Current.Resources["Shades00"]),
                DeviceState.Muted => new SolidColorBrush((Color)Application.Current.Resources["Shades90"]),
                DeviceState.Revoked or DeviceState.Busy or DeviceState.Error or DeviceState.None => new SolidColorBrush((Color)Application.Current.Resources["Shades00"]),
                _ => throw new ArgumentOutOfRangeException($"Device State cannot be null", $"{nameof(State)}"),
            }
            : new SolidColorBrush((Color)Application.Current.Resources["Shades00"]);

        this.Background = this.IsEnabled
            ? this.State switch
            {
                DeviceState.Active => new SolidColorBrush(this.PreFlight ? (Color)Application.Current.Resources["TransparentBlack"] : (Color)Application.Current.Resources["Shades100"]),
                DeviceState.Muted => new SolidColorBrush((Color)Application.Current.Resources["Shades00"]),
                DeviceState.Revoked or DeviceState.Busy or DeviceState.Error or DeviceState.None => new SolidColorBrush((Color)Application.Current.Resources["ExtendedRed70"]),
                _ => throw new ArgumentOutOfRangeException($"Device State cannot be null", $"{nameof(State)}"),
            }
            : new SolidColorBrush((Color)Application.Current.Resources["Shades90"]) { Opacity = 0.5 };

        if (this.LevelAnimated)
        {
            this.UpdateLevelBrush();
        }
    }

    private void UpdateLevelAnimated()
    {
        if (this.LevelAnimated)
        {
            this.delayedLevelTimer.Start();
            // Start from the current level so the peak isn't stale from a previous animation.
            this.delayedLevel = this.Level;
        }
        else
        {
            this.delayedLevelTimer.Stop();
            // With animation off the peak is zero, and no meter brush is rebuilt until
            // LevelAnimated turns on again.
            this.delayedLevel = 0.0f;
        }
    }

    private void UpdateLevel()
    {
        if (this.LevelAnimated)
        {
            // Manually restart the timer if needed
            if (this.Level > this.delayedLevel || this.Level == 0.0f)
            {
                this.delayedLevelTimer.Start();
            }

            // The peak only rises here. Falling is left to the timer tick.
            if (this.Level > this.delayedLevel)
            {
                this.delayedLevel = this.Level;
            }

            this.UpdateLevelBrush();
        }
    }

    private void UpdateLevelBrush()
    {
        // The gradient runs from bottom (0.5, 1) to top (0.5, 0), so offsets 0 to 1 fill the meter
        // upward.
        this.LevelBrush = new LinearGradientBrush
        {
            StartPoint = new(0.5, 1),
            EndPoint = new(0.5, 0),
            GradientStops = this.ComputeMeterGradients(this.Level, this.delayedLevel),
        };
    }

    // Helper method to darken a color
    private Color Darken(Color color, double factor = 0.4)
    {
        // Each channel is scaled toward black while alpha is kept. With the default factor of 0.4,
        // a channel of 200 becomes 80.
        factor = Math.Clamp(factor, 0, 1);

        return Color.FromArgb(
            color.A,
            (byte)(color.R * factor),
            (byte)(color.G * factor),
            (byte)(color.B * factor));
    }

    /// <summary>
    /// To prevent hard switch and latency, we dynamically interpolate the gradient in real time
    /// <list type="number">
    /// <item><describe>The first color gradient denotes the instant level</describe></item>
    /// <item><describe>The second color gradient denotes the loudest level since the last timer tick (this is the slower moving animation)</describe></item>
    /// </list>
    /// </summary>
    /// <param name="level">Instant normalized level</param>
    /// <param name="delayedLevel">Loudest normalized level since the last timer tick</param>
    /// <returns>GradientStopCollection</returns>
    private GradientStopCollection ComputeMeterGradients(double level, double delayedLevel)
    {
        // Fully transparent. It fills the part of the meter above the level or the held peak.
        var emptyColor = CommunityToolkit.WinUI.Helpers.ColorHelper.ToColor("#00000000");
        var instantLevelColor = this.State == DeviceState.Muted ? (Color)Application.Current.Resources["Shades40"] : (Color)Application.Current.Resources["ExtendedGreen100"];
        // Muted uses grey shades and live uses green, so the meter still moves while muted but
        // reads as inactive.
        var delayedLevelColor = this.State == DeviceState.Muted ? (Color)Application.Current.Resources["Shades20"] : (Color)Application.Current.Resources["ExtendedGreen90"];

        if (this.IsPointerOver)
        {
            // Under hover, only the muted colors are darkened, while the green stays as it is.
            if (this.State == DeviceState.Muted)
            {
                instantLevelColor = this.Darken(instantLevelColor);
                delayedLevelColor = this.Darken(delayedLevelColor);
            }

            emptyColor = this.Darken(emptyColor);
        }

        // Without a separate peak band, stops at equal offsets give hard edges. For example, level
        // 0.4 is solid up to 0.4 and transparent above.
        if (delayedLevel == level)
        {
            return new GradientStopCollection
            {
                new GradientStop { Offset = 0, Color = instantLevelColor },
                new GradientStop { Offset = level, Color = instantLevelColor },
                new GradientStop { Offset = level, Color = emptyColor },
                new GradientStop { Offset = 1, Color = emptyColor },
            };
        }

        // This case assumes level is at most delayedLevel. For example, level 0.3 with a peak of
        // 0.7 gives solid up to 0.3, the peak color from 0.3 to 0.7, and transparent above 0.7.
        return new GradientStopCollection
        {
            new GradientStop { Offset = 0, Color = instantLevelColor },
            new GradientStop { Offset = level, Color = instantLevelColor },
            new GradientStop { Offset = level, Color = delayedLevelColor },
            new GradientStop { Offset = delayedLevel, Color = delayedLevelColor },
            new GradientStop { Offset = delayedLevel, Color = emptyColor },
            new GradientStop { Offset = 1, Color = emptyColor },
        };
    }
}
