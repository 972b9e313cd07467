/*
 * Lists the available languages as LanguageDto values and returns a single current LanguageDto.
 */
using System.Collections.Generic;
using WinClient.Core.DTOs;

namespace WinClient.Core.Contracts.Services;

public interface ILocalizationService
{
    IEnumerable<LanguageDto> GetAvailableLanguages();

    LanguageDto GetLanguage();
}
