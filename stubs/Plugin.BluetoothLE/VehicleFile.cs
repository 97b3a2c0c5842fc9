// Stand-in for the truck's data buses behind the MiniVDA adapter (no vehicle can be had here): reads
// the vehicle text file named by MINIVDA_VEHICLE (default: vehicle-sample.txt beside this assembly),
// one frame a line, in the format documented at the top of vehicle-sample.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Plugin.BluetoothLE.MiniVda
{
    internal enum LineKind
    {
        J1939,
        J1587,
        J1979,
        Uds,
        Wwh,
        Gps,
        Brake
    }

    internal class VehicleLine
    {
        public LineKind Kind;
        /// <summary>Wire channel code: 1-3 CAN1-CAN3, 4 J1708.</summary>
        public byte Channel;
        public uint Pgn;
        /// <summary>J1939, UDS and WWH source address, or the J1587 MID.</summary>
        public byte Address;
        public uint CanId;
        public byte[] Data = new byte[0];
        public string[] Gps;
        public double Deceleration;

        /// <summary>Set by a clear of this line's protocol; stays until the file is read again.</summary>
        public bool Dropped;
        public bool WasEligible;
        public DateTime NextDue;
        public bool Reported;

        private static readonly uint[] J1939DtcPgns = { 65226, 65227, 65231, 65236, 64949, 64896 };

        /// <summary>The J1587 PID a line answers: its first PID, 256 and up for page-2 PIDs.</summary>
        public int J1587Pid => Data.Length == 0 ? -1 : (Data[0] == 255 && Data.Length > 1) ? 256 + Data[1] : Data[0];

        /// <summary>Whether a clear of the line's protocol drops it (a fault report rather than a value).</summary>
        public bool IsFault
        {
            get
            {
                switch (Kind)
                {
                    case LineKind.J1939:
                        return J1939DtcPgns.Contains(Pgn);
                    case LineKind.J1587:
                        return J1587Pid == 194;
                    case LineKind.J1979:
                        return Data.Length > 0 && (Data[0] == 0x43 || Data[0] == 0x47 || Data[0] == 0x4A);
                    case LineKind.Uds:
                    case LineKind.Wwh:
                        return Data.Length > 0 && Data[0] == 0x59;
                    default:
                        return false;
                }
            }
        }
    }

    internal static class VehicleFile
    {
        public static string PathName
        {
            get
            {
                string configured = Environment.GetEnvironmentVariable("MINIVDA_VEHICLE");
                if (!string.IsNullOrEmpty(configured))
                {
                    return configured;
                }
                return Path.Combine(Path.GetDirectoryName(typeof(VehicleFile).Assembly.Location) ?? "", "vehicle-sample.txt");
            }
        }

        /// <summary>Reads every frame line; a missing file is a vehicle with no traffic, a bad line is skipped with a warning.</summary>
        public static List<VehicleLine> Read()
        {
            List<VehicleLine> lines = new List<VehicleLine>();
            string file = PathName;
            if (!File.Exists(file))
            {
                Console.Error.WriteLine("[MiniVDA] vehicle file " + file + " not found: no vehicle traffic");
                return lines;
            }
            int number = 0;
            foreach (string text in File.ReadAllLines(file))
            {
                number++;
                try
                {
                    List<string> tokens = Tokenize(text);
                    if (tokens.Count > 0)
                    {
                        lines.Add(Parse(tokens));
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine($"[MiniVDA] {file}:{number}: line skipped: {e.Message}");
                }
            }
            return lines;
        }

        private static VehicleLine Parse(List<string> t)
        {
            VehicleLine line = new VehicleLine();
            switch (t[0].ToUpperInvariant())
            {
                case "J1939":
                    Need(t, 4);
                    line.Kind = LineKind.J1939;
                    line.Channel = CanChannel(t[1]);
                    line.Pgn = Number(t[2]);
                    line.Address = (byte)Hex(t[3], 0xFF);
                    line.Data = Bytes(t, 4);
                    break;
                case "J1587":
                    Need(t, 3);
                    line.Kind = LineKind.J1587;
                    line.Channel = 4;
                    line.Address = (byte)Number(t[1], 255);
                    line.Data = Bytes(t, 2);
                    break;
                case "J1979":
                    Need(t, 4);
                    line.Kind = LineKind.J1979;
                    line.Channel = CanChannel(t[1]);
                    line.CanId = Hex(t[2], 0x1FFFFFFF);
                    line.Data = Bytes(t, 3);
                    break;
                case "UDS":
                case "WWH":
                    Need(t, 4);
                    line.Kind = t[0].ToUpperInvariant() == "UDS" ? LineKind.Uds : LineKind.Wwh;
                    line.Channel = CanChannel(t[1]);
                    line.Address = (byte)Hex(t[2], 0xFF);
                    line.Data = Bytes(t, 3);
                    break;
                case "GPS":
                    Need(t, 4);
                    line.Kind = LineKind.Gps;
                    line.Gps = new[] { t[1], t[2], t[3] };
                    break;
                case "BRAKE":
                    Need(t, 2);
                    line.Kind = LineKind.Brake;
                    line.Deceleration = double.Parse(t[1], CultureInfo.InvariantCulture);
                    break;
                default:
                    throw new FormatException("unknown frame kind " + t[0]);
            }
            return line;
        }

        private static void Need(List<string> t, int count)
        {
            if (t.Count < count)
            {
                throw new FormatException($"{t[0]} needs {count - 1} fields");
            }
        }

        private static byte CanChannel(string s)
        {
            uint channel = Number(s, 3);
            if (channel < 1)
            {
                throw new FormatException("channel must be 1-3");
            }
            return (byte)channel;
        }

        /// <summary>Decimal, or hex with a 0x prefix.</summary>
        private static uint Number(string s, uint max = uint.MaxValue)
        {
            uint value = s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? uint.Parse(s.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                : uint.Parse(s, CultureInfo.InvariantCulture);
            if (value > max)
            {
                throw new FormatException($"{s} is out of range");
            }
            return value;
        }

        private static uint Hex(string s, uint max)
        {
            uint value = uint.Parse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            if (value > max)
            {
                throw new FormatException($"{s} is out of range");
            }
            return value;
        }

        /// <summary>Hex bytes (two digits each, joined or spaced) and "quoted ASCII" pieces, in order.</summary>
        private static byte[] Bytes(List<string> t, int first)
        {
            List<byte> data = new List<byte>();
            for (int i = first; i < t.Count; i++)
            {
                string token = t[i];
                if (token.StartsWith("\""))
                {
                    data.AddRange(Encoding.ASCII.GetBytes(token.Substring(1)));
                }
                else
                {
                    data.AddRange(Convert.FromHexString(token));
                }
            }
            return data.ToArray();
        }

        /// <summary>Splits on blanks; a quoted piece keeps its blanks (kept with its opening quote); '#' outside quotes ends the line.</summary>
        private static List<string> Tokenize(string text)
        {
            List<string> tokens = new List<string>();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '#')
                {
                    break;
                }
                else if (c == '"')
                {
                    int end = text.IndexOf('"', i + 1);
                    if (end < 0)
                    {
                        throw new FormatException("unclosed quote");
                    }
                    tokens.Add(text.Substring(i, end - i));
                    i = end + 1;
                }
                else
                {
                    int start = i;
                    while (i < text.Length && !char.IsWhiteSpace(text[i]) && text[i] != '#' && text[i] != '"')
                    {
                        i++;
                    }
                    tokens.Add(text.Substring(start, i - start));
                }
            }
            return tokens;
        }
    }
}
