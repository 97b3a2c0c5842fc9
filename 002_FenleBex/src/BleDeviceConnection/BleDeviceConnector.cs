/*
 * Runs a worker thread, started by the constructor, that idles until SetTargetUuid supplies a
 * uuid, then scans for that device, connects, requests an MTU and waits while the link stays up.
 * Connection status and discovered GATT characteristics are passed to listeners through the two
 * events. The caller and the worker share the uuid, the stop flag, the device and the connection
 * flags, and the worker polls these every 100 ms. A stop request, a uuid change or a disconnect
 * makes Connect return. Its finally block then reports Disconnected and releases the device, and
 * Task starts another attempt 250 ms later.
 */
using System;
using System.Threading;
using System.Reactive.Linq;

using Serilog;

using Plugin.BluetoothLE;

using FenleBex.Core.Services.Interfaces;

namespace BleDeviceConnection
{
    /// <summary>
    /// Scans for a BLE device with the target uuid, connects to it, requests the MTU
    /// and reports connection status changes and discovered GATT characteristics.
    /// </summary>
    internal class BleDeviceConnector
    {
        #region " Event Handlers and Handler Methods "

        /// <summary>
        /// Raised only when ConnectionStatusChanged maps a status to a DeviceStatus that differs
        /// from the previous one, on the thread that made that call.
        /// </summary>
        public EventHandler<DeviceStatus> StatusChanged;
        /// <summary>
        /// Raised for each characteristic the device reports once Connect has passed its connection
        /// wait.
        /// </summary>
        public EventHandler<IGattCharacteristic> CharacteristicDiscovered;

        #endregion

        #region " Private Fields and Properties "

        /// <summary>
        /// The inter-thread state machine.
        /// </summary>
        private Thread _thread;

        /// <summary>
        /// The remote device once discovered via a Ble Adapter scan.
        /// </summary>
        private IDevice _device;

        /// <summary>
        /// Boolean flag indicating connected state.
        /// </summary>
        private bool _connected;

        /// <summary>
        /// Boolean flag indicating the thread is terminating for any reason.
        /// </summary>
        private bool _terminating;

        /// <summary>
        /// Boolean flag indicating terminatination is requested only.
        /// </summary>
        private bool _terminate;

        /// <summary>
        /// Target Ble device uuid.
        /// </summary>
        private Guid     _deviceUuid;

        /// <summary>State machine indicates device available or not.</summary>
        public DeviceStatus DeviceStatus
        { 
            get => _deviceStatus;
            private set => _deviceStatus = value;
        }
        /// <summary>
        /// Backing field for DeviceStatus; Reset sets it to NotFound before each attempt.
        /// </summary>
        private DeviceStatus _deviceStatus;

        /// <summary>MTU reported by the device after the MTU request.</summary>
        private int _mtu;

        #endregion

        #region " Constructor(s) "

        /// <summary>
        /// The name is used only as the worker thread's name; the thread starts at once and idles
        /// while the target uuid is Guid.Empty.
        /// </summary>
        public BleDeviceConnector(string name)
        {
            // Guid.Empty means no target, so Task skips connecting until a valid uuid is set.
            _deviceUuid = Guid.Empty;

            Reset();
            
            _thread = new Thread(Task);
            _thread.Name = name;
            _thread.Start();
        }

        #endregion

        #region " Public Methods "

        public string GetTargetUuid()
        {
            return _deviceUuid.ToString();
        }

        /// <summary>
        /// An unparsable string such as "abc" sets Guid.Empty, so a running Connect sees a changed
        /// uuid at its next poll and returns, and Task then stays idle.
        /// </summary>
        public void SetTargetUuid(string value)
        {
            if (!Guid.TryParse(value, out _deviceUuid))
            {
                _deviceUuid = Guid.Empty;
            }
        }

        public int GetMtu()
        {
            return _mtu;
        }

        /// <summary>
        /// Only ends the current attempt, because Task calls Reset, which clears the flag, before
        /// the next Connect while the uuid is still set.
        /// </summary>
        public void RequestStop()
        {
            _terminate = true;
        }

