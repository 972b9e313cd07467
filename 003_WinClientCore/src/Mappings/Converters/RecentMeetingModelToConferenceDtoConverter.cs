/*
 * Builds a ConferenceDto from a recent-meeting entry so it can be rejoined, combining the entry's
 * stored identity and address with current settings for everything chosen per call.
 */
using AutoMapper;
using System;
using WinClient.Core.Configuration;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Core.Models;
using WinClient.Domain.Enums;

namespace WinClient.Core.Mappings.Converters
{
    class RecentMeetingModelToConferenceDtoConverter : ITypeConverter<RecentMeetingModel, ConferenceDto>
    {
        private readonly IMapper mapper;
        private readonly Settings settings;

        public RecentMeetingModelToConferenceDtoConverter(IMapper mapper, Settings settings)
        {
            this.mapper = mapper;
            this.settings = settings;
        }

        public ConferenceDto Convert(RecentMeetingModel source, ConferenceDto destination, ResolutionContext context)
        {
            if (destination == null)
            {
                destination = new ConferenceDto();
            }

            try
            {
                // The entry's ConferenceId serves both as the DTO Id and as the id in
                // InvalidConferenceException.
                destination.Id = source.ConferenceId;
                destination.Name = source.Name;
                destination.DisplayName = this.settings.DisplayName;
                destination.Alias = source.Alias;
                destination.Server = source.Server;
                // The PIN is not taken from the entry; it is always empty.
                destination.Pin = string.Empty;
                destination.Description = source.Description;
                destination.Starred = source.Starred;
                // IsVmr selects MultiPoint and otherwise PointToPoint, the same rule
                // ConferenceDtoToConferenceConverter uses to pick MultiPointConference.
                destination.Type = source.IsVmr ? ConferenceType.MultiPoint
                    : ConferenceType.PointToPoint;
                // Mute states and media option follow Settings at the time of conversion, not
                // anything saved with the entry; bandwidth is derived from the configured video
                // quality via the injected mapper.
                destination.CameraMuted = this.settings.CameraMuted;
                destination.MicrophoneMuted = this.settings.MicrophoneMuted;
                destination.MediaOption = this.settings.MediaOption;
                destination.Bandwidth = this.settings.VideoQuality.ToMaxTransmissionBitRate(this.mapper);
            }
            catch (Exception e)
            {
                throw new InvalidConferenceException(source.ConferenceId, e);
            }

            return destination;
        }
    }
}
