using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using App.Connection;
using BleDeviceConnection;
using FenleBex.Core.Brideren.ComponentsNameSpace;
using FenleBex.Core.Brideren.FaultsNameSpace;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using FenleBex.Core.Brideren.ParametersNameSpace;
using FenleBex.Core.Brideren.RP1210_OBDII_DTCsNameSpace;
using FenleBex.Core.Brideren.RP1210_OBDII_ECMsSupportedPIDsNameSpace;
using FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace;
using FenleBex.Core.Brideren.UDSNameSpace;
using FenleBex.Core.Brideren.VINReaderNameSpace;
using FenleBex.Core.Brideren.WWHNameSpace;
using FenleBex.Core.MiniVDA;
using FenleBex.Core.Models.BleDevice;
using FenleBex.Core.Models.Component;
using FenleBex.Core.Services.Interfaces;
using Plugin.BluetoothLE;
using Serilog;
using Sodium;
using Xamarin.Essentials;

namespace FenleBex.Core.Services.Implementations
{
    /// <summary>
    /// The service behind Home and the vehicle screens: BleDeviceConnector keeps the BLE link to
    /// the adapter, DeviceSession runs the adapter's session on it, and the session's clients feed
    /// the Brideren objects held by GlobalsClass.
    /// </summary>
    public partial class BleService : IBleService
    {
        /// <summary>
        /// The API level of this app, compared with the range the firmware reports.
        /// </summary>
        private const uint AppApiLevel = 1;

        public event PropertyChangedEventHandler PropertyChanged;

        private readonly IPlatformService platformService;
        private readonly GlobalsClass globals = new GlobalsClass();
        private readonly BleDeviceConnector connector;
        private readonly DeviceSession deviceSession;

        // The characteristics of the current link: a session drops them when it ends, so a new
        // session on the same link gets them again.
        private readonly List<IGattCharacteristic> characteristics = new List<IGattCharacteristic>();
        private readonly Dictionary<string, IBleDevice> devices = new Dictionary<string, IBleDevice>();
        private IDisposable scanSubscription;
        private bool autoConnect;
        private bool setupOnlySession;
        private bool databaseOpen;
        private KeyPair clientKey;
        private string factoryResetUuid = "";
        private bool factoryResetRequest;
        private uint hardBrakingEvents;

        public BleService(IPlatformService platformService, IEncryptionService encryptionService)
        {
            this.platformService = platformService;
            deviceSession = new DeviceSession(globals, encryptionService);
            globals.cBackOffice.cDeviceInfoClient = deviceSession.GetDeviceInfoClient();

            deviceSession.AddConnectionStatusChanged(OnConnectionStatusChanged);
            deviceSession.AddSessionEnded(OnSessionEnded);
            deviceSession.GetDeviceSetupClient().DeviceSecurityModeEvent += OnDeviceSecurityMode;
            deviceSession.GetFirmwareUpdateClient().FirmwareUpdateAvailabilityEvent += OnFirmwareUpdateAvailability;
            deviceSession.GetFirmwareUpdateClient().FirmwareUpdateProgressEvent += OnFirmwareUpdateProgress;
            VehicleDataClient vehicleData = deviceSession.GetVehicleDataClient();
            vehicleData.AuthStatusEvent += (sender, e) => AuthenticationStatus = e.bAuthSuccessful ? AuthenticationStatus.PasswordAccepted : AuthenticationStatus.PasswordRejected;
            vehicleData.ScanStatusEvent += OnScanStatus;
            vehicleData.ReadyForCommandsEvent += OnReadyForCommands;
            vehicleData.ChannelStatusEventCAN1 += (sender, e) => RaisePropertyChanged(nameof(ChannelStatusCAN1));
            vehicleData.ChannelStatusEventCAN2 += (sender, e) => RaisePropertyChanged(nameof(ChannelStatusCAN2));
            vehicleData.ChannelStatusEventCAN3 += (sender, e) => RaisePropertyChanged(nameof(ChannelStatusCAN3));
            vehicleData.ChannelStatusEventJ1708 += (sender, e) => RaisePropertyChanged(nameof(ChannelStatusJ1708));

            connector = new BleDeviceConnector("MiniVDA BLE Thread");
            connector.StatusChanged += OnDeviceStatusChanged;
            connector.CharacteristicDiscovered += OnCharacteristicDiscovered;
        }

        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                RaisePropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Opens the parameter database on first need. The platform copies it into place when the
        /// app starts, without waiting, so it is opened only once the file is there: opening a
        /// missing file would create an empty one in its place.
        /// </summary>
        private void OpenDatabase()
        {
            if (databaseOpen || platformService == null || !File.Exists(platformService.DatabaseFilePath()))
            {
                return;
            }
            databaseOpen = globals.cDB.OpenProgramDatabase(platformService.DatabaseFilePath(), out globals.szSQLiteMessage, out globals.szSQLiteVersion);
            Log.Logger.Information($"{globals.szSQLiteMessage} {globals.szSQLiteVersion}");
        }

