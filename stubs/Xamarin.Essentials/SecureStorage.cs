// Stand-in for Xamarin.Essentials.SecureStorage: key/value strings kept in <app data>/securestorage.json,
// readable by the user only, written on each change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        const string FileName = "securestorage.json";
        static readonly object locker = new object();

        public static Task<string> GetAsync(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
                throw new ArgumentNullException(nameof(key));
            lock (locker)
                return Task.FromResult(Load().TryGetValue(key, out var value) ? value : null);
        }

        public static Task SetAsync(string key, string value)
        {
            if (string.IsNullOrWhiteSpace(key))
                throw new ArgumentNullException(nameof(key));
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            lock (locker)
            {
                var all = Load();
                all[key] = value;
                Save(all);
            }
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            lock (locker)
            {
                var all = Load();
                if (!all.Remove(key))
                    return false;
                Save(all);
                return true;
            }
        }

        public static void RemoveAll()
        {
            lock (locker)
                Save(new Dictionary<string, string>());
        }

        static Dictionary<string, string> Load()
        {
            var path = AppDataFolder.File(FileName);
            return File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                : new Dictionary<string, string>();
        }

        static void Save(Dictionary<string, string> all)
        {
            var path = AppDataFolder.File(FileName);
            var tmp = path + ".tmp";
            // Values are kept as plain JSON text here, unlike Xamarin.Essentials, which encrypts
            // them through the platform's key store.
            File.WriteAllText(tmp, JsonSerializer.Serialize(all));
            if (!OperatingSystem.IsWindows())
                File.SetUnixFileMode(tmp, UnixFileMode.UserRead | UnixFileMode.UserWrite);
            File.Move(tmp, path, true);
        }
    }
}
