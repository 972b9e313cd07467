/*
 * Settings store on IRepository that applies an UpdateSettingsDto asynchronously and offers a
 * synchronous RefreshSettings.
 */
using WinClient.Core.DTOs;

namespace WinClient.Core.Contracts.Repositories;

public interface ISettingsRepository : IRepository
{
    Task UpdateSettingsAsync(UpdateSettingsDto updateSettings);

    void RefreshSettings();
}
