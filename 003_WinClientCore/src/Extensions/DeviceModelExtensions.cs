/*
 * Reads and flips a device's mute state. IsActive and IsMuted compare State exactly, so a device
 * in None or any other state is neither active nor muted.
 */
using WinClient.Core.Models;
using WinClient.Domain.Enums;

namespace WinClient.Core.Extensions
{
    public static class DeviceModelExtensions
    {
        public static bool IsActive(this DeviceModel deviceModel)
        {
            return deviceModel.State == DeviceState.Active;
        }

        public static bool IsMuted(this DeviceModel deviceModel)
        {
            return deviceModel.State == DeviceState.Muted;
        }

        /// <summary>
        /// Only Active and Muted toggle; every other state, including None itself, yields
        /// None.
        /// </summary>
        public static DeviceState GetToggledState(this DeviceModel deviceModel)
        {
            // Only computes the next state; the caller has to assign it, since State is not
            // changed here.
            return deviceModel.State switch
            {
                DeviceState.Active => DeviceState.Muted,
                DeviceState.Muted => DeviceState.Active,
                _ => DeviceState.None
            };
        }
    }
}
