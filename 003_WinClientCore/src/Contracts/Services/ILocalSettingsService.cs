/*
 * Generic key-value settings store: values of any type T are read and saved asynchronously under a
 * string key.
 */
namespace WinClient.Core.Contracts.Services;

public interface ILocalSettingsService
{
    Task<T> ReadSettingAsync<T>(string key);

    Task SaveSettingAsync<T>(string key, T value);
}
