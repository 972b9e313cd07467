/*
 * Builds the language list from the "Languages" resource subtree, using each resource's key and
 * string value. It picks the entry matching the first of the app's languages by tag or by
 * language, falling back to LanguageDto.Default.
 */
using Microsoft.Windows.ApplicationModel.Resources;
using WinClient.Core.Contracts.Services;
using WinClient.Core.DTOs;
using WinClient.Presentation.Utilities.Extensions;

namespace WinClient.Presentation.Services;

public class LocalizationService : ILocalizationService
{
    public IEnumerable<LanguageDto> GetAvailableLanguages()
    {
        ResourceMap resourceMap = ResourceExtensions.GetLocalizedTree("Languages");

        for (uint i = 0; i < resourceMap.ResourceCount; i++)
        {
            KeyValuePair<string, ResourceCandidate> resource = resourceMap.GetValueByIndex(i);
            yield return new LanguageDto(resource.Key, resource.Value.ValueAsString);
        }
    }

    public LanguageDto GetLanguage()
    {
        string appLanguage = global::Windows.Globalization.ApplicationLanguages.Languages[0];

        // SingleOrDefault throws if more than one listed language matches.
        return GetAvailableLanguages().SingleOrDefault(l => l.Tag == appLanguage || l.Language == appLanguage)
            ?? LanguageDto.Default;
    }
}
