/*
 * Logs command calls made on view models, as a method attribute. Init takes the owning view
 * model's logger, builds a command name and maps each argument to its parameter name. OnEntry
 * writes that map to the log when the command starts, and OnException logs any failure. The fields
 * set in Init are read by the later callbacks, so Init has to run first.
 */
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Core.Extensions;
using System.Reflection;
using MethodDecorator.Fody.Interfaces;
using System.Threading.Tasks;
using Quabelix.Logging;
using Quabelix.PulseSharp.Internal.Extensions;

namespace WinClient.Presentation.Utilities.Middleware;

[AttributeUsage(AttributeTargets.Method)]
public sealed class InterceptCommandAttribute : Attribute, IMethodDecorator
{
    private ILogger logger;
    private string commandName;
    private IDictionary<string, object> commandArgs;
    
    /// <summary>
    /// Names are matched without regard to case, so a parameter called Message or TEXT is masked as
    /// well.
    /// </summary>
    private static readonly HashSet<string> SensitiveParameterNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
    {
        "message", "content", "body", "payload", "text"
    };
    
    public void Init(object instance, MethodBase method, object[] args)
    {
        // Only view models that implement IBaseViewModel can carry this attribute; any other
        // instance makes Init throw.
        var viewModel = instance as IBaseViewModel ?? throw new NotImplementedException($"{instance.GetType().Name} not implements IBaseViewModel");
        logger = viewModel.Logger;
        commandName = method.Name.Remove("Async") + "Command";
        // Parameter names are paired with arguments by position, and a parameter without a name
        // gets an empty key. For example, a method with parameters (string message, int count)
        // called with ("hi", 3) gives {message: "hi", count: 3}. The loop below then replaces
        // message with "[REDACTED]".
        commandArgs = method.GetParameters().Select(p => p.Name ?? string.Empty).Zip(args, (name, value) => new { name, value }).ToDictionary(x => x.name, x => x.value);
        
        foreach (var key in commandArgs.Keys)
        {
            if (SensitiveParameterNames.Contains(key))
            {
                commandArgs[key] = "[REDACTED]";
            }
        }
    }

    public void OnEntry()
    {
        if (commandArgs.Any())
        {
            logger.LogActivity("Executing {0}. Parameters {@Arguments}", commandName, commandArgs);
        }
        else
        {
            logger.LogActivity("Executing {0}", commandName, commandArgs);
        }
    }

    public void OnExit()
    {
    }

    public void OnException(Exception exception)
    {
        logger.Error(exception);
    }

    public void OnTaskContinuation(Task task)
    {
    }
}
