// Stand-in for the XAML Behaviors library for WinUI (Microsoft.Xaml.Interactivity), which no registry here
// serves. The triggers the views use: on an event, and on a bound value meeting a condition.
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.UI.Xaml;

namespace Microsoft.Xaml.Interactivity;

/// <summary>Runs its actions when the named event of the source object (or the attached element) is raised.</summary>
public class EventTriggerBehavior : Trigger
{
    public static readonly DependencyProperty EventNameProperty =
        DependencyProperty.Register(nameof(EventName), typeof(string), typeof(EventTriggerBehavior), new PropertyMetadata("Loaded", OnSourceChanged));

    public static readonly DependencyProperty SourceObjectProperty =
        DependencyProperty.Register(nameof(SourceObject), typeof(object), typeof(EventTriggerBehavior), new PropertyMetadata(null, OnSourceChanged));

    private object? source;
    private EventInfo? eventInfo;
    private Delegate? handler;

    public string EventName { get => (string)GetValue(EventNameProperty); set => SetValue(EventNameProperty, value); }

    public object SourceObject { get => GetValue(SourceObjectProperty); set => SetValue(SourceObjectProperty, value); }

    protected override void OnAttached() => Subscribe();

    protected override void OnDetaching() => Unsubscribe();

    private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var trigger = (EventTriggerBehavior)d;
        if (trigger.AssociatedObject is not null)
        {
            trigger.Unsubscribe();
            trigger.Subscribe();
        }
    }

    private void Subscribe()
    {
        source = ReadLocalValue(SourceObjectProperty) != DependencyProperty.UnsetValue ? SourceObject : AssociatedObject;
        if (source is null || string.IsNullOrEmpty(EventName))
        {
            return;
        }

        eventInfo = source.GetType().GetRuntimeEvent(EventName)
            ?? throw new ArgumentException($"Cannot find an event named {EventName} on type {source.GetType().Name}.");

        // The handler takes the event's own delegate type, whatever its argument types are.
        var invoke = eventInfo.EventHandlerType!.GetMethod("Invoke")!;
        var parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
        var body = Expression.Call(
            Expression.Constant(this),
            typeof(EventTriggerBehavior).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance)!,
            Expression.Convert(parameters[0], typeof(object)),
            parameters.Length > 1 ? Expression.Convert(parameters[1], typeof(object)) : Expression.Constant(null));
        handler = Expression.Lambda(eventInfo.EventHandlerType, body, parameters).Compile();
        eventInfo.AddEventHandler(source, handler);
    }

    private void Unsubscribe()
    {
        if (eventInfo is not null && source is not null && handler is not null)
        {
            eventInfo.RemoveEventHandler(source, handler);
        }

        source = null;
        eventInfo = null;
        handler = null;
    }

    private void OnEvent(object sender, object? eventArgs) => Interaction.ExecuteActions(AssociatedObject!, Actions, eventArgs!);
}

/// <summary>Runs its actions when the bound value equals <see cref="Value"/>.</summary>
public class DataTriggerBehavior : Trigger
{
    public static readonly DependencyProperty BindingProperty =
        DependencyProperty.Register(nameof(Binding), typeof(object), typeof(DataTriggerBehavior), new PropertyMetadata(null, OnValueChanged));

    public static readonly DependencyProperty ValueProperty =
        DependencyProperty.Register(nameof(Value), typeof(object), typeof(DataTriggerBehavior), new PropertyMetadata(null, OnValueChanged));

    public object Binding { get => GetValue(BindingProperty); set => SetValue(BindingProperty, value); }

    public object Value { get => GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

    protected override void OnAttached() => Evaluate(null);

    private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((DataTriggerBehavior)d).Evaluate(e);

    private void Evaluate(DependencyPropertyChangedEventArgs? args)
    {
        // This stub only tests for equality. The library's DataTriggerBehavior also has a
        // ComparisonCondition property, which allows not-equal, less-than, less-than-or-equal,
        // greater-than and greater-than-or-equal tests.
        if (AssociatedObject is not null && IsEqual(Binding, Value))
        {
            Interaction.ExecuteActions(AssociatedObject, Actions, args!);
        }
    }

    private static bool IsEqual(object left, object right)
    {
        // A value written in XAML is text: it is read as the bound value's type before comparing.
        if (left is not null && right is string text && left is not string)
        {
            right = left.GetType().IsEnum
                ? Enum.Parse(left.GetType(), text, ignoreCase: true)
                : System.Convert.ChangeType(text, left.GetType(), CultureInfo.InvariantCulture);
        }

        return Equals(left, right);
    }
}
