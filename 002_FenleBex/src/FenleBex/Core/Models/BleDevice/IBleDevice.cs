/*
 * Bluetooth LE device entry: identity strings, signal strength as an int, the plugin IDevice and
 * the user-facing naming. IComparable lets device lists be sorted. Only the factory-reset fields
 * and Alias are settable.
 */
using System;
using Plugin.BluetoothLE;

namespace FenleBex.Core.Models.BleDevice {
    public interface IBleDevice : IBaseModel, IComparable<IBleDevice> {
        string Uuid {
            get;
        }

        string Name {
            get;
        }

        string FactoryResetDeviceUUID {
            get; set;
        }

        bool IsFactoryResetRequest {
            get; set;
        }

        int Rssi {
            get;
        }

        IDevice Device {
            get;
        }

        string DisplayName {
            get;
        }

        bool IsFavorite {
            get;
        }

        string Alias {
            get; set;
        }
    }
}
