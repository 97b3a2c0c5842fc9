/*
 * Runs a vehicle data session with a BLE device over a GATT characteristic channel. Connect
 * performs an encrypted handshake with a HandshakeSession. InitializeSession then resets the
 * shared decoders in GlobalsClass and starts background threads. Public request methods only put
 * command objects on a concurrent queue. PumpCommands, called repeatedly on the BLE thread, either
 * encrypts and sends one queued command or reads one device message and dispatches it by its first
 * byte to the J1939, J1587, OBD, UDS, ISO 15765, channel status, scan status or hard braking
 * handling. Channel enabling waits for a connected status report, and full parameter requests wait
 * until a VIN is found or 20 seconds pass.
 */
using App.ChannelStatus;
using BleGattChannels;
using ByteSplitting;
using CommandFramework;
using Commands.AddBuiltinJ1587Requests;
using Commands.AddBuiltinJ1939Requests;
using Commands.ClearIso14229Dtcs;
using Commands.ClearIso27145Dtcs;
using Commands.ClearJ1587Dtcs;
using Commands.ClearJ1939Dtcs;
using Commands.ClearJ1979Dtcs;
using Commands.EnableDetectedProtocols;
using Commands.EnableProtocolVariant;
using Commands.GetChannelStatus;
using Commands.SetChannelProtocol;
using Commands.SetConfigParameter;
using Sodium;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using VehicleDataApiV1;
using FenleBex.Core.MiniVDA;
using ConfigParameter = FenleBex.Core.MiniVDA.ConfigParameter;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using FenleBex.Core.Brideren.RP1210NameSpace;
using FenleBex.Core.Brideren.UDSNameSpace;
using FenleBex.Core.Services.Interfaces;
using SecureChannel;
using Serilog;

namespace VehicleDataLink
{
    internal class RemoteVehicleDataClient : GattCharacteristicChannel, VehicleDataClient
    {
        // ----------------------------------------
        // Event handlers
        public event System.EventHandler<AuthStatusEventArgs> AuthStatusEvent;
        /// <summary>
        /// Raised from PumpCommands when a type 11 frame arrives, carrying the completion flag and
        /// the three counters unpacked from that frame.
        /// </summary>
        public event System.EventHandler<ScanStatusEventArgs> ScanStatusEvent;
        /// <summary>
        /// Raised at the end of InitializeSession, once the shared decoders are reset and the
        /// background threads are started.
        /// </summary>
        public event System.EventHandler ReadyForCommandsEvent;
        /// <summary>
        /// Each per-channel status event is raised from PumpCommands when a type 6 frame names that
        /// channel, after the matching status field has been replaced.
        /// </summary>
        public event System.EventHandler<ChannelStatusEventArgs> ChannelStatusEventCAN1;
        public event System.EventHandler<ChannelStatusEventArgs> ChannelStatusEventCAN2;
        public event System.EventHandler<ChannelStatusEventArgs> ChannelStatusEventCAN3;
        public event System.EventHandler<ChannelStatusEventArgs> ChannelStatusEventJ1708;

        // ----------------------------------------
        // Member variables

        private GlobalsClass m_GlobalsClass;

        /// <summary>
        /// Each status field stays null until the device answers a channel status request. Every
        /// reader uses ?.Connected ?? false, so a null status counts as not connected.
        /// </summary>
        private ChannelStatusInfo m_Status_CAN1;
        private ChannelStatusInfo m_Status_CAN2;
        private ChannelStatusInfo m_Status_CAN3;
        private ChannelStatusInfo m_Status_J1708;

        /// <summary>
        /// Any thread may fill this queue through EnqueueCommand. PumpCommands drains it one
        /// command per call, in FIFO order, so the device receives commands in the order they were
        /// queued.
        /// </summary>
        private ConcurrentQueue<CommandBase> m_MiniVDACommandQueue;

        /// <summary>
        /// Only passed on to the HandshakeSession that Connect creates; this class never calls it
        /// directly.
        /// </summary>
        private IEncryptionService m_EncryptionService;

        /// <summary>
        /// Stores the public and private key we're using to encrypt / decrypt things
        /// </summary>
        private KeyPair m_KeyPair = null;

        /// <summary>
        /// Count of hard braking events being communicated by the device
        /// </summary>
        private int m_NewHardBrakingEvents = 0;

        /// <summary>
        /// Each start-on-connect flag records an enable request made before its channel reported
        /// connected. The type 6 status handling consumes the flag once the device reports that
        /// channel as connected.
        /// </summary>
        private bool m_bStartBusOnConnect = false;    // Start the J1939 bus once the connection has been established
        private bool m_bStartBus2OnConnect = false;    // Start the J1939 bus once the connection has been established
        private bool m_bStartBus3OnConnect = false;    // Start the J1939 bus once the connection has been established
        private bool m_bStartJ1708OnConnect = false;    // Start the J1587 bus once the connection has been established

        /// <summary>
        /// Flag to signal that we need to send the initial data requests
        /// </summary>
        private bool m_bNeedToSendInitialDataRequests = false;
        /// <summary>
        /// Compared against the current time in SetVIN; it is reset in InitializeSession, so the 20
        /// second fallback counts from session start.
        /// </summary>
        private DateTime m_dtDataRequestStart = DateTime.Now;

        /// <summary>
        /// Holds the decoded status text. While it is non-empty, ProcessJ1939Status ignores new
        /// status data, so a stored ready text stays latched until Initialize clears it.
        /// </summary>
        private string m_strAccumRx = "";
        /// <summary>
        /// Incremented only by type 0 frames in PumpCommands and exposed through BleIdleMessages.
        /// </summary>
        private uint m_cIdleMessages = 0;

        /// <summary>
        /// Encrypted session with the device
        /// </summary>
        private HandshakeSession m_VehicleDataApiUnencryptedClient;

        // ####################################################################

        public uint BleMessageTx         // Messages transmitted
        {
            // writeCount and readCount are counters kept by the GattCharacteristicChannel base,
            // not by this class.
            get { return writeCount; }
        }
        public uint BleMessageRx         // Messages received
        {
            get { return readCount; }
        }
        public uint BleIdleMessages         // Idle messages received
        {
            get { return m_cIdleMessages; }
        }

        /// <summary>
        /// The base channel is named "VehicleData" and bound to the session GUID. Per-session state
        /// is set up in Initialize, not here, so Initialize must run before any command is queued.
        /// </summary>
        public RemoteVehicleDataClient(GlobalsClass globals, IEncryptionService encryptionService) : base("VehicleData", IdentifierSetB.SessionIdentifiers.SessionGuid)
        {
            m_GlobalsClass = globals;
            m_EncryptionService = encryptionService;
        }

        /// <summary>
        /// Resets every per-session field to its idle value. After a reset, channel statuses read
        /// as not connected and no pending enables or hard braking counts carry over from an
        /// earlier session.
        /// </summary>
        public override void Initialize()
        {
            m_Status_CAN1 = null;
            m_Status_CAN2 = null;
            m_Status_CAN3 = null;
            m_Status_J1708 = null;

            // A fresh queue is created, so commands queued before Initialize are dropped and never
            // sent.
            m_MiniVDACommandQueue = new ConcurrentQueue<CommandBase>();

            m_NewHardBrakingEvents = 0;
            m_KeyPair = null;

            m_bStartBusOnConnect = false;
            m_bStartBus2OnConnect = false;
            m_bStartBus3OnConnect = false;
            m_bStartJ1708OnConnect = false;

            m_bNeedToSendInitialDataRequests = false;

            m_strAccumRx = "";
            m_cIdleMessages = 0;

            // Runs after the queue is recreated, so the status requests and the streaming command
            // become the first commands sent in the new session.
            ResetAllChannelsAndEnableMessagingLayer();
        }

        /// <summary>
        /// Connect polls this field every 250 ms and cannot start the handshake until a non-null
        /// key pair is set here.
        /// </summary>
        public void SetAuthenticationKey(KeyPair KeyPair)
        {
            m_KeyPair = KeyPair;
        }

