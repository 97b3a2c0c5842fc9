// Stand-in for the MiniVDA adapter's own memory and event log (the device can't be had here): the
// bound client key, firmware version, the adapter's signing keys and its settings, kept for the
// process and, when FENLEBEX_DATA names a folder, in minivda-adapter.txt there.
using System;
using System.Collections.Generic;
using System.IO;
using Sodium;

namespace Plugin.BluetoothLE.MiniVda
{
    /// <summary>What the simulated adapter did that a bench tester would watch for: clears, bidirectional commands, resets, updates.</summary>
    public static class MiniVdaLog
    {
        /// <summary>Every entry, oldest first; lock the list while reading it from another thread.</summary>
        public static readonly List<string> Entries = new List<string>();

        internal static void Add(string line)
        {
            lock (Entries)
            {
                Entries.Add(line);
            }
            Console.Error.WriteLine("[MiniVDA] " + line);
        }
    }

    internal static class MiniVdaState
    {
        public const string HardwareVersion = "MVDA-HW2";
        public const string SerialNumber = "MVDA0001234";

        private static readonly object sync = new object();
        private static bool loaded;
        private static byte[] boundKey;
        private static string installedFirmware;
        private static KeyPair deviceKeys;
        private static uint hardBrakingThreshold = 12;

        /// <summary>The client public key bound by single-user setup, or null when the adapter is not protected.</summary>
        public static byte[] BoundKey
        {
            get { lock (sync) { Load(); return boundKey; } }
            set { lock (sync) { Load(); boundKey = value; Save(); } }
        }

        /// <summary>MINIVDA_FIRMWARE (default 1.0.0) until an update installs another version.</summary>
        public static string FirmwareVersion
        {
            get
            {
                lock (sync)
                {
                    Load();
                    string configured = Environment.GetEnvironmentVariable("MINIVDA_FIRMWARE");
                    return installedFirmware ?? (string.IsNullOrEmpty(configured) ? "1.0.0" : configured);
                }
            }
            set { lock (sync) { Load(); installedFirmware = value; Save(); } }
        }

        /// <summary>The adapter's long-term Ed25519 identity used in the handshake.</summary>
        public static KeyPair DeviceKeys
        {
            get { lock (sync) { Load(); return deviceKeys; } }
        }

        /// <summary>Hard-braking threshold in km/h/s, as last set by the app.</summary>
        public static uint HardBrakingThreshold
        {
            get { lock (sync) { Load(); return hardBrakingThreshold; } }
            set { lock (sync) { Load(); hardBrakingThreshold = value; Save(); } }
        }

        public static uint MinimumApiLevel => EnvUInt("MINIVDA_MIN_API", 1);

        public static uint MaximumApiLevel => EnvUInt("MINIVDA_MAX_API", 1);

        private static uint EnvUInt(string name, uint fallback)
        {
            return uint.TryParse(Environment.GetEnvironmentVariable(name), out uint value) ? value : fallback;
        }

        private static string StateFile()
        {
            string folder = Environment.GetEnvironmentVariable("FENLEBEX_DATA");
            return string.IsNullOrEmpty(folder) ? null : Path.Combine(folder, "minivda-adapter.txt");
        }

        private static void Load()
        {
            if (loaded)
            {
                return;
            }
            loaded = true;
            byte[] seed = null;
            string file = StateFile();
            if (file != null && File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (eq < 0)
                    {
                        continue;
                    }
                    string key = line.Substring(0, eq).Trim();
                    string value = line.Substring(eq + 1).Trim();
                    switch (key)
                    {
                        case "bound_key":
                            boundKey = value.Length == 0 ? null : Convert.FromHexString(value);
                            break;
                        case "firmware":
                            installedFirmware = value.Length == 0 ? null : value;
                            break;
                        case "device_seed":
                            seed = Convert.FromHexString(value);
                            break;
                        case "hard_braking_threshold":
                            uint.TryParse(value, out hardBrakingThreshold);
                            break;
                    }
                }
            }
            if (seed == null)
            {
                seed = SodiumCore.GetRandomBytes(32);
            }
            deviceKeys = PublicKeyAuth.GenerateKeyPair(seed);
            deviceSeed = seed;
            Save();
        }

        private static byte[] deviceSeed;

        private static void Save()
        {
            string file = StateFile();
            if (file == null)
            {
                return;
            }
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllLines(file, new[]
                {
                    "bound_key=" + (boundKey == null ? "" : Convert.ToHexString(boundKey)),
                    "firmware=" + installedFirmware,
                    "device_seed=" + Convert.ToHexString(deviceSeed),
                    "hard_braking_threshold=" + hardBrakingThreshold
                });
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("[MiniVDA] cannot save adapter state to " + file + ": " + e.Message);
            }
        }
    }
}
