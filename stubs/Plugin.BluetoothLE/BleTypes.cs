// Stand-in for the Plugin.BluetoothLE package's client API (a real BLE radio and MiniVDA adapter
// cannot be had here): only the types and members FenleBex calls. CrossBleAdapter.Current is the
// simulated MiniVDA adapter in MiniVdaAdapter.cs.
using System;

namespace Plugin.BluetoothLE
{
    public enum ConnectionStatus
    {
        Disconnected,
        Disconnecting,
        Connected,
        Connecting
    }

    public enum AdapterStatus
    {
        Unknown,
        Resetting,
        Unsupported,
        Unauthorized,
        PoweredOff,
        PoweredOn
    }

    public class ConnectionConfig
    {
        public bool AutoConnect { get; set; } = true;
    }

    public class CharacteristicGattResult
    {
        public CharacteristicGattResult(IGattCharacteristic characteristic, byte[] data)
        {
            Characteristic = characteristic;
            Data = data;
        }

        public IGattCharacteristic Characteristic { get; }
        public byte[] Data { get; }
    }

    public interface IGattCharacteristic
    {
        Guid Uuid { get; }
        /// <summary>Emits one result with the bytes read, then completes.</summary>
        IObservable<CharacteristicGattResult> Read();
        /// <summary>Emits one result with the bytes written, then completes.</summary>
        IObservable<CharacteristicGattResult> Write(byte[] value);
    }

    public interface IDevice
    {
        Guid Uuid { get; }
        string Name { get; }
        ConnectionStatus Status { get; }
        IObservable<ConnectionStatus> WhenStatusChanged();
        void Connect(ConnectionConfig config = null);
        void CancelConnection();
        IObservable<int> RequestMtu(int size);
        IObservable<IGattCharacteristic> WhenAnyCharacteristicDiscovered();
    }

    public interface IScanResult
    {
        IDevice Device { get; }
        int Rssi { get; }
    }

    public interface IAdapter
    {
        AdapterStatus Status { get; }
        bool IsScanning { get; }
        IObservable<IScanResult> Scan();
        void StopScan();
        bool OpenSettings();
    }

    public static class CrossBleAdapter
    {
        public static IAdapter Current { get; } = new MiniVda.MiniVdaAdapter();
    }
}