        #region Link

        private DeviceStatus deviceStatus = DeviceStatus.Disconnected;

        public DeviceStatus DeviceStatus
        {
            get => deviceStatus;
            private set => SetProperty(ref deviceStatus, value);
        }

        public IEnumerable<IBleDevice> DeviceList
        {
            get
            {
                lock (devices)
                {
                    return devices.Values.OrderBy(device => device).ToList();
                }
            }
        }

        public bool StartBleScan()
        {
            if (!EnsureBleAdapterOn())
            {
                return false;
            }
            scanSubscription?.Dispose();
            scanSubscription = CrossBleAdapter.Current.Scan().Subscribe(OnScanResult);
            return true;
        }

        public void StopBleScan()
        {
            if (scanSubscription != null)
            {
                scanSubscription.Dispose();
                scanSubscription = null;
                CrossBleAdapter.Current.StopScan();
            }
        }

        private void OnScanResult(IScanResult scanResult)
        {
            IBleDevice device = BleDevice.Create(scanResult);
            lock (devices)
            {
                devices[device.Uuid] = device;
            }
            RaisePropertyChanged(nameof(DeviceList));
            // Auto connect takes the first adapter the scan finds; the scan stops before the
            // connector starts its own.
            if (autoConnect)
            {
                autoConnect = false;
                StopBleScan();
                connector.SetTargetUuid(device.Uuid);
            }
        }

        /// <summary>
        /// An empty uuid connects to the first adapter found.
        /// </summary>
        public void Connect(string szDeviceUUID)
        {
            OpenDatabase();
            if (string.IsNullOrEmpty(szDeviceUUID))
            {
                autoConnect = true;
                StartBleScan();
            }
            else
            {
                autoConnect = false;
                connector.SetTargetUuid(szDeviceUUID);
            }
        }

        public void Disconnect()
        {
            autoConnect = false;
            deviceSession.SetSetupOnly(false);
            connector.SetTargetUuid("");
        }

        public void DisconnectAndReconnect()
        {
            connector.RequestStop();
        }

        public bool EnsureBleAdapterOn()
        {
            return CrossBleAdapter.Current.Status == AdapterStatus.PoweredOn;
        }

        public void OpenBleSettings()
        {
            CrossBleAdapter.Current.OpenSettings();
        }

        private void OnDeviceStatusChanged(object sender, DeviceStatus status)
        {
            if (status == DeviceStatus.Connected)
            {
                // A new link starts with no security state, no key and no finished scan (the back
                // office reports a scan of this link); the session starts once its characteristics
                // are discovered.
                lock (characteristics)
                {
                    characteristics.Clear();
                }
                clientKey = null;
                globals.wLQItPaLsK = false;
                DeviceProtectionStatus = DeviceProtectionStatus.Unknown;
                AuthenticationStatus = AuthenticationStatus.Unknown;
                deviceSession.Start();
            }
            else if (status == DeviceStatus.Disconnected)
            {
                deviceSession.Stop();
                IsScanRunning = false;
            }
            DeviceStatus = status;
        }

