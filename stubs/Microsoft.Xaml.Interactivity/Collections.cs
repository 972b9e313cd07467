// Stand-in for the XAML Behaviors library for WinUI (Microsoft.Xaml.Interactivity), which no registry here
// serves. The collections that hold an element's behaviors and a trigger's actions.
using Microsoft.UI.Xaml;
using Windows.Foundation.Collections;

namespace Microsoft.Xaml.Interactivity;

/// <summary>The actions of a trigger; only <see cref="IAction"/>s may be added.</summary>
public sealed class ActionCollection : DependencyObjectCollection
{
    public ActionCollection()
    {
        VectorChanged += (sender, args) =>
        {
            if (args.CollectionChange is CollectionChange.ItemInserted or CollectionChange.ItemChanged && this[(int)args.Index] is not IAction)
            {
                throw new InvalidOperationException("ActionCollection only accepts IAction items.");
            }
        };
    }
}

/// <summary>The behaviors of one element: each is attached while the collection is.</summary>
public sealed class BehaviorCollection : DependencyObjectCollection
{
    private readonly List<IBehavior> attached = [];

    public BehaviorCollection()
    {
        VectorChanged += OnVectorChanged;
    }

    public DependencyObject? AssociatedObject { get; private set; }

    public void Attach(DependencyObject associatedObject)
    {
        if (ReferenceEquals(associatedObject, AssociatedObject))
        {
            return;
        }

        if (AssociatedObject is not null)
        {
            throw new InvalidOperationException("This collection is already attached to another element.");
        }

        AssociatedObject = associatedObject;
        Sync();
    }

    public void Detach()
    {
        foreach (var behavior in attached)
        {
            behavior.Detach();
        }

        attached.Clear();
        AssociatedObject = null;
    }

    private void OnVectorChanged(IObservableVector<DependencyObject> sender, IVectorChangedEventArgs args)
    {
        if (args.CollectionChange is CollectionChange.ItemInserted or CollectionChange.ItemChanged && this[(int)args.Index] is not IBehavior)
        {
            throw new InvalidOperationException("BehaviorCollection only accepts IBehavior items.");
        }

        Sync();
    }

    /// <summary>Detaches the behaviors that left the collection and attaches the ones that joined it.</summary>
    private void Sync()
    {
        var current = this.OfType<IBehavior>().ToList();
        foreach (var behavior in attached.Except(current).ToList())
        {
            behavior.Detach();
            attached.Remove(behavior);
        }

        if (AssociatedObject is null)
        {
            return;
        }

        foreach (var behavior in current.Except(attached).ToList())
        {
            behavior.Attach(AssociatedObject);
            attached.Add(behavior);
        }
    }
}