        #endregion

        #region " Private Methods "

        private void SetMtu(int mtu)
        {
            _mtu = mtu;
        }

        /// <summary>
        /// Runs before every attempt so the MTU, connection and stop flags left by the previous
        /// attempt cannot end the new one at once.
        /// </summary>
        private void Reset()
        {
            SetMtu(0);
            _connected = false;
            _terminating = false;
            _terminate = false;
            DeviceStatus = DeviceStatus.NotFound;
        }

        /// <summary>Handler sets DeviceStatus property on ConnectionStatus changed.</summary>
        private void ConnectionStatusChanged(ConnectionStatus status)
        {
            // The previous status is kept so the event fires only on a real change, and so a
            // disconnect during Connecting can be told apart from an idle one.
            DeviceStatus devStatus = DeviceStatus;
            Log.Logger.Information($"DeviceStatus={devStatus}, ConnectionStatus={status}");

            switch (status)
            {
            case ConnectionStatus.Connected:
                DeviceStatus = DeviceStatus.Connected;
                _connected = true;
                break;

            case ConnectionStatus.Connecting:
                DeviceStatus = DeviceStatus.Connecting;
                break;

            case ConnectionStatus.Disconnected:
                DeviceStatus = DeviceStatus.Disconnected;
                // A disconnect after Connected, or while Connecting, ends the attempt; one that
                // arrives while the status is still NotFound does not set _terminating.
                if (_connected || (devStatus == DeviceStatus.Connecting))
                {
                    _terminating = true;
                }
                break;

            case ConnectionStatus.Disconnecting:
                DeviceStatus = DeviceStatus.Disconnecting;
                if (_connected)
                {
                    _terminating = true;
                }
                break;

            default:
                DeviceStatus = DeviceStatus.NotFound;
                if (_connected)
                {
                    _terminating = true;
                }
                break;
            }

            // Example: the cleanup call after Connected changes the status to Disconnected and
            // fires the event; a second Disconnected fires nothing.
            if (DeviceStatus != devStatus)
            {
                StatusChanged?.Invoke(this, DeviceStatus);
            }
        }

        /// <summary>Handler invoked on discovered Gatt Charateristic.</summary>
        private void OnCharacteristicDiscovered(IGattCharacteristic gattCharacteristic)
        {
            Log.Logger.Information($"Gatt Discovered: {gattCharacteristic.Uuid}");
            CharacteristicDiscovered?.Invoke(this, gattCharacteristic);
        }

