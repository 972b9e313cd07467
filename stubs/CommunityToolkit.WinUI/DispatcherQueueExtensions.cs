// Stand-in for CommunityToolkit.WinUI's DispatcherQueueExtensions (Windows Community Toolkit), which no
// registry here serves. Runs a callback on the queue's thread and hands its result back as a task.
using Microsoft.UI.Dispatching;

namespace CommunityToolkit.WinUI;

public static class DispatcherQueueExtensions
{
    public static Task EnqueueAsync(this DispatcherQueue dispatcher, Action function, DispatcherQueuePriority priority = DispatcherQueuePriority.Normal)
        => Run<object?>(dispatcher, () => { function(); return null; }, priority);

    public static Task<T> EnqueueAsync<T>(this DispatcherQueue dispatcher, Func<T> function, DispatcherQueuePriority priority = DispatcherQueuePriority.Normal)
        => Run(dispatcher, function, priority);

    public static Task EnqueueAsync(this DispatcherQueue dispatcher, Func<Task> function, DispatcherQueuePriority priority = DispatcherQueuePriority.Normal)
        => Run(dispatcher, function, priority).Unwrap();

    public static Task<T> EnqueueAsync<T>(this DispatcherQueue dispatcher, Func<Task<T>> function, DispatcherQueuePriority priority = DispatcherQueuePriority.Normal)
        => Run(dispatcher, function, priority).Unwrap();

    private static Task<T> Run<T>(DispatcherQueue dispatcher, Func<T> function, DispatcherQueuePriority priority)
    {
        // On the queue's own thread the callback runs at once, as the toolkit does.
        if (dispatcher.HasThreadAccess)
        {
            try
            {
                return Task.FromResult(function());
            }
            catch (Exception e)
            {
                return Task.FromException<T>(e);
            }
        }

        var completion = new TaskCompletionSource<T>();
        if (!dispatcher.TryEnqueue(priority, () =>
        {
            try
            {
                completion.SetResult(function());
            }
            catch (Exception e)
            {
                completion.SetException(e);
            }
        }))
        {
            completion.SetException(new InvalidOperationException("Failed to enqueue the operation"));
        }

        return completion.Task;
    }
}
