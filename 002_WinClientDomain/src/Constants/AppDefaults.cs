namespace WinClient.Domain.Constants;

/// <summary>
/// Provides application default names.
/// </summary>
public static class AppDefaults
{
    /// <summary>
    /// Vendor name.
    /// </summary>
    public const string Vendor = "Quabelix Windows";

    /// <summary>
    /// Instance key.
    /// </summary>
    public const string InstanceKey = "Quabelix";

    /// <summary>
    /// Task identifier.
    /// </summary>
    public const string TaskId = "Quabelix";
}