        /// <summary>Attempts to discover and connect to a physical Ble device. Runs on the private worker thread.</summary>
        private void Connect(Guid deviceUuid)
        {
            // Held so the finally block can dispose of whichever subscriptions were created,
            // whichever return path is taken.
            IDisposable connectionStatus      = null;
            IDisposable mtuChanged            = null;
            IDisposable characterisitcsFound  = null;

            Log.Logger.Information($"Preparing to search for device {deviceUuid}");

            try
            { 
                Log.Logger.Information("Step 1: Scan for device");
                // Results are batched per second; ObserveScanResults stores a match in _device,
                // and the loop below polls that field.
                CrossBleAdapter.Current.Scan().Buffer(TimeSpan.FromSeconds(1)).Subscribe(results => ObserveScanResults(results, deviceUuid));
                while (_device == null)
                {
                    // Compares the uuid captured at the start with the current field, so a
                    // SetTargetUuid call during the scan abandons this attempt and Task retries
                    // with the new uuid.
                    if (_terminate || (_deviceUuid != deviceUuid))
                    {
                        Log.Logger.Information("Step 1: Scan for device: terminating");
                        CrossBleAdapter.Current.StopScan();
                        Log.Logger.Information("Step 1: Scan for device: terumated");
                        return;
                    }
                    Thread.Sleep(100);
                }

                CrossBleAdapter.Current.StopScan();
                Log.Logger.Information("Step 2: Scan for device: found");

                if (_device != null)
                {
                    Log.Logger.Information($"Step 3: Connect to device {_device.Uuid}");
                    // Subscribed before Connect so that the Connecting and Connected transitions
                    // are not missed.
                    connectionStatus = _device.WhenStatusChanged().Subscribe(ConnectionStatusChanged);
                    _device.Connect(new ConnectionConfig { AutoConnect = false });
                    // Asks for 240; the value the device reports arrives through ObserveMtu, and
                    // any positive value counts as ready in the wait below.
                    mtuChanged = _device.RequestMtu(240).Subscribe(ObserveMtu);

                    // Waits up to 100 polls of 100 ms, about 10 s, for both the connection and a
                    // positive MTU; on timeout it still continues to discovery.
                    for (int i = 0; i < 100; i++)
                    {
                        // Set by ConnectionStatusChanged when the link drops during this wait.
                        if (_terminating)
                        {
                            Log.Logger.Information("Step 3: Connect to device: Terminating");
                            return;
                        }
                        if (_connected && (GetMtu() > 0))
                        {
                            Log.Logger.Information($"Step 3: Connect to device: MTU {GetMtu()}");
                            break;
                        }
                        if (_terminate || (deviceUuid != _deviceUuid))
                        {
                            Log.Logger.Information("Step 3: Connect to device: terminating");
                            return;
                        }
                        Thread.Sleep(100);
                    }

                    Log.Logger.Information($"Step 3: Connect to device: {GetMtu()}");

                    characterisitcsFound = _device.WhenAnyCharacteristicDiscovered().Subscribe(OnCharacteristicDiscovered);

                    // Stays here for as long as the connection lasts; only a disconnect, a stop
                    // request or a uuid change leaves the loop.
                    while (!_terminating)
                    {
                        if (_terminate || (deviceUuid != _deviceUuid))
                        {
                            Log.Logger.Information("Step 4: discover all GATT characteristics: terminating");
                            Thread.Sleep(500); // Allow the user app to detect the terminating state
                            Log.Logger.Information("Step 4: discover all GATT characteristics: terminated");
                            return;
                        }
                        Thread.Sleep(100);
                    }

                    Log.Logger.Information("Step 4: discover all GATT characteristics: terminated");
                    return;
                }

                Log.Logger.Information("Step 3: Connect to device: no device found during scan");
            }
            finally
            {
                Log.Logger.Information("Step 5: Cleaning up device resources prior to exiting the worker thread.");
                // Called before the status subscription is disposed so listeners see the attempt
                // end; it raises StatusChanged only if the status was not already Disconnected.
                ConnectionStatusChanged(ConnectionStatus.Disconnected);
                connectionStatus?.Dispose();
                mtuChanged?.Dispose();
                characterisitcsFound?.Dispose();
                _device?.CancelConnection();
                // Cleared so that the next attempt's scan loop waits for a new scan result.
                _device = null;
            }
        }

        /// <summary>Thread Foreground Task that manages the device management and comms state machine.</summary>
        private void Task()
        {
            // Never exits, so the thread lasts as long as the process; exceptions are logged, and
            // the 250 ms pause also paces retries while a uuid is set.
            while (true)
            {
                try
                {
                    if (_deviceUuid != Guid.Empty)
                    {
                        Reset();
                        Connect(_deviceUuid);
                    }
                }
                catch (Exception e)
                {
                    Log.Logger.Error(e.ToString());
                }
                Thread.Sleep(250);
            }
        }

        private void ObserveScanResults(System.Collections.Generic.IList<IScanResult> results, Guid deviceUuid)
        {
            foreach (var result in results)
            {
                // Takes the first match in a batch; a later batch could still replace _device
                // before StopScan takes effect.
                if (result.Device.Uuid == deviceUuid)
                {
                    Log.Logger.Information($"Scan found device: {result.Device.Uuid}");
                    _device = result.Device;
                    break;
                }
            }
        }

        /// <summary>
        /// Feeds the MTU from the RequestMtu subscription into the value GetMtu reads in the
        /// connection wait.
        /// </summary>
        private void ObserveMtu(int mtu)
        {
            SetMtu(mtu);
        }

        #endregion
    }
}
