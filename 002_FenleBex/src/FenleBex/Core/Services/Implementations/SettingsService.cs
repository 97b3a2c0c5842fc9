/*
 * Persists the app's user settings as key/value pairs in the Xamarin.Essentials Preferences store,
 * inside the one named container given by SettingsContainerId. Every property reads or writes
 * storage directly on each access and keeps no cached field, so values survive app restarts. Each
 * key is the property's own name taken via nameof, and each getter supplies the value returned
 * when that key has never been written. The settings cover EULA acceptance, the licensed device
 * ID, units, report text, which report sections to include, report prompts and automatic
 * e-mailing.
 */
using System;
using Xamarin.Essentials;
using FenleBex.Core.Services.Interfaces;

#nullable enable

namespace FenleBex.Core.Services.Implementations
{
	/// <summary>
	/// Holds no instance state, because all values live in Preferences rather than in fields, so
	/// several instances all read and write the same data.
	/// </summary>
	public class SettingsService : ISettingsService
	{
		/// <summary>
		/// Passed as the sharedName argument to every Get and Set, so all keys share one named
		/// container. Changing this string would make every getter fall back to its default, since
		/// values saved earlier stay in the old container.
		/// </summary>
		private static string SettingsContainerId => "DDxSettings";

		/// <summary>
		/// Builds a new Uri on every read; the address is fixed in code and is not kept in
		/// Preferences.
		/// </summary>
		public Uri UserManualUri => new Uri("https://www.scanner-docs.example/manual");

		/// <summary>
		/// Defaults to false, so a fresh install or cleared storage reads as not accepted until the
		/// setter stores true.
		/// </summary>
		public bool UserDidAcceptEULA
		{
			get => Preferences.Get(nameof(UserDidAcceptEULA), defaultValue: false, SettingsContainerId);
			set => Preferences.Set(nameof(UserDidAcceptEULA), value, SettingsContainerId);
		}

		/// <summary>
		/// This is the only property whose default is null: the getter yields null when no ID was
		/// ever stored. The null! only silences the compiler's nullable warning; at run time the
		/// default passed is null.
		/// </summary>
		public string? UserLicensedDeviceID
		{
			get => Preferences.Get(nameof(UserLicensedDeviceID), defaultValue: null!, SettingsContainerId);
			// The value! likewise only quiets the nullable check, and a null assignment is passed
			// on to Preferences.Set unchanged.
			set => Preferences.Set(nameof(UserLicensedDeviceID), value!, SettingsContainerId);
		}

		/// <summary>
		/// False by default, so units read as non-metric until metric is switched on.
		/// </summary>
		public bool UnitsShouldUseMetric
		{
			get => Preferences.Get(nameof(UnitsShouldUseMetric), defaultValue: false, SettingsContainerId);
			set => Preferences.Set(nameof(UnitsShouldUseMetric), value, SettingsContainerId);
		}

		/// <summary>
		/// The key is the literal "ReportTitle" produced by nameof, so renaming this property would
		/// orphan a saved title and bring back the default text.
		/// </summary>
		public string ReportTitle
		{
			// Reading the default does not save it; the key stays absent until the setter runs, so
			// a later change to this default text reaches every user who never set a title.
			get => Preferences.Get(nameof(ReportTitle), "Diesel Diagnostic Report", SettingsContainerId);
			set => Preferences.Set(nameof(ReportTitle), value, SettingsContainerId);
		}

		public string ReportSubtitle
		{
			get => Preferences.Get(nameof(ReportSubtitle), "Created by DDX Wireless OBD2 Scanner", SettingsContainerId);
			set => Preferences.Set(nameof(ReportSubtitle), value, SettingsContainerId);
		}

