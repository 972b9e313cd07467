// Stand-in for the XAML Behaviors library for WinUI (Microsoft.Xaml.Interactivity), which no registry here
// serves. The actions the views use: run a command, set a property, change visual state.
using System.Reflection;
using System.Windows.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;

namespace Microsoft.Xaml.Interactivity;

/// <summary>Executes a command with the command parameter, or else with the trigger parameter.</summary>
public class InvokeCommandAction : DependencyObject, IAction
{
    public static readonly DependencyProperty CommandProperty =
        DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(InvokeCommandAction), new PropertyMetadata(null));

    public static readonly DependencyProperty CommandParameterProperty =
        DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(InvokeCommandAction), new PropertyMetadata(null));

    public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

    public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

    public object? Execute(object sender, object parameter)
    {
        if (Command is null)
        {
            return false;
        }

        // A trigger parameter goes to the command unchanged in this stub. The library's
        // InvokeCommandAction first runs it through its InputConverter when one is set, and this
        // stub has no such property.
        var argument = ReadLocalValue(CommandParameterProperty) != DependencyProperty.UnsetValue ? CommandParameter : parameter;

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

    public string StateName { get => (string)GetValue(StateNameProperty); set => SetValue(StateNameProperty, value); }

    public FrameworkElement TargetObject { get => (FrameworkElement)GetValue(TargetObjectProperty); set => SetValue(TargetObjectProperty, value); }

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

        // Transitions are always used here. The library's GoToStateAction reads this from its
        // UseTransitions property, which defaults to true and which this stub does not have.
        return element is Control control && VisualStateManager.GoToState(control, StateName, useTransitions: true);
    }
}
