namespace WinClient.Domain.Constants;

/// <summary>
/// Provides custom URI protocols.
/// </summary>
public static class Protocols
{
    /// <summary>
    /// Scheme names used for the app's custom URI protocols.
    /// </summary>
    public const string Quabelix = "quabelix";

    public const string QuabelixAuth = "quabelix-auth";

    public const string QuabelixProvision = "quabelix-provision";
}
