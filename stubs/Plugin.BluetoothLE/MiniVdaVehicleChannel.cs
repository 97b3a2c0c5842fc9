// Stand-in for the MiniVDA adapter's vehicle-data characteristic (the device can't be had here):
// the Sodium handshake with the bound client key, then every frame XChaCha20-Poly1305 encrypted;
// a reply [1, command, result] to each vehicle-data command, and otherwise one pushed frame per
// read (channel status, scan status, hard braking, the vehicle file's frames in the app's receive
// layout) or the idle frame [0].
using System;
using System.Collections.Generic;
using System.Linq;
using Sodium;

namespace Plugin.BluetoothLE.MiniVda
{
    internal class MiniVdaVehicleChannel
    {
        // Command ids (VehicleDataApiV1.CommandId)
        private const byte ConfigureStreaming = 0, AddJ1587Requests = 1, AddJ1939Requests = 2, DelJ1587Requests = 3,
            DelJ1939Requests = 4, ClearJ1587 = 5, ClearJ1939 = 6, SendJ1939Command = 7, GetChannelStatus = 8,
            SetChannelProtocol = 9, SetConfigParameter = 10, AddBuiltinJ1587Requests = 11, AddBuiltinJ1939Requests = 12,
            ClearJ1979 = 13, ClearIso14229 = 14, ClearIso27145 = 15, EnableDetectedProtocols = 16,
            EnableProtocolVariant = 17, StartBidirectional = 18, StopBidirectional = 19;

        // Protocol codes (VehicleDataApiV1.ProtocolCode)
        private const byte ProtoCan = 1, ProtoJ1939 = 2, ProtoJ1587 = 3, ProtoJ1708 = 4, ProtoJ1979 = 5, ProtoIso14229 = 6, ProtoIso27145 = 7;

        // Result codes (VehicleDataApiV1.ResponseCode)
        private const byte NoErrors = 0, ErrInvalidProtocol = 136, ErrInvalidCommand = 144;

        private const byte AbortNotAuthorized = 0, AbortOther = 0xFF;

        private static readonly TimeSpan ScanDuration = TimeSpan.FromSeconds(8);
        private static readonly TimeSpan ScanFrameInterval = TimeSpan.FromMilliseconds(500);
        private const double UnrequestedRepeatSeconds = 5;

        private readonly List<VehicleLine> vehicle;
        private readonly DateTime connectedAt = DateTime.Now;

        // Handshake and transport
        private KeyPair ephemeral;
        private byte[] clientEphemeral;
        private byte[] txKey, rxKey, txNonce, rxNonce;
        private bool awaitingAuthentication;
        private bool established;
        private bool closed;
        private readonly Queue<byte[]> rawFrames = new Queue<byte[]>();
        private readonly Queue<byte[]> replies = new Queue<byte[]>();
        private readonly Queue<byte[]> pushes = new Queue<byte[]>();

        // What the app asked for on this connection
        private bool streaming;
        private readonly HashSet<(byte channel, byte protocol)> enabled = new HashSet<(byte, byte)>();
        private readonly List<(uint pgn, ushort interval)>[] j1939Requests = { new List<(uint, ushort)>(), new List<(uint, ushort)>(), new List<(uint, ushort)>() };
        private readonly Dictionary<int, ushort>[] j1939Builtin = { new Dictionary<int, ushort>(), new Dictionary<int, ushort>(), new Dictionary<int, ushort>() };
        private readonly List<(ushort pid, ushort interval)> j1587Requests = new List<(ushort, ushort)>();
        private readonly Dictionary<int, ushort> j1587Builtin = new Dictionary<int, ushort>();
        private DateTime scanStart = DateTime.MinValue;
        private DateTime nextScanFrame;
        private bool scanReportedComplete = true;

        public MiniVdaVehicleChannel(List<VehicleLine> vehicle)
        {
            this.vehicle = vehicle;
        }

        public byte[] Read()
        {
            if (rawFrames.Count > 0)
            {
                return rawFrames.Dequeue();
            }
            if (!established || closed)
            {
                // Nothing was asked: outside a session the adapter only aborts.
                return new byte[] { 0xFF, AbortOther };
            }
            byte[] payload = replies.Count > 0 ? replies.Dequeue() : (NextPush() ?? new byte[] { 0 });
            byte[] frame = new byte[] { 2 }.Concat(SecretAeadXChaCha20Poly1305.Encrypt(payload, txNonce, txKey, null)).ToArray();
            txNonce = Utilities.Increment(txNonce);
            return frame;
        }

