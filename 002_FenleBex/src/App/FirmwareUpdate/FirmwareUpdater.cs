/*
 * Checks a web service for a newer firmware image for a connected device, downloads it and streams
 * it over a GATT characteristic channel while polling the device's transfer state. PerformUpdate
 * drives the whole run. DoUpdateCheck sets updateFileName or the ignore flag. The method then
 * blocks until BeginUpdate supplies a chunk size, fetches the image with GetFirmware, and loops on
 * ReadStatus, answering each state with SendTransferSize or SendDataChunk. Results reach callers
 * through the two events, with progress 100 used for terminal reports. Initialize must run before
 * reuse, because it is the only place the ignore and running flags are cleared.
 */
using System.Threading;
using Newtonsoft.Json;
using Serilog;
using FenleBex.Core;
using FenleBex.Core.MiniVDA;
using BleGattChannels;
using DeviceRecords;
using System;
using System.Net.Http;
using System.Linq;


namespace App.FirmwareUpdate
{
    class FirmwareUpdater : GattCharacteristicChannel, FirmwareUpdateClient
    {

        //Internal classes
        private class UpdateCheckResponse
        {
            /// <summary>
            /// Json.NET fills these public fields from the check response by name. Only
            /// updateavailable and updatefilename are read, and a field missing from the JSON stays
            /// null.
            /// </summary>
            [JsonProperty]
            public string status;

            [JsonProperty]
            public string updateavailable;

            [JsonProperty]
            public string updatefilename;

            [JsonProperty]
            public string installfilename;

            [JsonProperty]
            public string message;
        }

        //Events
        public event EventHandler<FirmwareUpdateAvailabilityEventArgs> FirmwareUpdateAvailabilityEvent;
        /// <summary>
        /// Progress reports carry a percentage and a message. During the transfer the running value
        /// is capped at 99, so 100 appears only in terminal reports such as success, verification,
        /// a download error or a failure.
        /// </summary>
        public event EventHandler<FirmwareUpdateProgressEventArgs> FirmwareUpdateProgressEvent;

        //Private member variables
        private bool _bIgnoreDevice = false;

        /// <summary>
        /// Set from a successful check and appended to the download path by GetFirmware; Initialize
        /// empties it.
        /// </summary>
        private String updateFileName;

        /// <summary>
        /// Gates PerformUpdate's wait loop; BeginUpdate sets it and only Initialize clears it.
        /// </summary>
        private bool _bUpdateRunning = false;
        /// <summary>
        /// Upper bound on bytes per data write, supplied by BeginUpdate; Initialize leaves it
        /// unchanged.
        /// </summary>
        private int _iChunkSize = 0;

        /// <summary>
        /// Shares the device characteristic with DeviceInfoReader.
        /// </summary>
        public FirmwareUpdater() : base("FirmwareUpdate", IdentifierSetC.DeviceIdentifiers.DeviceGuid)
        {
        }

        /// <summary>
        /// Resets per-device state before a new run. Without it, a device that once failed the
        /// check stays skipped, since only this method clears _bIgnoreDevice.
        /// </summary>
        public override void Initialize()
        {
            _bIgnoreDevice = false;
            updateFileName = "";
            _bUpdateRunning = false;
        }

        /// <summary>
        /// Releases PerformUpdate from its one-second wait loop and fixes the chunk size used for
        /// every data write of the transfer.
        /// </summary>
        public void BeginUpdate(int ulChunkSize)
        {
            _iChunkSize = ulChunkSize;
            _bUpdateRunning = true;
        }

