/*
 * Reads and upserts key/value secure settings in the database context. An update edits the tracked
 * row when the key exists and otherwise adds a new one. No save is issued here.
 */
using Microsoft.EntityFrameworkCore;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.DTOs;
using WinClient.Domain.Entities;

namespace WinClient.Infrastructure.Repositories
{
    public class SecureSettingsRepository(IApplicationDbContext dbContext) : Repository(dbContext), ISecureSettingsRepository
    {
        public Task<SecureSetting?> GetByKeyAsync(string key)
        {
            // FindAsync checks entities already tracked by the context before querying the
            // database. The result is null when the key is absent.
            return Context.SecureSettings.FindAsync(key).AsTask();
        }

        public async Task UpdateSecureSettingsAsync(UpdateSecureSettingsDto updateSecureSettings)
        {
            SecureSetting? dbSecureSetting = await Context.SecureSettings.FirstOrDefaultAsync(x => x.Key == updateSecureSettings.Key).ConfigureAwait(false);

            if (dbSecureSetting != null)
            {
                // Stores the DTO's ValueHash, not a raw value. Because the row is tracked, the
                // change shows up on the next save.
                dbSecureSetting.Value = updateSecureSettings.ValueHash;
            }
            else
            {
                dbSecureSetting = CreateSecureSetting(updateSecureSettings.Key, updateSecureSettings.ValueHash);
                Context.SecureSettings.Add(dbSecureSetting);
            }
        }

        private SecureSetting CreateSecureSetting(string key, string value)
        {
            return new SecureSetting
            {
                Key = key,
                Value = value,
            };
        }
    }
}
