using System;
using Xamarin.Essentials;

namespace FenleBex.Core.Services.Implementations
{
    /// <summary>
    /// The BLE service. This piece keeps the favourite aliases that BleDevice reads and writes by
    /// device uuid, so an alias outlives the scan that found the device.
    /// </summary>
    public partial class BleService
    {
        private static string FavoriteDevicesContainerId => "FavoriteDevices";

        /// <summary>
        /// Null when the device has no alias.
        /// </summary>
        public static string GetFavoriteDeviceAlias(Guid uuid)
        {
            return Preferences.Get(uuid.ToString(), null, FavoriteDevicesContainerId);
        }

        /// <summary>
        /// A null alias removes the device from the favourites.
        /// </summary>
        public static void SetFavoriteDeviceAlias(Guid uuid, string alias)
        {
            Preferences.Set(uuid.ToString(), alias, FavoriteDevicesContainerId);
        }
    }
}
