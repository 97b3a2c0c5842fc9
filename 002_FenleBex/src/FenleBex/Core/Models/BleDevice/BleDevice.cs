/*
 * Wraps a plugin scan result as an IBleDevice, copying its uuid, name and RSSI and keeping the
 * device itself. The alias is not stored on the object: it is read and written through BleService,
 * keyed by the device uuid, so DisplayName and IsFavorite follow that store. Sorting puts aliased
 * devices first and then orders by device uuid.
 */
using System;

using FenleBex.Core.Services.Implementations;

namespace FenleBex.Core.Models.BleDevice
{
    public class BleDevice : IBleDevice
    {
        public string Uuid { get; private set; }
        public string Name { get; private set; }
        public int Rssi { get; private set; }
        public Plugin.BluetoothLE.IDevice Device { get; private set; }

        public string FactoryResetDeviceUUID { get; set; }
        public bool IsFactoryResetRequest { get; set; }

        public string Alias
        {
            get => BleService.GetFavoriteDeviceAlias(Device.Uuid);
            set => BleService.SetFavoriteDeviceAlias(Device.Uuid, value);
        }

        public string DisplayName => Alias ?? Name;
        public bool IsFavorite => !string.IsNullOrEmpty(Alias);

        public int CompareTo(IBleDevice obj)
        {
            // Example: this device has the alias "Truck" and the other has none, giving -1; when
            // both or neither have an alias, only the uuids decide.
            if ((Alias != null) && (obj.Alias == null))
            {
                return -1;
            }
            if ((Alias == null) && (obj.Alias != null))
            {
                return 1;
            }

            return Device.Uuid.CompareTo(obj.Device.Uuid);
        }

        /// <summary>Create a FenleBex BLE device from the supplied scan result.</summary>
        public static IBleDevice Create(Plugin.BluetoothLE.IScanResult scanResult)
        {
            // A null scan result gives null instead of throwing.
            if (scanResult != null)
            {
                return new BleDevice
                {
                    Uuid = scanResult.Device.Uuid.ToString(),
                    Name = scanResult.Device.Name,
                    Rssi = scanResult.Rssi,
                    Device = scanResult.Device
                };
            }
            return null;
        }
    }
}