		/// <summary>
		/// This flag and the ReportShouldInclude flags that follow are independent keys, each named
		/// after a report section, and every one defaults to true, so a new user gets all sections
		/// until some are switched off.
		/// </summary>
		public bool ReportShouldIncludeFaultsJ1939DTCs
		{
			get => Preferences.Get(nameof(ReportShouldIncludeFaultsJ1939DTCs), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeFaultsJ1939DTCs), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeFaultsJ1587DTCs
		{
			get => Preferences.Get(nameof(ReportShouldIncludeFaultsJ1587DTCs), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeFaultsJ1587DTCs), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeFaultsJ2012DTCs
		{
			get => Preferences.Get(nameof(ReportShouldIncludeFaultsJ2012DTCs), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeFaultsJ2012DTCs), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeFaultsUDSDTCs
		{
			get => Preferences.Get(nameof(ReportShouldIncludeFaultsUDSDTCs), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeFaultsUDSDTCs), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeFaultsFreezeFrames
		{
			get => Preferences.Get(nameof(ReportShouldIncludeFaultsFreezeFrames), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeFaultsFreezeFrames), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeComponentsJ1939
		{
			get => Preferences.Get(nameof(ReportShouldIncludeComponentsJ1939), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeComponentsJ1939), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeComponentsJ1587
		{
			get => Preferences.Get(nameof(ReportShouldIncludeComponentsJ1587), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeComponentsJ1587), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeComponentsVINInformation
		{
			get => Preferences.Get(nameof(ReportShouldIncludeComponentsVINInformation), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeComponentsVINInformation), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeComponentsEngineConfiguration
		{
			get => Preferences.Get(nameof(ReportShouldIncludeComponentsEngineConfiguration), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeComponentsEngineConfiguration), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeComponentsCruiseControl
		{
			get => Preferences.Get(nameof(ReportShouldIncludeComponentsCruiseControl), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeComponentsCruiseControl), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeTotalVehicle
		{
			get => Preferences.Get(nameof(ReportShouldIncludeTotalVehicle), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeTotalVehicle), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeTotalTrip
		{
			get => Preferences.Get(nameof(ReportShouldIncludeTotalTrip), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeTotalTrip), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeParametersDefScr
		{
			get => Preferences.Get(nameof(ReportShouldIncludeParametersDefScr), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeParametersDefScr), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeParametersJ1939
		{
			get => Preferences.Get(nameof(ReportShouldIncludeParametersJ1939), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeParametersJ1939), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeParametersJ1587
		{
			get => Preferences.Get(nameof(ReportShouldIncludeParametersJ1587), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeParametersJ1587), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeEmissionsDiagnosticReadiness
		{
			get => Preferences.Get(nameof(ReportShouldIncludeEmissionsDiagnosticReadiness), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeEmissionsDiagnosticReadiness), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeEmissionsMonitorPerformance
		{
			get => Preferences.Get(nameof(ReportShouldIncludeEmissionsMonitorPerformance), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeEmissionsMonitorPerformance), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeEmissionsSPNSupport
		{
			get => Preferences.Get(nameof(ReportShouldIncludeEmissionsSPNSupport), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeEmissionsSPNSupport), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeEmissionsCommandedTestResults
		{
			get => Preferences.Get(nameof(ReportShouldIncludeEmissionsCommandedTestResults), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeEmissionsCommandedTestResults), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeShopInformation
		{
			get => Preferences.Get(nameof(ReportShouldIncludeShopInformation), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeShopInformation), value, SettingsContainerId);
		}

		/// <summary>
		/// The OBDII flags follow the same pattern as those above: a separate key for each, a true
		/// default, and a fresh read on every access.
		/// </summary>
		public bool ReportShouldIncludeOBDIIDTCs
		{
			get => Preferences.Get(nameof(ReportShouldIncludeOBDIIDTCs), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeOBDIIDTCs), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeOBDIIParameters
		{
			get => Preferences.Get(nameof(ReportShouldIncludeOBDIIParameters), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeOBDIIParameters), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeOBDIIFFs
		{
			get => Preferences.Get(nameof(ReportShouldIncludeOBDIIFFs), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeOBDIIFFs), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeOBDIITestResults
		{
			get => Preferences.Get(nameof(ReportShouldIncludeOBDIITestResults), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeOBDIITestResults), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeOBDIIInfoTypes
		{
			get => Preferences.Get(nameof(ReportShouldIncludeOBDIIInfoTypes), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeOBDIIInfoTypes), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeOBDIIVinInfo
		{
			get => Preferences.Get(nameof(ReportShouldIncludeOBDIIVinInfo), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeOBDIIVinInfo), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeOBDIIMonitors
		{
			get => Preferences.Get(nameof(ReportShouldIncludeOBDIIMonitors), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeOBDIIMonitors), value, SettingsContainerId);
		}

		public bool ReportShouldIncludeWWHDTCs
		{
			get => Preferences.Get(nameof(ReportShouldIncludeWWHDTCs), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldIncludeWWHDTCs), value, SettingsContainerId);
		}

		/// <summary>
		/// Like the EULA and units settings, these mode switches start off, unlike the
		/// report-include flags.
		/// </summary>
		public bool IsProMode
		{
			get => Preferences.Get(nameof(IsProMode), defaultValue: false, SettingsContainerId);
			set => Preferences.Set(nameof(IsProMode), value, SettingsContainerId);
		}

		public bool ShowScanProgress
		{
			get => Preferences.Get(nameof(ShowScanProgress), defaultValue: false, SettingsContainerId);
			set => Preferences.Set(nameof(ShowScanProgress), value, SettingsContainerId);
		}

		/// <summary>
		/// DataOpt is the only boolean outside the report flags that defaults to true.
		/// </summary>
		public bool DataOpt
		{
			get => Preferences.Get(nameof(DataOpt), defaultValue: true, SettingsContainerId);
			set => Preferences.Set(nameof(DataOpt), value, SettingsContainerId);
		}

		/// <summary>
		/// The four ReportShouldPrompt flags all default to false, so title, subtitle, technician
		/// name and work order number are not asked for unless enabled.
		/// </summary>
		public bool ReportShouldPromptTitle
		{
			get => Preferences.Get(nameof(ReportShouldPromptTitle), defaultValue: false, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldPromptTitle), value, SettingsContainerId);
		}

		public bool ReportShouldPromptSubtitle
		{
			get => Preferences.Get(nameof(ReportShouldPromptSubtitle), defaultValue: false, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldPromptSubtitle), value, SettingsContainerId);
		}

		public bool ReportShouldPromptTechnicianName
		{
			get => Preferences.Get(nameof(ReportShouldPromptTechnicianName), defaultValue: false, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldPromptTechnicianName), value, SettingsContainerId);
		}

		public bool ReportShouldPromptWorkOrderNumber
		{
			get => Preferences.Get(nameof(ReportShouldPromptWorkOrderNumber), defaultValue: false, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldPromptWorkOrderNumber), value, SettingsContainerId);
		}

		/// <summary>
		/// Off by default. It is stored apart from ReportAutoEmailAddress, so switching it on
		/// neither needs nor checks a saved address.
		/// </summary>
		public bool ReportShouldAutoEmail
		{
			get => Preferences.Get(nameof(ReportShouldAutoEmail), defaultValue: false, SettingsContainerId);
			set => Preferences.Set(nameof(ReportShouldAutoEmail), value, SettingsContainerId);
		}

		/// <summary>
		/// Unlike UserLicensedDeviceID, this getter passes a non-null string default, so an unset
		/// address reads back as a string rather than null.
		/// </summary>
		public string ReportAutoEmailAddress
		{
			get => Preferences.Get(nameof(ReportAutoEmailAddress), defaultValue: "", SettingsContainerId);
			set => Preferences.Set(nameof(ReportAutoEmailAddress), value, SettingsContainerId);
		}
	}
}
