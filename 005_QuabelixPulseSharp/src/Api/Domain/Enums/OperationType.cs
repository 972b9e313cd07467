/*
 * Separates connection operations from registration operations; zero means Connection.
 */
namespace Quabelix.PulseSharp.Api.Domain.Enums;

public enum OperationType
{
    Connection,
    Registration
}
