/*
 * Thrown when a binding names an unknown property target; the message embeds that name.
 */
namespace WinClient.Core.Exceptions;

public class BindingTargetMissingException : Exception
{
    public BindingTargetMissingException(string targetProperty)
        : base($"BindingHelper: Unknown property target ({targetProperty}")
    {
                
    }
}
