/*
 * Logs view-model property changes. Init takes the logger from the IBaseViewModel instance,
 * derives a property name from the handler method's name, and keeps the method's only argument as
 * the new value. OnEntry logs that value before the handler runs, and handler exceptions are
 * logged as errors.
 */
using WinClient.Presentation.ViewModels.Pages.Base;
using MethodDecorator.Fody.Interfaces;
using Quabelix.Logging;
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using WinClient.Core.Extensions;
using static Quabelix.PulseSharp.Internal.Extensions.LogExtensions;

namespace WinClient.Presentation.Utilities.Middleware;

[AttributeUsage(AttributeTargets.Method)]
public sealed class InterceptPropertyAttribute : Attribute, IMethodDecorator
{
    private ILogger logger = default!;
    private string propertyName = default!;
    private object propertyValue = default!;

    public void Init(object instance, MethodBase method, object[] args)
    {
        // Decorating a method on a type that is not an IBaseViewModel throws
        // NotImplementedException when Init runs.
        var viewModel = instance as IBaseViewModel ?? throw new NotImplementedException($"{instance.GetType().Name} not implements {nameof(IBaseViewModel)}");
        logger = viewModel.Logger;
        propertyName = method.Name.Remove("On").Remove("Changed");
        propertyValue = args.Single();
    }

    public void OnEntry() => logger.LogActivity("Property {0} updated to {@propertyValue}", propertyName, propertyValue);

    public void OnExit() { }

    public void OnException(Exception exception) => logger.Error(exception);

    public void OnTaskContinuation(Task task) { }
}
