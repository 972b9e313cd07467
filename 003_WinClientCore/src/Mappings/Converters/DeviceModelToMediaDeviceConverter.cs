/*
 * Wraps a stored device model into the engine's MediaDevice, copying the uid and name.
 */
using AutoMapper;
using System;
using WinClient.Core.Exceptions;
using WinClient.Core.Models;
using DomainMediaDevice = Quabelix.PulseSharp.Api.Domain.MediaDevice;

namespace WinClient.Core.Mappings.Converters
{
    class DeviceModelToMediaDeviceConverter : ITypeConverter<DeviceModel, DomainMediaDevice>
    {
        public DomainMediaDevice Convert(DeviceModel source, DomainMediaDevice destination, ResolutionContext context)
        {
            try
            {
                // The two trailing flags are always passed as false; any failure is rethrown as
                // InvalidDeviceException with the uid.
                return new DomainMediaDevice(source.Uid, source.Name, false, false);
            }
            catch (Exception e)
            {
                throw new InvalidDeviceException(source.Uid, e);
            }
        }
    }
}
