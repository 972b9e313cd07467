using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.NativeEnums;
using WinClient.Core.Models;
using WinClient.Core.Validation;
using WinClient.Domain.Entities;
using WinClient.Domain.Enums;

namespace WinClient.Core.Tests;

/// <summary>
/// The typed address is checked, and the chosen search result becomes the conference to join.
/// </summary>
public class TypedAddressTests
{
    [Fact]
    public void Alias_validator_requires_a_host_unless_registered()
    {
        var validator = new AliasValidator();

        Assert.True(validator.ValidateFullyQualifiedAlias("meet.room@video.example.com"));
        Assert.True(validator.ValidateFullyQualifiedAlias("bob@10.0.0.1"));
        Assert.All(new[] { null, "", "room", "@host", "bob@", "bob @host", "bob@bad host", "bob@-host.com" },
            alias => Assert.False(validator.ValidateFullyQualifiedAlias(alias)));

        Assert.True(validator.ValidateRegisteredAlias("room"));
        Assert.True(validator.ValidateRegisteredAlias("meet.room@video.example.com"));
        Assert.All(new[] { null, " ", "my room", "room@" }, alias => Assert.False(validator.ValidateRegisteredAlias(alias)));
    }

    [Fact]
    public void Search_results_map_to_the_conference_to_join()
    {
        var mapper = CoreServices.Mapper;

        // A bare typed alias dials the configured host with the user's settings.
        var typed = new NoSearchedMeetingModel("room").ToConferenceDto(mapper);
        Assert.Equal(("room", CoreServices.Host, "Tester", ConferenceType.PointToPoint, MediaOption.Audio, 1264u),
            (typed.Alias, typed.Server, typed.DisplayName, typed.Type, typed.MediaOption, typed.Bandwidth));

        // A directory conference alias is a meeting room on the configured host.
        var room = new CloudSearchedMeetingModel(new ConferenceAlias("vmr", PulseRegistrationAliasType.PULSE_REGISTRATION_ALIAS_CONFERENCE, "Team"), CoreServices.Host);
        var roomDto = room.ToConferenceDto(mapper);
        Assert.Equal(("vmr", CoreServices.Host, "Team", ConferenceType.MultiPoint), (roomDto.Alias, roomDto.Server, roomDto.Description, roomDto.Type));

        // Starring a directory result stores it as the matching conference entity.
        var starred = room.ToConference(mapper, starred: true);
        Assert.IsType<MultiPointConference>(starred);
        Assert.True(starred.Starred);
        Assert.Equal("vmr@" + CoreServices.Host, starred.Address.ToString());

        var device = new CloudSearchedMeetingModel(new ConferenceAlias("bob@other.example", PulseRegistrationAliasType.PULSE_REGISTRATION_ALIAS_DEVICE, ""), CoreServices.Host);
        Assert.Equal(("other.example", ConferenceType.PointToPoint), (device.Server, device.ToConferenceDto(mapper).Type));
    }
}
