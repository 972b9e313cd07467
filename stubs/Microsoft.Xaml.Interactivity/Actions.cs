// Stand-in for the XAML Behaviors library for WinUI (Microsoft.Xaml.Interactivity), which no registry here
// serves. The actions the views use: run a command, set a property, change visual state, control a
// storyboard, call a method.
using System.Reflection;
using System.Windows.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;

namespace Microsoft.Xaml.Interactivity;

/// <summary>Executes a command with the command parameter, or else with the (converted) trigger parameter.</summary>
public class InvokeCommandAction : DependencyObject, IAction
{
    public static readonly DependencyProperty CommandProperty =
        DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(InvokeCommandAction), new PropertyMetadata(null));

    public static readonly DependencyProperty CommandParameterProperty =
        DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(InvokeCommandAction), new PropertyMetadata(null));

    public static readonly DependencyProperty InputConverterProperty =
        DependencyProperty.Register(nameof(InputConverter), typeof(IValueConverter), typeof(InvokeCommandAction), new PropertyMetadata(null));

    public static readonly DependencyProperty InputConverterParameterProperty =
        DependencyProperty.Register(nameof(InputConverterParameter), typeof(object), typeof(InvokeCommandAction), new PropertyMetadata(null));

    public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

    public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

    public IValueConverter InputConverter { get => (IValueConverter)GetValue(InputConverterProperty); set => SetValue(InputConverterProperty, value); }

    public object InputConverterParameter { get => GetValue(InputConverterParameterProperty); set => SetValue(InputConverterParameterProperty, value); }

    public object? Execute(object sender, object parameter)
    {
        if (Command is null)
        {
            return false;
        }

        var argument = ReadLocalValue(CommandParameterProperty) != DependencyProperty.UnsetValue
            ? CommandParameter
            : InputConverter is not null
                ? InputConverter.Convert(parameter, typeof(object), InputConverterParameter, string.Empty)
                : parameter;

        if (!Command.CanExecute(argument))
        {
            return false;
        }

        Command.Execute(argument);
        return true;
    }
}

/// <summary>Sets a property of the target object (or the sender) to a value.</summary>
public class ChangePropertyAction : DependencyObject, IAction
{
    public static readonly DependencyProperty PropertyNameProperty =
        DependencyProperty.Register(nameof(PropertyName), typeof(PropertyPath), typeof(ChangePropertyAction), new PropertyMetadata(null));

    public static readonly DependencyProperty TargetObjectProperty =
        DependencyProperty.Register(nameof(TargetObject), typeof(object), typeof(ChangePropertyAction), new PropertyMetadata(null));

    public static readonly DependencyProperty ValueProperty =
        DependencyProperty.Register(nameof(Value), typeof(object), typeof(ChangePropertyAction), new PropertyMetadata(null));

    public PropertyPath PropertyName { get => (PropertyPath)GetValue(PropertyNameProperty); set => SetValue(PropertyNameProperty, value); }

    public object TargetObject { get => GetValue(TargetObjectProperty); set => SetValue(TargetObjectProperty, value); }

    public object Value { get => GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

    public object? Execute(object sender, object parameter)
    {
        var target = ReadLocalValue(TargetObjectProperty) != DependencyProperty.UnsetValue ? TargetObject : sender;
        if (target is null || PropertyName is null)
        {
            return false;
        }

        var property = target.GetType().GetRuntimeProperty(PropertyName.Path)
            ?? throw new ArgumentException($"Cannot find a property named {PropertyName.Path} on type {target.GetType().Name}.");
        if (!property.CanWrite)
        {
            throw new ArgumentException($"Cannot find a property named {PropertyName.Path} on type {target.GetType().Name} that can be set.");
        }

        // Text from XAML ("Visible", "12") is converted to the property's type.
        var value = Value;
        if (value is not null && !property.PropertyType.IsInstanceOfType(value))
        {
            value = XamlBindingHelper.ConvertValue(property.PropertyType, value);
        }

        property.SetValue(target, value);
        return true;
    }
}

/// <summary>Moves the target control (or the control around the sender) to a visual state.</summary>
public class GoToStateAction : DependencyObject, IAction
{
    public static readonly DependencyProperty StateNameProperty =
        DependencyProperty.Register(nameof(StateName), typeof(string), typeof(GoToStateAction), new PropertyMetadata(null));

    public static readonly DependencyProperty TargetObjectProperty =
        DependencyProperty.Register(nameof(TargetObject), typeof(FrameworkElement), typeof(GoToStateAction), new PropertyMetadata(null));

    public static readonly DependencyProperty UseTransitionsProperty =
        DependencyProperty.Register(nameof(UseTransitions), typeof(bool), typeof(GoToStateAction), new PropertyMetadata(true));

