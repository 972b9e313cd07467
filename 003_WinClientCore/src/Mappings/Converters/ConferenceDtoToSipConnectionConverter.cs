/*
 * Builds the engine's SIP connection from a conference DTO. Server, alias, display name and PIN
 * come from the DTO, and the direct media and unregistered-mode flags come from settings.
 */
using AutoMapper;
using WinClient.Core.Configuration;
using WinClient.Core.DTOs;
using DomainSipConnection = Quabelix.PulseSharp.Api.Domain.SipConnection;

namespace WinClient.Core.Mappings.Converters
{
    class ConferenceDtoToSipConnectionConverter : ITypeConverter<ConferenceDto, DomainSipConnection>
    {
        private readonly Settings settings;

        public ConferenceDtoToSipConnectionConverter(Settings settings) => this.settings = settings;

        /// <summary>
        /// There is no try block here, so exceptions from the constructor reach the caller
        /// unwrapped.
        /// </summary>
        public DomainSipConnection Convert(ConferenceDto source, DomainSipConnection destination, ResolutionContext context) =>
            new
            (
                source.Server, 
                source.Alias, 
                source.DisplayName, 
                source.Pin, 
                this.settings.EnableDirectMedia, 
                this.settings.AllowUnregisteredMode
            );
    }
}