        /// <summary>
        /// Each of the five DTC clear methods only queues its command. Nothing reaches the device
        /// until PumpCommands dequeues it, and no reply is passed back to the caller.
        /// </summary>
        public void ClearJ1587DTCs()
        {
            // Send the request
            ClearJ1587DtcsCommand cmd = new ClearJ1587DtcsCommand();
            EnqueueCommand(cmd);
        }

        public void ClearJ1939DTCs()
        {
            // Send the request
            ClearJ1939DtcsCommand cmd = new ClearJ1939DtcsCommand();
            EnqueueCommand(cmd);
        }

        public void ClearJ1979DTCs()
        {
            // Send the request
            ClearJ1979DtcsCommand cmd = new ClearJ1979DtcsCommand();
            EnqueueCommand(cmd);
        }

        public void ClearISO14229DTCs()
        {
            // Send the request
            ClearIso14229DtcsCommand cmd = new ClearIso14229DtcsCommand();
            EnqueueCommand(cmd);
        }

        public void ClearISO27145DTCs()
        {
            // Send the request
            ClearIso27145DtcsCommand cmd = new ClearIso27145DtcsCommand();
            EnqueueCommand(cmd);
        }

        /// <summary>
        /// Sends a SendJ1939Command request carrying the fixed value 56832. Like every request
        /// here, it is only queued.
        /// </summary>
        public void SendTrip1Reset()
        {
            // Send the request
            SendJ1939Command.SendJ1939CommandRequest cmd = new SendJ1939Command.SendJ1939CommandRequest();
            cmd.Value = 56832u;
            EnqueueCommand(cmd);
        }

        /// <summary>
        /// Same pattern as SendTrip1Reset, but with the fixed value 65485.
        /// </summary>
        public void SendHatzServiceIntervalReset()
        {
            // Send the request
            SendJ1939Command.SendJ1939CommandRequest cmd = new SendJ1939Command.SendJ1939CommandRequest();
            cmd.Value = 65485u;
            EnqueueCommand(cmd);
        }

        /// <summary>
        /// Queues the detected-protocol enable first, then a VIN-only request for CAN indexes 0, 1
        /// and 2 and for J1708. It does not check channel status, so the requests are queued even
        /// for channels not yet reported connected.
        /// </summary>
        public void StartScan()
        {
            // Enable the detected protocols
            {
                EnableDetectedProtocolsCommand cmd = new EnableDetectedProtocolsCommand();
                EnqueueCommand(cmd);
            }

            // Enable CAN1
            EnableJ1939BusTraffic(0x00, true);
            // Enable CAN2
            EnableJ1939BusTraffic(0x01, true);
            // Enable CAN3
            EnableJ1939BusTraffic(0x02, true);

            // Enable J1708
            EnableJ1708BusTraffic(true);
        }

        /// <summary>
        /// Starts a bidirectional control command
        /// </summary>
        /// <param name="usMID"></param>
        public void StartBiDirectionalCommand(ushort usMID)
        {

            // Send the request
            StartBidirectionalCommand.StartBidirectionalCommandRequest cmd = new StartBidirectionalCommand.StartBidirectionalCommandRequest();
            cmd.Duration = usMID;
            EnqueueCommand(cmd);
        }

