/*
 * A view model for report generation that exposes three async commands: two move to the settings
 * page or the report-management page, and the third runs a report flow. That flow asks in turn for
 * a title, subtitle, technician name and work order number, each only when its setting is on. It
 * then builds a uint bundle from the report-content settings and runs
 * BleService.PrintTruckDataReport on a pool thread while a loading dialog shows. A non-null result
 * triggers a confirmation alert and, if auto-email is on, an email draft that attaches that
 * result.
 */
using System;
using MvvmCross.Commands;
using System.Threading.Tasks;
using FenleBex.Core.Helpers;
using FenleBex.Core.Services.Interfaces;
using Acr.UserDialogs;
using Xamarin.Essentials;
using FenleBex.Core.ViewModels.Settings;

namespace FenleBex.Core.ViewModels.Report
{
	public class ReportingViewModel : BaseViewModel
	{
		readonly ISettingsService _settingsService;

		/// <summary>
		/// The three commands are made once here; their setters are private, so bound views always
		/// see the same command instances for the life of this view model.
		/// </summary>
		public ReportingViewModel(ISettingsService settingsService)
		{
			_settingsService = settingsService;

			ShowReportSettingsPageCommand = new EvranoAsyncCommand(ShowReportSettingsPage);
			ShowManageReportsPageCommand = new EvranoAsyncCommand(ShowManageReportsPage);
			ShowGenerateReportDialogCommand = new EvranoAsyncCommand(ShowGenerateReportDialog);
		}

		IMvxAsyncCommand _showReportingSettingsPageCommand;
		public IMvxAsyncCommand ShowReportSettingsPageCommand
		{
			get => _showReportingSettingsPageCommand;
			private set => _showReportingSettingsPageCommand = value;
		}

		IMvxAsyncCommand _GenerateReportDialogCommand;
		public IMvxAsyncCommand ShowGenerateReportDialogCommand
		{
			get => _GenerateReportDialogCommand;
			private set => _GenerateReportDialogCommand = value;
		}

		IMvxAsyncCommand _manageReportsCommand;
		public IMvxAsyncCommand ShowManageReportsPageCommand
		{
			get => _manageReportsCommand;
			private set => _manageReportsCommand = value;
		}

		/// <summary>
		/// The prompts always run in the same order: title, subtitle, technician, work order.
		/// Cancelling any of them returns at once, so answers already given are dropped and no
		/// report is made.
		/// </summary>
		async Task ShowGenerateReportDialog()
		{
			var title = "";
			/* Prompt dialog for Report Title */
			if (_settingsService.ReportShouldPromptTitle)
			{
				// The placeholder is title, which is still "" here, so the prompt opens with an
				// empty hint.
				var ret1 = await UserDialogs.PromptAsync(new PromptConfig()
				{
					Title = "Report Title",
					Message = "Set report title?",
					Placeholder = title,
				});

				// Ok is false when the user cancels; stopping here means a later prompt never
				// appears.
				if (!ret1.Ok) return;

				// A blank answer keeps the value "", so the report can still be made with an empty
				// title.
				if (!string.IsNullOrEmpty(ret1.Text)) title = ret1.Text;
			}

			var subtitle = "";
			/* Prompt dialog for Report Subtitle */
			if (_settingsService.ReportShouldPromptSubtitle)
			{
				var ret2 = await UserDialogs.PromptAsync(new PromptConfig()
				{
					Title = "Report Subtitle",
					Message = "Set report subtitle?",
					Placeholder = subtitle,
				});

				if (!ret2.Ok) return;

				if (!string.IsNullOrEmpty(ret2.Text)) subtitle = ret2.Text;
			}
			var technicianName = "";
			/* Report Technician Name */
			if (_settingsService.ReportShouldPromptTechnicianName)
			{
				var ret3 = await UserDialogs.PromptAsync(new PromptConfig()
				{
					Title = "Technician Name",
					Message = "Set report technician name?",
					Placeholder = "",
				});

				if (!ret3.Ok) return;

				if (!string.IsNullOrEmpty(ret3.Text)) technicianName = ret3.Text;
			}
			var workOrderNumber = "";
			if (_settingsService.ReportShouldPromptWorkOrderNumber)
			{
				/* Prompt dialogs for Report Work Order Number*/
				var ret4 = await UserDialogs.PromptAsync(new PromptConfig()
				{
					Title = "Work Order Number",
					Message = "Set report work order number?",
					Placeholder = "",
				});

				if (!ret4.Ok) return;

				if (!string.IsNullOrEmpty(ret4.Text)) workOrderNumber = ret4.Text;
			}

			UserDialogs.ShowLoading();

			// The bundle is read from settings before Task.Run, and the four strings are captured
			// as they are now, so changes made during generation do not affect this report.
			var reportBundle = GetReportBundle();
			var messageTask = Task.Run(() => BleService.PrintTruckDataReport(title, subtitle,
				technicianName, workOrderNumber, reportBundle));

			string message;
			try
			{
				// Awaiting the task rethrows any exception from PrintTruckDataReport to the
				// command that called this method.
				message = await messageTask;
			}
			finally
			{
				// HideLoading must run before any alert is shown. If PrintTruckDataReport throws, the
				// loading dialog is still hidden before the await rethrows.
				UserDialogs.HideLoading();
			}

			// A null result means no report was produced, so neither the alert nor the email
			// happens.
			if (null != message)
			{
				// Only title and subtitle show in this alert; technician and work order are not
				// echoed back.
				await UserDialogs.AlertAsync(new AlertConfig()
				{
					Title = "Report Generated",
					Message = $"The report for {title} with subtitle {subtitle}"
				});

				/* Email Report */
				if (_settingsService.ReportShouldAutoEmail)
				{
					// The result string is passed to EmailAttachment as a file path.
					// ConfigureAwait(false) is harmless here because nothing runs after this
					// await.
					await Email.ComposeAsync(new EmailMessage
					{
						Subject = "Truck Data Report",
						Body = "",
						To = { _settingsService.ReportAutoEmailAddress },
						Attachments =
						{
							new EmailAttachment(message)
						}
					}).ConfigureAwait(false);
				}
			}
		}

