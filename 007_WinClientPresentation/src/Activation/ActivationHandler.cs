/*
 * Base for activation handlers keyed on an argument type. CanHandle accepts only arguments of type
 * T and then defers to CanHandleInternal, which accepts all of them by default. HandleAsync logs
 * the handler name and passes the argument on to HandleInternalAsync.
 */
using WinClient.Core.Contracts;
using WinClient.Core.Extensions;
using Quabelix.Logging;
using Quabelix.PulseSharp.Internal.Extensions;

namespace WinClient.Presentation.Activation;

public abstract class ActivationHandler<T> : IActivationHandler
    where T : class
{
    protected ActivationHandler(ILoggerFactory loggerFactory)
    {
        Logger = loggerFactory.Create(GetType().Name);
    }

    public virtual bool Deferred { get; }

    protected ILogger Logger { get; }

    public bool CanHandle(object args)
    {
        return args is T && CanHandleInternal(args as T);
    }

    /// <summary>
    /// The argument is cast with as, so a caller that skips CanHandle passes null for an argument
    /// that is not a T.
    /// </summary>
    public async Task<bool> HandleAsync(object args)
    {
        Logger.LogApplication("Activating {0}", GetType().Name.Remove("ActivationHandler"));

        return await HandleInternalAsync(args as T).ConfigureAwait(continueOnCapturedContext: false);
    }

    protected abstract Task<bool> HandleInternalAsync(T args);

    protected virtual bool CanHandleInternal(T args)
    {
        return true;
    }
}
