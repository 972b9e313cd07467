/*
 * Builds an ApplicationDbContext for Entity Framework Core design-time tools such as migrations,
 * outside the running app's dependency injection. CreateDbContext reads the two JSON settings
 * files, resolves the data folder and database password for packaged or unpackaged runs, assembles
 * a SQLite connection string from them and returns a context bound to it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System.Reflection;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Extensions;
using WinClient.Core.Helpers;
using WinClient.Infrastructure.Persistence;
using WinClient.Infrastructure.Services;
using WinClient.Presentation.Services;
using WinClient.Presentation.Utilities.Configuration;

namespace WinClient.Portal
{
    public class AppDbContextFactory : IDesignTimeDbContextFactory<ApplicationDbContext>
    {
        public ApplicationDbContext CreateDbContext(string[] args)
        {
            // Both files are required; a missing development file makes design-time tooling fail
            // rather than fall back to defaults. The tools run from the startup project's folder,
            // where the shipped files are (the base directory would be the tools' own).
            var configuration = new ConfigurationBuilder()
                                    .SetBasePath(Directory.GetCurrentDirectory())
                                    .AddJsonFile("appsettings.json", optional: false)
                                    .AddJsonFile("appsettings.Development.json", optional: false)
                                    .Build();

            var localSettingsSection = configuration.GetRequiredSection(nameof(LocalSettings));
            // The settings section is bound to the packaged or unpackaged settings type depending
            // on how the process runs, so ApplicationDataFolderPath can resolve to a different
            // folder in each case.
            LocalSettings localSettings = RuntimeHelper.IsMSIX
                                ? localSettingsSection.Get<PackagedSettings>()
                                : localSettingsSection.Get<UnPackagedSettings>();

            var databaseSettings = configuration.GetRequiredSection(nameof(DatabaseSettings)).Get<DatabaseSettings>();
            // DataSource is used as a format template, and the data folder path is substituted
            // into it before it reaches the connection string.
            databaseSettings.DataSource = databaseSettings.DataSource.FormatWith(localSettings.ApplicationDataFolderPath);
            // The password is not read from the JSON files but from the vault entry named by
            // VaultName, and it is turned into plain text only for the connection string builder.
            databaseSettings.Password = (new VaultStore())
                                            .Retrieve(databaseSettings.VaultName)
                                            .SecurePassword;

            var connectionStringBuilder = new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder()
            {
                DataSource = databaseSettings.DataSource,
                Password = databaseSettings.Password.ToPlainString(),
            };

            var builder = new DbContextOptionsBuilder<ApplicationDbContext>();
            // Migrations are looked up in the assembly that defines ApplicationDbContext rather
            // than in this startup assembly.
            builder.UseSqlite(connectionStringBuilder.ConnectionString, sqlOptions =>
                                                sqlOptions.MigrationsAssembly(typeof(ApplicationDbContext).Assembly.FullName));
            return new ApplicationDbContext(builder.Options, new DateTimeService());
        }
    }
}
