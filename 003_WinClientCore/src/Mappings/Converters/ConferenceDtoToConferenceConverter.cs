/*
 * Maps a conference DTO onto a domain Conference. It picks the concrete subclass from the DTO type
 * only when no destination object is given, then copies identity, name, address, description and
 * the starred flag.
 */
using AutoMapper;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;
using WinClient.Domain.ValueObjects;
using System;
using DomainConferenceType = WinClient.Domain.Enums.ConferenceType;

namespace WinClient.Core.Mappings.Converters
{
    class ConferenceDtoToConferenceConverter : ITypeConverter<ConferenceDto, Conference>
    {
        public Conference Convert(ConferenceDto source, Conference destination, ResolutionContext context)
        {
            // When AutoMapper passes an existing destination, its concrete class is kept even if
            // source.Type says otherwise.
            if (destination == null)
            {
                // Only MultiPoint produces a multipoint conference; every other type,
                // including unknown ones, becomes point-to-point.
                destination = source.Type != DomainConferenceType.MultiPoint 
                    ? new PointToPointConference()
                    : new MultiPointConference();
            }
            
            try
            {
                destination.Id = source.Id;
                destination.Name = source.Name;
                // Alias and Server are combined through VideoAddress.For; any exception from it or
                // from the other assignments is wrapped with the DTO's Id.
                destination.Address = VideoAddress.For(source.Alias, source.Server);
                destination.Description = source.Description;
                destination.Starred = source.Starred;
            }
            catch (Exception e)
            {
                throw new InvalidConferenceException(source.Id, e);
            }

            return destination;
        }
    }
}
