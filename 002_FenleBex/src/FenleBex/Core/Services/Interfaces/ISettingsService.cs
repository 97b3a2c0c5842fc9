/*
 * User settings as get/set properties: EULA acceptance, licensing and mode flags, units, and a
 * long set of report options. The report settings split into default text, prompt flags,
 * auto-email, and include flags, one per report section.
 */
using System;

namespace FenleBex.Core.Services.Interfaces {
    public interface ISettingsService {
        /// <summary>
        /// The only get-only member. IPlatformService separately exposes UserManualFilePath as a
        /// string.
        /// </summary>
        Uri UserManualUri {
            get;
        }

        #region Config Settings
        bool UserDidAcceptEULA {
            get; set;
        }
        string UserLicensedDeviceID {
            get; set;
        }
        bool IsProMode {
            get; set;
        }
        bool ShowScanProgress {
            get; set;
        }
        bool DataOpt {
            get; set;
        }

        /// <summary>
        /// A single bool, so only two unit systems can be chosen, matching the metric and English
        /// pairs on IParameter.
        /// </summary>
        bool UnitsShouldUseMetric {
            get; set;
        }

        #endregion

        #region Report Settings
        string ReportTitle {
            get; set;
        }
        string ReportSubtitle {
            get; set;
        }
        /// <summary>
        /// PrintTruckDataReport takes title, subtitle, technician and work order strings, the same
        /// four fields that these prompt flags name.
        /// </summary>
        bool ReportShouldPromptTitle {
            get; set;
        }
        bool ReportShouldPromptSubtitle {
            get; set;
        }
        bool ReportShouldPromptTechnicianName {
            get; set;
        }
        bool ReportShouldPromptWorkOrderNumber {
            get; set;
        }
        /// <summary>
        /// ReportAutoEmailAddress is a plain string, so the type does not check its format.
        /// </summary>
        bool ReportShouldAutoEmail {
            get; set;
        }
        string ReportAutoEmailAddress {
            get; set;
        }
        /// <summary>
        /// Fault sections per standard: J1939, J1587, UDS and J2012 DTCs, followed by freeze
        /// frames.
        /// </summary>
        bool ReportShouldIncludeFaultsJ1939DTCs {
            get; set;
        }
        bool ReportShouldIncludeFaultsJ1587DTCs {
            get; set;
        }
        bool ReportShouldIncludeFaultsUDSDTCs {
            get; set;
        }
        bool ReportShouldIncludeFaultsJ2012DTCs {
            get; set;
        }
        bool ReportShouldIncludeFaultsFreezeFrames {
            get; set;
        }
        bool ReportShouldIncludeComponentsJ1939 {
            get; set;
        }
        bool ReportShouldIncludeComponentsJ1587 {
            get; set;
        }
        bool ReportShouldIncludeComponentsVINInformation {
            get; set;
        }
        bool ReportShouldIncludeComponentsEngineConfiguration {
            get; set;
        }
        bool ReportShouldIncludeComponentsCruiseControl {
            get; set;
        }
        bool ReportShouldIncludeTotalVehicle {
            get; set;
        }
        bool ReportShouldIncludeTotalTrip {
            get; set;
        }
        bool ReportShouldIncludeParametersDefScr {
            get; set;
        }
        bool ReportShouldIncludeParametersJ1939 {
            get; set;
        }
        bool ReportShouldIncludeParametersJ1587 {
            get; set;
        }
        bool ReportShouldIncludeEmissionsDiagnosticReadiness {
            get; set;
        }
        bool ReportShouldIncludeEmissionsMonitorPerformance {
            get; set;
        }
        bool ReportShouldIncludeEmissionsSPNSupport {
            get; set;
        }
        bool ReportShouldIncludeEmissionsCommandedTestResults {
            get; set;
        }
        bool ReportShouldIncludeShopInformation {
            get; set;
        }
        /// <summary>
        /// The OBDII sections have flags separate from the J1939 and J1587 ones above, and WWH DTCs
        /// have their own flag at the end.
        /// </summary>
        bool ReportShouldIncludeOBDIIDTCs {
            get; set;
        }
        bool ReportShouldIncludeOBDIIParameters {
            get; set;
        }
        bool ReportShouldIncludeOBDIIFFs {
            get; set;
        }
        bool ReportShouldIncludeOBDIITestResults {
            get; set;
        }
        bool ReportShouldIncludeOBDIIInfoTypes {
            get; set;
        }
        bool ReportShouldIncludeOBDIIVinInfo {
            get; set;
        }
        bool ReportShouldIncludeOBDIIMonitors {
            get; set;
        }
        bool ReportShouldIncludeWWHDTCs {
            get; set;
        }
        #endregion
    }
}
