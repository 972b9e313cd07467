/*
 * Implements a WinUI DTMF dial pad control that passes digits picked in its view model to a bound
 * send command, and lets keyboard key-up commands press the matching on-screen button. On load it
 * turns element sounds on, subscribes to the view model's single-digit and multi-digit events, and
 * gives keyboard focus to the content. On unload it sets sounds back to automatic and removes
 * those subscriptions. KeyCharUp is exposed as a generated relay command. It maps a digit to its
 * button and invokes that button through UI automation, as if the button had been clicked.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Automation.Provider;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;
using WinClient.Presentation.Components;
using WinClient.Presentation.Controls;
using WinClient.Presentation.ViewModels.Widgets;
using EnumExtensions = WinClient.Core.Extensions.EnumExtensions;

namespace WinClient.Presentation.Views.Widgets;

public sealed partial class DialPadView : UserControl
{
    public DialPadView()
    {
        InitializeComponent();

        Loaded += DialPadView_Loaded;
        Unloaded += DialPadView_Unloaded;
    }
    
    /// <summary>
    /// Casts DataContext on every access, so the load and unload handlers need a DialPadViewModel
    /// set as DataContext.
    /// </summary>
    public DialPadViewModel ViewModel => (DialPadViewModel)DataContext;

    /// <summary>
    /// The parent binds this command and SendCommand. Both default to null, and executing a null
    /// command throws.
    /// </summary>
    public static readonly DependencyProperty ToggleCommandProperty
        = DependencyProperty.Register(nameof(ToggleCommand), typeof(ICommand), typeof(DialPadView), new PropertyMetadata(default(ICommand)));
    
    public ICommand ToggleCommand
    {
        get => (ICommand)GetValue(ToggleCommandProperty);
        set => SetValue(ToggleCommandProperty, value);
    }
    
    public static readonly DependencyProperty SendCommandProperty
        = DependencyProperty.Register(nameof(SendCommand), typeof(ICommand), typeof(DialPadView), new PropertyMetadata(default(ICommand)));
    
    public ICommand SendCommand
    {
        get => (ICommand)GetValue(SendCommandProperty);
        set => SetValue(SendCommandProperty, value);
    }
    
    private void DialPadView_Unloaded(object sender, RoutedEventArgs e)
    {
        // Undoes the On state set in DialPadView_Loaded and returns to the default sound
        // behaviour.
        ElementSoundPlayer.State = ElementSoundPlayerState.Auto;

        ViewModel.DigitPicked -=
            ViewModel_DigitPicked;
        ViewModel.DigitsPicked -=
            ViewModel_DigitsPicked;
        
        // Also detaches the lifecycle handlers, so a later Loaded event on this instance does not
        // subscribe again.
        Loaded -= DialPadView_Loaded;
        Unloaded -= DialPadView_Unloaded;
    }

    private void DialPadView_Loaded(object sender, RoutedEventArgs e)
    {
        ElementSoundPlayer.State = ElementSoundPlayerState.On;
        
        ViewModel.DigitPicked +=
            ViewModel_DigitPicked;
        ViewModel.DigitsPicked +=
            ViewModel_DigitsPicked;
        
        // Focusing ContentControl lets key input reach the control without a click first.
        ContentControl.Focus(FocusState.Keyboard);
    }

    private void Section_RightTapped(object sender, RightTappedRoutedEventArgs e)
    {
        var frameworkElement = (FrameworkElement)sender;

        // Opens the flyout attached to the tapped element at the pointer position, measured
        // relative to that element.
        FlyoutBase.GetAttachedFlyout(frameworkElement)
            .ShowAt(frameworkElement, new FlyoutShowOptions { Position = e.GetPosition(frameworkElement) });
    }

    /// <summary>
    /// Wraps the single digit in a one-element array, so SendCommand always receives DtmfDigit[].
    /// </summary>
    private void ViewModel_DigitPicked(object sender, DtmfDigit e)
        => SendCommand.Execute(new[] { e });

    private void ViewModel_DigitsPicked(object sender, DtmfDigit[] e)
        => SendCommand.Execute(e);
    
    private void ViewModel_DigitsSent(object sender, EventArgs e)
        => ToggleCommand.Execute(null);
    
    [RelayCommand]
    private void KeyCharUp(object param)
    {
        var digit = EnumExtensions.ParseEnum<DtmfDigit>(param);

        // Any digit without a button throws DtmfDigitNotSupportedException before a button is
        // pressed.
        var button = digit switch
        {
            DtmfDigit.Zero => DialButtonZero,
#pragma warning disable CS0618
            DtmfDigit.One => DialButtonOne,
            DtmfDigit.Two => DialButtonTwo,
            DtmfDigit.Three => DialButtonThree,
            DtmfDigit.Four => DialButtonFour,
            DtmfDigit.Five => DialButtonFive,
            DtmfDigit.Six => DialButtonSix,
            DtmfDigit.Seven => DialButtonSeven,
            DtmfDigit.Eight => DialButtonEight,
            DtmfDigit.Nine => DialButtonNine,
            DtmfDigit.Star => DialButtonStar,
            DtmfDigit.Pound => DialButtonPound,
#pragma warning restore CS0618
            _ => throw new DtmfDigitNotSupportedException(digit)
        };
        
        (new ButtonAutomationPeer(button)
            .GetPattern(PatternInterface.Invoke)
            as IInvokeProvider)
            ?.Invoke();
    }
}