        private void OnConnectionStatusChanged(object sender, ConnectionState state)
        {
            // Each session begins NotConnected; whether it runs setup-only is fixed from there on.
            if (state == ConnectionState.NotConnected)
            {
                setupOnlySession = deviceSession.IsSetupOnly();
            }
            RaisePropertyChanged(nameof(ConnectionStatus));
        }

        private void OnCharacteristicDiscovered(object sender, IGattCharacteristic characteristic)
        {
            lock (characteristics)
            {
                characteristics.Add(characteristic);
            }
            deviceSession.RouteCharacteristic(characteristic);
        }

        /// <summary>
        /// A setup-only session ends once its factory reset has dropped the link, and the link is
        /// then left down. Any other session that ends while the link is up is started again on
        /// the same link, for example after a refused password.
        /// </summary>
        private void OnSessionEnded(object sender, EventArgs e)
        {
            if (setupOnlySession)
            {
                setupOnlySession = false;
                Disconnect();
                return;
            }
            if (DeviceStatus == DeviceStatus.Connected)
            {
                RestartSession();
            }
        }

        private void RestartSession()
        {
            lock (characteristics)
            {
                characteristics.ForEach(deviceSession.RouteCharacteristic);
            }
            deviceSession.Start();
        }

        public int ConnectionStatus => (int)deviceSession.ConnectionStatus;

        public string[] ConnectionStatusMessages => DeviceSession.StatusLabels;

        #endregion

        #region Password and factory reset

        private DeviceProtectionStatus deviceProtectionStatus;

        public DeviceProtectionStatus DeviceProtectionStatus
        {
            get => deviceProtectionStatus;
            private set => SetProperty(ref deviceProtectionStatus, value);
        }

        private AuthenticationStatus authenticationStatus;

        public AuthenticationStatus AuthenticationStatus
        {
            get => authenticationStatus;
            private set => SetProperty(ref authenticationStatus, value);
        }

        /// <summary>
        /// The password stands for the client's Ed25519 key: its BLAKE2b hash is the key seed, so
        /// the same password gives the key the adapter bound at setup.
        /// </summary>
        private static KeyPair ClientKey(string szPassword)
        {
            return PublicKeyAuth.GenerateKeyPair(GenericHash.Hash(Encoding.UTF8.GetBytes(szPassword), null, 32));
        }

        private string PasswordStorageKey()
        {
            return "MiniVDAPassword." + connector.GetTargetUuid();
        }

        private void OnDeviceSecurityMode(object sender, DeviceSecurityModeEventArgs e)
        {
            DeviceProtectionStatus = e.eSecurityMode == DeviceSecurityMode.SingleUser ? DeviceProtectionStatus.PasswordSet :
                e.eSecurityMode == DeviceSecurityMode.None ? DeviceProtectionStatus.NotProtected : DeviceProtectionStatus.Unknown;
            // Each session starts without a key, so one already given on this link is handed to
            // the new session as it reaches the handshake, unless the adapter refused it.
            if (e.eSecurityMode == DeviceSecurityMode.SingleUser && clientKey != null && AuthenticationStatus != AuthenticationStatus.PasswordRejected)
            {
                deviceSession.GetVehicleDataClient().SetAuthenticationKey(clientKey);
            }
        }

        public void UsePassword(string szPassword)
        {
            clientKey = ClientKey(szPassword);
            AuthenticationStatus = AuthenticationStatus.PasswordPending;
            deviceSession.GetVehicleDataClient().SetAuthenticationKey(clientKey);
        }

        /// <summary>
        /// Binds the password's key on an unprotected adapter and keeps the password for the next
        /// connection; the handshake then waits for UsePassword.
        /// </summary>
        public void SetPassword(string szPassword)
        {
            deviceSession.GetDeviceSetupClient().SetupSingleUserMode(ClientKey(szPassword).PublicKey);
            SavePassword(szPassword);
        }

