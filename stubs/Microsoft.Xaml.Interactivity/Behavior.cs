// Stand-in for the XAML Behaviors library for WinUI (Microsoft.Xaml.Interactivity), which no registry here
// serves. The behavior, trigger and action contracts the views and 007's triggers build on.
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Markup;

namespace Microsoft.Xaml.Interactivity;

/// <summary>Something attached to a single element.</summary>
public interface IBehavior
{
    DependencyObject? AssociatedObject { get; }

    void Attach(DependencyObject associatedObject);

    void Detach();
}

/// <summary>Something done when a trigger fires.</summary>
public interface IAction
{
    object? Execute(object sender, object parameter);
}

/// <summary>Names the element type a behavior may be attached to.</summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class TypeConstraintAttribute : Attribute
{
    public TypeConstraintAttribute(Type constraint)
    {
        Constraint = constraint;
    }

    public Type Constraint { get; }
}

public abstract class Behavior : DependencyObject, IBehavior
{
    public DependencyObject? AssociatedObject { get; private set; }

    public void Attach(DependencyObject associatedObject)
    {
        if (ReferenceEquals(associatedObject, AssociatedObject))
        {
            return;
        }

        if (AssociatedObject is not null)
        {
            throw new InvalidOperationException("This behavior is already attached to another element.");
        }

        var constraint = GetType().GetCustomAttributes(typeof(TypeConstraintAttribute), true).OfType<TypeConstraintAttribute>().FirstOrDefault();
        if (constraint is not null && !constraint.Constraint.IsInstanceOfType(associatedObject))
        {
            throw new InvalidOperationException($"{GetType().Name} can only be attached to a {constraint.Constraint.Name}.");
        }

        AssociatedObject = associatedObject;
        OnAttached();
    }

    public void Detach()
    {
        OnDetaching();
        AssociatedObject = null;
    }

    protected virtual void OnAttached()
    {
    }

    protected virtual void OnDetaching()
    {
    }
}

/// <summary>A behavior that runs its actions when something happens.</summary>
[ContentProperty(Name = nameof(Actions))]
public abstract class Trigger : Behavior
{
    public static readonly DependencyProperty ActionsProperty =
        DependencyProperty.Register(nameof(Actions), typeof(ActionCollection), typeof(Trigger), new PropertyMetadata(null));

    public ActionCollection Actions
    {
        get
        {
            if (GetValue(ActionsProperty) is not ActionCollection actions)
            {
                actions = new ActionCollection();
                SetValue(ActionsProperty, actions);
            }

            return actions;
        }
    }
}

public abstract class Trigger<T> : Trigger
    where T : DependencyObject
{
    public new T AssociatedObject => (T)base.AssociatedObject!;
}
