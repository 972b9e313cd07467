/*
 * NotSupportedException subtype that carries a caller-supplied message about a disabled feature.
 */
namespace WinClient.Core.Exceptions;

public class FeatureDisabledException : NotSupportedException
{
    public FeatureDisabledException(string message) : base(message)
    {
    }
}