        public Task SavePassword(string password)
        {
            return SecureStorage.SetAsync(PasswordStorageKey(), password);
        }

        public async Task<bool> TrySavedPassword()
        {
            string szPassword = await SecureStorage.GetAsync(PasswordStorageKey()).ConfigureAwait(false);
            if (string.IsNullOrEmpty(szPassword))
            {
                return false;
            }
            UsePassword(szPassword);
            // Waits as the password dialog does, up to ten seconds.
            for (int i = 0; i < 40 && DeviceStatus == DeviceStatus.Connected && AuthenticationStatus == AuthenticationStatus.PasswordPending; i++)
            {
                await Task.Delay(250).ConfigureAwait(false);
            }
            return AuthenticationStatus == AuthenticationStatus.PasswordAccepted;
        }

        public void SetFactoryResetUuid(string szUUID)
        {
            factoryResetUuid = szUUID;
        }

        public void SetFactoryResetRequest(bool isFactoryResetRequest)
        {
            factoryResetRequest = isFactoryResetRequest;
        }

        public bool GetFactoryResetRequest()
        {
            return factoryResetRequest;
        }

        /// <summary>
        /// The reset goes out in a setup-only session: a running session on the link is ended and
        /// started again as setup-only; without a link the marked device is connected first.
        /// </summary>
        public void SetFactoryReset()
        {
            deviceSession.SetSetupOnly(true);
            if (DeviceStatus != DeviceStatus.Connected)
            {
                Connect(factoryResetUuid);
            }
            else if (deviceSession.GetSessionStart() == default(DateTime))
            {
                RestartSession();
            }
            else
            {
                deviceSession.Stop();
            }
        }

        #endregion

        #region Vehicle data

        public GlobalsClass GlobalSettings => globals;
        public FaultsClass FaultsClass => globals.cFaults;
        public ParametersClass ParametersClass => globals.cParams;
        public ComponentsClass ComponentsClass => globals.cComponent;
        public VINReaderClass VINReaderClass => globals.cVINReader;
        public UDSClass UDSClass => globals.cUDSClass;
        public WWHClass WWHClass => globals.cWWHClass;
        public RP1210_OBDII_ECMsSupportedPIDs OBDII_SupportedPIDs => globals.cSuppPIDs;
        public RP1210_OBDII_DTCs OBDII_DTCs => globals.cDTCs;
        public RP1210_OBDII_Mode9 OBDII_Mode9 => globals.cMode9;

        public DeviceInfoClient DeviceInfo => deviceSession.GetDeviceInfoClient();
        public DeviceSensorsClient DeviceSensors => deviceSession.GetDeviceSensorsClient();
        public VehicleDataClient VehicleData => deviceSession.GetVehicleDataClient();

        public IEnumerable<J1939Component> GetAllJ1939Components() => globals.GetAllJ1939Components();
        public IEnumerable<J1587Component> GetAllJ1587Components() => globals.GetAllJ1587Components();
        public IEnumerable<OBDIIComponent> GetAllOBDIIComponents() => globals.GetAllOBDIIComponents();

        public IChannelStatus ChannelStatusCAN1 => VehicleData.GetChannelStatus(Channel.CAN1);
        public IChannelStatus ChannelStatusCAN2 => VehicleData.GetChannelStatus(Channel.CAN2);
        public IChannelStatus ChannelStatusCAN3 => VehicleData.GetChannelStatus(Channel.CAN3);
        public IChannelStatus ChannelStatusJ1708 => VehicleData.GetChannelStatus(Channel.J1708);

        /// <summary>
        /// Adds the events the adapter reported since the last read.
        /// </summary>
        public uint HardBrakingEvents
        {
            get => hardBrakingEvents += (uint)VehicleData.GetNewHardBrakingEvents();
            set
            {
                hardBrakingEvents = value;
                RaisePropertyChanged();
            }
        }

