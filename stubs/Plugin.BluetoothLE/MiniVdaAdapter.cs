// Stand-in for the phone's BLE radio and one MiniVDA adapter in range (no such device can be had
// here): the scan finds one simulated adapter; its characteristics are served by MiniVdaDevice.
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Plugin.BluetoothLE.MiniVda
{
    internal class MiniVdaAdapter : IAdapter
    {
        private readonly MiniVdaBleDevice device = new MiniVdaBleDevice();

        public AdapterStatus Status => AdapterStatus.PoweredOn;

        public bool IsScanning { get; private set; }

        /// <summary>Reports the one simulated adapter about every half second until StopScan.</summary>
        public IObservable<IScanResult> Scan()
        {
            IsScanning = true;
            return Observable.Interval(TimeSpan.FromMilliseconds(500))
                .TakeWhile(_ => IsScanning)
                .Select(_ => (IScanResult)new ScanResult(device, -52));
        }

        public void StopScan()
        {
            IsScanning = false;
        }

        public bool OpenSettings()
        {
            Console.Error.WriteLine("[MiniVDA] Bluetooth settings would open here");
            return true;
        }
    }

    internal class ScanResult : IScanResult
    {
        public ScanResult(IDevice device, int rssi)
        {
            Device = device;
            Rssi = rssi;
        }

        public IDevice Device { get; }
        public int Rssi { get; }
    }

    /// <summary>The simulated adapter as a BLE peripheral: connection status, MTU and its characteristics.</summary>
    internal class MiniVdaBleDevice : IDevice
    {
        public static readonly Guid DeviceUuid = new Guid("00000000-0000-0000-0000-4d696e695644");

        private readonly BehaviorSubject<ConnectionStatus> status = new BehaviorSubject<ConnectionStatus>(ConnectionStatus.Disconnected);

        public Guid Uuid => DeviceUuid;
        public string Name => "MiniVDA";
        public ConnectionStatus Status => status.Value;

        public IObservable<ConnectionStatus> WhenStatusChanged() => status.DistinctUntilChanged();

        public void Connect(ConnectionConfig config = null)
        {
            if (status.Value == ConnectionStatus.Connected)
            {
                return;
            }
            status.OnNext(ConnectionStatus.Connecting);
            status.OnNext(ConnectionStatus.Connected);
        }

        public void CancelConnection()
        {
            if (status.Value == ConnectionStatus.Disconnected)
            {
                return;
            }
            status.OnNext(ConnectionStatus.Disconnecting);
            status.OnNext(ConnectionStatus.Disconnected);
        }

        /// <summary>The adapter grants at most 240 bytes.</summary>
        public IObservable<int> RequestMtu(int size) => Observable.Return(Math.Min(size, 240));

        public IObservable<IGattCharacteristic> WhenAnyCharacteristicDiscovered() => Observable.Empty<IGattCharacteristic>();
    }
}
