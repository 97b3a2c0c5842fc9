// Stand-in for Xamarin.Essentials.Preferences: values kept in <app data>/preferences.json, one section per
// shared name, written on each change. A value read back as another type than it was stored with throws
// InvalidCastException, as the typed platform stores do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        const string FileName = "preferences.json";
        const string DefaultSharedName = "";

        public class Entry
        {
            public string Type { get; set; }
            public string Value { get; set; }
        }

        static readonly object locker = new object();
        static Dictionary<string, Dictionary<string, Entry>> store;
        static string storePath;

        public static bool ContainsKey(string key) => ContainsKey(key, null);
        public static void Remove(string key) => Remove(key, null);
        public static void Clear() => Clear(null);

        public static string Get(string key, string defaultValue) => Get(key, defaultValue, null);
        public static bool Get(string key, bool defaultValue) => Get(key, defaultValue, null);
        public static int Get(string key, int defaultValue) => Get(key, defaultValue, null);
        public static long Get(string key, long defaultValue) => Get(key, defaultValue, null);

        public static void Set(string key, string value) => Set(key, value, null);
        public static void Set(string key, bool value) => Set(key, value, null);
        public static void Set(string key, int value) => Set(key, value, null);
        public static void Set(string key, long value) => Set(key, value, null);

        public static bool ContainsKey(string key, string sharedName)
        {
            lock (locker)
                return Section(sharedName, false)?.ContainsKey(key) == true;
        }

        public static void Remove(string key, string sharedName)
        {
            lock (locker)
            {
                if (Section(sharedName, false)?.Remove(key) == true)
                    Save();
            }
        }

        public static void Clear(string sharedName)
        {
            lock (locker)
            {
                if (Store().Remove(sharedName ?? DefaultSharedName))
                    Save();
            }
        }

        public static string Get(string key, string defaultValue, string sharedName) =>
            Read(key, defaultValue, sharedName, "String", s => s);
        public static bool Get(string key, bool defaultValue, string sharedName) =>
            Read(key, defaultValue, sharedName, "Boolean", s => bool.Parse(s));
        public static int Get(string key, int defaultValue, string sharedName) =>
            Read(key, defaultValue, sharedName, "Int32", s => int.Parse(s, CultureInfo.InvariantCulture));
        public static long Get(string key, long defaultValue, string sharedName) =>
            Read(key, defaultValue, sharedName, "Int64", s => long.Parse(s, CultureInfo.InvariantCulture));

        // A null string removes the key, as on the device.
        public static void Set(string key, string value, string sharedName)
        {
            if (value == null)
                Remove(key, sharedName);
            else
                Write(key, "String", value, sharedName);
        }

        public static void Set(string key, bool value, string sharedName) =>
            Write(key, "Boolean", value.ToString(CultureInfo.InvariantCulture), sharedName);
        public static void Set(string key, int value, string sharedName) =>
            Write(key, "Int32", value.ToString(CultureInfo.InvariantCulture), sharedName);
        public static void Set(string key, long value, string sharedName) =>
            Write(key, "Int64", value.ToString(CultureInfo.InvariantCulture), sharedName);

        static T Read<T>(string key, T defaultValue, string sharedName, string type, Func<string, T> parse)
        {
            lock (locker)
            {
                Entry entry = null;
                if (Section(sharedName, false)?.TryGetValue(key, out entry) != true)
                    return defaultValue;
                if (entry.Type != type)
                    throw new InvalidCastException($"Preference '{key}' holds a {entry.Type}, not a {type}.");
                return parse(entry.Value);
            }
        }

        static void Write(string key, string type, string value, string sharedName)
        {
            lock (locker)
            {
                Section(sharedName, true)[key] = new Entry { Type = type, Value = value };
                Save();
            }
        }

        static Dictionary<string, Entry> Section(string sharedName, bool create)
        {
            var all = Store();
            if (!all.TryGetValue(sharedName ?? DefaultSharedName, out var section) && create)
                all[sharedName ?? DefaultSharedName] = section = new Dictionary<string, Entry>();
            return section;
        }

        // The file is read again whenever the data folder changes (FENLEBEX_DATA set by a host or test).
        static Dictionary<string, Dictionary<string, Entry>> Store()
        {
            var path = AppDataFolder.File(FileName);
            if (store == null || storePath != path)
            {
                storePath = path;
                store = File.Exists(path)
                    ? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, Entry>>>(File.ReadAllText(path))
                    : new Dictionary<string, Dictionary<string, Entry>>();
            }
            return store;
        }

        static void Save()
        {
            var tmp = storePath + ".tmp";
            File.WriteAllText(tmp, JsonSerializer.Serialize(store, new JsonSerializerOptions { WriteIndented = true }));
            File.Move(tmp, storePath, true);
        }
    }
}
