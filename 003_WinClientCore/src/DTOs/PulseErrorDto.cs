using Quabelix.PulseSharp.NativeEnums;

namespace WinClient.Core.DTOs;

/// <summary>
/// Pulse error information
/// </summary>
public class PulseErrorDto
{
    /// <summary>
    /// When no description is given it defaults to an empty string and never to null.
    /// </summary>
    public PulseErrorDto(PulseErrorType type, string description = "")
    {
        Type = type;
        Description = description;
    }

    /// <summary>
    /// The Type of the Error.
    /// </summary>
    public PulseErrorType Type { get; }

    /// <summary>
    /// Description of the Error.
    /// </summary>
    public string Description { get; }
}
