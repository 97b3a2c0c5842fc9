// Stand-in for Xamarin.Essentials (the served 1.8.1 package is a reference assembly that throws off-device):
// the one place that says where the app keeps its data on this machine.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    static class AppDataFolder
    {
        // FENLEBEX_DATA names the folder when set; otherwise ~/.local/share/FenleBex (LocalApplicationData).
        public static string BasePath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("FENLEBEX_DATA");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "FenleBex");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string File(string name) => Path.Combine(BasePath, name);
    }
}
