// Stand-in for the phone's BLE radio and one MiniVDA adapter in range (no such device can be had
// here): the scan finds one simulated adapter; connecting opens a session whose characteristics
// (see MiniVdaCharacteristics) answer the adapter's protocol; a factory reset or firmware update
// power-cycles it, so it drops the link and is out of range for a few seconds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;

namespace Plugin.BluetoothLE.MiniVda
{
    internal class MiniVdaAdapter : IAdapter
    {
        private readonly MiniVdaBleDevice device = new MiniVdaBleDevice();
        private int stopCount;

        public AdapterStatus Status => AdapterStatus.PoweredOn;

        public bool IsScanning { get; private set; }

        /// <summary>Reports the simulated adapter about every half second while it is powered, until the next StopScan.</summary>
        public IObservable<IScanResult> Scan()
        {
            IsScanning = true;
            return Observable.Defer(() =>
            {
                int stops = stopCount;
                return Observable.Timer(TimeSpan.Zero, TimeSpan.FromMilliseconds(500))
                    .TakeWhile(_ => stops == stopCount)
                    .Where(_ => device.IsPoweredOn)
                    .Select(_ => (IScanResult)new ScanResult(device, -52));
            });
        }

        public void StopScan()
        {
            stopCount++;
            IsScanning = false;
        }

