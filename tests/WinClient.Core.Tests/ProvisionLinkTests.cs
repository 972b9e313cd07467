using System.Text;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;

namespace WinClient.Core.Tests;

/// <summary>
/// A quabelix-provision:// link becomes a validated ProvisionLinkDto, and a changed alias is
/// checked for lookalike characters before the user is asked.
/// </summary>
public class ProvisionLinkTests
{
    private static string UserLink(string query) =>
        $"quabelix-provision://settings?data={Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(query)))}";

    private static string[] Failures(ProvisionLinkDto link) =>
        link.Validate(out var errors) ? [] : errors.Select(e => e.ErrorMessage!.Split(' ')[0]).ToArray();

    [Fact]
    public void User_link_settings_come_from_its_base64_data()
    {
        var link = UserLink("alias=new.room@video.example.com&videoQuality=high&defaultJoin=audio&muteCameraOnJoin=true&autostart=false")
            .ToUserProvisionLinkDto(CoreServices.Mapper);

        Assert.Empty(Failures(link));
        Assert.Equal(("new.room@video.example.com", "high", "audio", "true", "false", null),
            (link.Alias, link.VideoQuality, link.DefaultJoin, link.MuteCameraOnJoin, link.AutoStart, link.IncidentReports));

        // The admin link reads its own query; a user link without data is refused.
        Assert.Equal("room@host", "quabelix-provision://settings?alias=room@host".ToAdminProvisionLinkDto(CoreServices.Mapper).Alias);
        Assert.Throws<InvalidProvisioningLinkException>(() => "quabelix-provision://settings?alias=room@host".ToUserProvisionLinkDto(CoreServices.Mapper));
        Assert.Throws<InvalidProvisioningLinkException>(() => "quabelix://settings?data=YQ==".ToUserProvisionLinkDto(CoreServices.Mapper));
    }

    [Fact]
    public void Validator_refuses_bad_values_and_an_empty_link()
    {
        Assert.Equal(["Alias", "VideoQuality", "DefaultJoin", "IncidentReports"],
            Failures(UserLink("alias=room&videoQuality=ultra&defaultJoin=both&incidentReports=maybe").ToUserProvisionLinkDto(CoreServices.Mapper)));
        Assert.Equal(["At"], Failures(UserLink("unknown=1").ToUserProvisionLinkDto(CoreServices.Mapper)));
    }

    [Fact]
    public void Alias_difference_reports_lookalike_characters()
    {
        // Cyrillic 'а' and 'р' stand in for the Latin letters of the current alias.
        var link = new ProvisionLinkDto { Alias = "\u0440\u0430ypal@bank.com" };

        var attacks = link.DetectHomoglyphsFor("paypal@bank.com");
        Assert.Equal([new HomoglyphAttackDto(0, "\u0440", "p"), new HomoglyphAttackDto(1, "\u0430", "a")], attacks);
        Assert.Empty(new ProvisionLinkDto { Alias = "paypal@bank.com" }.DetectHomoglyphsFor("paypal@bank.com"));
        Assert.Empty(new ProvisionLinkDto { Alias = "other@bank.com" }.DetectHomoglyphsFor("paypal@bank.com"));

        // The prompt shows what the new alias adds to the current one.
        Assert.Equal([new StringDiffDto(4, "2", "")], new ProvisionLinkDto { Alias = "room2@host" }.DetectDifferencesFor("room@host"));
    }
}
