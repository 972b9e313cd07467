namespace WinClient.Core.Configuration;

/// <summary>
/// The "BrandSettings" configuration section: product name and whether the licence agreement is
/// shown on first start.
/// </summary>
public class BrandSettings
{
    public string Name { get; set; }

    public bool Eula { get; set; }
}
