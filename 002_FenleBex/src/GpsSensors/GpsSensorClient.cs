/*
 * Talks to a device over GATT characteristic channels. One client polls a GPS location on a
 * 30-second schedule and raises an event with the parsed latitude, longitude and satellite count.
 * Another queues setup commands and runs a loop that reads security-status replies until the
 * device reports single-user mode. Both read replies whose first byte selects the kind: 2 is a
 * response, 1 a NACK carrying two code bytes, and 0 an ACK. Initialize must run before the polling
 * and queue methods, because it sets the poll deadline and creates the command queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BleGattChannels;
using GpsCommands;
using ByteSplitting;
using DeviceSetupCommands;
using DeviceSetupQueries;
using SingleUserModeCommands;
using FactoryResetCommands;
using FenleBex.Core.MiniVDA;

namespace GpsSensors
{
    class GpsSensorClient : GattCharacteristicChannel, DeviceSensorsClient
    {
        /// <summary>
        /// Deadline for the next location request; each request sent pushes it 30 seconds ahead.
        /// </summary>
        private DateTime nextPollTime;
        /// <summary>
        /// Set when a request is written and cleared only by an ACK; while set, calls between
        /// deadlines still read replies.
        /// </summary>
        private bool awaitingResponse;
        public event EventHandler<DeviceGpsLocationEventArgs> GpsLocationEvent;

        public GpsSensorClient() : base("GpsSensors", IdentifierSetD.SensorIdentifiers.SensorGuid)
        {
        }

        public override void Initialize()
        {
            // The first request goes out no sooner than 30 seconds after Initialize.
            nextPollTime = DateTime.Now.AddSeconds(30);
            awaitingResponse = false;
        }

        /// <summary>
        /// Meant to be called repeatedly. Past the deadline it writes a request and reads in the
        /// same call; before the deadline it reads only while a request is outstanding, and
        /// otherwise does nothing.
        /// </summary>
        public void PollGpsLocation()
        {
            if (!HasCharacteristic())
                return;

            if (DateTime.Now > nextPollTime)
            {
                nextPollTime = DateTime.Now.AddSeconds(30);
                GetGpsLocationCommand oCommandPacket = new GetGpsLocationCommand();
                WriteData(oCommandPacket.GetCommandBytes().ToArray());
                awaitingResponse = true;
            }
            else if (!awaitingResponse)
            {
                return;
            }
            byte[] bResponsePayload = ReadData();
            // A location response does not clear awaitingResponse, so later calls keep reading
            // until an ACK arrives.
            if (bResponsePayload.Length >= 2 && bResponsePayload[0] == 2)
            {
                // Drops the type byte and splits the rest into elements with
                // ByteSplitter.SplitOnNull.
                List<byte[]> pElements = ByteSplitter.SplitOnNull(bResponsePayload.Skip(1).ToArray());
                // On an incomplete reply awaitingResponse stays set, so the next call reads again.
                if (pElements.Count < 3)
                {
                    Serilog.Log.Logger.Information("GPS SENSOR INFO: Incomplete location reply");
                    return;
                }
                // The element order is latitude, longitude, then satellite count.
                GpsLocation pGpsLocation = new GpsLocation(
                    Encoding.UTF8.GetString(pElements.ElementAtOrDefault(0)),
                    Encoding.UTF8.GetString(pElements.ElementAtOrDefault(1)),
                    Encoding.UTF8.GetString(pElements.ElementAtOrDefault(2)));
                GpsLocationEvent?.Invoke(this, new DeviceGpsLocationEventArgs(pGpsLocation));
                Serilog.Log.Logger.Information("GPS SENSOR INFO: LAT=" + pGpsLocation.szLatitude + ", LON=" + pGpsLocation.szLongitude + ", NUMSAT=" + pGpsLocation.szNumSatellites);
            }
            else if (bResponsePayload.Length >= 3 && bResponsePayload[0] == 1) // NACK
            {
                // A NACK is logged as two hex bytes, for example PID:0A Result:FF, and leaves
                // awaitingResponse set.
                Serilog.Log.Logger.Information(String.Format("GPS SENSOR INFO: PID:{0:X2} Result:{1:X2}", bResponsePayload[1], bResponsePayload[2]));
            }
            else if (bResponsePayload.Length >= 1 && bResponsePayload[0] == 0) // ACK
            {
                awaitingResponse = false;
            }
            else if (bResponsePayload.Length == 0)
            {
                Serilog.Log.Logger.Information("GPS SENSOR INFO: Empty");
            }
            else
            {
                // Any other payload is logged as its length and hex bytes, so 05 0A FF becomes
                // 3:".05 0A FF".
                String hex = String.Join(" ", bResponsePayload.Select(x => x.ToString("X2")));
                Serilog.Log.Logger.Information(String.Format("GPS SENSOR INFO: {0}:\".{1}\"", bResponsePayload.Length, hex));
            }
        }
    }
}

namespace FenleBex.Core.MiniVDA
{
    public class DeviceSecurityModeEventArgs : EventArgs
    {
        private DeviceSecurityMode securityMode;
        public DeviceSecurityModeEventArgs(DeviceSecurityMode eSecurityMode)
        {
            this.eSecurityMode = eSecurityMode;
        }
        public DeviceSecurityMode eSecurityMode
        {
            get { return securityMode; }
            private set { securityMode = value; }
        }
    }
}

namespace DeviceSetupServices
{
    class SecurityModeSetup : GattCharacteristicChannel, DeviceSetupClient
    {
        /// <summary>
        /// The last mode the device reported; it is Unknown until a status response arrives.
        /// </summary>
        private DeviceSecurityMode securityMode;
        /// <summary>
        /// A concurrent queue lets callers enqueue while a send loop dequeues.
        /// </summary>
        private System.Collections.Concurrent.ConcurrentQueue<DeviceSetupCommandBase> commandQueue;
        public event EventHandler<DeviceSecurityModeEventArgs> DeviceSecurityModeEvent;

        public SecurityModeSetup() : base("DeviceSetup", IdentifierSetA.ProfileIdentifiers.ProfileGuid)
        {
        }

        public override void Initialize()
        {
            securityMode = DeviceSecurityMode.Unknown;
            commandQueue = new System.Collections.Concurrent.ConcurrentQueue<DeviceSetupCommandBase>();
        }

        /// <summary>
        /// Queues the setup only when the device is known to have no security. A status query
        /// follows the setup so the wait loop sees the new mode. Nothing is sent until
        /// WaitForSingleUserMode or FlushCommandQueue dequeues.
        /// </summary>
        public void SetupSingleUserMode(byte[] b)
        {
            if (securityMode == DeviceSecurityMode.None)
            {
                commandQueue.Enqueue(new SetupSingleUserModeCommand { Payload = b });
                commandQueue.Enqueue(new GetDeviceSecurityStatusCommand());
            }
        }

        /// <summary>
        /// Appends a factory reset command and then writes queued commands in first-in, first-out
        /// order. The loop keeps spinning while the characteristic exists, even when the queue is
        /// empty, so it returns only once HasCharacteristic is false.
        /// </summary>
        public void FlushCommandQueue()
        {
            byte[] pPayload = new byte[] { 0xDE, 0xAD };
            commandQueue.Enqueue(new FactoryResetByPowerCycleCommand { Payload = pPayload });
            while (HasCharacteristic())
            {
                if (commandQueue.TryDequeue(out DeviceSetupCommandBase pCommandPacket))
                {
                    WriteData(pCommandPacket.GetCommandBytes().ToArray());
                }
            }
        }

        /// <summary>
        /// Each pass writes at most one queued command, reads one reply and sleeps. The loop ends
        /// when the mode becomes SingleUser or the characteristic is gone.
        /// </summary>
        public void WaitForSingleUserMode()
        {
            commandQueue.Enqueue(new GetDeviceSecurityStatusCommand());
            while (HasCharacteristic() && (securityMode != DeviceSecurityMode.SingleUser))
            {
                if (commandQueue.TryDequeue(out DeviceSetupCommandBase pCommandPacket))
                {
                    WriteData(pCommandPacket.GetCommandBytes().ToArray());
                }

                byte[] bResponsePayload = ReadData();
                if (bResponsePayload.Length >= 2 && bResponsePayload[0] == 2) // RESPONSE
                {
                    // The second byte maps 0 to None, 1 to SingleUser and anything else to
                    // Unknown. The event fires on every response, even if the mode is unchanged.
                    if (bResponsePayload[1] == 0)
                    {
                        Serilog.Log.Logger.Information("DEVICE SETUP INFO: NO SECURITY");
                        securityMode = DeviceSecurityMode.None;
                    }
                    else if (bResponsePayload[1] == 1)
                    {
                        Serilog.Log.Logger.Information("DEVICE SETUP INFO: SINGLE USER MODE");
                        securityMode = DeviceSecurityMode.SingleUser;
                    }
                    else
                    {
                        Serilog.Log.Logger.Information("DEVICE SETUP INFO: UNKNOWN SECURITY MODE");
                        securityMode = DeviceSecurityMode.Unknown;
                    }
                    DeviceSecurityModeEvent?.Invoke(this, new DeviceSecurityModeEventArgs(securityMode));
                }
                else if (bResponsePayload.Length >= 3 && bResponsePayload[0] == 1) // NACK
                {
                    Serilog.Log.Logger.Information(String.Format("DEVICE SETUP INFO: PID:{0:X2} Result:{1:X2}", bResponsePayload[1], bResponsePayload[2]));
                }
                else if (!(bResponsePayload.Length >= 1 && bResponsePayload[0] == 0))
                {
                    if (bResponsePayload.Length == 0)
                    {
                        Serilog.Log.Logger.Information("DEVICE SETUP INFO: Empty");
                    }
                    else
                    {
                        String hex = String.Join(" ", bResponsePayload.Select(x => x.ToString("X2")));
                        Serilog.Log.Logger.Information(String.Format("DEVICE SETUP INFO: {0}:\".{1}\"", bResponsePayload.Length, hex));
                    }
                }
                // The 250 ms pause limits the loop to about four writes and reads per second.
                System.Threading.Thread.Sleep(250);
            }
        }
    }
}

namespace FenleBex.Core.MiniVDA
{
    public class FirmwareUpdateAvailabilityEventArgs : EventArgs
    {
        private bool updateAvailable;
        private string errorMessage;
        public FirmwareUpdateAvailabilityEventArgs(bool bUpdateAvailable, string szErrorMessage)
        {
            this.bUpdateAvailable = bUpdateAvailable;
            this.szErrorMessage = szErrorMessage;
        }
        public bool bUpdateAvailable
        {
            get { return updateAvailable; }
            private set { updateAvailable = value; }
        }
        public string szErrorMessage
        {
            get { return errorMessage; }
            private set { errorMessage = value; }
        }
    }
    public class FirmwareUpdateProgressEventArgs : EventArgs
    {
        private uint percentDone;
        private string statusMessage;
        public FirmwareUpdateProgressEventArgs(uint nPercentDone, string szStatusMessage)
        {
            this.nPercentDone = nPercentDone;
            this.szStatusMessage = szStatusMessage;
        }
        public uint nPercentDone
        {
            get { return percentDone; }
            private set { percentDone = value; }
        }
        public string szStatusMessage
        {
            get { return statusMessage; }
            private set { statusMessage = value; }
        }
    }
}

namespace DeviceRecords

{
    partial class DeviceRecord
    {
        /// <summary>
        /// Three raw values kept alongside the uploader state in Detail.
        /// </summary>
        public uint FirstValue;
        public uint SecondValue;
        public uint ThirdValue;
        public StatusCode Detail;

        /// <summary>
        /// Firmware uploader states, numbered as the device reports them; anything else is NFU_ERROR.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Implicit numbering gives NFU_SEARCHING 0, NFU_READY 1, NFU_BUSY 2, NFU_VERIFY 3 and
            /// NFU_ERROR 4.
            /// </summary>
            NFU_SEARCHING,
            NFU_READY,
            NFU_BUSY,
            NFU_VERIFY,
            NFU_ERROR
        }
    }
}
