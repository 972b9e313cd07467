/*
 * Turns a saved favorite meeting into a ConferenceDto ready to join. Identity, address,
 * description and starred state come from the model, and every per-call choice comes from
 * Settings.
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
    class FavoriteMeetingModelToConferenceDtoConverter : ITypeConverter<FavoriteMeetingModel, ConferenceDto>
    {
        private readonly IMapper mapper;
        private readonly Settings settings;

        public FavoriteMeetingModelToConferenceDtoConverter(IMapper mapper, Settings settings)
        {
            this.mapper = mapper;
            this.settings = settings;
        }

        public ConferenceDto Convert(FavoriteMeetingModel source, ConferenceDto destination, ResolutionContext context)
        {
            if (destination == null)
            {
                destination = new ConferenceDto();
            }

            try
            {
                // The DTO Id comes from the model's ConferenceId, which is also the id reported if
                // any step fails.
                destination.Id = source.ConferenceId;
                destination.Name = source.Name;
                destination.DisplayName = this.settings.DisplayName;
                destination.Alias = source.Alias;
                destination.Server = source.Server;
                // The PIN is never taken from the model; it is always empty.
                destination.Pin = string.Empty;
                destination.Description = source.Description;
                destination.Starred = source.Starred;
                // IsVmr true gives MultiPoint, matching how ConferenceDtoToConferenceConverter
                // later chooses MultiPointConference.
                destination.Type = source.IsVmr ? ConferenceType.MultiPoint 
                    : ConferenceType.PointToPoint;
                // Mute states and media option are read from Settings at each conversion, not from
                // the favorite.
                destination.CameraMuted = this.settings.CameraMuted;
                destination.MicrophoneMuted = this.settings.MicrophoneMuted;
                destination.MediaOption = this.settings.MediaOption;
                // Bandwidth is derived from the configured VideoQuality through the injected
                // mapper.
                destination.Bandwidth = this.settings.VideoQuality.ToMaxTransmissionBitRate(mapper);
            }
            catch (Exception e)
            {
                throw new InvalidConferenceException(source.ConferenceId, e);
            }

            return destination;
        }
    }
}