        public int HardBrakingThreshold
        {
            get => Preferences.Get(nameof(HardBrakingThreshold), 12);
            set
            {
                Preferences.Set(nameof(HardBrakingThreshold), value);
                // Without a link it goes out when the next session is ready.
                if (DeviceStatus == DeviceStatus.Connected)
                {
                    VehicleData.SetConfigParameter(ConfigParameter.HardBrakingThreshold, value);
                }
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Once the session is up every bus is enabled (each starts when the adapter reports it
        /// connected) and the adapter gets the hard-braking threshold.
        /// </summary>
        private void OnReadyForCommands(object sender, EventArgs e)
        {
            VehicleData.EnableChannel(Channel.CAN1, true);
            VehicleData.EnableChannel(Channel.CAN2, true);
            VehicleData.EnableChannel(Channel.CAN3, true);
            VehicleData.EnableChannel(Channel.J1708, true);
            VehicleData.SetConfigParameter(ConfigParameter.HardBrakingThreshold, HardBrakingThreshold);
        }

        public string ConnectionTime => deviceSession.GetSessionStart() == default(DateTime) ? "" : (DateTime.Now - deviceSession.GetSessionStart()).ToString(@"hh\:mm\:ss");

        public string BluetoothRecvSent => $"{VehicleData.BleMessageRx} / {VehicleData.BleMessageTx}";

        public string BluetoothIdle => VehicleData.BleIdleMessages.ToString();

        // Messages that changed a stored value / all messages taken, as the Brideren objects count them.
        public string FaultMessages => $"{globals.cFaults.UniqueMessages} / {globals.cFaults.TotalMessages}";

        public string ComponentMessages => $"{globals.cComponent.UniqueMessages} / {globals.cComponent.TotalMessages}";

        // ParametersClass keeps no counts, so this is the number of values it holds.
        public string ParameterMessages => (globals.cParams.EngineParameters.Count + globals.cParams.PidParameters.Count).ToString();

        #endregion

        #region Scans

        private bool isScanRunning;

        public bool IsScanRunning
        {
            get => isScanRunning;
            private set => SetProperty(ref isScanRunning, value);
        }

        private bool isScanComplete;

        public bool IsScanComplete
        {
            get => isScanComplete;
            private set => SetProperty(ref isScanComplete, value);
        }

        private string scanProgressMessage = "";

        public string ScanProgressMessage
        {
            get => scanProgressMessage;
            private set => SetProperty(ref scanProgressMessage, value);
        }

        private int scanProgressPercent;

        public int ScanProgressPercent
        {
            get => scanProgressPercent;
            private set => SetProperty(ref scanProgressPercent, value);
        }

        public void StartNormalScan()
        {
            StartScan(GlobalsClass.eConnectType.eNormal);
        }

        public void StartPreScan()
        {
            StartScan(GlobalsClass.eConnectType.ePreScan);
        }

        public void StartPostScan()
        {
            StartScan(GlobalsClass.eConnectType.ePostScan);
        }

        /// <summary>
        /// The scan type goes to the back office, which reports the scan once the adapter says it
        /// is complete; the buses are enabled again so the progress screen hears from each one.
        /// </summary>
        private void StartScan(GlobalsClass.eConnectType eConnectionType)
        {
            OpenDatabase();
            globals.eConnectionType = eConnectionType;
            globals.ePrePostScanReportStatus = GlobalsClass.ePrePostStatus.eUnused;
            globals.wLQItPaLsK = false;
            IsScanComplete = false;
            ScanProgressPercent = 0;
            ScanProgressMessage = "";
            IsScanRunning = true;
            VehicleData.StartScan();
            OnReadyForCommands(this, EventArgs.Empty);
        }

        /// <summary>
        /// RemoteVehicleDataClient passes the ECMs found, then the J1939 source addresses (of
        /// 0-253) and the J1587 MIDs (of 128-255) the adapter has tried.
        /// </summary>
        private void OnScanStatus(object sender, ScanStatusEventArgs e)
        {
            uint ulTried = e.ScanStepsCompleted + e.MessagesInQueue;
            ScanProgressPercent = e.ScanComplete ? 100 : (int)Math.Min(99, ulTried * 100 / (254 + 128));
            ScanProgressMessage = $"{e.TotalScanSteps} ECMs found";
            if (e.ScanComplete)
            {
                globals.wLQItPaLsK = true;
                IsScanComplete = true;
                IsScanRunning = false;
            }
        }

        #endregion

        #region Firmware

        private bool firmwareUpdateAvailable;

        public bool FirmwareUpdateAvailable
        {
            get => firmwareUpdateAvailable;
            private set
            {
                firmwareUpdateAvailable = value;
                RaisePropertyChanged();
            }
        }

        private uint firmwareUpdateProgress;

        public uint FirmwareUpdateProgress
        {
            get => firmwareUpdateProgress;
            private set => SetProperty(ref firmwareUpdateProgress, value);
        }

        private string firmwareUpdateStatus = "";

        public string FirmwareUpdateStatus
        {
            get => firmwareUpdateStatus;
            private set => SetProperty(ref firmwareUpdateStatus, value);
        }

        public void BeginFirmwareUpdate()
        {
            deviceSession.GetFirmwareUpdateClient().BeginUpdate(connector.GetMtu());
        }

        /// <summary>
        /// Raised on every check, so Home either offers the update or compares the API levels.
        /// </summary>
        private void OnFirmwareUpdateAvailability(object sender, FirmwareUpdateAvailabilityEventArgs e)
        {
            FirmwareUpdateStatus = e.szErrorMessage;
            FirmwareUpdateAvailable = e.bUpdateAvailable;
        }

        private void OnFirmwareUpdateProgress(object sender, FirmwareUpdateProgressEventArgs e)
        {
            FirmwareUpdateStatus = e.szStatusMessage;
            FirmwareUpdateProgress = e.nPercentDone;
        }

        // Firmware that reports no API levels (0) is not compared.
        public bool FirmwareRequiresLaterApp => DeviceInfo.MinimumApiLevel > AppApiLevel;

        public bool FirmwareSuggestsLaterApp => DeviceInfo.MaximumApiLevel > AppApiLevel;

        public bool FirmwareNotSupportedByApp => DeviceInfo.MaximumApiLevel != 0 && DeviceInfo.MaximumApiLevel < AppApiLevel;

        public string FirmwareAndAppApiLevels => $"FW {DeviceInfo.MinimumApiLevel}-{DeviceInfo.MaximumApiLevel}, App {AppApiLevel}";

        #endregion

        #region Reports

        private static string ReportFolder()
        {
            return Path.Combine(FileSystem.AppDataDirectory, "Reports");
        }

        /// <summary>
        /// Writes the report as an HTML file and returns its path.
        /// </summary>
        public string PrintTruckDataReport(string szTitle, string szSubTitle, string szTechnician, string szWorkOrder, uint ulConfig, string szReportHeaderImageFilename = "")
        {
            GlobalsClass G = globals;
            ReportClass.PrintTruckDataReport(ref G, szTitle, szSubTitle, szTechnician, szWorkOrder, ulConfig, szReportHeaderImageFilename, true, out string szHTML);
            Directory.CreateDirectory(ReportFolder());
            string szPath = Path.Combine(ReportFolder(), $"TruckDataReport_{DateTime.Now:yyyyMMdd_HHmmss}.html");
            File.WriteAllText(szPath, szHTML);
            return szPath;
        }

        public string[] GetReportFileList()
        {
            return Directory.Exists(ReportFolder()) ? Directory.GetFiles(ReportFolder(), "*.html").OrderBy(file => file).ToArray() : new string[0];
        }

        #endregion
    }
}