    public string StateName { get => (string)GetValue(StateNameProperty); set => SetValue(StateNameProperty, value); }

    public FrameworkElement TargetObject { get => (FrameworkElement)GetValue(TargetObjectProperty); set => SetValue(TargetObjectProperty, value); }

    public bool UseTransitions { get => (bool)GetValue(UseTransitionsProperty); set => SetValue(UseTransitionsProperty, value); }

    public object? Execute(object sender, object parameter)
    {
        if (string.IsNullOrEmpty(StateName))
        {
            return false;
        }

        DependencyObject? element = TargetObject ?? sender as DependencyObject;
        while (element is not null and not Control)
        {
            element = VisualTreeHelper.GetParent(element);
        }

        return element is Control control && VisualStateManager.GoToState(control, StateName, UseTransitions);
    }
}

public enum ControlStoryboardOption
{
    Play,
    Stop,
    TogglePlayPause,
    Pause,
    Resume,
    SkipToFill,
}

/// <summary>Plays, stops, pauses, resumes or skips a storyboard.</summary>
public class ControlStoryboardAction : DependencyObject, IAction
{
    public static readonly DependencyProperty ControlStoryboardOptionProperty =
        DependencyProperty.Register(nameof(ControlStoryboardOption), typeof(ControlStoryboardOption), typeof(ControlStoryboardAction), new PropertyMetadata(ControlStoryboardOption.Play));

    public static readonly DependencyProperty StoryboardProperty =
        DependencyProperty.Register(nameof(Storyboard), typeof(Storyboard), typeof(ControlStoryboardAction), new PropertyMetadata(null));

    private bool paused;

    public ControlStoryboardOption ControlStoryboardOption { get => (ControlStoryboardOption)GetValue(ControlStoryboardOptionProperty); set => SetValue(ControlStoryboardOptionProperty, value); }

    public Storyboard Storyboard { get => (Storyboard)GetValue(StoryboardProperty); set => SetValue(StoryboardProperty, value); }

    public object? Execute(object sender, object parameter)
    {
        if (Storyboard is null)
        {
            return false;
        }

        switch (ControlStoryboardOption)
        {
            case ControlStoryboardOption.Play:
                Storyboard.Begin();
                break;
            case ControlStoryboardOption.Stop:
                Storyboard.Stop();
                break;
            case ControlStoryboardOption.TogglePlayPause:
                if (Storyboard.GetCurrentState() == ClockState.Stopped)
                {
                    Storyboard.Begin();
                    paused = false;
                }
                else if (paused)
                {
                    Storyboard.Resume();
                    paused = false;
                }
                else
                {
                    Storyboard.Pause();
                    paused = true;
                }

                break;
            case ControlStoryboardOption.Pause:
                Storyboard.Pause();
                break;
            case ControlStoryboardOption.Resume:
                Storyboard.Resume();
                break;
            case ControlStoryboardOption.SkipToFill:
                Storyboard.SkipToFill();
                break;
        }

        return true;
    }
}

/// <summary>Calls a public method of the target object (or the sender), with no arguments or with (sender, parameter).</summary>
public class CallMethodAction : DependencyObject, IAction
{
    public static readonly DependencyProperty MethodNameProperty =
        DependencyProperty.Register(nameof(MethodName), typeof(string), typeof(CallMethodAction), new PropertyMetadata(null));

    public static readonly DependencyProperty TargetObjectProperty =
        DependencyProperty.Register(nameof(TargetObject), typeof(object), typeof(CallMethodAction), new PropertyMetadata(null));

    public string MethodName { get => (string)GetValue(MethodNameProperty); set => SetValue(MethodNameProperty, value); }

    public object TargetObject { get => GetValue(TargetObjectProperty); set => SetValue(TargetObjectProperty, value); }

    public object? Execute(object sender, object parameter)
    {
        var target = ReadLocalValue(TargetObjectProperty) != DependencyProperty.UnsetValue ? TargetObject : sender;
        if (target is null || string.IsNullOrEmpty(MethodName))
        {
            return false;
        }

        foreach (var method in target.GetType().GetRuntimeMethods().Where(m => m.IsPublic && m.Name == MethodName))
        {
            var parameters = method.GetParameters();
            if (parameters.Length == 0)
            {
                method.Invoke(target, null);
                return true;
            }

            if (parameters.Length == 2 && parameters[0].ParameterType.IsInstanceOfType(sender)
                && (parameter is null || parameters[1].ParameterType.IsInstanceOfType(parameter)))
            {
                method.Invoke(target, [sender, parameter]);
                return true;
            }
        }

        throw new ArgumentException($"Cannot find a method named {MethodName} on type {target.GetType().Name} that takes no arguments or the sender and the event arguments.");
    }
}
