using System;
using System.IO;
using System.Threading.Tasks;

using FenleBex.Core.Services.Interfaces;

using Serilog;

using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(FenleBex.Droid.PlatformService))]
namespace FenleBex.Droid
{
    /// <summary>
    /// Android's side of IPlatformService: the assets shipped with the app are copied once into the
    /// app's data folder, where the database and the user manual are opened.
    /// </summary>
    public class PlatformService : IPlatformService
    {
        private const string szDatabaseFileName = "database.db";
        private const string szUserManualFileName = "UserManual.html";

        public string GetAssetsBaseUrl()
        {
            // The trailing separator makes the URI end in a slash, so a relative asset name
            // resolved against it lands inside Assets instead of replacing that last segment.
            return new Uri(Path.Combine(AppContext.BaseDirectory, "Assets") + Path.DirectorySeparatorChar).AbsoluteUri;
        }

        public string DatabaseFilePath()
        {
            return Path.Combine(FileSystem.AppDataDirectory, szDatabaseFileName);
        }

        public string UserManualFilePath()
        {
            return Path.Combine(FileSystem.AppDataDirectory, szUserManualFileName);
        }

        /// <summary>
        /// The database is copied before the user manual, and the second copy starts only after the
        /// first has finished. A void async method returns to its caller at the first await that
        /// does not complete at once, so the files may not exist yet when this call returns.
        /// </summary>
        public async void CopyAssetsAsync()
        {
            await CopyAssetAsync(szDatabaseFileName, DatabaseFilePath()).ConfigureAwait(false);
            await CopyAssetAsync(szUserManualFileName, UserManualFilePath()).ConfigureAwait(false);
        }

        private static async Task CopyAssetAsync(string szAssetName, string szTargetPath)
        {
            try
            {
                // An existing file is never overwritten. A database the app has already changed is
                // kept, and a newer packaged asset will not replace it either.
                if (File.Exists(szTargetPath))
                    return;

                using (Stream source = await FileSystem.OpenAppPackageFileAsync(szAssetName).ConfigureAwait(false))
                using (FileStream target = File.Create(szTargetPath))
                {
                    await source.CopyToAsync(target).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged. The caller is not told, and the next asset is still
                // copied.
                Log.Error($"Could not copy asset {szAssetName}: {ex.Message}");
            }
        }

        public void OpenPermissionSettingsPage()
        {
            AppInfo.ShowSettingsUI();
        }

        public void SetupLogging()
        {
            Setup.SetupLogging();
        }
    }
}
