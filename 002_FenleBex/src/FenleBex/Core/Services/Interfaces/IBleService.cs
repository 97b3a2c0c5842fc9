/*
 * Single service facade for the Bluetooth adapter: scanning and connecting, password protection,
 * the Brideren decoder objects, the MiniVDA clients, firmware update state, channel and link
 * statistics, scan progress and factory reset. It extends INotifyPropertyChanged, so callers can
 * observe its many get-only properties through PropertyChanged. The three enums below describe
 * connection, protection and authentication state. In the last two, NotApplicable shares the value
 * 0 with Unknown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using FenleBex.Core.Models.BleDevice;
using FenleBex.Core.Models.Component;
using FenleBex.Core.MiniVDA;
using FenleBex.Core.Brideren.ComponentsNameSpace;
using FenleBex.Core.Brideren.FaultsNameSpace;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using FenleBex.Core.Brideren.ParametersNameSpace;
using Plugin.BluetoothLE;
using FenleBex.Core.Brideren.RP1210_OBDII_DTCsNameSpace;
using FenleBex.Core.Brideren.RP1210_OBDII_ECMsSupportedPIDsNameSpace;
using FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace;
using FenleBex.Core.Brideren.UDSNameSpace;
using FenleBex.Core.Brideren.VINReaderNameSpace;
using FenleBex.Core.Brideren.WWHNameSpace;

namespace FenleBex.Core.Services.Interfaces {
    public interface IBleService : INotifyPropertyChanged {
        DeviceStatus DeviceStatus {
            get;
        }

        IEnumerable<IBleDevice> DeviceList {
            get;
        }

        /// <summary>
        /// Returns a bool, while StopBleScan returns nothing.
        /// </summary>
        bool StartBleScan();

        void StopBleScan();

        /// <summary>
        /// Takes the device UUID as a string, the same type as IBleDevice.Uuid.
        /// </summary>
        void Connect(string szDeviceUUID);

        void Disconnect();

        void DisconnectAndReconnect();
        bool EnsureBleAdapterOn();

        void OpenBleSettings();
        DeviceProtectionStatus DeviceProtectionStatus {
            get;
        }

        AuthenticationStatus AuthenticationStatus {
            get;
        }

        /// <summary>
        /// Of the password members, UsePassword and SetPassword are synchronous void calls,
        /// SavePassword is awaitable, and TrySavedPassword yields a bool.
        /// </summary>
        void UsePassword(string szPassword);

        void SetPassword(string szPassword);

        Task SavePassword(string password);

        Task<bool> TrySavedPassword();
        /// <summary>
        /// Decoder objects from the Brideren namespaces: seven class instances here and three
        /// RP1210 OBDII ones below, all get-only.
        /// </summary>
        GlobalsClass GlobalSettings {
            get;
        }

        FaultsClass FaultsClass {
            get;
        }

        ParametersClass ParametersClass {
            get;
        }

        ComponentsClass ComponentsClass {
            get;
        }

        VINReaderClass VINReaderClass {
            get;
        }

        UDSClass UDSClass {
            get;
        }

        WWHClass WWHClass {
            get;
        }

        RP1210_OBDII_ECMsSupportedPIDs OBDII_SupportedPIDs {
            get;
        }

        RP1210_OBDII_DTCs OBDII_DTCs {
            get;
        }

        RP1210_OBDII_Mode9 OBDII_Mode9 { get; }

        /// <summary>
        /// Unsigned and settable. VehicleDataClient.GetNewHardBrakingEvents returns a signed Int32,
        /// so adding that result here needs an explicit conversion.
        /// </summary>
        UInt32 HardBrakingEvents {
            get;
            set;
        }

        /// <summary>
        /// A plain int, the same type that SetConfigParameter takes together with
        /// ConfigParameter.HardBrakingThreshold.
        /// </summary>
        int HardBrakingThreshold {
            get;
            set;
        }
        #region Components
        /// <summary>
        /// One enumerable per component family: J1939, J1587 and OBDII.
        /// </summary>
        IEnumerable<J1939Component> GetAllJ1939Components();
        IEnumerable<J1587Component> GetAllJ1587Components();
        IEnumerable<OBDIIComponent> GetAllOBDIIComponents();
        #endregion

        #region Header

        #region Report Builder
        /// <summary>
        /// Report builder
        /// </summary>
        /// <param name="szTitle"></param>
        /// <param name="szSubTitle"></param>
        /// <param name="szTechnician"></param>
        /// <param name="szWorkOrder"></param>
        /// <returns></returns>
        string PrintTruckDataReport(string szTitle, string szSubTitle, string szTechnician,
            string szWorkOrder,
            uint ulConfig, string szReportHeaderImageFilename = "");
        /// <summary>
        /// Returns a string array, not an IEnumerable like the component getters.
        /// </summary>
        string[] GetReportFileList();
        #endregion Report Builder
        #endregion  
        DeviceInfoClient DeviceInfo {
            get;
        }

        DeviceSensorsClient DeviceSensors {
            get;
        }

        VehicleDataClient VehicleData {
            get;
        }

        bool FirmwareUpdateAvailable {
            get;
        }

        uint FirmwareUpdateProgress {
            get;
        }

        string FirmwareUpdateStatus {
            get;
        }

        /// <summary>
        /// Unlike FirmwareUpdateClient.BeginUpdate, this takes no MTU argument.
        /// </summary>
        void BeginFirmwareUpdate();

        /// <summary>
        /// Three separate compatibility flags, plus FirmwareAndAppApiLevels as a string.
        /// DeviceInfoClient carries the numeric MinimumApiLevel and MaximumApiLevel.
        /// </summary>
        bool FirmwareRequiresLaterApp {
            get;
        }

        bool FirmwareSuggestsLaterApp {
            get;
        }

        bool FirmwareNotSupportedByApp {
            get;
        }

        string FirmwareAndAppApiLevels {
            get;
        }

        /// <summary>
        /// One fixed property for each of the four Channel members, matching the four
        /// ChannelStatusEvent events on VehicleDataClient.
        /// </summary>
        IChannelStatus ChannelStatusCAN1 {
            get;
        }

        IChannelStatus ChannelStatusCAN2 {
            get;
        }

        IChannelStatus ChannelStatusCAN3 {
            get;
        }

        IChannelStatus ChannelStatusJ1708 { get; }

        /// <summary>
        /// Link statistics are strings here, while VehicleDataClient exposes BleMessageTx,
        /// BleMessageRx and BleIdleMessages as UInt32 counters.
        /// </summary>
        string ConnectionTime {
            get;
        }

        string BluetoothRecvSent {
            get;
        }

        string BluetoothIdle {
            get;
        }

        string FaultMessages {
            get;
        }

        string ComponentMessages {
            get;
        }

        string ParameterMessages {
            get;
        }

        /// <summary>
        /// IsScanRunning and IsScanComplete are independent bools, so both can be false at the same
        /// time.
        /// </summary>
        bool IsScanRunning {
            get;
        }

        bool IsScanComplete {
            get;
        }

        string ScanProgressMessage {
            get;
        }

        /// <summary>
        /// A plain int; the type itself does not limit it to 0 to 100.
        /// </summary>
        int ScanProgressPercent {
            get;
        }


        int ConnectionStatus {
            get;
        }

        string[] ConnectionStatusMessages {
            get;
        }

        /// <summary>
        /// Three void scan entry points (normal, pre and post), while VehicleDataClient has a
        /// single StartScan.
        /// </summary>
        void StartNormalScan();

        void StartPreScan();

        void StartPostScan();
        /// <summary>
        /// The reset setters take the same types as the settable FactoryResetDeviceUUID and
        /// IsFactoryResetRequest on IBleDevice. GetFactoryResetRequest returns a bool, and
        /// SetFactoryReset takes no arguments.
        /// </summary>
        void SetFactoryResetUuid(string szUUID);
        void SetFactoryResetRequest(bool isFactoryResetRequest);
        bool GetFactoryResetRequest();
        void SetFactoryReset();

    }

    /// <summary>
    /// NotFound is 0, so an unset DeviceStatus reads as NotFound.
    /// </summary>
    public enum DeviceStatus {
        NotFound = 0,
        Connected = 1,
        Connecting = 2,
        Disconnected = 3,
        Disconnecting = 4
    }

    /// <summary>
    /// Because NotApplicable equals Unknown, comparisons cannot tell them apart, and a switch
    /// cannot list both as case labels.
    /// </summary>
    public enum DeviceProtectionStatus {
        Unknown = 0,
        PasswordSet = 1,
        NotProtected = 2,
        /// <summary>
        /// The name callers wait on while no state has been reported yet; the same value as Unknown.
        /// </summary>
        NotApplicable = Unknown
    }

    public enum AuthenticationStatus {
        Unknown = 0,
        PasswordAccepted = 1,
        PasswordRejected = 2,
        /// <summary>
        /// A password was sent and the adapter has not answered yet.
        /// </summary>
        PasswordPending = 3,
        /// <summary>
        /// The name callers wait on while no password has been tried; the same value as Unknown.
        /// </summary>
        NotApplicable = Unknown
    }
}
