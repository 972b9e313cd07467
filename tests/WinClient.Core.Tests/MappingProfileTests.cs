/*
 * Checks the AutoMapper maps obtained from CoreServices, whose in-memory settings supply every
 * value a call does not pass: display name Tester, host video.example.com, Medium quality, Audio
 * media, a muted camera and direct media. The first test follows a conference from entity to DTO,
 * then to the engine connection and history records, and back from stored history, plus aliases,
 * incoming calls, devices and quality bit rates. The second test checks how ConferenceDto.Initiate
 * sets type and name from the joined service.
 */
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.NativeEnums;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Mappings;
using WinClient.Core.Models;
using WinClient.Domain.Entities;
using WinClient.Domain.Enums;
using WinClient.Domain.ValueObjects;

namespace WinClient.Core.Tests;

/// <summary>
/// The maps MappingProfile configures, used as the program uses them.
/// </summary>
public class MappingProfileTests
{
    [Fact]
    public void Configured_maps_convert_as_the_program_expects()
    {
        var mapper = CoreServices.Mapper;
        var room = new MultiPointConference { Id = 7, Name = "Team", Address = VideoAddress.For("vmr", "video.example.com"), Description = "Weekly" };

        // Conference -> ConferenceDto: per-call options override settings; the rest come from settings.
        var dto = room.ToConferenceDto(mapper, new KeyValuePair<string, object>(ConvertOptions.Pin, "4321"), new KeyValuePair<string, object>(ConvertOptions.Bandwidth, 512u));
        // Pin and Bandwidth come from the per-call options; CameraMuted true and MediaOption Audio
        // come from configuration; alias and server are split from the room's address.
        Assert.Equal((7L, "Team", "vmr", "video.example.com", "4321", ConferenceType.MultiPoint, 512u, true, MediaOption.Audio),
            (dto.Id, dto.Name, dto.Alias, dto.Server, dto.Pin, dto.Type, dto.Bandwidth, dto.CameraMuted, dto.MediaOption));

        // ConferenceDto -> engine connection, entity, history records.
        var sip = dto.ToSipConnection(mapper);
        // DisplayName Tester and EnableDirectMedia true are read from configuration, not from the
        // room's data.
        Assert.Equal(("video.example.com", "vmr", "Tester", "4321", true), (sip.Server, sip.Address, sip.DisplayName, sip.Pin, sip.EnableDirectMedia));
        Assert.IsType<MultiPointConference>(dto.ToConference(mapper));
        // The start time recorded here becomes both AttendedCall.StartedAt and
        // MissedCall.MissedAt.
        dto.Initiate(startTime: new DateTime(2024, 5, 1, 10, 0, 0));
        dto.Terminate();
        var attended = dto.ToAttendedCall(mapper);
        Assert.Equal((7L, new DateTime(2024, 5, 1, 10, 0, 0)), (attended.ConferenceId, attended.StartedAt));
        Assert.Equal(new DateTime(2024, 5, 1, 10, 0, 0), dto.ToMissedCall(mapper).MissedAt);

        // Conference -> directory alias, and stored history back to a joinable conference.
        Assert.Equal(PulseRegistrationAliasType.PULSE_REGISTRATION_ALIAS_CONFERENCE, room.ToConferenceAlias(mapper).Type);
        // A point-to-point conference maps to a device alias, while a multipoint room maps to a
        // conference alias.
        Assert.Equal(PulseRegistrationAliasType.PULSE_REGISTRATION_ALIAS_DEVICE, new PointToPointConference { Address = VideoAddress.For("bob@b.example") }.ToConferenceAlias(mapper).Type);
        var recent = new RecentMeetingModel(new MissedCall { Conference = room, MissedAt = DateTime.Now }).ToConferenceDto(mapper);
        // No bandwidth option is given, so Bandwidth follows the configured VideoQuality Medium,
        // which maps to 1264 in the quality list below.
        Assert.Equal((7L, ConferenceType.MultiPoint, 1264u), (recent.Id, recent.Type, recent.Bandwidth));
        Assert.Equal(ConferenceType.MultiPoint, new FavoriteMeetingModel(room).ToConferenceDto(mapper).Type);

        // Incoming calls and notifications: a serverless caller is on the configured host.
        var incoming = new IncomingCall(1, 0, "", "me", "bob", "Bob", PulseRegistrationIncomingCallSourceType.PULSE_REGISTRATION_INCOMING_CALL_SOURCE_DEVICE);
        // The caller's server field is empty, so the configured host video.example.com is joined
        // to the alias bob.
        Assert.Equal(VideoAddress.For("bob", CoreServices.Host), incoming.ToVideoAddress(mapper));
        var call = incoming.ToConferenceDto(mapper);
        // An incoming device call becomes PointToPoint with Video, although the configured
        // MediaOption is Audio, and it is named after the caller's display name.
        Assert.Equal(("Bob", ConferenceType.PointToPoint, MediaOption.Video), (call.Name, call.Type, call.MediaOption));
        Assert.Equal(VideoAddress.For("ann@x.example"), new CallNotificationDto("Ann", "ann@x.example", DateTime.Now).ToVideoAddress(mapper));

        // Devices both ways, and quality to bit rate.
        var camera = new MediaDevice(3, "Cam", isDefault: true, isConnected: true).ToDevice<CameraDevice>(mapper);
        // Default follows isDefault, but Selected is false even though the device is connected.
        Assert.Equal((3u, "Cam", true, false), (camera.Uid, camera.Name, camera.Default, camera.Selected));
        Assert.Equal(3u, new DeviceModel(camera).ToDevice(mapper).Uid);
        // Each quality maps to its own maximum transmit bit rate, rising from Low to VeryHigh.
        Assert.Equal([576u, 1264u, 2464u, 6144u],
            new[] { VideoQuality.Low, VideoQuality.Medium, VideoQuality.High, VideoQuality.VeryHigh }.Select(q => q.ToMaxTransmissionBitRate(mapper)));
    }

    [Fact]
    public void Joined_conference_takes_its_type_from_the_service_and_calls_their_name()
    {
        var dto = new ConferenceDto { Name = "Saved" };

        // A conference service makes the DTO MultiPoint and keeps its stored name, Saved.
        dto.Initiate(new ConferenceInfo("s", "vmr", "Room", PulseConferenceServiceType.PULSE_CONFERENCE_SERVICE_TYPE_CONFERENCE));
        Assert.Equal((ConferenceType.MultiPoint, "Saved"), (dto.Type, dto.Name));

        // A gateway service makes the DTO PointToPoint and replaces its name with the remote's
        // name, Bob.
        dto.Initiate(new ConferenceInfo("s", "bob", "Bob", PulseConferenceServiceType.PULSE_CONFERENCE_SERVICE_TYPE_GATEWAY));
        Assert.Equal((ConferenceType.PointToPoint, "Bob"), (dto.Type, dto.Name));
    }
}
