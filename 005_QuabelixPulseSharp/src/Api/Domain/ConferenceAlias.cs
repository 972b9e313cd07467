using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.Api.Domain;

/// <summary>
/// Immutable view of one directory search hit, built from a native registration alias.
/// </summary>
public class ConferenceAlias
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ConferenceAlias"/> class.
    /// </summary>
    /// <param name="alias">The conference's alias.</param>
    /// <param name="type">Type of the alias.</param>
    /// <param name="description">The conference's description.</param>
    public ConferenceAlias(string alias, PulseRegistrationAliasType type, string description)
    {
        Alias = alias;
        Type = type;
        Description = description;
    }

    /// <summary>
    /// The conference's alias.
    /// </summary>
    public string Alias { get; }

    /// <summary>
    /// Gets the alias' type.
    /// </summary>
    public PulseRegistrationAliasType Type { get; }

    /// <summary>
    /// The user-defined description of the conference.
    /// </summary>
    /// <value>
    /// The description.
    /// </value>
    public string Description { get; }
}
