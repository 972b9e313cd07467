/*
 * Converts a stored Conference into the DTO used to start a call. Callers may pass items in the
 * AutoMapper context, keyed by ConvertOptions, for name, display name, PIN, mute states, media
 * option and bandwidth. Each item that is present wins, and each absent one falls back to the
 * conference or to Settings. The injected IMapper only derives the default bandwidth.
 */
using AutoMapper;
using System;
using WinClient.Core.Configuration;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;

namespace WinClient.Core.Mappings.Converters
{
    class ConferenceToConferenceDtoConverter : ITypeConverter<Conference, ConferenceDto>
    {
        private readonly IMapper mapper;
        private readonly Settings settings;

        public ConferenceToConferenceDtoConverter(IMapper mapper, Settings settings)
        {
            this.mapper = mapper;
            this.settings = settings;
        }

        public ConferenceDto Convert(Conference source, ConferenceDto destination, ResolutionContext context)
        {
            if (destination == null)
            {
                destination = new ConferenceDto();
            }

            try
            {
                // A null result means the item was not supplied, which the null-coalescing
                // fallbacks below rely on.
                var name = context.GetItemOrDefault(ConvertOptions.Name); 
                var displayName = context.GetItemOrDefault(ConvertOptions.DisplayName); 
                var pin = context.GetItemOrDefault(ConvertOptions.Pin);
                var cameraMuted = context.GetItemOrDefault<bool>(ConvertOptions.CameraMuted);
                var microphoneMuted = context.GetItemOrDefault<bool>(ConvertOptions.MicrophoneMuted);
                var mediaOption = context.GetItemOrDefault<Domain.Enums.MediaOption>(ConvertOptions.MediaOption);
                var bandwidth = context.GetItemOrDefault<uint>(ConvertOptions.Bandwidth);

                destination.Id = source.Id;
                // Example: with no Name item the stored name is used; with
                // Items[ConvertOptions.Name] = "Weekly" the DTO is named "Weekly" while the source
                // conference stays unchanged.
                destination.Name = name ?? source.Name;
                destination.DisplayName = displayName ?? this.settings.DisplayName;
                destination.Alias = source.Address.Alias;
                destination.Server = source.Address.Server;
                // Unlike the other fallbacks, a missing PIN becomes an empty string rather than a
                // settings value.
                destination.Pin = pin ?? string.Empty;
                destination.Description = source.Description;
                destination.Starred = source.Starred;
                // Mirrors the DTO-to-conference rule: multipoint means MultiPoint,
                // otherwise point-to-point.
                destination.Type = source is MultiPointConference
                    ? Domain.Enums.ConferenceType.MultiPoint
                    : Domain.Enums.ConferenceType.PointToPoint;
                destination.CameraMuted = cameraMuted ?? this.settings.CameraMuted;
                destination.MicrophoneMuted = microphoneMuted ?? this.settings.MicrophoneMuted;
                destination.MediaOption = mediaOption ?? this.settings.MediaOption;
                // Because ?? short-circuits, the bit rate is computed from the configured video
                // quality through the mapper only when no Bandwidth item was given.
                destination.Bandwidth = bandwidth ?? this.settings.VideoQuality.ToMaxTransmissionBitRate(this.mapper);
            }
            catch (Exception e)
            {
                throw new InvalidConferenceException(source.Id, e);
            }

            return destination;
        }
    }
}