        /// <summary>
        /// Queues a stop request with no parameters; it does not check whether a bidirectional
        /// command was started first.
        /// </summary>
        public void StopBiDirectionalCommand()
        {
            // Send the request
            StopBidirectionalCommand.StopBidirectionalCommandRequest cmd = new StopBidirectionalCommand.StopBidirectionalCommandRequest();
            EnqueueCommand(cmd);
        }
        /// <summary>
        /// Acts immediately only on a channel whose last reported status is connected. Enabling a
        /// channel that is not connected sets its start-on-connect flag, which the type 6 handler
        /// in PumpCommands acts on later. Disabling a channel that is not connected does nothing
        /// and leaves any pending flag set.
        /// </summary>
        public void EnableChannel(FenleBex.Core.MiniVDA.Channel channel, bool bEnable)
        {
            switch (channel)
            {
                case global::FenleBex.Core.MiniVDA.Channel.CAN1:
                    // A null status, meaning no report yet, counts as not connected, so the
                    // request is deferred rather than sent.
                    if ((m_Status_CAN1?.Connected ?? false))
                    {
                        EnableCanChannelInternal(channel, bEnable);
                    }
                    else if (bEnable)
                    {
                        m_bStartBusOnConnect = true;
                    }
                    break;
                case global::FenleBex.Core.MiniVDA.Channel.CAN2:
                    if ((m_Status_CAN2?.Connected ?? false))
                    {
                        EnableCanChannelInternal(channel, bEnable);
                    }
                    else if (bEnable)
                    {
                        m_bStartBus2OnConnect = true;
                    }
                    break;
                case global::FenleBex.Core.MiniVDA.Channel.CAN3:
                    if ((m_Status_CAN3?.Connected ?? false))
                    {
                        EnableCanChannelInternal(channel, bEnable);
                    }
                    else if (bEnable)
                    {
                        m_bStartBus3OnConnect = true;
                    }
                    break;
                case global::FenleBex.Core.MiniVDA.Channel.J1708:
                    if ((m_Status_J1708?.Connected ?? false))
                    {
                        EnableCanChannelInternal(channel, bEnable);
                    }
                    else if (bEnable)
                    {
                        m_bStartJ1708OnConnect = true;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each channel gets two SetChannelProtocol commands (J1939 and ISO14229 on CAN, J1708 and
        /// J1587 on J1708), followed by data requests. With bEnable false, the request helpers
        /// below do nothing, so disabling sends only the two protocol-off commands.
        /// </summary>
        private void EnableCanChannelInternal(FenleBex.Core.MiniVDA.Channel channel, bool bEnable)
        {
            switch (channel)
            {
                case global::FenleBex.Core.MiniVDA.Channel.CAN1:
                    // Protocol commands are queued before the data requests, so the device has the
                    // protocol enabled when the requests arrive.
                    EnableProtocolMessagingInternal(global::FenleBex.Core.MiniVDA.Channel.CAN1, FenleBex.Core.MiniVDA.Protocol.J1939, bEnable);
                    EnableProtocolMessagingInternal(global::FenleBex.Core.MiniVDA.Channel.CAN1, FenleBex.Core.MiniVDA.Protocol.ISO14229, bEnable);
                    // While the initial data requests are pending, only request the VIN
                    if (m_bNeedToSendInitialDataRequests)
                    {
                        EnableJ1939BusTraffic(0x00, bEnable);
                    }
                    else
                    {
                        // This branch runs once SetVIN has cleared the pending flag, and replaces
                        // the VIN-only request list with the full parameter set for CAN index 0.
                        RequestJ1939Parameters(0x00, bEnable);
                    }
                    break;
                case global::FenleBex.Core.MiniVDA.Channel.CAN2:
                    EnableProtocolMessagingInternal(global::FenleBex.Core.MiniVDA.Channel.CAN2, FenleBex.Core.MiniVDA.Protocol.J1939, bEnable);
                    EnableProtocolMessagingInternal(global::FenleBex.Core.MiniVDA.Channel.CAN2, FenleBex.Core.MiniVDA.Protocol.ISO14229, bEnable);
                    // While the initial data requests are pending, only request the VIN
                    if (m_bNeedToSendInitialDataRequests)
                    {
                        EnableJ1939BusTraffic(0x01, bEnable);
                    }
                    else
                    {
                        RequestJ1939Parameters(0x01, bEnable);
                    }
                    break;
                case global::FenleBex.Core.MiniVDA.Channel.CAN3:
                    EnableProtocolMessagingInternal(global::FenleBex.Core.MiniVDA.Channel.CAN3, FenleBex.Core.MiniVDA.Protocol.J1939, bEnable);
                    EnableProtocolMessagingInternal(global::FenleBex.Core.MiniVDA.Channel.CAN3, FenleBex.Core.MiniVDA.Protocol.ISO14229, bEnable);
                    // While the initial data requests are pending, only request the VIN
                    if (m_bNeedToSendInitialDataRequests)
                    {
                        EnableJ1939BusTraffic(0x02, bEnable);
                    }
                    else
                    {
                        RequestJ1939Parameters(0x02, bEnable);
                    }
                    break;
                case global::FenleBex.Core.MiniVDA.Channel.J1708:
                    EnableProtocolMessagingInternal(global::FenleBex.Core.MiniVDA.Channel.J1708, FenleBex.Core.MiniVDA.Protocol.J1708, bEnable);
                    EnableProtocolMessagingInternal(global::FenleBex.Core.MiniVDA.Channel.J1708, FenleBex.Core.MiniVDA.Protocol.J1587, bEnable);
                    // While the initial data requests are pending, only request the VIN
                    if (m_bNeedToSendInitialDataRequests)
                    {
                        EnableJ1708BusTraffic(bEnable);
                    }
                    else
                    {
                        // This is the J1708 counterpart: it swaps the VIN-only J1587 request for
                        // the full PID list.
                        RequestJ1587Parameters(bEnable);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Gets the number of new hard braking events recorded on the device and clears the flag
        /// </summary>
        /// <returns>Number of new hard braking events occurring on the device since the last service</returns>
        public int GetNewHardBrakingEvents()
        {
            // The count is read and zeroed in one atomic step. Increments from the BLE thread are
            // therefore never lost between a read and a reset. For example, after three type 7
            // frames, the first call returns 3 and the next returns 0.
            return System.Threading.Interlocked.Exchange(ref m_NewHardBrakingEvents, 0);
        }

        /// <summary>
        /// Sets a configuration parameter on the device
        /// </summary>
        /// <param name="configParameter">Parameter to set</param>
        /// <param name="value">New value, negative values are sent as 0</param>
        public void SetConfigParameter(ConfigParameter configParameter, int value)
        {
            // Maps each known parameter to its one-byte wire id, from 1 to 4. An unknown enum
            // value hits the default case and returns without queuing anything.
            byte ucType = 0;

            switch (configParameter)
            {
                case ConfigParameter.RequestExpireSeconds:
                    ucType = (byte)0x01;
                    break;

                case ConfigParameter.RequestExpireCount:
                    ucType = (byte)0x02;
                    break;

                case ConfigParameter.HardBrakingThreshold:
                    ucType = (byte)0x03;
                    break;

                case ConfigParameter.DataRefreshInterval:
                    ucType = (byte)0x04;
                    break;

                default:
                    return;
            }

            // Negative values are clamped, for example -5 is sent as 0 and 30 is sent as 30,
            // because the command carries an unsigned value.
            uint uiVal = (value >= 0) ? (uint)value : 0;

            SetConfigParameterCommand cmd = new SetConfigParameterCommand();
            cmd.ParameterId = ucType;
            cmd.ParameterValue = uiVal;
            EnqueueCommand(cmd);
        }

        /// <summary>
        /// Converts the app-level channel and protocol enums to their wire encodings through
        /// Conversions and queues a single SetChannelProtocol command.
        /// </summary>
        private void EnableProtocolMessagingInternal(FenleBex.Core.MiniVDA.Channel channel, FenleBex.Core.MiniVDA.Protocol protocol, bool bEnable)
        {
            SetChannelProtocolCommand cmd = new SetChannelProtocolCommand();
            cmd.Channel = Conversions.EncodeChannel(channel);
            cmd.Protocol = Conversions.EncodeProtocol(protocol);
            cmd.Enabled = bEnable;
            EnqueueCommand(cmd);
        }

        /// <summary>
        /// Returns the last status the device reported, or null before any report or for a channel
        /// value not listed.
        /// </summary>
        public IChannelStatus GetChannelStatus(FenleBex.Core.MiniVDA.Channel channel)
        {
            switch (channel)
            {
                case global::FenleBex.Core.MiniVDA.Channel.CAN1:
                    return m_Status_CAN1;

                case global::FenleBex.Core.MiniVDA.Channel.CAN2:
                    return m_Status_CAN2;

                case global::FenleBex.Core.MiniVDA.Channel.CAN3:
                    return m_Status_CAN3;

                case FenleBex.Core.MiniVDA.Channel.J1708:
                    return m_Status_J1708;

                default:
                    return null;
            }
        }
        /// <summary>
        /// Index-based lookup used by RequestChannelJ1939Data. Only 0, 1 and 2 map to CAN1 to CAN3;
        /// J1708 and any other index return null, which callers treat as not connected.
        /// </summary>
        public IChannelStatus GetChannelStatusByIndex(byte channel)
        {
            switch (channel)
            {
                case 0:
                    return m_Status_CAN1;
                case 1:
                    return m_Status_CAN2;
                case 2:
                    return m_Status_CAN3;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Called whenever a VIN-bearing message arrives (PGN 65260 on J1939 or PID 237 on J1587).
        /// While the initial-request flag is set, it decides when to switch every connected channel
        /// from VIN-only requests to the full parameter set. Once the flag is cleared, later calls
        /// do nothing.
        /// </summary>
        private void SetVIN()
        {
            if (m_bNeedToSendInitialDataRequests)
            {
                // Once a VIN has been found, or after 20 seconds, request the full parameter set
                System.TimeSpan tsDataRequestElapsed = System.DateTime.Now - m_dtDataRequestStart;
                // The VIN search runs only while 20 seconds have not yet passed, because || stops
                // early. Example: a message 25 s after InitializeSession switches the request
                // lists even if no VIN was ever found.
                if (tsDataRequestElapsed.TotalSeconds > 20 || m_GlobalsClass.cVINReader.FindVINInComponentData(out string szVIN))
                {
                    if ((m_Status_CAN1?.Connected ?? false))
                        RequestJ1939Parameters(0, true);
                    if ((m_Status_CAN2?.Connected ?? false))
                        RequestJ1939Parameters(1, true);
                    if ((m_Status_CAN3?.Connected ?? false))
                        RequestJ1939Parameters(2, true);
                    if ((m_Status_J1708?.Connected ?? false))
                        RequestJ1587Parameters(true);
                    // Clearing the flag here also changes EnableCanChannelInternal, so channels
                    // that connect later go straight to the full parameter set.
                    m_bNeedToSendInitialDataRequests = false;
                }
            }
        }

        /// <summary>
        /// Decodes the first asterisk-separated field of a status message as UTF-8. If it contains
        /// "MVDA,S_Ready", one EnableProtocolVariant command with variant 1 is queued.
        /// </summary>
        private void ProcessJ1939Status(byte[] obj, string strSource)
        {
            // Status data is examined only while nothing is stored, so the variant command is
            // queued at most once per Initialize.
            if (string.IsNullOrEmpty(m_strAccumRx))
            {
                // Convert the bytes to string
                m_strAccumRx = Encoding.UTF8.GetString(obj);
                //form status string
                var res = string.Join("-", obj.Select(b => b.ToString()));

                //send log
                Log.Logger.Information($"Data Received Index{0} ({strSource}): {res}");

                if (m_strAccumRx.Contains("MVDA,S_Ready"))
                {
                    EnqueueCommand(new EnableProtocolVariantCommand() { Variant = 1 });
                }
                else
                {
                    // Text without the ready marker is discarded, so the next status message is
                    // examined again.
                    m_strAccumRx = "";
                }
            }
        }

        /// <summary>
        /// Converts one raw J1939 frame into the RP1210 structure and passes that same structure to
        /// the parameter, fault and component decoders in that order. It then triggers VIN and
        /// status handling for the PGNs checked below.
        /// </summary>
        private void ProcessJ1939Message(byte ucCANChannel, byte[] data)
        {
            //----------------------
            // Build our structure to pass along to each of our internal UDS classes
            // so they can pull out what they need
            //----------------------
            RP1210Class.ConvertRawRxJ1939MessageToJ1939Structure(0, ucCANChannel, data, (short)data.Length, out RP1210Class.sJ1939Message TempJ1939Message);

            // Each decoder call is timed separately and logged at Debug level together with the
            // PGN.
            DateTime dtPrev = System.DateTime.Now;

            // ----------------
            // New Parameters processing
            // ----------------
            m_GlobalsClass.cParams.ProcessJ1939Message(TempJ1939Message);
            Log.Logger.Debug($"Parameters Time {TempJ1939Message.ulPGN}: {(System.DateTime.Now - dtPrev).TotalMilliseconds}");

            dtPrev = System.DateTime.Now;
            m_GlobalsClass.cFaults.ProcessJ1939Message(TempJ1939Message);
            Log.Logger.Debug($"DTCs Time {TempJ1939Message.ulPGN}: {(System.DateTime.Now - dtPrev).TotalMilliseconds}");

            // ----------------
            // Module Detect processing
            // ----------------
            dtPrev = System.DateTime.Now;
            m_GlobalsClass.cComponent.ProcessJ1939Message(TempJ1939Message);
            Log.Logger.Debug($"MDP Time {TempJ1939Message.ulPGN}: {(System.DateTime.Now - dtPrev).TotalMilliseconds}");

            // Checked after the component decoder has seen the message, so FindVINInComponentData
            // in SetVIN can already use this frame.
            if (TempJ1939Message.ulPGN == 65260)
            {
                SetVIN();
            }

            // Only PGN 65259 from source address 0 is treated as a status text source; the same
            // PGN from other sources only reaches the decoders above.
            if (TempJ1939Message.ulPGN == 65259 && TempJ1939Message.ucSRC == 0)
            {
                ProcessJ1939Status(ByteSplitter.SplitOnAsterisk(TempJ1939Message.ucData).ElementAtOrDefault(0), "CAN1");
            }
        }

        /// <summary>
        /// The raw buffer can hold several J1587 messages. Each converted message goes through the
        /// parameter, fault and component decoders and is then checked for the VIN PID and the
        /// status PID.
        /// </summary>
        private void ProcessJ1587Message(byte[] data)
        {
            //----------------------
            // Build our structure to pass along to each of our internal UDS classes
            // so they can pull out what they need
            //----------------------
            RP1210Class.ConvertRawRxJ1587MessageToJ1587Structures(0, data, (short)data.Length, out RP1210Class.sJ1587Message[] TempJ1587Message);

            foreach (RP1210Class.sJ1587Message tempJ1587Message in TempJ1587Message)
            {
                //
                // New Parameters processing
                //
                m_GlobalsClass.cParams.ProcessJ1587Message(tempJ1587Message);


                //
                // New DTCs processing
                //
                m_GlobalsClass.cFaults.ProcessJ1587Message(tempJ1587Message);


                // ----------------
                // Module Detect processing
                // ----------------
                m_GlobalsClass.cComponent.ProcessJ1587Message(tempJ1587Message);
                // As in the J1939 path, this runs after the component decoder so the VIN lookup
                // can see the current message.
                if (tempJ1587Message.usPID == 237)
                {
                    SetVIN();
                }

                // Only PID 243 from MID 128 feeds the status text check; it is logged with the
                // source tag "CAN1-1587".
                if (tempJ1587Message.usPID == 243 && tempJ1587Message.ucMID == 128)
                {
                    ProcessJ1939Status(ByteSplitter.SplitOnAsterisk(tempJ1587Message.ucData).ElementAtOrDefault(0), "CAN1-1587");
                }
            }
        }

        /// <summary>
        /// Decodes a type 5 payload. The first four bytes are a big-endian timestamp (for example
        /// 00 00 01 02 gives 258), byte 4 is the MID, and the rest is data. PumpCommands passes at
        /// least 5 bytes here, because it requires 8 and strips 3. Only the fault and component
        /// decoders see this message, not the parameter decoder.
        /// </summary>
        private void ProcessJ1587LiveData(byte[] data)
        {
            //----------------------
            // Build our structure to pass along to each of our internal UDS classes
            // so they can pull out what they need
            //----------------------
            RP1210Class.sJ1587Message TempJ1587Message = new RP1210Class.sJ1587Message(0);

            // 4 Bytes - Timestamp
            TempJ1587Message.ulTimeStamp = (uint)((data[0] << 24) + (data[1] << 16) + (data[2] << 8) + data[3]);
            // 1 Byte - MID
            TempJ1587Message.ucMID = data[4];
            // Data Length
            TempJ1587Message.nDataLength = (short)(data.Length - 5);
            // xx Bytes - Data
            Array.Copy(data, 5, TempJ1587Message.ucData, 0, TempJ1587Message.nDataLength);



            //----------------------
            // Process DTC's on all of our ECMs...
            //----------------------
            m_GlobalsClass.cFaults.ProcessJ1587Message(TempJ1587Message);
            // ----------------
            // Module Detect processing
            // ----------------
            m_GlobalsClass.cComponent.ProcessJ1587Message(TempJ1587Message);
        }

        /// <summary>
        /// Offers the payload to each OBD handler in turn and stops at the first one that returns
        /// true. The order is the supported-parameter handler, mode 1 and 2 handlers, DTC handlers
        /// for modes 3, 7 and 10, and finally the mode 9 handler.
        /// </summary>
        public void ProcessObdMode(byte ucSRC, byte[] data)
        {
            //----------------------
            // Process all available modes on the engine ECU...
            //----------------------
            if (!m_GlobalsClass.cSuppPIDs.Process_RequestOBDIIMode12689SupportedParameters(data))
                if (!m_GlobalsClass.cMode1Mode2.Process_RequestAllMode1SupportedParameters(data, 1))
                    if (!m_GlobalsClass.cMode1Mode2.Process_RequestAllMode1SupportedParameters(data, 2))
                        if (!m_GlobalsClass.cDTCs.Process_RequestMode3Mode7ModeADTCs(data, 3))
                            if (!m_GlobalsClass.cDTCs.Process_RequestMode3Mode7ModeADTCs(data, 7))
                                if (!m_GlobalsClass.cDTCs.Process_RequestMode3Mode7ModeADTCs(data, 10))
                                    m_GlobalsClass.cMode9.Process_RequestAllMode9SupportedINFOTYPEs(data, 9);
        }

        /// <summary>
        /// Stores the DTC format and count reported by an ECM, if not known yet
        /// </summary>
        /// <param name="iECMIndex"></param>
        /// <param name="data"></param>
        private void ProcessUdsDtcCount(int iECMIndex, byte[] data)
        {
            // The source address comes from the ECM list entry that ProcessUdsMessage found or
            // created, not from the payload directly.
            byte ucSRC = m_GlobalsClass.cUDSClass.sECMListArray[iECMIndex].ucSRC;
            UDSClass.eUDSDTCType eDTCFormat;
            byte ucDTCTypesSupported;
            int iNumberOfDTCs;

            // Tries the 0x19 0x01 count response first and falls back to the 0x19 0x12 form only
            // when the first parser does not match.
            bool bFound = m_GlobalsClass.cUDSClass.Process_GetNumberOfAllDTCs_0x19_0x01(ucSRC, data, out eDTCFormat, out ucDTCTypesSupported, out iNumberOfDTCs);
            if (!bFound)
            {
                bFound = m_GlobalsClass.cUDSClass.Process_GetNumberOfEROBDDTCsByStatusMask_0x19_0x12(ucSRC, data, out eDTCFormat, out ucDTCTypesSupported, out iNumberOfDTCs);
            }

            // Format, supported types and count are stored only while the entry's format is still
            // eUnused, so the first count response seen for an ECM wins and later ones are
            // ignored.
            if (bFound && m_GlobalsClass.cUDSClass.sECMListArray[iECMIndex].eDTCFormat == UDSClass.eUDSDTCType.eUnused)
            {
                m_GlobalsClass.cUDSClass.sECMListArray[iECMIndex].eDTCFormat = eDTCFormat;
                m_GlobalsClass.cUDSClass.sECMListArray[iECMIndex].ucDTCTypesSupported = ucDTCTypesSupported;
                m_GlobalsClass.cUDSClass.sECMListArray[iECMIndex].iNumberOfDTCs = iNumberOfDTCs;
            }
        }

        /// <summary>
        /// Reads the DTCs in a UDS response for an ECM
        /// </summary>
        /// <param name="iECMIndex"></param>
        /// <param name="data"></param>
        private void ProcessUdsDtcs(int iECMIndex, byte[] data)
        {
            // Uses the DTC format stored by ProcessUdsDtcCount. ProcessUdsMessage calls that
            // method just before this one on the same message.
            UDSClass.eUDSDTCType eDTCFormat = m_GlobalsClass.cUDSClass.sECMListArray[iECMIndex].eDTCFormat;
            byte ucCANChannel = m_GlobalsClass.cUDSClass.sECMListArray[iECMIndex].ucCANChannel;
            byte ucSRC = m_GlobalsClass.cUDSClass.sECMListArray[iECMIndex].ucSRC;

            // Parsers are tried in a fixed order and the method returns at the first match, so a
            // single message is recorded by at most one DTC parser.
            if (m_GlobalsClass.cUDSClass.Process_ReadDTCsByStatusMask_0x19_0x02(ucCANChannel, ucSRC, data, data.Length, eDTCFormat))
            {
                return;
            }

            // First / most recent DTC reports 0x0B to 0x0E
            for (byte ucReportType = 0x0B; ucReportType <= 0x0E; ucReportType++)
            {
                UDSClass.DtcRecord sDTC;
                // Report types 0x0B to 0x0E are tried in ascending order. Only the first type that
                // parses is added to the DTC list for this CAN channel.
                if (m_GlobalsClass.cUDSClass.Process_ReadFirstOrMostRecentDTC_0x19_0x0B_0x0C_0x0D_0x0E(ucCANChannel, ucSRC, data, eDTCFormat, ucReportType, out sDTC))
                {
                    m_GlobalsClass.cUDSClass.AddUDSDTCToList(sDTC, ucCANChannel);
                    return;
                }
            }

            if (m_GlobalsClass.cUDSClass.Process_ReadEmissionsRelatedOBDDTCsByStatusMask_0x19_0x13(ucCANChannel, ucSRC, data, data.Length, eDTCFormat))
                return;
            if (m_GlobalsClass.cUDSClass.Process_ReadPermanantDTCs_0x19_0x15(ucCANChannel, ucSRC, data, data.Length, eDTCFormat))
                return;
            if (m_GlobalsClass.cUDSClass.Process_ReadWWHOBDDTCByMaskRecord_0x19_0x42(ucCANChannel, ucSRC, data, data.Length, 255, 255, 255))
                return;
            if (m_GlobalsClass.cUDSClass.Process_ReadPermanentWWHOBDDTCs_0x19_0x55(ucCANChannel, ucSRC, data, data.Length, 255))
                return;

            // Last fallback, reached only when every 0x19 parser above rejected the message; its
            // result is not checked.
            m_GlobalsClass.cUDSClass.Process_ReadISOPaccarDTCs_0x17(ucCANChannel, ucSRC, data);
        }

        /// <summary>
        /// Reads the component information in a UDS response for an ECM
        /// </summary>
        /// <param name="iECMIndex"></param>
        /// <param name="data"></param>
        private void ProcessUdsComponentInfo(int iECMIndex, byte[] data)
        {
            // Called on every UDS message; the component-info parser decides from the data whether
            // the message is a 0x22 0xF1 response.
            byte ucSRC = m_GlobalsClass.cUDSClass.sECMListArray[iECMIndex].ucSRC;
            m_GlobalsClass.cUDSClass.Process_ComponentInfo_0x22_0xF1(ucSRC, data, data.Length);
        }

        /// <summary>
        /// Processes a UDS response received on a CAN channel
        /// </summary>
        /// <param name="ucCANChannel"></param>
        /// <param name="data"></param>
        public void ProcessUdsMessage(byte ucCANChannel, byte[] data)
        {
            // Messages shorter than 10 bytes are dropped, because byte 9 is read as the responding
            // ECM's source address.
            if (data == null || data.Length < 10)
            {
                return;
            }

            byte ucSRC = data[9];
            // The ECM is looked up or added per source address and channel; -1 means no entry
            // could be used, and the message is then dropped.
            int iECMIndex = m_GlobalsClass.cUDSClass.AddECMToECMListOrFindExisting(ucSRC, ucCANChannel);
            if (iECMIndex == -1)
            {
                return;
            }

            // All three handlers see every message in this order. The count step must come first,
            // because it can set the DTC format that the DTC step reads.
            ProcessUdsDtcCount(iECMIndex, data);
            ProcessUdsDtcs(iECMIndex, data);
            ProcessUdsComponentInfo(iECMIndex, data);
        }

        /// <summary>
        /// - Handle ISO 15765 ISO DT
        /// </summary>
        /// <param name="CANChannel"></param>
        /// <param name="data"></param>
        void ProcessISO15765DTCs(byte CANChannel, byte[] data)
        {
            //--------------------------
            // Send off DTCs to our WWH Class for Processing...
            //--------------------------
            m_GlobalsClass.cWWHClass.ProcessISO15765Message(CANChannel, data);
        }


        /// <summary>
        /// Safe to call from any thread because the queue is concurrent. Callers get no result; the
        /// command is sent by a later PumpCommands call.
        /// </summary>
        public void EnqueueCommand(CommandBase iVehicleDataApiCommand)
        {
            // Add to our queue, and we'll deal with it later on the BLE thread
            m_MiniVDACommandQueue.Enqueue(iVehicleDataApiCommand);
        }

        /// <summary>
        /// Queues a status request for each of the four channels and then enables streaming. The
        /// replies arrive later as type 6 frames, and those set the m_Status fields that gate every
        /// channel enable.
        /// </summary>
        private void ResetAllChannelsAndEnableMessagingLayer()
        {
            // Request the status of each channel
            {
                GetChannelStatusCommand cmd = new GetChannelStatusCommand();
                cmd.Channel = Conversions.EncodeChannel(FenleBex.Core.MiniVDA.Channel.CAN1);
                EnqueueCommand(cmd);
            }
            {
                GetChannelStatusCommand cmd = new GetChannelStatusCommand();
                cmd.Channel = Conversions.EncodeChannel(FenleBex.Core.MiniVDA.Channel.CAN2);
                EnqueueCommand(cmd);
            }
            {
                GetChannelStatusCommand cmd = new GetChannelStatusCommand();
                cmd.Channel = Conversions.EncodeChannel(FenleBex.Core.MiniVDA.Channel.CAN3);
                EnqueueCommand(cmd);
            }
            {
                GetChannelStatusCommand cmd = new GetChannelStatusCommand();
                cmd.Channel = Conversions.EncodeChannel(FenleBex.Core.MiniVDA.Channel.J1708);
                EnqueueCommand(cmd);
            }

            // Enable streaming
            {
                // Queued last, so the device receives it after all four channel status requests.
                ConfigureStreaming.ConfigureStreamingCommand cmd = new ConfigureStreaming.ConfigureStreamingCommand();
                cmd.StreamingEnabled = true;
                EnqueueCommand(cmd);
            }
        }

        /// <summary>
        /// Attempt to initiate bidirectional communications with the BLE device
        /// </summary>
        /// <returns>True if successful</returns>
        public bool Connect()
        {
            Log.Logger.Information("Connect");

            // Polls every 250 ms until SetAuthenticationKey supplies a key, and returns false if
            // the characteristic disappears while waiting.
            while(m_KeyPair == null)
            {
                Thread.Sleep(250);
                if (!HasCharacteristic()) return false;
            }


            Log.Logger.Information("Have Key Pair");

            // Create the session for this device
            m_VehicleDataApiUnencryptedClient = new HandshakeSession(m_KeyPair, m_EncryptionService);

            // Queue up the messages to start authentication
            WriteData(m_VehicleDataApiUnencryptedClient.BeginHandshake());

            // Each pass sleeps 10 ms, checks for handshake failure, then feeds one read into the
            // session and writes back any non-empty reply. The loop ends with true once the
            // session reports established, or with false when the characteristic is gone.
            while (HasCharacteristic())
            {
                Thread.Sleep(10);

                // Check for authentication fail
                if (m_VehicleDataApiUnencryptedClient.IsFailed())
                {
                    AuthStatusEvent?.Invoke(this, new AuthStatusEventArgs(false));
                    throw new Exception("Authentication failed");
                }

                // Read another response from the device
                if (!m_VehicleDataApiUnencryptedClient.IsEstablished())
                {
                    // ReadData's result goes straight into the session; the returned bytes are the
                    // next handshake message to send, and an empty result means there is nothing
                    // to reply.
                    byte[] cData = m_VehicleDataApiUnencryptedClient.ProcessMessage(ReadData());

                    if (m_VehicleDataApiUnencryptedClient.IsEstablished())
                    {
                        // Success!
                        AuthStatusEvent?.Invoke(this, new AuthStatusEventArgs(true));
                        return true;
                    }
                    else if (cData.Length > 0)
                    {
                        // Send the response back to the device
                        WriteData(cData);
                    }
                }
            }

            // Reached only when the characteristic disappears before the handshake finishes;
            // AuthStatusEvent is not raised in this case.
            return false;
        }

        /// <summary>
        /// Finish the connection establishment process
        /// </summary>
        public void InitializeSession()
        {
            // Initialize the variables we'll use to process the DTCs and us the receive tasks
            m_GlobalsClass.cComponent.Initialize();
            m_GlobalsClass.cFaults.Initialize();
            m_GlobalsClass.cParams.Initialize();
            m_GlobalsClass.cUDSClass.Initialize();
            m_GlobalsClass.cWWHClass.Initialize();
            m_GlobalsClass.cVINReader.Initialize();
            m_GlobalsClass.cDTCs.Initialize();
            m_GlobalsClass.cMode1Mode2.Initialize();
            m_GlobalsClass.cMode6.Initialize();
            m_GlobalsClass.cMode9.Initialize();
            m_GlobalsClass.cSuppPIDs.Initialize();

            //---------------------
            // Start the background upload and VIN reader threads
            //---------------------
            m_GlobalsClass.szUserEnteredVIN = "";
            // The flag and start time are set before the threads start, so channel enables from
            // now on send only VIN requests until SetVIN switches them.
            m_bNeedToSendInitialDataRequests = true;
            m_dtDataRequestStart = DateTime.Now;
            // ShutdownSession stops these two threads, so each InitializeSession should be paired
            // with a ShutdownSession.
            m_GlobalsClass.cBackOffice.StartBackOfficeThread();
            m_GlobalsClass.cVINReader.StartVINReaderThread();
            // Set before ReadyForCommandsEvent is raised, so handlers of that event see the
            // connected state.
            m_GlobalsClass.bIsConnectedToDevice = true;
            m_GlobalsClass.m_bSaveParms = false;

            //-------
            // Send message now we're 100% connected...
            //-------
            ReadyForCommandsEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Finish the disconnect process
        /// </summary>
        public void ShutdownSession()
        {
            // Clears the connection flag before stopping the threads. The command queue, channel
            // statuses and handshake session are left as they are until Initialize or Connect run
            // again.
            m_GlobalsClass.bIsConnectedToDevice = false;
            m_GlobalsClass.m_bSaveParms = false;

            //---------------------
            // Kill our background thread
            //---------------------
            m_GlobalsClass.cBackOffice.StopBackOfficeThread();
            m_GlobalsClass.cVINReader.StopVINReaderThread();
        }

        /// <summary>
        /// Issues a request for all J1939 data on the provided channel.
        /// </summary>
        /// <param name="channel">Channel to request from. Must be one of 0,1,2.</param>
        public void RequestChannelJ1939Data(byte channel)
        {
            // Any index other than 0, 1 or 2 gives a null status, and nothing is queued.
            IChannelStatus status = GetChannelStatusByIndex(channel);
            if ((status?.Connected ?? false))
            {   
                // Queues four builtin-request commands, all on slot 0 with priorities 0 to 3, each
                // at interval 40.
                for (byte INSTANCE = 0; INSTANCE < 4; INSTANCE++)
                {
                    AddBuiltinJ1939RequestsCommand cmd = new AddBuiltinJ1939RequestsCommand();
                    cmd.ListIndex = channel;
                    cmd.Slot = 0;
                    cmd.Priority = INSTANCE;
                    cmd.Request = new J1939Request() { usInterval = 40, ucNumber = 0, eDestType = J1939Request.DestType.BOTH };
                    EnqueueCommand(cmd);
                } 
            }
        }

        /// <summary>
        /// Issues a request for all J1587 data.
        /// </summary>
        public void RequestChannelJ1587Data()
        {
            if ((GetChannelStatus(FenleBex.Core.MiniVDA.Channel.J1708)?.Connected ?? false))
            {
                for (byte instance = 0; instance < 4; instance++)
                {
                    AddBuiltinJ1587RequestsCommand cmd = new AddBuiltinJ1587RequestsCommand();
                    cmd.ListIndex = 0;
                    cmd.Slot = instance;
                    cmd.Request = new J1587Request() { usInterval = 40, ucNumber = 0 };
                    EnqueueCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Requests the VIN on the given J1939 channel
        /// </summary>
        /// <param name="bEnable"></param>
        private void EnableJ1939BusTraffic(byte ucChannelIndexGlobal, bool bEnable)
        {
            // With bEnable false nothing is queued; this method never removes an existing request.
            if (bEnable)
            {
                {
                    AddJ1939Requests.AddJ1939RequestsCommand cmd = new AddJ1939Requests.AddJ1939RequestsCommand();
                    cmd.Flags = 0;
                    cmd.Option = ucChannelIndexGlobal;
                    cmd.Requests = new List<J1939Request>()
                    {
                        new J1939Request() { ulPGN = 65260u, usInterval = 1, ucNumber = 0, eDestType = J1939Request.DestType.BOTH }
                    };
                    EnqueueCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Requests the VIN on the J1708 channel
        /// </summary>
        /// <param name="bEnable"></param>
        private void EnableJ1708BusTraffic(bool bEnable)
        {
            // Queues a single J1587 request for PID 237 at interval 1, mirroring the J1939 VIN
            // request; false queues nothing.
            if (bEnable)
            {
                {
                    AddJ1587Requests.AddJ1587RequestsCommand cmd = new AddJ1587Requests.AddJ1587RequestsCommand();
                    cmd.Option = 0;
                    cmd.Requests = new List<J1587Request>()
                    {
                        new J1587Request() { usPID = 237, usInterval = 1, ucNumber = 0 }
                    };
                    EnqueueCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Replaces the J1587 requests with the standard parameter set
        /// </summary>
        /// <param name="bEnable"></param>
        public void RequestJ1587Parameters(bool bEnable)
        {
            // The delete is queued before the add and the queue is FIFO, so the device removes the
            // request list at index 0 (the VIN-only list) before the ten-PID list is added.
            if (bEnable)
            {
                {
                    // Remove the existing requests
                    DelJ1587Requests.DelJ1587RequestsCommand cmd = new DelJ1587Requests.DelJ1587RequestsCommand();
                    cmd.RequestIndex = 0;
                    EnqueueCommand(cmd);
                }

                {
                    AddJ1587Requests.AddJ1587RequestsCommand cmd = new AddJ1587Requests.AddJ1587RequestsCommand();
                    cmd.Option = 0;
                    cmd.Requests = new List<J1587Request>()
                    {
                        new J1587Request() { usPID = 194, usInterval = 20, ucNumber = 0 },
                        new J1587Request() { usPID = 233, usInterval = 40, ucNumber = 0 },
                        new J1587Request() { usPID = 234, usInterval = 40, ucNumber = 0 },
                        new J1587Request() { usPID = 237, usInterval = 40, ucNumber = 0 },
                        new J1587Request() { usPID = 243, usInterval = 40, ucNumber = 0 },
                        new J1587Request() { usPID = 507, usInterval = 20, ucNumber = 0 },
                        new J1587Request() { usPID = 206, usInterval = 20, ucNumber = 0 },
                        new J1587Request() { usPID = 44, usInterval = 20, ucNumber = 0 },
                        new J1587Request() { usPID = 209, usInterval = 20, ucNumber = 0 },
                        new J1587Request() { usPID = 345, usInterval = 20, ucNumber = 0 }
                    };
                    EnqueueCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Replaces the J1939 requests on the given channel with the standard parameter set
        /// </summary>
        /// <param name="bEnable"></param>
        public void RequestJ1939Parameters(byte channel, bool bEnable)
        {
            // Replaces the VIN-only list on one channel in three queued steps: delete the list at
            // that channel index, add a builtin request at priority 4 and interval 10, then add
            // four explicit PGNs at interval 30. PGN 65260 stays in the set, so VIN messages keep
            // arriving.
            if (bEnable)
            {
                {
                    // Remove the existing requests
                    DelJ1939Requests.DelJ1939RequestsCommand cmd = new DelJ1939Requests.DelJ1939RequestsCommand();
                    cmd.FirstIndex = channel;
                    cmd.SecondIndex = 0;
                    EnqueueCommand(cmd);
                }

                {
                    // Unlike RequestChannelJ1939Data, which queues priorities 0 to 3, this adds
                    // only priority 4, at the faster interval of 10.
                    AddBuiltinJ1939RequestsCommand cmd = new AddBuiltinJ1939RequestsCommand();
                    cmd.ListIndex = channel;
                    cmd.Slot = 0;
                    cmd.Priority = 4;
                    cmd.Request = new J1939Request() { usInterval = 10, ucNumber = 0, eDestType = J1939Request.DestType.BOTH };
                    EnqueueCommand(cmd);
                }

                {
                    AddJ1939Requests.AddJ1939RequestsCommand cmd = new AddJ1939Requests.AddJ1939RequestsCommand();
                    cmd.Flags = 0;
                    cmd.Option = channel;
                    cmd.Requests = new List<J1939Request>()
                    {
                        new J1939Request() { ulPGN = 64965u, usInterval = 30, ucNumber = 0, eDestType = J1939Request.DestType.BOTH },
                        new J1939Request() { ulPGN = 65242u, usInterval = 30, ucNumber = 0, eDestType = J1939Request.DestType.BOTH },
                        new J1939Request() { ulPGN = 65259u, usInterval = 30, ucNumber = 0, eDestType = J1939Request.DestType.BOTH },
                        new J1939Request() { ulPGN = 65260u, usInterval = 30, ucNumber = 0, eDestType = J1939Request.DestType.BOTH }
                    };
                    EnqueueCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Sends the next queued command, or processes the next message from the device
        /// </summary>
        public void PumpCommands()
        {
            // The session is created by Connect, so PumpCommands must only be called after Connect
            // has run. A failed session is reported by throwing BleConnectionException, which ends
            // the pump loop in the caller.
            if (m_VehicleDataApiUnencryptedClient.IsFailed())
            {
                Log.Logger.Error("loggedOut");
                throw new BleConnectionException("Client logged out");
            }

            //-----------------
            // Process an enqueued command being sent to the device
            //-----------------
            if (m_MiniVDACommandQueue.TryDequeue(out CommandBase iVehicleDataApiCommand))
            {
                // Copy byte array
                byte[] bytes = iVehicleDataApiCommand.GetPayload().ToArray();
                // Encrypt the data from an inner structure and turn into a raw buffer
                byte[] sendData = m_VehicleDataApiUnencryptedClient.EncryptMessage(bytes);

                // An empty encrypted result is treated as fatal and throws instead of dropping the
                // command.
                if (sendData.Length > 0)
                {
                    // Send it along
                    WriteData(sendData);
                    Log.Logger.Information($"Command Sent, Type {bytes[0]}");

                    // Wait for the response and deal with it
                    byte[] data = m_VehicleDataApiUnencryptedClient.ProcessMessage(ReadData());

                    // The single read after a send is logged by its first three bytes or its
                    // length. It is not passed to the dispatch below, and no unsolicited message
                    // is handled on this call.
                    if (data.Length >= 3)
                    {
                        Log.Logger.Information($"Response Queued: {data[0]}, {data[1]}, {data[2]}");
                    }
                    else
                    {
                        Log.Logger.Information($"Response Queued: Len {data.Length}");
                    }
                    // Returning here means each call does either one send and read or one receive
                    // and dispatch, never both.
                    return;
                }

                else
                {
                    Log.Logger.Error("Command returned no data");
                    throw new Exception("Command error");
                }
            }

            // Do a wait for any response/notifications...
            byte[] cData = m_VehicleDataApiUnencryptedClient.ProcessMessage(ReadData());

            // J1587 data
            if (cData.Length >= 8 && cData[0] == 2 /* QueryResponse */)
            {
                // Frames that carry bus data share the layout type, channel, one more byte, then
                // payload. The first three bytes are stripped before decoding, so a 10-byte frame
                // yields a 7-byte J1587 buffer.
                Log.Logger.Information("Response -> " + BitConverter.ToString(cData).Replace('-', ' '));
                byte[] m_cTempBuffer = new byte[cData.Length - 3];
                Array.Copy(cData, 3, m_cTempBuffer, 0, cData.Length - 3);
                ProcessJ1587Message(m_cTempBuffer);
            }

            // J1587 live data
            else if (cData.Length >= 8 && cData[0] == 5 /* JSONQueryResponse */)
            {
                Log.Logger.Information("Response(JSON) -> " + BitConverter.ToString(cData).Replace('-', ' '));
                // A type 5 frame is stripped the same way, and its payload goes to the live-data
                // decoder, which expects the timestamp and MID header.
                byte[] m_cTempBuffer = new byte[cData.Length - 3];
                Array.Copy(cData, 3, m_cTempBuffer, 0, cData.Length - 3);
                ProcessJ1587LiveData(m_cTempBuffer);
            }

            // J1939 
            else if (cData.Length >= 13 && cData[0] == 3 /* PGN */)
            {
                Log.Logger.Information("Response -> " + BitConverter.ToString(cData).Replace('-', ' '));
                // Requires 13 bytes, so the stripped J1939 buffer is at least 10 bytes long.
                byte[] m_cTempBuffer = new byte[cData.Length - 3];
                Array.Copy(cData, 3, m_cTempBuffer, 0, cData.Length - 3);
                // The device numbers channels from 1 to 3, while the decoders use indexes 0 to 2.
                // Example: cData[1] == 2 sends the payload as CAN index 1. Any other channel byte
                // drops the frame.
                if (cData[1] == 1)
                {
                    ProcessJ1939Message(0, m_cTempBuffer);
                }
                else if (cData[1] == 2)
                {
                    ProcessJ1939Message(1, m_cTempBuffer);
                }
                else if (cData[1] == 3)
                {
                    ProcessJ1939Message(2, m_cTempBuffer);
                }
            }


            // ISO14229 Mode results
            else if (cData.Length >= 5 && cData[0] == 4 /* ISO14229Mode */)
            {
                // Bytes 1 to 3 form a big-endian result and byte 4 is the mode. This frame type is
                // only logged and not decoded further.
                uint uiResult = Utilities.UnPackThreeByteIntegerMSB(cData, 1);
                byte ucMode = cData[4];

                Log.Logger.Information($"Response(ModeRaw{uiResult}:{ucMode}");
                // Logs 10-byte groups starting at byte 5 while i + 10 < length. Example: a 26-byte
                // frame logs the groups at 5 and 15, then stops at 25.
                for (int i = 5; i + 10 < cData.Length; i += 10)
                {
                    Log.Logger.Information($"Response -> {cData[i], 3}{cData[i + 1], 3}{cData[i + 2], 3}{cData[i + 3], 3}{cData[i + 4], 3} {cData[i + 5], 3}{cData[i + 6], 3}{cData[i + 7], 3}{cData[i + 8], 3}{cData[i + 9], 3}");
                }
            }

            else if (cData.Length >= 7 && cData[0] == 6 /* Channel Status */)
            {
                // Copies bytes 1 to 6. Byte 0 of the copy is the device channel number (1 to 4),
                // byte 1 is the connected flag, and bytes 2 to 5 are a big-endian data rate used
                // only when connected.
                byte[] m_cTempBuffer = new byte[6];
                Array.Copy(cData, 1, m_cTempBuffer, 0, 6);
                ChannelStatusInfo cs = null;
                // A flag of 0 stores a disconnected status with rate 0; a flag of 1 stores a
                // connected status with the unpacked rate.
                if (m_cTempBuffer[1] == 0)
                {
                    cs = new ChannelStatusInfo(false, 0);
                    Log.Logger.Information($"Channel Status: Con({m_cTempBuffer[0]})");
                }
                else if (m_cTempBuffer[1] == 1)
                {
                    cs = new ChannelStatusInfo(true, Utilities.UnPackFourByteIntegerMSB(m_cTempBuffer, 2));
                    Log.Logger.Information($"Channel Status: Data({m_cTempBuffer[0]}) {cs.DataRate}");
                }
                // Device channel numbers 1 to 4 map to CAN1, CAN2, CAN3 and J1708. Any other
                // number leaves all stored statuses unchanged.
                switch (m_cTempBuffer[0])
                {
                    case 1: // CAN1
                        {
                            m_Status_CAN1 = cs;
                            ChannelStatusEventCAN1?.Invoke(this, new ChannelStatusEventArgs("CAN1", cs));
                            // A deferred enable from EnableChannel is carried out here on the
                            // first connected report and its flag is cleared, so the enable is
                            // sent once.
                            if (m_bStartBusOnConnect && cs.Connected)
                            {
                                EnableCanChannelInternal(global::FenleBex.Core.MiniVDA.Channel.CAN1, true);
                                m_bStartBusOnConnect = false;
                            }
                        }
                        break;
                    case 2: // CAN2
                        {
                            m_Status_CAN2 = cs;
                            ChannelStatusEventCAN2?.Invoke(this, new ChannelStatusEventArgs("CAN2", cs));
                            if (m_bStartBus2OnConnect && cs.Connected)
                            {
                                EnableCanChannelInternal(global::FenleBex.Core.MiniVDA.Channel.CAN2, true);
                                m_bStartBus2OnConnect = false;
                            }
                        }
                        break;
                    case 3: // CAN3
                        {
                            m_Status_CAN3 = cs;
                            ChannelStatusEventCAN3?.Invoke(this, new ChannelStatusEventArgs("CAN3", cs));
                            if (m_bStartBus3OnConnect && cs.Connected)
                            {
                                EnableCanChannelInternal(global::FenleBex.Core.MiniVDA.Channel.CAN3, true);
                                m_bStartBus3OnConnect = false;
                            }
                        }
                        break;
                    case 4: // J1708
                        {
                            m_Status_J1708 = cs;
                            ChannelStatusEventJ1708?.Invoke(this, new ChannelStatusEventArgs("J1708", cs));
                            if (m_bStartJ1708OnConnect && cs.Connected)
                            {
                                EnableCanChannelInternal(global::FenleBex.Core.MiniVDA.Channel.J1708, true);
                                m_bStartJ1708OnConnect = false;
                            }
                        }
                        break;
                }
            }

            else if (cData.Length >= 1 && cData[0] == 7 /* Hard Braking*/)
            {
                Log.Logger.Information($"Hard braking event detected");
                // Atomic because GetNewHardBrakingEvents may read and zero the counter from
                // another thread.
                Interlocked.Increment(ref m_NewHardBrakingEvents);
            }

            // OBD mode data
            else if (cData.Length >= 3 && cData[0] == 8 /* Parameters Response */)
            {
                Log.Logger.Information("Response -> " + BitConverter.ToString(cData).Replace('-', ' '));
                // Same channel mapping as the J1939 frames: channel byte 1 to 3 becomes index 0 to
                // 2, and the index is passed to ProcessObdMode as the source argument.
                byte[] m_cTempBuffer = new byte[cData.Length - 3];
                Array.Copy(cData, 3, m_cTempBuffer, 0, cData.Length - 3);
                if (cData[1] == 1)
                {
                    ProcessObdMode(0, m_cTempBuffer);
                }
                else if (cData[1] == 2)
                {
                    ProcessObdMode(1, m_cTempBuffer);
                }
                else if (cData[1] == 3)
                {
                    ProcessObdMode(2, m_cTempBuffer);
                }
            }

            // UDS responses
            else if (cData.Length >= 3 && cData[0] == 9 /* Faults Response */)
            {
                Log.Logger.Information("Faults Response -> " + BitConverter.ToString(cData).Replace('-', ' '));
                // UDS payloads are stripped of the three header bytes. ProcessUdsMessage then
                // needs at least 10 payload bytes, so shorter type 9 frames are dropped there.
                byte[] cData9in = new byte[cData.Length - 3];
                Array.Copy(cData, 3, cData9in, 0, cData.Length - 3);
                if (cData[1] == 1)
                {
                    ProcessUdsMessage(0, cData9in);
                }
                else if (cData[1] == 2)
                {
                    ProcessUdsMessage(1, cData9in);
                }
                else if (cData[1] == 3)
                {
                    ProcessUdsMessage(2, cData9in);
                }
            }

            // ISO 15765 faults
            else if (cData.Length >= 3 && cData[0] == 10 /* Faults Response */)
            {
                Log.Logger.Information("Faults Response -> " + BitConverter.ToString(cData).Replace('-', ' '));
                // ISO 15765 payloads go to the WWH decoder unchanged apart from the stripped
                // header, with channel byte 1 to 3 mapped to index 0 to 2.
                byte[] m_cTempBuffer = new byte[cData.Length - 3];
                Array.Copy(cData, 3, m_cTempBuffer, 0, cData.Length - 3);
                if (cData[1] == 1)
                {
                    ProcessISO15765DTCs(0, m_cTempBuffer);
                }
                else if (cData[1] == 2)
                {
                    ProcessISO15765DTCs(1, m_cTempBuffer);
                }
                else if (cData[1] == 3)
                {
                    ProcessISO15765DTCs(2, m_cTempBuffer);
                }
            }

            // Scan progress
            else if (cData.Length >= 14 && cData[0] == 11 /* Scan Status */)
            {
                Log.Logger.Information("Response -> " + BitConverter.ToString(cData).Replace('-', ' '));
                // Layout: byte 1 is the completion flag, bytes 2 to 5 the found count, bytes 6 to
                // 9 the J1939 attempts and bytes 10 to 13 the J1587 attempts, all big-endian. This
                // is why 14 bytes are required.
                bool bComplete = cData[1] != 0;
                uint found = Utilities.UnPackFourByteIntegerMSB(cData, 2);
                uint attemptedJ1939 = Utilities.UnPackFourByteIntegerMSB(cData, 6);
                uint attemptedJ1587 = Utilities.UnPackFourByteIntegerMSB(cData, 10);
                ScanStatusEvent?.Invoke(this, new ScanStatusEventArgs(bComplete, found, attemptedJ1939, attemptedJ1587));
            }

            // Idle message
            else if (cData.Length >= 1 && cData[0] == 0 /* Idle Message */)
            {
                // Idle frames are counted, and the thread then pauses 50 ms before the caller can
                // pump again.
                m_cIdleMessages++;
                Thread.Sleep(50); // Wait the normal 50 ms
            }

            // All messages received
            else if (cData.Length == 0)
            {
                // An empty read is only logged; the next PumpCommands call tries again.
                Log.Logger.Information("Received empty queue");
            }
            else
            {
                // Any frame type or length not matched above is logged as decimal bytes and
                // otherwise ignored.
                var strOut = string.Join("-", cData.Select(b => b.ToString()));
                Log.Logger.Information($"DEFAULT {cData.Length}: {strOut}");
            }
        }
    }
}
