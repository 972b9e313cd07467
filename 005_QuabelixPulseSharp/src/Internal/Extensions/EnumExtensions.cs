/*
 * Translates between native Pulse enums and the Api domain enums with switch expressions, and adds
 * bit-flag helpers for DataSessionType. Every mapping throws NotImplementedException with the
 * value's name for any input it does not list, so a new member in either enum needs a matching arm
 * here. Most mappings run from native to domain; the second ToConferenceRole overload and
 * ToMediaRotation run from domain to native.
 */
using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.Api.Domain.Enums;
using System;

namespace Quabelix.PulseSharp.Internal.Extensions
{
    internal static class EnumExtensions
    {
        /// <summary>
        /// The five native statuses map one-to-one. An unnamed value cast from a raw integer falls
        /// through to the throwing arm.
        /// </summary>
        internal static ConnectionState ToConnectionState(this PulseConnectionStatus status)
        {
            return status switch
            {
                PulseConnectionStatus.PULSE_CONNECTION_STATUS_DISCONNECTED => ConnectionState.Disconnected,
                PulseConnectionStatus.PULSE_CONNECTION_STATUS_CONNECTING => ConnectionState.Connecting,
                PulseConnectionStatus.PULSE_CONNECTION_STATUS_RECONNECTING => ConnectionState.Reconnecting,
                PulseConnectionStatus.PULSE_CONNECTION_STATUS_CONNECTED => ConnectionState.Connected,
                PulseConnectionStatus.PULSE_CONNECTION_STATUS_DISCONNECTING => ConnectionState.Disconnecting,
                _ => throw new NotImplementedException(status.ToString()),
            };
        }

        /// <summary>
        /// Of the unnamed values, only -1 maps, and it maps to Unknown. Any other unnamed value
        /// still throws, as does any native member not listed below.
        /// </summary>
        internal static ConnectionType ToConnectionType(this PulseConferenceServiceType type)
        {
            // -1 is the native "unknown" service type, which the enum does not name.
            return type switch
            {
                // -1
                (PulseConferenceServiceType)(-1) => ConnectionType.Unknown,

                // 0
                PulseConferenceServiceType.PULSE_CONFERENCE_SERVICE_TYPE_CONNECTING => ConnectionType.Connecting,
                PulseConferenceServiceType.PULSE_CONFERENCE_SERVICE_TYPE_WAITING_ROOM => ConnectionType.WaitingRoom,
                PulseConferenceServiceType.PULSE_CONFERENCE_SERVICE_TYPE_IVR => ConnectionType.Ivr,
                PulseConferenceServiceType.PULSE_CONFERENCE_SERVICE_TYPE_CONFERENCE => ConnectionType.Conference,
                PulseConferenceServiceType.PULSE_CONFERENCE_SERVICE_TYPE_LECTURE => ConnectionType.Lecture,
                PulseConferenceServiceType.PULSE_CONFERENCE_SERVICE_TYPE_GATEWAY => ConnectionType.Gateway,
                PulseConferenceServiceType.PULSE_CONFERENCE_SERVICE_TYPE_TEST_CALL => ConnectionType.TestCall,

                _ => throw new NotImplementedException(type.ToString()),
            };
        }

        /// <summary>
        /// Only the device and conference sources map. Any other native value throws.
        /// </summary>
        internal static ConnectionSource ToConnectionSource(this PulseRegistrationIncomingCallSourceType type)
        {
            return type switch
            {
                PulseRegistrationIncomingCallSourceType.PULSE_REGISTRATION_INCOMING_CALL_SOURCE_DEVICE => ConnectionSource.Device,
                PulseRegistrationIncomingCallSourceType.PULSE_REGISTRATION_INCOMING_CALL_SOURCE_CONFERENCE => ConnectionSource.Conference,
                _ => throw new NotImplementedException(type.ToString()),
            };
        }

        /// <summary>
        /// Unknown maps across explicitly and is not a fallback, so an unlisted value still throws.
        /// </summary>
        internal static ConferenceRole ToConferenceRole(this PulseConferenceRole role)
        {
            return role switch
            {
                PulseConferenceRole.PULSE_CONFERENCE_ROLE_HOST => ConferenceRole.Host,
                PulseConferenceRole.PULSE_CONFERENCE_ROLE_GUEST => ConferenceRole.Guest,
                PulseConferenceRole.PULSE_CONFERENCE_ROLE_UNKNOWN => ConferenceRole.Unknown,
                _ => throw new NotImplementedException(role.ToString()),
            };
        }
        
        /// <summary>
        /// Reverse of the overload above, under the same name. C# chooses between the two by
        /// receiver type, so calling it on a domain role yields the native role.
        /// </summary>
        internal static PulseConferenceRole ToConferenceRole(this ConferenceRole role)
        {
            return role switch
            {
                ConferenceRole.Host => PulseConferenceRole.PULSE_CONFERENCE_ROLE_HOST,
                ConferenceRole.Guest => PulseConferenceRole.PULSE_CONFERENCE_ROLE_GUEST,
                ConferenceRole.Unknown => PulseConferenceRole.PULSE_CONFERENCE_ROLE_UNKNOWN,
                _ => throw new NotImplementedException(role.ToString()),
            };
        }

        /// <summary>
        /// Only the four right-angle rotations map. Any other MediaRotation value throws and is
        /// never rounded.
        /// </summary>
        internal static PulseMediaRotation ToMediaRotation(this MediaRotation rotation)
        {
            return rotation switch
            {
                MediaRotation.Rotation0 => PulseMediaRotation.PULSE_MEDIA_ROTATION_0,
                MediaRotation.Rotation90 => PulseMediaRotation.PULSE_MEDIA_ROTATION_90,
                MediaRotation.Rotation180 => PulseMediaRotation.PULSE_MEDIA_ROTATION_180,
                MediaRotation.Rotation270 => PulseMediaRotation.PULSE_MEDIA_ROTATION_270,
                _ => throw new NotImplementedException(rotation.ToString()),
            };
        }

        /// <summary>
        /// A bitwise OR sets the given flags, and adding a flag that is already set leaves the
        /// value unchanged.
        /// </summary>
        internal static DataSessionType AddFlag(this DataSessionType sessionTypes, DataSessionType sessionType)
        {
            return sessionTypes | sessionType;
        }

        /// <summary>
        /// ANDing with the complement clears every bit of sessionType. For example, 0b0101 with
        /// 0b0100 gives 0b0001, and clearing a flag that is not set changes nothing.
        /// </summary>
        internal static DataSessionType RemoveFlag(this DataSessionType sessionTypes, DataSessionType sessionType)
        {
            return sessionTypes & ~sessionType;
        }

        /// <summary>
        /// Keeps only the bits present in both values, so the result is empty when they share no
        /// flag.
        /// </summary>
        internal static DataSessionType RetainFlag(this DataSessionType sessionTypes, DataSessionType sessionType)
        {
            return sessionTypes & sessionType;
        }
    }
}
