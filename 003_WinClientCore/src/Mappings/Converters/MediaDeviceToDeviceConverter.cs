/*
 * Copies an engine MediaDevice into any Device subclass with a parameterless constructor;
 * MappingProfile uses it for camera, microphone and speaker devices.
 */
using AutoMapper;
using System;
using WinClient.Core.Exceptions;
using WinClient.Domain.Entities.Base;
using DomainMediaDevice = Quabelix.PulseSharp.Api.Domain.MediaDevice;

namespace WinClient.Core.Mappings.Converters
{
    class MediaDeviceToDeviceConverter<T> : ITypeConverter<DomainMediaDevice, T> where T : Device, new()
    {
        public T Convert(DomainMediaDevice source, T destination, ResolutionContext context)
        {
            if (destination == null)
            {
                destination = new T();
            }

            try
            {
                destination.Uid = source.Uid;
                destination.Name = source.Name;
                // Selected is always reset to false, even when an existing destination was passed
                // in; only the default flag comes from the engine.
                destination.Selected = false;
                destination.Default = source.IsDefault;
            }
            catch (Exception e)
            {
                throw new InvalidDeviceException(source.Uid, e);
            }

            return destination;
        }
    }
}
