/*
 * Builds an attended-call record from a conference DTO, creating one when AutoMapper supplies no
 * destination, and copies the name and the start and end times.
 */
using AutoMapper;
using System;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;
using EntityAttendedCall = WinClient.Domain.Entities.AttendedCall;

namespace WinClient.Core.Mappings.Converters
{
    class ConferenceDtoToAttendedCallConverter : ITypeConverter<ConferenceDto, EntityAttendedCall>
    {
        public EntityAttendedCall Convert(ConferenceDto source, EntityAttendedCall destination, ResolutionContext context)
        {
            if (destination == null)
            {
                destination = new EntityAttendedCall();
            }

            try
            {
                // Id is reset to 0 instead of copied; the DTO's Id is kept in ConferenceId.
                destination.Id = 0;
                destination.Name = source.Name;
                // If either time is an empty nullable, .Value throws and the catch reports it as
                // InvalidConferenceException with the DTO's Id.
                destination.StartedAt = source.InitiatedAt.Value;
                destination.EndedAt = source.TerminatedAt.Value;
                destination.ConferenceId = source.Id;

            }
            catch (Exception e)
            {
                throw new InvalidConferenceException(source.Id, e);
            }

            return destination;
        }
    }
}
