/*
 * Secure settings store on the base IRepository change tracking: reads one SecureSetting by string
 * key and applies an UpdateSecureSettingsDto.
 */
using WinClient.Core.DTOs;
using WinClient.Domain.Entities;

namespace WinClient.Core.Contracts.Repositories;

public interface ISecureSettingsRepository : IRepository
{
    Task<SecureSetting> GetByKeyAsync(string key);

    Task UpdateSecureSettingsAsync(UpdateSecureSettingsDto updateSecureSettings);
}
