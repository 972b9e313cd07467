/*
 * Runs a callback with a service resolved from a new async scope, and disposes the scope once the
 * callback's task completes.
 */
using Microsoft.Extensions.DependencyInjection;

namespace WinClient.Core.Extensions;
public static class ServiceProviderExtensions
{
    public static async Task RunInScopeAsync<T>(this IServiceProvider serviceProvider, Func<T, Task> callback)
    {
        var scope = serviceProvider.CreateAsyncScope();
        // Scoped services resolved here are disposed when this method returns, so the callback
        // must finish its work with them before its task completes.
        await using var configuredScope = scope.ConfigureAwait(false);
        var service = scope.ServiceProvider.GetRequiredService<T>();
        await callback(service).ConfigureAwait(false);
    }

    public static async Task<TResult> RunInScopeAsync<T, TResult>(this IServiceProvider serviceProvider, Func<T, Task<TResult>> callback)
    {
        var scope = serviceProvider.CreateAsyncScope();
        await using var configuredScope = scope.ConfigureAwait(false);
        var service = scope.ServiceProvider.GetRequiredService<T>();
        return await callback(service).ConfigureAwait(false);
    }
}
