// Stand-in for MethodDecorator.Fody's IMethodDecorator (MethodDecorator.Fody.Interfaces), which no registry
// here serves. The interface the Intercept*Attribute classes implement; nothing weaves calls to it here.
using System.Reflection;

namespace MethodDecorator.Fody.Interfaces;

/// <summary>An attribute whose methods run around the method it decorates.</summary>
public interface IMethodDecorator
{
    /// <summary>Called first, with the instance, the decorated method and its arguments.</summary>
    void Init(object instance, MethodBase method, object[] args);

    void OnEntry();

    void OnExit();

    void OnException(Exception exception);
}
