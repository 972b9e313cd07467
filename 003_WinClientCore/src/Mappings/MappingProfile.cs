/*
 * Builds the AutoMapper profile for the client core. The constructor first registers the fixed
 * source-to-destination maps, each delegated to an ITypeConverter. It then lets every public
 * IMapFrom<> implementer in this assembly add its own maps. AutoMapper creates converters that
 * take Settings or IMapper when a map runs, so the configuration needs a service constructor able
 * to supply those arguments.
 */
using AutoMapper;
using System.Linq;
using System.Reflection;
using WinClient.Core.Contracts;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Mappings.Converters;
using WinClient.Core.Models;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;
using WinClient.Domain.ValueObjects;
using DomainSipConnection = Quabelix.PulseSharp.Api.Domain.SipConnection;
using DomainMediaDevice = Quabelix.PulseSharp.Api.Domain.MediaDevice;
using DomainIncomingCall = Quabelix.PulseSharp.Api.Domain.IncomingCall;

namespace WinClient.Core.Mappings
{
    public class MappingProfile : Profile
    {
        public MappingProfile()
        {
            // The explicit maps are registered before the scan, so they are already present when
            // the IMapFrom types run their Mapping methods.
            this.ApplyMappings();
            this.ApplyMappingsFromAssembly(typeof(MappingProfile).Assembly);
        }

        private void ApplyMappings()
        {
            this.CreateMap<ConferenceDto, DomainSipConnection>()
                .ConvertUsing<ConferenceDtoToSipConnectionConverter>();

            this.CreateMap<ConferenceDto, Conference>()
                .ConvertUsing<ConferenceDtoToConferenceConverter>();

            this.CreateMap<ConferenceDto, AttendedCall>()
                .ConvertUsing<ConferenceDtoToAttendedCallConverter>();

            this.CreateMap<ConferenceDto, MissedCall>()
                .ConvertUsing<ConferenceDtoToMissedCallConverter>();

            this.CreateMap<Conference, Quabelix.PulseSharp.Api.Domain.ConferenceAlias>()
                .ConvertUsing<ConferenceToConferenceAliasConverter>();

            this.CreateMap<SearchedMeetingModel, Conference>()
                .ConvertUsing<SearchedMeetingModelToConferenceConverter>();

            // One generic converter serves all three device types; only the target type argument
            // differs.
            this.CreateMap<DomainMediaDevice, CameraDevice>()
                .ConvertUsing<MediaDeviceToDeviceConverter<CameraDevice>>();

            this.CreateMap<DomainMediaDevice, MicrophoneDevice>()
                .ConvertUsing<MediaDeviceToDeviceConverter<MicrophoneDevice>>();

            this.CreateMap<DomainMediaDevice, SpeakerDevice>()
                .ConvertUsing<MediaDeviceToDeviceConverter<SpeakerDevice>>();

            this.CreateMap<DeviceModel, DomainMediaDevice>()
                .ConvertUsing<DeviceModelToMediaDeviceConverter>();

            this.CreateMap<DomainIncomingCall, VideoAddress>()
                .ConvertUsing<IncomingCallToVideoAddressConverter>();

            this.CreateMap<CallNotificationDto, VideoAddress>()
                .ConvertUsing<CallNotificationDtoToVideoAddressConverter>();

            this.CreateMap<WinClient.Domain.Enums.VideoQuality, uint>()
                .ConvertUsing<VideoQualityToTransmissionBitRateConverter>();
        }

        private void ApplyMappingsFromAssembly(Assembly assembly)
        {
            var mapFrom = typeof(IMapFrom<>);
            
            // GetExportedTypes returns only public types, so an internal class implementing
            // IMapFrom<> is never picked up.
            var types = assembly.GetExportedTypes().Where((t) => 
                t.GetInterfaces().Any((i) => i.IsGenericType && i.GetGenericTypeDefinition() == mapFrom)).ToList();

            foreach (var type in types)
            {
                // An instance is needed because Mapping is invoked as an instance method.
                var instance = type.CreateInstance();

                // A public Mapping declared on the type is preferred; otherwise the method found
                // on the IMapFrom`1 interface is used, and types with neither are skipped.
                var method = type.GetMethod("Mapping") ?? type.GetInterface("IMapFrom`1")?.GetMethod("Mapping");
                
                if (method == null)
                {
                    continue;
                }

                // The profile itself is passed as the single argument, so Mapping registers its
                // maps directly on it.
                method.Invoke(instance, new object[] { this });
            }
        }
    }
}
