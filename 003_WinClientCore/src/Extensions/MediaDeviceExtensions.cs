/*
 * Maps a media device to the requested Device subtype through the given AutoMapper instance.
 */
using AutoMapper;
using Quabelix.PulseSharp.Api.Domain;
using WinClient.Domain.Entities.Base;

namespace WinClient.Core.Extensions;
public static class MediaDeviceExtensions
{
    public static T ToDevice<T>(this MediaDevice mediaDevice, IMapper mapper) where T : Device
        => mapper.Map<T>(mediaDevice);
}
