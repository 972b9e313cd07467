/*
 * Configuration provider that reads key/value pairs from the Settings table of a
 * password-protected SQLite file and exposes them as configuration data. The password is fetched
 * from a vault store under the given name. When the file is missing or no password is found, Load
 * returns without setting Data, so the provider stays empty rather than failing.
 */
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using System.Security;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Extensions;

namespace WinClient.Infrastructure.Persistence;

public class ApplicationDbContextConfigurationProvider : ConfigurationProvider
{
    private readonly IVaultStore vaultStore;
    private readonly string vaultName;
    private readonly string dataSource;

    public ApplicationDbContextConfigurationProvider(IVaultStore vaultStore, string vaultName, string dataSource)
    {
        this.vaultStore = vaultStore;
        this.vaultName = vaultName;
        this.dataSource = dataSource;
    }

    /// <exception cref="ArgumentException">
    /// Must be non-empty string.
    /// </exception>
    /// <exception cref="InvalidOperationException">
    /// Vault entry is null.
    /// </exception>
    /// <exception cref="SecurityException">
    /// Accessing the vault is forbidden.
    /// </exception>
    /// <exception cref="SqliteException">
    /// Connection errors.
    /// </exception>
    /// <exception cref="ObjectDisposedException">
    /// DbConnection disposed.
    /// </exception>
    public override void Load()
    {
        if (File.Exists(dataSource) is false)
        {
            return;
        }

        // A missing vault entry and an entry without a password both end up null here, and the
        // load is skipped silently.
        var password = vaultStore.Retrieve(vaultName)?.SecurePassword;
        if (password is null)
        {
            return;
        }

        // The SQLite Password keyword takes plain text, so the secure password is converted only
        // to build the connection string.
        var connectionStringBuilder = new SqliteConnectionStringBuilder
        {
            DataSource = dataSource,
            Password = password.ToPlainString()
        };

        if (File.Exists(connectionStringBuilder.DataSource) is false)
        {
            return;
        }

        using var connection = new SqliteConnection(connectionStringBuilder.ConnectionString);
        connection.Open();

        var settings = new Dictionary<string, string>();
        var command = connection.CreateCommand();
        // Reads every row, with both columns read as strings.
        command.CommandText = @"SELECT Key, Value FROM Settings";

        using var reader = command.ExecuteReader();
        while (reader.Read())
        {
            var key = reader.GetString(0);
            var value = reader.GetString(1);
            // Dictionary.Add throws ArgumentException on a duplicate key, so keys in the table
            // must be unique for the load to succeed.
            settings.Add(key, value);
        }

        // Data is replaced only after all rows are read, so an exception mid-read leaves the
        // earlier data in place.
        Data = settings;
    }
}
