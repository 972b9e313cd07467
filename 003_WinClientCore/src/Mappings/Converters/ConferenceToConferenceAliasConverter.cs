/*
 * Produces the engine's registration alias for a stored conference from the conference's address
 * text, an alias type and its description.
 */
using AutoMapper;
using System;
using WinClient.Core.Exceptions;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;
using DomainConferenceAlias = Quabelix.PulseSharp.Api.Domain.ConferenceAlias;

namespace WinClient.Core.Mappings.Converters
{
    /// <summary>
    /// Converts a conference to an engine alias; multipoint conferences register as a conference
    /// (VMR) alias, everything else as a device alias.
    /// </summary>
    class ConferenceToConferenceAliasConverter : ITypeConverter<Conference, DomainConferenceAlias>
    {
        public DomainConferenceAlias Convert(Conference source, DomainConferenceAlias destination, ResolutionContext context)
        {
            try
            {
                // The alias string is whatever VideoAddress.ToString yields; a null Address throws
                // here and is reported as InvalidConferenceException with the conference Id.
                var alias = source.Address.ToString();
                // Only the MultiPointConference runtime type is checked, so any other Conference
                // subclass gets the device alias type.
                var type = source is MultiPointConference ? Quabelix.PulseSharp.NativeEnums.PulseRegistrationAliasType.PULSE_REGISTRATION_ALIAS_CONFERENCE :
                    Quabelix.PulseSharp.NativeEnums.PulseRegistrationAliasType.PULSE_REGISTRATION_ALIAS_DEVICE;

                var description = source.Description;

                return new(alias, type, description);
            }
            catch (Exception e)
            {
                throw new InvalidConferenceException(source.Id, e);
            }
        }
    }
}
