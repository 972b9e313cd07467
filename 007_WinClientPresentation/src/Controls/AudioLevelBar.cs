/*
 * Drives a decorative level meter. While the control is enabled, a 200 ms timer sets Level to a
 * random fraction of Width and restarts the template's storyboard. While it is disabled, the timer
 * stops and Level drops to 0. Enabling changes have no effect until OnApplyTemplate finds the
 * storyboard part, and Unloaded stops the timer and detaches every handler the constructor
 * attached.
 */
using MicrosoftWUX = Microsoft.UI.Xaml;
using WinClient.Core.Extensions;
using WinClient.Core.Exceptions;


namespace WinClient.Presentation.Controls;

[MicrosoftWUX.TemplatePart(Name = AudioLevelAnimationPartName, Type = typeof(MicrosoftWUX.Media.Animation.Storyboard))]
public sealed class AudioLevelBar : MicrosoftWUX.Controls.Control
{
    /// <summary>
    /// Level is a dependency property with a 0.0 default, so template bindings and the storyboard
    /// can follow it.
    /// </summary>
    public static readonly MicrosoftWUX.DependencyProperty LevelProperty = MicrosoftWUX.DependencyProperty.Register(
        nameof(Level),
        typeof(double),
        typeof(AudioLevelBar),
        new MicrosoftWUX.PropertyMetadata(0.0));

    private const string AudioLevelAnimationPartName = "PART_AudioLevelAnimation";

    private readonly MicrosoftWUX.DispatcherTimer levelTimer = new()
    {
        Interval = TimeSpan.FromMilliseconds(200)
    };

    private MicrosoftWUX.Media.Animation.Storyboard storyboard;

    public AudioLevelBar()
    {
        DefaultStyleKey = typeof(AudioLevelBar);

        levelTimer.Tick += LevelTimer_Tick;
        IsEnabledChanged += AudioLevelBar_IsEnabledChanged;
        Unloaded += AudioLevelBar_Unloaded;
    }

    public double Level
    {
        get
        {
            return (double)GetValue(LevelProperty);
        }

        private set
        {
            SetValue(LevelProperty, value);
        }
    }

    private void AudioLevelBar_Unloaded(object sender, MicrosoftWUX.RoutedEventArgs e)
    {
        levelTimer.Stop();
        levelTimer.Tick -= LevelTimer_Tick;
        IsEnabledChanged -= AudioLevelBar_IsEnabledChanged;
        Unloaded -= AudioLevelBar_Unloaded;
    }

    private void AudioLevelBar_IsEnabledChanged(object sender, MicrosoftWUX.DependencyPropertyChangedEventArgs e)
    {
        // Before the template is applied there is no storyboard, so enabling changes wait for
        // OnApplyTemplate, which calls ToggleAnimation itself.
        if (storyboard != null)
        {
            ToggleAnimation();
        }
    }

    private void LevelTimer_Tick(object sender, object e)
    {
        Level = ComputeRandomLevel();
        storyboard.Begin();
    }

    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        storyboard = GetTemplateChild(AudioLevelAnimationPartName) as MicrosoftWUX.Media.Animation.Storyboard;
        TemplateElementMissingException.ThrowIfNull(storyboard, AudioLevelAnimationPartName, "this.storyboard");

        ToggleAnimation();
    }

    private double ComputeRandomLevel()
    {
        // Scales Width by a new random factor from NextValue with bounds 0.3 and 0.8. With a Width
        // of 100 and a factor of 0.5, Level becomes 50.
        return Width * new Random().NextValue(0.3, 0.8);
    }

    private void ToggleAnimation()
    {
        if (IsEnabled)
        {
            levelTimer.Start();
        }
        else
        {
            levelTimer.Stop();
            Level = 0;
        }
    }
}