        /// <summary>
        /// Blocks on a GET to the check endpoint and reports the outcome through
        /// FirmwareUpdateAvailabilityEvent. Any outcome other than an answer containing "yes" sets
        /// _bIgnoreDevice, which makes PerformUpdate return without transferring.
        /// </summary>
        private void DoUpdateCheck(string hardwareVersion, string firmwareVersion, string serialNumber)
        {
            HttpClient httpclient = new HttpClient();

            string GymUpdateUrl = EnvironmentVariables.FIRMWARE_URL + $"/fenlebex/checkforupgrade" +
                $"?hardwareversion={hardwareVersion}" +
                $"&firmwareversion={firmwareVersion}" +
                $"&serialnumber={serialNumber}";

            Log.Logger.Information("Update Url: " + GymUpdateUrl);

            try
            {
                HttpResponseMessage response = httpclient.GetAsync(GymUpdateUrl).Result;

                if (response.IsSuccessStatusCode)
                {
                    String resp = response.Content.ReadAsStringAsync().Result;

                    Log.Logger.Information("Response String: " + resp);

                    UpdateCheckResponse usrResp = JsonConvert.DeserializeObject<UpdateCheckResponse>(resp);
                    // Contains is a substring test, so any value containing "yes" counts. A null
                    // field throws here and is handled by the catch below as a failed check.
                    if (usrResp.updateavailable.Contains("yes"))
                    {
                        updateFileName = usrResp.updatefilename;
                        FirmwareUpdateAvailabilityEvent?.Invoke(this, new FirmwareUpdateAvailabilityEventArgs(true, ""));
                    }
                    else
                    {
                        _bIgnoreDevice = true; //Don't do updates on this device
                        Log.Logger.Information("Update check succeeded, no update available");
                        FirmwareUpdateAvailabilityEvent?.Invoke(this, new FirmwareUpdateAvailabilityEventArgs(false, ""));
                    }
                }
                else
                {
                    _bIgnoreDevice = true; //Don't do updates on this device
                    Log.Logger.Information("Update check failed: " + response.StatusCode);
                    FirmwareUpdateAvailabilityEvent?.Invoke(this, new FirmwareUpdateAvailabilityEventArgs(false, "Update check failed: " + response.StatusCode));
                }
                return;
            }
            catch (Exception e)
            {
                _bIgnoreDevice = true; //Don't do updates on this device
                Log.Logger.Information("Exception checking for update: " + e.Message);
                FirmwareUpdateAvailabilityEvent?.Invoke(this, new FirmwareUpdateAvailabilityEventArgs(false, "Exception checking for update: " + e.Message + " You can try restarting the app."));
                return;
            }
            finally
            {
                // Runs on every path, including the returns above, so the client is always
                // disposed.
                httpclient.Dispose();
            }
        }

        /// <summary>
        /// Downloads the file named by the last successful check. On any exception it raises a 100%
        /// progress report with the error and returns an empty array, which PerformUpdate's length
        /// test turns into no transfer.
        /// </summary>
        private byte[] GetFirmware()
        {
            HttpClient httpclient = new HttpClient();

            try
            {
                return httpclient.GetByteArrayAsync(EnvironmentVariables.FIRMWARE_URL + $"/fenlebex/firmware/files/" + updateFileName).Result;
            }
            catch (Exception e)
            {
                Log.Logger.Error("Update download exception: " + e.Message);
                FirmwareUpdateProgressEvent?.Invoke(this, new FirmwareUpdateProgressEventArgs(100, "Download Exception: " + e.Message));
                return new byte[0];
            }
            finally
            {
                httpclient.Dispose();
            }
        }

