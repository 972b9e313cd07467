using System.Security;

namespace WinClient.Core.Configuration;

/// <summary>
/// The "DatabaseSettings" configuration section. DataSource is a format string that takes the
/// application data folder path; Password is read from the vault entry named by VaultName.
/// </summary>
public class DatabaseSettings
{
    public string DataSource { get; set; }

    public string VaultName { get; set; }

    public SecureString Password { get; set; }
}
