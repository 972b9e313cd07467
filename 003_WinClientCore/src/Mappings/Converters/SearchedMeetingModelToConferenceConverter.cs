/*
 * Builds a domain Conference from a meeting search result. A VMR result gets a
 * MultiPointConference and any other result a PointToPointConference, unless AutoMapper passes in
 * an existing destination. Id is reset to 0, and the address is built from alias and server.
 * Starred is set only when the context item named "Starred" is true. Any failure is rethrown as
 * InvalidConferenceException carrying the result's ConferenceId.
 */
using AutoMapper;

using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Core.Models;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;
using WinClient.Domain.ValueObjects;

namespace WinClient.Core.Mappings.Converters;

internal class SearchedMeetingModelToConferenceConverter : ITypeConverter<SearchedMeetingModel, Conference>
{
    public Conference Convert(SearchedMeetingModel source, Conference destination, ResolutionContext context)
    {
        destination ??= source.IsVmr ? new MultiPointConference() : new PointToPointConference();
        try
        {
            destination.Id = 0;
            destination.Name = source.Name;
            destination.Address = VideoAddress.For(source.Alias, source.Server);
            destination.Description = source.Description!;
            destination.Starred = context.GetItemOrDefault<bool>(nameof(Conference.Starred)) == true;
        }
        catch (Exception ex)
        {
            throw new InvalidConferenceException(source.ConferenceId, ex);
        }
        return destination;
    }
}
