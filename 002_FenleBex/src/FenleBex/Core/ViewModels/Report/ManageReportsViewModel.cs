/*
 * Lists the report files and lets the user open, email or delete one through an action sheet.
 * OnReloadDataSource turns each path from BleService into an entry that holds the full path first
 * and the bare file name second. OpenOrEmail reads that path back from the entry's Title and acts
 * on the chosen button. A delete calls ReloadDataSource so that the list shows the file is gone.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FenleBex.Core.Adapters;
using FenleBex.Core.ViewModels.Settings;
using MvvmCross.Commands;
using Serilog;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FenleBex.Core.ViewModels.Report
{
	public class ManageReportsViewModel : BaseListViewModel<SimpleTextAdapter>
	{
		public ManageReportsViewModel()
		{
			DataSourceReloadInterval = TimeSpan.FromSeconds(0);

			OpenOrEmailCommand = new MvxAsyncCommand<SimpleTextAdapter>(OpenOrEmail);
		}

		private async Task OpenOrEmail(SimpleTextAdapter obj)
		{
			var reportFilePath = obj.Title;
			// The sheet returns the text of the tapped button, and the branches below compare
			// against these exact strings, so renaming a button means changing its comparison too.
			// Cancel matches no branch, so nothing happens.
			var action = await UserDialogs.ActionSheetAsync(
				"Open or email report",
				"Cancel",
				destructive: "Email",
				buttons: new[] { "Open", "Delete" }).ConfigureAwait(true);
			Log.Logger.Information("[ManageReportsViewModel] action is: " + action);

			if (action == "Open")
			{
				Log.Logger.Information("[ManageReportsViewModel] open view for: " + reportFilePath);
				// On UWP the report opens in the app's own WebViewViewModel, with the file path as
				// its URL. Other platforms pass the file to the system launcher, which opens it in
				// an external app.
				if (Device.RuntimePlatform == Device.UWP)
				{
					await NavigationService.Navigate<WebViewViewModel, string>(reportFilePath).ConfigureAwait(false);
				}
				else
				{
					await Launcher.OpenAsync(new OpenFileRequest
					{
						File = new ReadOnlyFile(reportFilePath)
					}).ConfigureAwait(false);
				}
			}
			else if (action == "Email")
			{
				var promptResult = await UserDialogs.PromptAsync(
					new PromptConfig
					{
						Title = "Send email",
						Message = "Who do you want to email the report to?",
						Placeholder = "Email address"
					}).ConfigureAwait(true);

				// The address typed by the user goes straight into To without any check.
				if (promptResult.Ok)
				{
					await Email.ComposeAsync(new EmailMessage
					{
						Subject = "FenleBex Report",
						Body = "",
						To = { promptResult.Value },
						Attachments = { new EmailAttachment(reportFilePath) }
					}).ConfigureAwait(false);
				}
			}
			else if (action == "Delete")
			{
				var isDelete = await UserDialogs.ConfirmAsync(
					"Do you want to delete the report?",
					"Delete report",
					"Delete",
					"Cancel").ConfigureAwait(true);

				if (isDelete)
				{
					System.IO.File.Delete(reportFilePath);
					ReloadDataSource();
				}
			}
		}

		public IMvxAsyncCommand<SimpleTextAdapter> OpenOrEmailCommand { get; private set; }

		protected override System.Collections.Generic.IEnumerable<SimpleTextAdapter> OnReloadDataSource()
		{
			var fileList = BleService.GetReportFileList();
			// A null list from the service comes back as null, not as an empty sequence.
			if (fileList == null)
			{
				return null;
			}
			return fileList.Select(filePath => new SimpleTextAdapter(filePath, System.IO.Path.GetFileName(filePath)));
		}
	}
}