        /// <summary>
        /// Runs synchronously on the calling thread and blocks throughout. Exceptions from the
        /// transfer, including the one thrown on verification, reach the caller after a final 100%
        /// progress report. The not-connected exception from the wait loop reaches the caller
        /// without one.
        /// </summary>
        public void PerformUpdate(DeviceInfoClient deviceInfo)
        {
            DoUpdateCheck(deviceInfo.HardwareVersion, deviceInfo.FirmwareVersion, deviceInfo.SerialNumber);

            if (_bIgnoreDevice == false)
            {
                // Polls once a second until BeginUpdate is called, giving up with an exception if
                // the characteristic disappears first.
                while (_bUpdateRunning == false)
                {
                    if (HasCharacteristic() == false)
                    {
                        throw new Exception("NFU Not Connected");
                    }
                    Thread.Sleep(1000); //Wait till the update has been triggered before available user to continue
                }

                try
                {
                    byte[] firmware = GetFirmware();

                    Log.Logger.Information("Got firmware");

                    UInt32 percent = 0;
                    // consecutiveStateReads counts repeats in a row and resets when the position
                    // moves; consecutiveRetries counts every repeat and never resets.
                    UInt32 consecutiveStateReads = 0;
                    UInt32 consecutiveRetries = 0;
                    // Starts at UInt32.MaxValue so the first NFU_READY position never counts as a
                    // repeat.
                    UInt32 consecutiveBlockPosition = UInt32.MaxValue;
                    // Once set, includeDelay stays on for the rest of the transfer.
                    bool includeDelay = false;

                    string statusMessage = "";
                    string lastStatusMessage = "";

                    // Images must be at least 1 byte and under 2 MiB (2,097,152 bytes). An empty
                    // download or a larger image skips the transfer and reaches "Exiting Task"
                    // with no further progress report.
                    if (firmware.Length > 0 && firmware.Length < 2 * 1024 * 1024) //End the tasks for these scenarios
                    {
                        UInt32 firmwareLength = (uint)firmware.Length;
                        // A size of 0 is announced first; the real size is sent only once the
                        // device reports NFU_SEARCHING.
                        SendTransferSize(0);
                        Thread.Sleep(500);

                        do
                        {
                            DeviceRecord state = ReadStatus();

                            // Reports only when the whole percentage or the status text changes.
                            // Example: position 51,200 of 204,800 gives 100 × 51,200 / 204,800 =
                            // 25 in integer math; the stored value is capped at 99.
                            if ((100 * state.FirstValue / firmwareLength) != percent || (statusMessage != lastStatusMessage))
                            {
                                percent = Math.Min((100 * state.FirstValue / firmwareLength), 99);
                                Log.Logger.Information("POS " + state.FirstValue + "/" + firmwareLength + ", " + percent + "%" + statusMessage);
                                FirmwareUpdateProgressEvent?.Invoke(this, new FirmwareUpdateProgressEventArgs(percent, "" + statusMessage));
                                lastStatusMessage = statusMessage;
                            }
                            switch (state.Detail)
                            {
                                case DeviceRecord.StatusCode.NFU_SEARCHING: //Searching for a fileuploader
                                    SendTransferSize(firmwareLength);
                                    Thread.Sleep(500);
                                    break;

                                case DeviceRecord.StatusCode.NFU_READY: //Blocks exchanging
                                    // As used below, FirstValue is the offset to write next,
                                    // SecondValue the bytes the device still expects, and
                                    // ThirdValue a cap on each block.
                                    uint ulPosition = state.FirstValue;
                                    uint ulRemaining = state.SecondValue;

                                    //Check to see if the write position is the same as our last
                                    if (ulPosition == consecutiveBlockPosition)
                                    {
                                        consecutiveStateReads++; //Number of times in a row the write position doesn't change
                                        consecutiveRetries++;
                                    }
                                    else
                                    {
                                        consecutiveStateReads = 0; //We have a moving write block
                                    }

                                    // Because the test is > 4, the delay turns on at the fifth
                                    // consecutive repeat of the same position.
                                    if (consecutiveStateReads > 4) //We've been stuck in an NFU_READY state with no progress for a while
                                    {
                                        includeDelay = true;
                                    }

                                    consecutiveBlockPosition = ulPosition;

                                    while (ulRemaining != 0)
                                    {
                                        // Each block is the smallest of the chunk size, the
                                        // device's block cap and what remains. Example: chunk size
                                        // 20, cap 244 and 100 remaining give five writes of 20
                                        // bytes at p, p+20, p+40, p+60 and p+80.
                                        UInt32 blockLength = Math.Min((uint)_iChunkSize, Math.Min(state.ThirdValue, ulRemaining));
                                        Log.Logger.Information("PUT " + ulPosition + " , " + blockLength);
                                        // GetRange copies blockLength bytes from ulPosition and
                                        // throws if that range passes the end of the image; the
                                        // catch below then rethrows it as a failed update.
                                        SendDataChunk(ulPosition, blockLength, firmware.ToList().GetRange((int)ulPosition, (int)blockLength).ToArray());

                                        ulPosition += blockLength;
                                        ulRemaining -= blockLength;

                                        // The 5 ms pause between writes applies only after a stall
                                        // has been seen.
                                        if (includeDelay) { Thread.Sleep(5); }
                                    }

                                    // The message is set only after a stall. Since retries never
                                    // reset, it is refreshed on every later NFU_READY pass.
                                    if (consecutiveRetries > 0)
                                    {
                                        if (includeDelay)
                                        {
                                            statusMessage = $"Retry {consecutiveRetries}, delay enabled at {ulPosition}";
                                        }
                                        else
                                        {
                                            statusMessage = $"Retry {consecutiveRetries} at {ulPosition}";
                                        }
                                    }
                                    break;
                                
                                case DeviceRecord.StatusCode.NFU_BUSY:
                                    Thread.Sleep(500);
                                    break;

                                case DeviceRecord.StatusCode.NFU_VERIFY:
                                    Log.Logger.Information("NFU has verified blocks successfully");
                                    FirmwareUpdateProgressEvent?.Invoke(this, new FirmwareUpdateProgressEventArgs(100, "Verifying Blocks"));
                                    throw new Exception("Updating..."); //This is actually success, but the firmware disconnects, so we can't send the reboot command

                                // NFU_ERROR and any state not listed end the run with an exception
                                // after a 100% progress report.
                                default: //ERROR or unexpected state
                                    Log.Logger.Information("Unexpected state: " + state.Detail);
                                    FirmwareUpdateProgressEvent?.Invoke(this, new FirmwareUpdateProgressEventArgs(100, "Unexpected NFU State: " + state.Detail));
                                    throw new Exception("Update Failed");
                            }

                        } while (HasCharacteristic());

                        // Reached only when the characteristic goes away while polling, which this
                        // code reports as a completed update.
                        Log.Logger.Information("No longer connected, update complete");
                        FirmwareUpdateProgressEvent?.Invoke(this, new FirmwareUpdateProgressEventArgs(100, "Success"));
                    }
                }
                catch (Exception e)
                {
                    // Every exception in the transfer first raises a 100% report with an empty
                    // message, then is rethrown to the caller.
                    FirmwareUpdateProgressEvent?.Invoke(this, new FirmwareUpdateProgressEventArgs(100, ""));
                    throw e;
                }

                Log.Logger.Information("Exiting Task");
            }
        }

