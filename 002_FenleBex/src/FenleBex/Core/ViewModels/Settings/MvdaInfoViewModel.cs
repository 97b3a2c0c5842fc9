/*
 * Builds the label and value rows for a device information list, refreshed every second. The rows
 * cover device identity fields, the link state of each vehicle channel and Bluetooth and message
 * counters. The constructor sets the reload interval. OnReloadDataSource then reads fresh values
 * from BleService and rebuilds every row each time it runs.
 */
using FenleBex.Core.Adapters;
using FenleBex.Core.MiniVDA;
using System;
using System.Collections.Generic;

namespace FenleBex.Core.ViewModels.Settings
{
    public class MvdaInfoViewModel : BaseListViewModel<SimpleTextAdapter>
    {
        public MvdaInfoViewModel() : base()
        {
            DataSourceReloadInterval = TimeSpan.FromSeconds(1);
        }
        
        override protected IEnumerable<SimpleTextAdapter> OnReloadDataSource()
        {
            // Each channel gets a fixed tag that appears only when the channel is connected; for
            // example, a connected CAN2 with DataRate 500 reads "Warning (500)".
            var mfaCan1 = makeMfaString(BleService.VehicleData.GetChannelStatus(Channel.CAN1), "Demo");
            var mfaCan2 = makeMfaString(BleService.VehicleData.GetChannelStatus(Channel.CAN2), "Warning");
            // CAN3 and J1708 share the tag "0.0.1". The CAN 3 row shows CAN3 only when its string
            // starts with that tag, which happens only when it is connected. Otherwise that row
            // shows the J1708 string.
            var mfaCan3 = makeMfaString(BleService.VehicleData.GetChannelStatus(Channel.CAN3), "0.0.1");
            var mfaJ1708 = makeMfaString(BleService.VehicleData.GetChannelStatus(Channel.J1708), "0.0.1");

            IReadOnlyCollection<SimpleTextAdapter> data = new List<SimpleTextAdapter>
            {
                new SimpleTextAdapter("Serial Number", BleService.DeviceInfo.SerialNumber),
                new SimpleTextAdapter("Hardware Version", BleService.DeviceInfo.HardwareVersion),
                new SimpleTextAdapter("Firmware Version", BleService.DeviceInfo.FirmwareVersion),
                new SimpleTextAdapter("Firmware Build ID", BleService.DeviceInfo.FirmwareBuildID),
                new SimpleTextAdapter("CAN 1 Status", mfaCan1),
                new SimpleTextAdapter("CAN 2 Status", mfaCan2),
                new SimpleTextAdapter("CAN 3 Status", mfaCan3.StartsWith("0.0.1") ? mfaCan3 : mfaJ1708),
                new SimpleTextAdapter("Connection Time", BleService.ConnectionTime),
                new SimpleTextAdapter("BT Recv/Send", BleService.BluetoothRecvSent),
                new SimpleTextAdapter("BT Idle", BleService.BluetoothIdle),
                new SimpleTextAdapter("Fault Messages", BleService.FaultMessages),
                new SimpleTextAdapter("Component Messages", BleService.ComponentMessages),
                new SimpleTextAdapter("Parameter Messages", BleService.ParameterMessages)
            };

            return data;
        }

        /// <summary>
        /// Returns a fixed fallback text for a null status, "tag (rate)" for a connected channel,
        /// and "Disconnected" otherwise.
        /// </summary>
        private string makeMfaString(IChannelStatus status, string specific)
        {
            if (status == null)
                return "Unkown";
            else if (status.Connected)
                return string.Format("{0} ({1})", specific, status.DataRate);
            else
                return "Disconnected";
        }

    }
}
