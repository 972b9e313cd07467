using WinClient.Core.Models;
using WinClient.Domain.Enums;

namespace WinClient.Core.Extensions
{
    public static class DeviceModelExtensions
    {
        public static bool IsActive(this DeviceModel deviceModel)
        {
            return deviceModel.State == DeviceState.Activated;
        }

        public static bool IsMuted(this DeviceModel deviceModel)
        {
            return deviceModel.State == DeviceState.Muted;
        }

        /// <summary>
        /// Only Activated and Muted toggle; every other state, including NoDevice itself, yields
        /// NoDevice.
        /// </summary>
        public static DeviceState GetToggledState(this DeviceModel deviceModel)
        {
            return deviceModel.State switch
            {
                DeviceState.Activated => DeviceState.Muted,
                DeviceState.Muted => DeviceState.Activated,
                _ => DeviceState.NoDevice
            };
        }
    }
}