        /// <summary>
        /// Writes a 5-byte frame: byte 0 is 0, and bytes 1 to 4 hold the size as encoded by
        /// CreateFourByteIntegerMSB.
        /// </summary>
        public void SendTransferSize(UInt32 ulFirmwareSize)
        {
            byte[] atPayload = new byte[5];
            atPayload[0] = 0;
            Utilities.CreateFourByteIntegerMSB(ulFirmwareSize, ref atPayload, 1);

            WriteData(atPayload);
        }

        /// <summary>
        /// Writes 9 header bytes plus the data: byte 0 is 1, bytes 1 to 4 the position, bytes 5 to
        /// 8 the size, then the data. Example: a 20-byte chunk makes a 29-byte frame. atData longer
        /// than ulBlockSize makes CopyTo throw.
        /// </summary>
        public void SendDataChunk(UInt32 ulBlockPosition, UInt32 ulBlockSize, Byte[] atData)
        {
            byte[] atPayload = new byte[9 + ulBlockSize];


            atPayload[0] = 1;
            Utilities.CreateFourByteIntegerMSB(ulBlockPosition, ref atPayload, 1);
            Utilities.CreateFourByteIntegerMSB(ulBlockSize, ref atPayload, 5); //Can't overrun as 4 byte max = 4 gb
            atData.CopyTo(atPayload, 9);

            WriteData(atPayload);
        }

        /// <summary>
        /// Decodes a read of at least 16 bytes as four 4-byte words at offsets 0, 4, 8 and 12. The
        /// first word picks the state and the rest fill FirstValue, SecondValue and ThirdValue. A
        /// shorter read returns zero values with Detail left at DeviceRecord's default.
        /// </summary>
        public DeviceRecord ReadStatus()
        {
            DeviceRecord retstate = new DeviceRecord();

            retstate.FirstValue = 0; //Sane values
            retstate.SecondValue = 0;
            retstate.ThirdValue = 0;

            byte[] atResp = ReadData();

            if (atResp.Length >= 16)
            {
                uint ulTemp;
                bool bError;

                ulTemp = Utilities.UnPackFourByteIntegerMSB(atResp, 0, out bError);

                // Values 0 to 3 map to the four known states; anything else becomes NFU_ERROR,
                // which PerformUpdate treats as a failure.
                switch (ulTemp)
                {
                    case 0:
                        retstate.Detail = DeviceRecord.StatusCode.NFU_SEARCHING;
                        break;

                    case 1:
                        retstate.Detail = DeviceRecord.StatusCode.NFU_READY;
                        break;

                    case 2:
                        retstate.Detail = DeviceRecord.StatusCode.NFU_BUSY;
                        break;

                    case 3:
                        retstate.Detail = DeviceRecord.StatusCode.NFU_VERIFY;
                        break;

                    default: //ERROR
                        retstate.Detail = DeviceRecord.StatusCode.NFU_ERROR;
                        break;

                }

                retstate.FirstValue = Utilities.UnPackFourByteIntegerMSB(atResp, 4, out bError);
                retstate.SecondValue = Utilities.UnPackFourByteIntegerMSB(atResp, 8, out bError);
                retstate.ThirdValue = Utilities.UnPackFourByteIntegerMSB(atResp, 12, out bError);
            }

            return retstate;
        }
    }
}
