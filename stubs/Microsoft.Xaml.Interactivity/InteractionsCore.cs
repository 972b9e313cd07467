// Stand-in for the XAML Behaviors library for WinUI, which no registry here serves: the older
// Microsoft.Xaml.Interactions.Core namespace that ConferenceSearchView and SendPresentationControlsPage
// still import. The same triggers and actions as Microsoft.Xaml.Interactivity.
namespace Microsoft.Xaml.Interactions.Core;

public sealed class EventTriggerBehavior : Microsoft.Xaml.Interactivity.EventTriggerBehavior
{
}

public sealed class InvokeCommandAction : Microsoft.Xaml.Interactivity.InvokeCommandAction
{
}

public sealed class ChangePropertyAction : Microsoft.Xaml.Interactivity.ChangePropertyAction
{
}
