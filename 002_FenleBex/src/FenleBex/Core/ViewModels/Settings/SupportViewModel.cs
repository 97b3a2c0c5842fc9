/*
 * Backs the support screen: it shows the app version and build number, opens the links it is given
 * as strings, and moves on to the application log list.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FenleBex.Core.Helpers;
using MvvmCross.Commands;
using Xamarin.Essentials;

namespace FenleBex.Core.ViewModels.Settings
{
	public class SupportViewModel : BaseViewModel
	{
		public SupportViewModel()
		{
			FenleBexVersion = $"FenleBex v{AppInfo.VersionString}({AppInfo.BuildString})";
			OpenLinkCommand = new MvxAsyncCommand<string>(OpenLink);
			ApplicationLogCommand = new EvranoAsyncCommand(OnApplicationLogCommand);
		}

		public string FenleBexVersion { get; private set; }

		public IMvxAsyncCommand<string> OpenLinkCommand { get; private set; }

		public IMvxAsyncCommand ApplicationLogCommand { get; private set; }

		private async Task OpenLink(string url)
		{
			// new Uri throws on a string that is malformed or relative before anything launches. A
			// false result means no handler opened the link, so an alert is shown.
			var success = await Launcher.TryOpenAsync(new Uri(url)).ConfigureAwait(false);

			if (success == false)
			{
				await UserDialogs.AlertAsync("Could not open link. Please try using a browser.").ConfigureAwait(false);
			}
		}

		private Task OnApplicationLogCommand()
		{
			return NavigationService.Navigate<ManageApplicationLogsViewModel>();
		}
	}
}
