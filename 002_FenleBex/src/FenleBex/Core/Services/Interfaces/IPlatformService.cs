/*
 * Platform hooks: asset and database paths, the user manual path, asset copying, the permission
 * settings page and logging setup.
 */
namespace FenleBex.Core.Services.Interfaces {
    public interface IPlatformService {
        string GetAssetsBaseUrl();
        string DatabaseFilePath();
        string UserManualFilePath();
        void CopyAssetsAsync();
        void OpenPermissionSettingsPage();

        void SetupLogging();
    }
}
