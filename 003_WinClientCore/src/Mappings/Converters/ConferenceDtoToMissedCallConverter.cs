/*
 * Creates a missed-call record from a conference DTO, using the DTO's start time as the moment the
 * call was missed.
 */
using AutoMapper;
using System;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;
using EntityMissedCall = WinClient.Domain.Entities.MissedCall;

namespace WinClient.Core.Mappings.Converters
{
    class ConferenceDtoToMissedCallConverter : ITypeConverter<ConferenceDto, EntityMissedCall>
    {
        public EntityMissedCall Convert(ConferenceDto source, EntityMissedCall destination, ResolutionContext context)
        {
            if (destination == null)
            {
                destination = new EntityMissedCall();
            }

            try
            {
                // Id is set to 0, not copied; the DTO's Id lands in ConferenceId.
                destination.Id = 0;
                destination.Name = source.Name;
                // An empty InitiatedAt makes .Value throw, which surfaces as
                // InvalidConferenceException.
                destination.MissedAt = source.InitiatedAt.Value;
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
