/*
 * Checks that a quabelix link is parsed from its query into a MeetingLinkDto, validated field by
 * field, and mapped through CoreServices.Mapper into a ConferenceDto, with settings filling the
 * gaps.
 */
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;

namespace WinClient.Core.Tests;

/// <summary>
/// A quabelix:// link becomes a validated MeetingLinkDto, then the ConferenceDto JoinMain gets.
/// </summary>
public class MeetingLinkTests
{
    [Fact]
    public void Link_is_read_validated_and_turned_into_a_conference()
    {
        var link = "quabelix://meet.alias@meetings.example?pin=1234%23&name=Ada&role=Host&muteMicrophone=true&muteCamera=false&bandwidth=1024&callTag=Tag"
            .ToMeetingLinkDto(CoreServices.Mapper);

        Assert.True(link.Validate(out var errors), string.Join("; ", errors.Select(e => e.ErrorMessage)));
        // The percent-encoded %23 in the pin arrives decoded as '#'.
        Assert.Equal(("meet.alias@meetings.example", "1234#", "Ada", "Host", "Tag"), (link.Alias, link.Pin, link.DisplayName, link.Role, link.CallTag));

        var conference = link.ToConferenceDto(CoreServices.Mapper);
        // Server is taken from the part of the alias after '@'.
        Assert.Equal(("meet.alias@meetings.example", "meetings.example", "1234#", "Ada"), (conference.Alias, conference.Server, conference.Pin, conference.DisplayName));
        Assert.Equal((true, false, 1024u, MediaOption.Video, ConferenceType.PointToPoint),
            (conference.MicrophoneMuted, conference.CameraMuted, conference.Bandwidth, conference.MediaOption, conference.Type));

        // Without a server, name, mute flags or bandwidth the user's settings fill in.
        var bare = "quabelix://room".ToMeetingLinkDto(CoreServices.Mapper).ToConferenceDto(CoreServices.Mapper);
        // The bare link has no '@', so the server falls back to CoreServices.Host.
        Assert.Equal((CoreServices.Host, "Tester", true, 1264u), (bare.Server, bare.DisplayName, bare.CameraMuted, bare.Bandwidth));
    }

    [Fact]
    public void Wrong_scheme_is_refused_and_bad_fields_fail_validation()
    {
        // A wrong scheme throws while parsing; bad field values only show up through Validate.
        Assert.Throws<InvalidMeetingLinkException>(() => "https://meet.alias@meetings.example?pin=1234".ToMeetingLinkDto(CoreServices.Mapper));

        // Returns the first word of each error message, which is the failing field's name, or
        // nothing when validation passes.
        string[] Failures(string query) =>
            $"quabelix://meet.alias@meetings.example?{query}".ToMeetingLinkDto(CoreServices.Mapper).Validate(out var errors)
                ? []
                : errors.Select(e => e.ErrorMessage!.Split(' ')[0]).ToArray();

        // A 20-digit PIN and the role guest pass, whereas three digits, a letter or 21 digits fail
        // below.
        Assert.Empty(Failures("pin=12345678901234567890&role=guest"));
        Assert.Equal(["Pin"], Failures("pin=123"));
        Assert.Equal(["Pin"], Failures("pin=12a4"));
        Assert.Equal(["Pin"], Failures("pin=123456789012345678901"));
        Assert.Equal(["DisplayName"], Failures("name=" + new string('a', 254)));
        Assert.Equal(["Role"], Failures("role=admin"));
        // The mute flags accept neither 1 nor yes.
        Assert.Equal(["MicrophoneMuted", "CameraMuted"], Failures("muteMicrophone=1&muteCamera=yes"));
        Assert.Equal(["Bandwidth"], Failures("bandwidth=128"));
        // A percent-encoded space in the alias fails it.
        Assert.Equal(["Alias"], "quabelix://bad%20alias@host".ToMeetingLinkDto(CoreServices.Mapper).Validate(out var errors)
            ? [] : errors.Select(e => e.ErrorMessage!.Split(' ')[0]).ToArray());
    }
}