        public bool OpenSettings()
        {
            Console.Error.WriteLine("[MiniVDA] the phone's Bluetooth settings would open here");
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

        private static readonly TimeSpan PowerOffTime = TimeSpan.FromSeconds(3);
        /// <summary>How long after an armed factory reset the adapter is power-cycled, as a user unplugging it would.</summary>
        private static readonly TimeSpan FactoryResetDelay = TimeSpan.FromSeconds(3);

        private readonly object sync = new object();
        private readonly BehaviorSubject<ConnectionStatus> status = new BehaviorSubject<ConnectionStatus>(ConnectionStatus.Disconnected);
        private readonly List<IGattCharacteristic> characteristics;
        private DateTime poweredOnAt = DateTime.MinValue;
        private Session session;

        public MiniVdaBleDevice()
        {
            characteristics = new[]
            {
                MiniVdaCharacteristics.DeviceInfoAndFirmware,
                MiniVdaCharacteristics.Setup,
                MiniVdaCharacteristics.VehicleData,
                MiniVdaCharacteristics.GpsSensors
            }.Select(uuid => (IGattCharacteristic)new Characteristic(this, uuid)).ToList();
        }

        public Guid Uuid => DeviceUuid;
        public string Name => "MiniVDA";
        public ConnectionStatus Status => status.Value;

        public bool IsPoweredOn => DateTime.Now >= poweredOnAt;

        public IObservable<ConnectionStatus> WhenStatusChanged() => status.DistinctUntilChanged();

        public void Connect(ConnectionConfig config = null)
        {
            bool reached;
            lock (sync)
            {
                if (session != null)
                {
                    return;
                }
                reached = IsPoweredOn;
                if (reached)
                {
                    session = new Session(this, VehicleFile.Read());
                }
            }
            // Listeners are told outside the lock, so they may call back into the device.
            status.OnNext(ConnectionStatus.Connecting);
            status.OnNext(reached ? ConnectionStatus.Connected : ConnectionStatus.Disconnected);
        }

        public void CancelConnection()
        {
            lock (sync)
            {
                session = null;
            }
            if (status.Value != ConnectionStatus.Disconnected)
            {
                status.OnNext(ConnectionStatus.Disconnecting);
                status.OnNext(ConnectionStatus.Disconnected);
            }
        }

        /// <summary>The adapter grants at most 240 bytes.</summary>
        public IObservable<int> RequestMtu(int size) => Observable.Return(Math.Min(size, 240));

        public IObservable<IGattCharacteristic> WhenAnyCharacteristicDiscovered()
        {
            return Observable.Defer(() => Status == ConnectionStatus.Connected ? characteristics.ToObservable() : Observable.Empty<IGattCharacteristic>());
        }

        /// <summary>The reset takes effect when the adapter is power-cycled, which happens a few seconds after the command.</summary>
        internal void ArmFactoryReset()
        {
            MiniVdaLog.Add($"factory reset armed; power cycle in {FactoryResetDelay.TotalSeconds} s");
            Task.Delay(FactoryResetDelay).ContinueWith(_ =>
            {
                MiniVdaState.BoundKey = null;
                MiniVdaLog.Add("factory reset: client key unbound");
                PowerCycle();
            });
        }

        /// <summary>After a verified firmware image the adapter restarts with the new version.</summary>
        internal void Reboot(string newFirmware)
        {
            Task.Delay(500).ContinueWith(_ =>
            {
                MiniVdaState.FirmwareVersion = newFirmware;
                PowerCycle();
            });
        }

        private void PowerCycle()
        {
            lock (sync)
            {
                poweredOnAt = DateTime.Now + PowerOffTime;
            }
            CancelConnection();
        }

        internal byte[] Read(Guid uuid)
        {
            lock (sync)
            {
                return Current().Read(uuid);
            }
        }

        internal void Write(Guid uuid, byte[] data)
        {
            lock (sync)
            {
                Current().Write(uuid, data ?? new byte[0]);
            }
        }

        private Session Current()
        {
            if (session == null)
            {
                throw new InvalidOperationException("MiniVDA is not connected");
            }
            return session;
        }

        /// <summary>One connection: the vehicle file as read at connect, and each channel's state.</summary>
        private class Session
        {
            private readonly MiniVdaInfoChannel info;
            private readonly MiniVdaSetupChannel setup;
            private readonly MiniVdaVehicleChannel vehicleData;
            private readonly MiniVdaGpsChannel gps;

            public Session(MiniVdaBleDevice device, List<VehicleLine> vehicle)
            {
                info = new MiniVdaInfoChannel(device);
                setup = new MiniVdaSetupChannel(device);
                vehicleData = new MiniVdaVehicleChannel(vehicle);
                gps = new MiniVdaGpsChannel(vehicle);
            }

            public byte[] Read(Guid uuid)
            {
                if (uuid == MiniVdaCharacteristics.DeviceInfoAndFirmware) return info.Read();
                if (uuid == MiniVdaCharacteristics.Setup) return setup.Read();
                if (uuid == MiniVdaCharacteristics.VehicleData) return vehicleData.Read();
                return gps.Read();
            }

            public void Write(Guid uuid, byte[] data)
            {
                if (uuid == MiniVdaCharacteristics.DeviceInfoAndFirmware) info.Write(data);
                else if (uuid == MiniVdaCharacteristics.Setup) setup.Write(data);
                else if (uuid == MiniVdaCharacteristics.VehicleData) vehicleData.Write(data);
                else gps.Write(data);
            }
        }

        /// <summary>Read and Write emit one result and complete, or fail when the adapter is not connected.</summary>
        private class Characteristic : IGattCharacteristic
        {
            private readonly MiniVdaBleDevice device;

            public Characteristic(MiniVdaBleDevice device, Guid uuid)
            {
                this.device = device;
                Uuid = uuid;
            }

            public Guid Uuid { get; }

            public IObservable<CharacteristicGattResult> Read()
            {
                return Once(() => device.Read(Uuid));
            }

            public IObservable<CharacteristicGattResult> Write(byte[] value)
            {
                return Once(() =>
                {
                    device.Write(Uuid, value);
                    return value;
                });
            }

            private IObservable<CharacteristicGattResult> Once(Func<byte[]> operation)
            {
                return Observable.Create<CharacteristicGattResult>(observer =>
                {
                    byte[] data;
                    try
                    {
                        data = operation();
                    }
                    catch (Exception e)
                    {
                        observer.OnError(e);
                        return Disposable.Empty;
                    }
                    observer.OnNext(new CharacteristicGattResult(this, data));
                    observer.OnCompleted();
                    return Disposable.Empty;
                });
            }
        }
    }
}