		/// <summary>
		/// The result is the sum of one ReportClass constant for each enabled setting. For example,
		/// with only the J1939 fault setting on, it returns ulJ1939DTCs plus the constant added
		/// again at the end for that setting plus ulVehicleInformation.
		/// </summary>
		uint GetReportBundle()
		{
			uint reportBundle = 0;
			if (_settingsService.ReportShouldIncludeFaultsJ1939DTCs)
				reportBundle += ReportClass.ulJ1939DTCs;
			if (_settingsService.ReportShouldIncludeFaultsJ1587DTCs)
				reportBundle += ReportClass.ulJ1587DTCs;
			if (_settingsService.ReportShouldIncludeFaultsUDSDTCs)
				reportBundle += ReportClass.ulUDSDTCs;
			if (_settingsService.ReportShouldIncludeFaultsJ2012DTCs)
				reportBundle += ReportClass.ulJ1939J2012DTCs;

			if (_settingsService.ReportShouldIncludeFaultsFreezeFrames)
				reportBundle += ReportClass.ulJ1939FreezeFramesDM4DM25;

			if (_settingsService.ReportShouldIncludeComponentsJ1939)
				reportBundle += ReportClass.ulJ1939Components;
			if (_settingsService.ReportShouldIncludeComponentsJ1587)
				reportBundle += ReportClass.ulJ1587Components;

			if (_settingsService.ReportShouldIncludeTotalVehicle)
				reportBundle += ReportClass.ulJ1939J1587TruckTotals;
			if (_settingsService.ReportShouldIncludeTotalTrip)
				reportBundle += ReportClass.ulJ1939J1587TripTotals;

			if (_settingsService.ReportShouldIncludeComponentsVINInformation)
				reportBundle += ReportClass.ulVehicleVINInformation;

			if (_settingsService.ReportShouldIncludeEmissionsDiagnosticReadiness)
				reportBundle += ReportClass.DiagnosticsReadinessInfo;

			if (_settingsService.ReportShouldIncludeEmissionsCommandedTestResults)
				reportBundle += ReportClass.ulJ1939CommandedTestResultsDM8DM30;

			if (_settingsService.ReportShouldIncludeComponentsEngineConfiguration)
				reportBundle += ReportClass.ulJ1939EngineConfigurationEC1EC2EC3;

			if (_settingsService.ReportShouldIncludeEmissionsSPNSupport)
				reportBundle += ReportClass.ulJ1939SPNSupportDM24;

			if (_settingsService.ReportShouldIncludeEmissionsMonitorPerformance)
				reportBundle += ReportClass.ulJ1939MonitorPerformanceDM20;

			if (_settingsService.ReportShouldIncludeParametersJ1939)
				reportBundle += ReportClass.ulJ1939Parameters;

			if (_settingsService.ReportShouldIncludeParametersJ1587)
				reportBundle += ReportClass.ulJ1587Parameters;

			if (_settingsService.ReportShouldIncludeParametersDefScr)
				reportBundle += ReportClass.ulDEFAndSCR;

			if (_settingsService.ReportShouldIncludeComponentsCruiseControl)
				reportBundle += ReportClass.ulCruiseVehicleSettings;

			if (_settingsService.ReportShouldIncludeShopInformation)
				reportBundle += ReportClass.ulShopInformation;

			if (_settingsService.ReportShouldIncludeOBDIIDTCs)
				reportBundle += ReportClass.ulMode3Mode7ModeADTCs;
			if (_settingsService.ReportShouldIncludeOBDIIParameters)
				reportBundle += ReportClass.ulMode1Parameters;
			if (_settingsService.ReportShouldIncludeOBDIIFFs)
				reportBundle += ReportClass.ulMode2FFParameters;
			if (_settingsService.ReportShouldIncludeOBDIITestResults)
				reportBundle += ReportClass.ulMode6OBDMIDs;
			if (_settingsService.ReportShouldIncludeOBDIIInfoTypes)
				reportBundle += ReportClass.ulMode9INFOTYPES;
			if (_settingsService.ReportShouldIncludeOBDIIVinInfo)
				reportBundle += ReportClass.ulOBDIIVINInformation;
			if (_settingsService.ReportShouldIncludeOBDIIMonitors)
				reportBundle += ReportClass.ulMonitors;

			// The J1939 fault setting is checked a second time here, so one switch adds two
			// constants to the bundle.
			if (_settingsService.ReportShouldIncludeFaultsJ1939DTCs)
				reportBundle += ReportClass.ulCumminsDTCs;

			// Added whatever the settings are, so this part is in every report.
			reportBundle += ReportClass.ulVehicleInformation;
			if (_settingsService.ReportShouldIncludeWWHDTCs)
				reportBundle += ReportClass.ulWWHDTCs;

			return reportBundle;
		}


		/// <summary>
		/// The navigation task is returned without awaiting it, so the command completes when
		/// navigation does.
		/// </summary>
		Task ShowReportSettingsPage()
		{
			return NavigationService.Navigate<SettingsViewModel>();
		}

		/// <summary>
		/// Like ShowReportSettingsPage, this returns the navigation task directly for the async
		/// command to await.
		/// </summary>
		Task ShowManageReportsPage()
		{
			return NavigationService.Navigate<ManageReportsViewModel>();
		}
	}
}
