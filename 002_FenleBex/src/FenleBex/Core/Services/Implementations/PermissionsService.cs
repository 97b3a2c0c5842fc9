/*
 * Checks a platform permission and asks the user for it only when it is not already granted,
 * returning whether it ended up granted. The location and storage-write methods are thin wrappers
 * over that check. Opening the settings page is handed to the IPlatformService resolved through
 * DependencyService.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using FenleBex.Core.Services.Interfaces;
using Xamarin.Forms;
using Permissions = Xamarin.Essentials.Permissions;

#nullable enable

namespace FenleBex.Core.Services.Implementations
{
	public static class PermissionsService
	{
		#region Public Methods

		public static Task<bool> CheckAndRequestLocationPermission()
		{
			return CheckAndRequestPermission<Permissions.LocationWhenInUse>();
		}

		public static Task<bool> CheckAndRequestStoragePermission()
		{
			return CheckAndRequestPermission<Permissions.StorageWrite>();
		}

		public static void OpenPermissionSettingsPage()
		{
			DependencyService.Get<IPlatformService>().OpenPermissionSettingsPage();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// The check runs first, so a user who already granted the permission is never prompted
		/// again. Any status other than Granted counts as false. ConfigureAwait(true) resumes on
		/// the captured context after each await.
		/// </summary>
		private static async Task<bool> CheckAndRequestPermission<T>()
			where T : Permissions.BasePlatformPermission, new()
		{
			var isGranted = await Permissions.CheckStatusAsync<T>().ConfigureAwait(true) == PermissionStatus.Granted;

			if (!isGranted)
				isGranted = await Permissions.RequestAsync<T>().ConfigureAwait(true) == PermissionStatus.Granted;

			return isGranted;
		}

		#endregion
	}
}
