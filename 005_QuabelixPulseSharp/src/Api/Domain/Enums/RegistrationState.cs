/*
 * Registration states; the default zero is Deregistered, and the transitional states follow
 * Registered.
 */
namespace Quabelix.PulseSharp.Api.Domain.Enums;

public enum RegistrationState
{
    Deregistered,
    Registered,
    Deregistering,
    Registering
}
