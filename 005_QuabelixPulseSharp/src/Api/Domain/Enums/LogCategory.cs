namespace Quabelix.PulseSharp.Api.Domain.Enums;

/// <summary>
/// Names three log categories; the default value zero is Application.
/// </summary>
public enum LogCategory
{
    Application,
    Activity,
    Pulse
}
