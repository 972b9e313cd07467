/*
 * Turns a ConferenceAlias and a host name into a searched-meeting model. The constructor runs the
 * alias through ToConference inside the base constructor call, so the base receives a finished
 * Conference. Device aliases become point-to-point conferences and conference aliases become
 * multipoint ones. Both builders leave Name empty, copy the alias description and build the
 * address the same way through ToVideoAddress.
 */
using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.Api.Domain;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;
using WinClient.Domain.ValueObjects;

namespace WinClient.Core.Models;

public class CloudSearchedMeetingModel(ConferenceAlias conferenceAlias, string conferenceHost)
    : SearchedMeetingModel(ToConference(conferenceAlias, conferenceHost))
{
    /// <summary>
    /// This must be static because it runs as the base constructor's argument, before this instance
    /// exists.
    /// </summary>
    private static Conference ToConference(ConferenceAlias conferenceAlias, string conferenceHost)
    {
        // Only device (P2P) and conference (VMR) aliases map to a conference; any other alias type throws.
        return conferenceAlias.Type switch
        {
            PulseRegistrationAliasType.PULSE_REGISTRATION_ALIAS_DEVICE =>
                ToPointToPointConference(conferenceAlias, conferenceHost),
            PulseRegistrationAliasType.PULSE_REGISTRATION_ALIAS_CONFERENCE =>
                ToMultiPointConference(conferenceAlias, conferenceHost),
            _ => throw new InvalidOperationException()
        };
    }

    private static PointToPointConference ToPointToPointConference(
        ConferenceAlias conferenceAlias,
        string conferenceHost)
    {
        var videoAddress = ToVideoAddress(conferenceAlias, conferenceHost);
        return new PointToPointConference
        {
            Name = string.Empty,
            Address = videoAddress,
            Description = conferenceAlias.Description
        };
    }

    private static MultiPointConference ToMultiPointConference(
        ConferenceAlias conferenceAlias,
        string conferenceHost)
    {
        var videoAddress = ToVideoAddress(conferenceAlias, conferenceHost);
        return new MultiPointConference
        {
            Name = string.Empty,
            Address = videoAddress,
            Description = conferenceAlias.Description
        };
    }

    private static VideoAddress ToVideoAddress(ConferenceAlias conferenceAlias, string conferenceHost)
    {
        // An alias with no '@' is treated as incomplete and paired with conferenceHost. An alias
        // that already contains '@' is passed on whole, and conferenceHost is ignored.
        if (!conferenceAlias.Alias.Contains('@', StringComparison.InvariantCulture))
            return VideoAddress.For(conferenceAlias.Alias, conferenceHost);

        return VideoAddress.For(conferenceAlias.Alias);
    }
}
