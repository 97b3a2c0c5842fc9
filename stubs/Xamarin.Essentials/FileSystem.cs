// Stand-in for Xamarin.Essentials.FileSystem: the app's folders on this machine. App package files (the
// Android assets) come from the folder named by FENLEBEX_ASSETS, else an "Assets" folder beside the entry
// assembly.
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        public static string AppDataDirectory => AppDataFolder.BasePath;

        public static string CacheDirectory => Directory.CreateDirectory(Path.Combine(AppDataFolder.BasePath, "cache")).FullName;

        public static Task<Stream> OpenAppPackageFileAsync(string filename)
        {
            if (filename == null)
                throw new ArgumentNullException(nameof(filename));
            var assets = Environment.GetEnvironmentVariable("FENLEBEX_ASSETS");
            if (string.IsNullOrEmpty(assets))
                assets = Path.Combine(Path.GetDirectoryName((Assembly.GetEntryAssembly() ?? typeof(FileSystem).Assembly).Location) ?? "", "Assets");
            return Task.FromResult<Stream>(File.OpenRead(Path.Combine(assets, filename)));
        }
    }
}
