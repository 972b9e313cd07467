/*
 * Upserts application settings from a DTO by reflection, one row per writable, non-null property,
 * keyed by the property name. RefreshSettings reloads the configuration root, which is separate
 * from the database writes. Changes are only tracked here and are not saved.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.DTOs;
using WinClient.Domain.Entities;

namespace WinClient.Infrastructure.Repositories
{
    public class SettingsRepository(IApplicationDbContext dbContext, IConfigurationRoot configurationRoot) : Repository(dbContext), ISettingsRepository
    {
        private readonly IConfigurationRoot configurationRoot = configurationRoot;
        public async Task UpdateSettingsAsync(UpdateSettingsDto updateSettings)
        {
            // loop through each dto property
            foreach (var propertyInfo in updateSettings.GetType().GetProperties().Where(p => p.CanWrite))
            {
                // get the dto property value
                var propertyValue = propertyInfo.GetValue(updateSettings);
                // update or add the setting to the database
                if (propertyValue != null)
                {
                    // The property name is the key. For example, a property Theme holding "Dark"
                    // updates or creates the row with Key "Theme" and Value "Dark".
                    Setting? dbSetting = await Context.Settings.FirstOrDefaultAsync(x => x.Key == propertyInfo.Name).ConfigureAwait(false);

                    if (dbSetting != null)
                    {
                        dbSetting.Value = propertyValue.ToString();
                    }
                    else
                    {
                        dbSetting = CreateSetting(propertyInfo.Name, propertyValue.ToString()!);
                        Context.Settings.Add(dbSetting);
                    }
                }
            }
        }

        public void RefreshSettings()
        {
            // Re-reads the configuration providers. Values written to the database above are only
            // tracked until a save, so a reload done before that save does not include them.
            configurationRoot.Reload();
        }

        private Setting CreateSetting(string name, string value)
        {
            return new Setting
            {
                Key = name,
                Value = value,
            };
        }
    }
}
