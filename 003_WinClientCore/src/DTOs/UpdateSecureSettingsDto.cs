/*
 * Pairs a setting Key with a ValueHash string for it.
 */
namespace WinClient.Core.DTOs;

public class UpdateSecureSettingsDto
{
    public string Key { get; set; }

    public string ValueHash { get; set; }
}