        public void Write(byte[] frame)
        {
            if (frame.Length == 0 || closed)
            {
                return;
            }
            try
            {
                switch (frame[0])
                {
                    case 0:
                        ClientSessionKey(frame);
                        break;
                    case 1:
                        ClientAuthenticate(frame);
                        break;
                    case 2:
                        if (!established)
                        {
                            Abort(AbortNotAuthorized);
                            return;
                        }
                        byte[] command = SecretAeadXChaCha20Poly1305.Decrypt(frame.Skip(1).ToArray(), rxNonce, rxKey, null);
                        rxNonce = Utilities.Increment(rxNonce);
                        replies.Enqueue(new byte[] { 1, command.Length > 0 ? command[0] : (byte)0xFF, Command(command) });
                        break;
                    default:
                        Abort(AbortOther);
                        break;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("[MiniVDA] secure transport closed: " + e.Message);
                Abort(AbortOther);
            }
        }

        private void Abort(byte reason)
        {
            closed = true;
            established = false;
            rawFrames.Enqueue(new byte[] { 0xFF, reason });
        }

        /// <summary>[0, client ephemeral X25519 key] -> [0, adapter ephemeral key]; both sides then hash shared ‖ client ‖ adapter with BLAKE2b-512.</summary>
        private void ClientSessionKey(byte[] frame)
        {
            if (frame.Length != 33)
            {
                Abort(AbortOther);
                return;
            }
            clientEphemeral = frame.Skip(1).ToArray();
            ephemeral = PublicKeyBox.GenerateKeyPair();
            byte[] hash = GenericHash.Hash(ScalarMult.Mult(ephemeral.PrivateKey, clientEphemeral).Concat(clientEphemeral).Concat(ephemeral.PublicKey).ToArray(), null, 64);
            // The client decrypts with the first half and encrypts with the second.
            txKey = hash.Take(32).ToArray();
            rxKey = hash.Skip(32).ToArray();
            txNonce = new byte[24];
            rxNonce = new byte[24];
            established = false;
            awaitingAuthentication = true;
            rawFrames.Enqueue(new byte[] { 0 }.Concat(ephemeral.PublicKey).ToArray());
        }

        /// <summary>
        /// [1, AEAD(client static Ed25519 key ‖ signed adapter ephemeral key)] -> [1, AEAD(adapter
        /// static key ‖ signed client ephemeral key)], only for the key bound by single-user setup.
        /// </summary>
        private void ClientAuthenticate(byte[] frame)
        {
            if (!awaitingAuthentication)
            {
                Abort(AbortOther);
                return;
            }
            awaitingAuthentication = false;
            byte[] greeting = SecretAeadXChaCha20Poly1305.Decrypt(frame.Skip(1).ToArray(), rxNonce, rxKey, null);
            rxNonce = Utilities.Increment(rxNonce);
            byte[] clientStatic = greeting.Take(32).ToArray();
            byte[] signed = greeting.Skip(32).ToArray();
            byte[] opened;
            try
            {
                opened = PublicKeyAuth.Verify(signed, clientStatic);
            }
            catch (Exception)
            {
                opened = new byte[0];
            }
            byte[] bound = MiniVdaState.BoundKey;
            if (!opened.SequenceEqual(ephemeral.PublicKey) || bound == null || !bound.SequenceEqual(clientStatic))
            {
                MiniVdaLog.Add("handshake refused: the client key is not the one bound by single-user setup");
                Abort(AbortNotAuthorized);
                return;
            }
            KeyPair own = MiniVdaState.DeviceKeys;
            byte[] reply = own.PublicKey.Concat(PublicKeyAuth.Sign(clientEphemeral, own.PrivateKey)).ToArray();
            rawFrames.Enqueue(new byte[] { 1 }.Concat(SecretAeadXChaCha20Poly1305.Encrypt(reply, txNonce, txKey, null)).ToArray());
            txNonce = Utilities.Increment(txNonce);
            established = true;
        }

        /// <summary>Carries out one vehicle-data command and gives its result code.</summary>
        private byte Command(byte[] c)
        {
            if (c.Length == 0)
            {
                return ErrInvalidCommand;
            }
            switch (c[0])
            {
                case ConfigureStreaming:
                    if (c.Length != 2) return ErrInvalidCommand;
                    streaming = c[1] != 0;
                    return NoErrors;

                case AddJ1587Requests:
                    if (c.Length < 3 || c.Length != 3 + 5 * c[2]) return ErrInvalidCommand;
                    for (int i = 3; i < c.Length; i += 5)
                    {
                        j1587Requests.Add(((ushort)(c[i] << 8 | c[i + 1]), (ushort)(c[i + 2] << 8 | c[i + 3])));
                    }
                    return NoErrors;

                case AddJ1939Requests:
                    if (c.Length < 4 || c[1] > 2 || c.Length != 4 + 7 * c[3]) return ErrInvalidCommand;
                    for (int i = 4; i < c.Length; i += 7)
                    {
                        j1939Requests[c[1]].Add(((uint)(c[i] << 16 | c[i + 1] << 8 | c[i + 2]), (ushort)(c[i + 3] << 8 | c[i + 4])));
                    }
                    return NoErrors;

                case DelJ1587Requests:
                    if (c.Length != 2) return ErrInvalidCommand;
                    RemoveFrom(j1587Requests, c[1]);
                    if (c[1] == 0) j1587Builtin.Clear();
                    return NoErrors;

                case DelJ1939Requests:
                    if (c.Length != 3 || c[1] > 2) return ErrInvalidCommand;
                    RemoveFrom(j1939Requests[c[1]], c[2]);
                    if (c[2] == 0) j1939Builtin[c[1]].Clear();
                    return NoErrors;

                case AddBuiltinJ1587Requests:
                    if (c.Length != 6) return ErrInvalidCommand;
                    j1587Builtin[c[1] << 8 | c[2]] = (ushort)(c[3] << 8 | c[4]);
                    return NoErrors;

                case AddBuiltinJ1939Requests:
                    if (c.Length != 8 || c[1] > 2) return ErrInvalidCommand;
                    j1939Builtin[c[1]][c[2] << 8 | c[3]] = (ushort)(c[4] << 8 | c[5]);
                    return NoErrors;

                case ClearJ1587:
                    return Clear(LineKind.J1587, "J1587");
                case ClearJ1939:
                    return Clear(LineKind.J1939, "J1939");
                case ClearJ1979:
                    return Clear(LineKind.J1979, "J1979 (OBD-II)");
                case ClearIso14229:
                    return Clear(LineKind.Uds, "ISO 14229 (UDS)");
                case ClearIso27145:
                    return Clear(LineKind.Wwh, "ISO 27145 (WWH-OBD)");

                case SendJ1939Command:
                    if (c.Length != 4) return ErrInvalidCommand;
                    MiniVdaLog.Add($"J1939 command sent: PGN {c[1] << 16 | c[2] << 8 | c[3]}");
                    return NoErrors;

                case GetChannelStatus:
                    if (c.Length != 2 || c[1] < 1 || c[1] > 4) return ErrInvalidCommand;
                    pushes.Enqueue(ChannelStatus(c[1]));
                    return NoErrors;

                case SetChannelProtocol:
                    if (c.Length != 4 || c[1] < 1 || c[1] > 4) return ErrInvalidCommand;
                    bool j1708 = c[1] == 4;
                    bool fits = j1708 ? (c[2] == ProtoJ1587 || c[2] == ProtoJ1708) : (c[2] == ProtoCan || c[2] == ProtoJ1939 || (c[2] >= ProtoJ1979 && c[2] <= ProtoIso27145));
                    if (!fits) return ErrInvalidProtocol;
                    bool hadAny = enabled.Any(e => e.channel == c[1]);
                    if (c[3] != 0) enabled.Add((c[1], c[2])); else enabled.Remove((c[1], c[2]));
                    if (!hadAny && c[3] != 0)
                    {
                        pushes.Enqueue(ChannelStatus(c[1]));
                    }
                    return NoErrors;

                case SetConfigParameter:
                    if (c.Length != 6 || c[1] < 1 || c[1] > 4) return ErrInvalidCommand;
                    // Only the hard-braking threshold (3) changes what this stand-in does.
                    if (c[1] == 3)
                    {
                        MiniVdaState.HardBrakingThreshold = MiniVdaInfoChannel.BigEndian(c, 2);
                    }
                    return NoErrors;

                case EnableDetectedProtocols:
                    if (c.Length != 1) return ErrInvalidCommand;
                    foreach (VehicleLine line in vehicle)
                    {
                        foreach (byte protocol in ProtocolsOf(line))
                        {
                            enabled.Add((line.Channel, protocol));
                        }
                    }
                    scanStart = DateTime.Now;
                    nextScanFrame = scanStart;
                    scanReportedComplete = false;
                    return NoErrors;

                case EnableProtocolVariant:
                    return c.Length == 2 ? NoErrors : ErrInvalidCommand;

                case StartBidirectional:
                    if (c.Length != 3) return ErrInvalidCommand;
                    MiniVdaLog.Add($"bidirectional command started: {c[1] << 8 | c[2]}");
                    return NoErrors;

                case StopBidirectional:
                    if (c.Length != 1) return ErrInvalidCommand;
                    MiniVdaLog.Add("bidirectional command stopped");
                    return NoErrors;

                default:
                    return ErrInvalidCommand;
            }
        }

        private static void RemoveFrom<T>(List<T> list, int index)
        {
            if (index < list.Count)
            {
                list.RemoveRange(index, list.Count - index);
            }
        }

        private byte Clear(LineKind kind, string name)
        {
            int dropped = 0;
            foreach (VehicleLine line in vehicle.Where(l => l.Kind == kind && l.IsFault && !l.Dropped))
            {
                line.Dropped = true;
                dropped++;
            }
            MiniVdaLog.Add($"{name} DTCs cleared ({dropped} fault frames dropped)");
            return NoErrors;
        }

        private static IEnumerable<byte> ProtocolsOf(VehicleLine line)
        {
            switch (line.Kind)
            {
                case LineKind.J1939: return new[] { ProtoCan, ProtoJ1939 };
                case LineKind.J1587: return new[] { ProtoJ1708, ProtoJ1587 };
                case LineKind.J1979: return new[] { ProtoCan, ProtoJ1979 };
                case LineKind.Uds: return new[] { ProtoCan, ProtoIso14229 };
                case LineKind.Wwh: return new[] { ProtoCan, ProtoIso27145 };
                default: return new byte[0];
            }
        }

        /// <summary>[6, channel, connected 0/1, data rate u32 in kbit/s]; a channel is connected when the vehicle file has traffic on it.</summary>
        private byte[] ChannelStatus(byte channel)
        {
            bool connected = vehicle.Any(l => l.Channel == channel && ProtocolsOf(l).Any());
            uint rate = connected ? (channel == 4 ? 10u : 250u) : 0u;
            return new byte[] { 6, channel, (byte)(connected ? 1 : 0), (byte)(rate >> 24), (byte)(rate >> 16), (byte)(rate >> 8), (byte)rate };
        }

        private byte[] NextPush()
        {
            DateTime now = DateTime.Now;
            if (pushes.Count > 0)
            {
                return pushes.Dequeue();
            }
            if (!scanReportedComplete && now >= nextScanFrame)
            {
                nextScanFrame = now + ScanFrameInterval;
                return ScanStatus(now);
            }
            if (!streaming)
            {
                return null;
            }
            foreach (VehicleLine line in vehicle)
            {
                if (line.Kind == LineKind.Brake)
                {
                    if (!line.Reported && line.Deceleration >= MiniVdaState.HardBrakingThreshold)
                    {
                        line.Reported = true;
                        return new byte[] { 7 };
                    }
                    continue;
                }
                double? period = Period(line);
                if (period == null)
                {
                    line.WasEligible = false;
                    continue;
                }
                if (!line.WasEligible)
                {
                    line.WasEligible = true;
                    line.NextDue = now;
                }
                if (now >= line.NextDue)
                {
                    line.NextDue = now.AddSeconds(period.Value);
                    return Frame(line, now);
                }
            }
            return null;
        }

        /// <summary>Seconds between repeats of a line the app asked for, or null while it has not asked.</summary>
        private double? Period(VehicleLine line)
        {
            if (line.Dropped)
            {
                return null;
            }
            ushort? interval = null;
            switch (line.Kind)
            {
                case LineKind.J1939:
                    if (!enabled.Contains((line.Channel, ProtoJ1939))) return null;
                    interval = Smallest(j1939Requests[line.Channel - 1].Where(r => r.pgn == line.Pgn).Select(r => r.interval)
                        .Concat(j1939Builtin[line.Channel - 1].Values));
                    break;
                case LineKind.J1587:
                    if (!enabled.Contains((4, ProtoJ1587))) return null;
                    interval = Smallest(j1587Requests.Where(r => r.pid == line.J1587Pid).Select(r => r.interval)
                        .Concat(j1587Builtin.Values));
                    break;
                case LineKind.J1979:
                    return enabled.Contains((line.Channel, ProtoJ1979)) ? UnrequestedRepeatSeconds : (double?)null;
                case LineKind.Uds:
                    return enabled.Contains((line.Channel, ProtoIso14229)) ? UnrequestedRepeatSeconds : (double?)null;
                case LineKind.Wwh:
                    return enabled.Contains((line.Channel, ProtoIso27145)) ? UnrequestedRepeatSeconds : (double?)null;
                default:
                    return null;
            }
            return interval == null ? (double?)null : Math.Max(1, (int)interval);
        }

        /// <summary>The fastest of the app's requests that cover a line, or null when none does.</summary>
        private static ushort? Smallest(IEnumerable<ushort> values)
        {
            return values.Any() ? values.Min() : (ushort?)null;
        }

        /// <summary>
        /// [kind, channel, 0] then the RP1210-style receive record: a 4-byte big-endian timestamp
        /// (ms since connect), then for J1939 PGN (3 bytes, low first), priority, source,
        /// destination, data; for J1587 MID, data; for ISO 15765 (J1979, UDS, WWH) rx status 0,
        /// CAN id type (0 11-bit, 1 29-bit), CAN id (4 bytes, high first), extended address 0, data.
        /// </summary>
        private byte[] Frame(VehicleLine line, DateTime now)
        {
            uint ms = (uint)(now - connectedAt).TotalMilliseconds;
            List<byte> f = new List<byte> { 0, line.Channel, 0, (byte)(ms >> 24), (byte)(ms >> 16), (byte)(ms >> 8), (byte)ms };
            switch (line.Kind)
            {
                case LineKind.J1939:
                    f[0] = 3;
                    f.AddRange(new byte[] { (byte)line.Pgn, (byte)(line.Pgn >> 8), (byte)(line.Pgn >> 16), 6, line.Address, 0xFF });
                    break;
                case LineKind.J1587:
                    f[0] = 2;
                    f.Add(line.Address);
                    break;
                default:
                    uint id = line.Kind == LineKind.J1979 ? line.CanId : (0x18DAF100u | line.Address);
                    f[0] = line.Kind == LineKind.J1979 ? (byte)8 : line.Kind == LineKind.Uds ? (byte)9 : (byte)10;
                    f.AddRange(new byte[] { 0, (byte)(id > 0x7FF ? 1 : 0), (byte)(id >> 24), (byte)(id >> 16), (byte)(id >> 8), (byte)id, 0 });
                    break;
            }
            f.AddRange(line.Data);
            return f.ToArray();
        }

        /// <summary>
        /// [11, complete, found u32, J1939 addresses tried u32, J1587 MIDs tried u32]: the adapter
        /// walks addresses 0-253 and MIDs 128-255 over a few seconds, finding the sources the
        /// vehicle file has.
        /// </summary>
        private byte[] ScanStatus(DateTime now)
        {
            double done = Math.Min(1.0, (now - scanStart).TotalMilliseconds / ScanDuration.TotalMilliseconds);
            uint triedJ1939 = (uint)Math.Round(254 * done);
            uint triedJ1587 = (uint)Math.Round(128 * done);
            uint found = (uint)vehicle.Where(l => l.Kind == LineKind.J1939 || l.Kind == LineKind.Uds || l.Kind == LineKind.Wwh)
                             .Select(l => l.Address).Distinct().Count(a => a < triedJ1939)
                       + (uint)vehicle.Where(l => l.Kind == LineKind.J1587)
                             .Select(l => l.Address).Distinct().Count(m => m >= 128 && m - 128 < triedJ1587);
            bool complete = done >= 1.0;
            scanReportedComplete = complete;
            return new[] { found, triedJ1939, triedJ1587 }
                .SelectMany(v => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v })
                .Prepend((byte)(complete ? 1 : 0)).Prepend((byte)11).ToArray();
        }
    }
}
