// Stand-in for the MiniVDA adapter's GATT table (the device can't be had here): the one place that
// says which characteristic uuid serves which of the app's channels. The uuids are the candidates
// the app names in 002_FenleBex/src/VehicleDataApiV1/VehicleDataApiV1.cs (IdentifierSetA-D); the
// app gives four uuids for five channels, so device info and firmware update share one.
using System;

namespace Plugin.BluetoothLE.MiniVda
{
    internal static class MiniVdaCharacteristics
    {
        /// <summary>IdentifierSetC.DeviceIdentifiers.DeviceGuid: device info (DeviceInfoReader) and firmware update (FirmwareUpdater).</summary>
        public static readonly Guid DeviceInfoAndFirmware = new Guid("40030000-8C26-4D6C-AC73-5EB6166341BE");

        /// <summary>IdentifierSetA.ProfileIdentifiers.ProfileGuid: setup and security (SecurityModeSetup).</summary>
        public static readonly Guid Setup = new Guid("40040000-8C26-4D6C-AC73-5EB6166341BE");

        /// <summary>IdentifierSetB.SessionIdentifiers.SessionGuid: vehicle data over the secure transport (RemoteVehicleDataClient).</summary>
        public static readonly Guid VehicleData = new Guid("41050000-8C26-4D6C-AC73-5EB6166341BE");

        /// <summary>IdentifierSetD.SensorIdentifiers.SensorGuid (all zero in the app): GPS sensors (GpsSensorClient).</summary>
        public static readonly Guid GpsSensors = new Guid("00000000-0000-0000-0000-000000000000");
    }
}
