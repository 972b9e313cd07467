/*
 * Holds the current LanguageDto, with async calls to initialize it and to set a new language.
 */
using WinClient.Core.DTOs;

namespace WinClient.Core.Contracts.Services;

public interface ILanguageSelectorService
{
    LanguageDto Language { get; }

    Task InitializeAsync();

    Task SetLanguageAsync(LanguageDto language);
}
