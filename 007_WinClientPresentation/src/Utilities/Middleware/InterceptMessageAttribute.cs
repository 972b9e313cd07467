/*
 * Logs each message a view-model handler receives, as a MethodDecorator.Fody decorator. Init
 * captures the view model's logger, the name of the handler's single parameter type and that
 * argument's property values, blanking sensitive ones. OnEntry then writes one activity entry
 * before the handler body runs, and exceptions from the handler are logged as errors.
 */
using WinClient.Presentation.ViewModels.Pages.Base;
using MethodDecorator.Fody.Interfaces;
using Quabelix.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using WinClient.Core.Extensions;
using static Quabelix.PulseSharp.Internal.Extensions.LogExtensions;

namespace WinClient.Presentation.Utilities.Middleware;

[AttributeUsage(AttributeTargets.Method)]
public sealed class InterceptMessageAttribute : Attribute, IMethodDecorator
{
    private ILogger logger = default!;
    private string messageName = default!;
    private IDictionary<string, object> messageProps = default!;
    private static readonly HashSet<string> SensitivePropertyNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
    {
        "message", "content", "body", "payload", "text"
    };

    public void Init(object instance, MethodBase method, object[] args)
    {
        var viewModel = instance as IBaseViewModel ?? throw new NotImplementedException($"{instance.GetType().Name} not implements {nameof(IBaseViewModel)}");
        logger = viewModel.Logger;

        // The decorated method must take exactly one argument, or Single throws. Only public
        // instance properties declared on that type itself are read, so inherited ones are left
        // out.
        var argType = method.GetParameters().Single().ParameterType;
        messageName = argType.Name;
        messageProps = argType.GetProperties(BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.Public)
            .ToDictionary(p => p.Name, p => p.GetValue(args.Single()));

        foreach (var key in messageProps.Keys)
        {
            // Matching ignores case, so a property named Text or Body is logged as [REDACTED]
            // instead of its value.
            if (SensitivePropertyNames.Contains(key))
            {
                messageProps[key] = "[REDACTED]";
            }
        }
    }

    public void OnEntry()
    {

        if (messageProps.Any())
        {
            logger.LogActivity("Receiving {0}. Properties {@Arguments}", messageName, messageProps);
        }
        else
        {
            logger.LogActivity("Receiving {0}", messageName, messageProps);
        }

    }

    public void OnExit() { }

    public void OnException(Exception exception) => logger.Error(exception);

    public void OnTaskContinuation(Task task) { }
}
