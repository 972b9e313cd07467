// Stand-in for the XAML Behaviors library for WinUI (Microsoft.Xaml.Interactivity), which no registry here
// serves. The attached Behaviors property and the running of a trigger's actions.
using Microsoft.UI.Xaml;

namespace Microsoft.Xaml.Interactivity;

public static class Interaction
{
    public static readonly DependencyProperty BehaviorsProperty =
        DependencyProperty.RegisterAttached("Behaviors", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null, OnBehaviorsChanged));

    /// <summary>The element's behaviors, created on first use (XAML adds to this collection).</summary>
    public static BehaviorCollection GetBehaviors(DependencyObject obj)
    {
        if (obj.GetValue(BehaviorsProperty) is not BehaviorCollection behaviors)
        {
            behaviors = new BehaviorCollection();
            obj.SetValue(BehaviorsProperty, behaviors);
        }

        return behaviors;
    }

    public static void SetBehaviors(DependencyObject obj, BehaviorCollection value) => obj.SetValue(BehaviorsProperty, value);

    /// <summary>Runs each action with the sender and parameter and returns their results.</summary>
    public static IEnumerable<object?> ExecuteActions(object sender, ActionCollection actions, object parameter)
    {
        if (actions is null)
        {
            return [];
        }

        return actions.OfType<IAction>().Select(action => action.Execute(sender, parameter)).ToList();
    }

    private static void OnBehaviorsChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
    {
        (args.OldValue as BehaviorCollection)?.Detach();

        if (args.NewValue is not BehaviorCollection behaviors)
        {
            return;
        }

        behaviors.Attach(sender);

        // Behaviors let go of an element while it is out of the tree and take it up again when it returns.
        if (sender is FrameworkElement element)
        {
            element.Loaded += (s, e) =>
            {
                if (ReferenceEquals(element.GetValue(BehaviorsProperty), behaviors))
                {
                    behaviors.Attach(element);
                }
            };
            element.Unloaded += (s, e) =>
            {
                if (ReferenceEquals(element.GetValue(BehaviorsProperty), behaviors))
                {
                    behaviors.Detach();
                }
            };
        }
    }
}
