/*
 * Declares a service holding the current language, which may be null, and setting it
 * asynchronously.
 */
using WinClient.Core.DTOs;

namespace WinClient.Presentation.Services.Contracts;

public interface ILanguageSelectorService
{
    LanguageDto? Language { get; }

    /// <summary>
    /// Loads the stored language before Language is read.
    /// </summary>
    Task InitializeAsync();
    Task SetLanguageAsync(LanguageDto? language);
}
