/*
 * Builds a searched-meeting model by casting the address query to a VideoAddress inside a
 * point-to-point conference with an empty name and description.
 */
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;
using WinClient.Domain.ValueObjects;

namespace WinClient.Core.Models;

public class NoSearchedMeetingModel(string addressQuery) : SearchedMeetingModel(ToPointToPointConference(addressQuery))
{
    private static PointToPointConference ToPointToPointConference(string addressQuery) =>
        new()
        {
            Name = string.Empty,
            Address = (VideoAddress)addressQuery,
            Description = string.Empty
        };
}
