/*
 * Exposes the app's settings screen to MvvmCross bindings and routes its buttons to other pages.
 * Almost every property has no backing field. Its getter reads live from either the injected
 * settings service or BleService. Its setter writes to that store first and then raises a change
 * notification, so a bound view that re-reads gets the new value. No notification is raised here
 * when other code changes the same stores. The four navigation commands are built once in the
 * constructor around private handlers, which use the platform service to find the user manual and
 * the inherited NavigationService to move to other view models.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using FenleBex.Core.Helpers;
using FenleBex.Core.Services.Interfaces;
using FenleBex.Core.Services;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Plugin.BluetoothLE.Server;
using Xamarin.Forms;
using Xamarin.Essentials;
using Shell;

namespace FenleBex.Core.ViewModels.Settings
{
    /// <summary>
    /// Holds no setting values itself; RaisePropertyChanged and NavigationService, used without
    /// qualification below, come from the base class chain.
    /// </summary>
    public class SettingsViewModel
        : BaseViewModel
    {
        /// <summary>
        /// Store for most settings on this screen; every getter that names it reads the service at
        /// the moment the binding asks, so nothing is cached here.
        /// </summary>
        private readonly ISettingsService _settingsService;
        /// <summary>
        /// Used only to obtain the user manual path in ShowUserManualPDF.
        /// </summary>
        private readonly IPlatformService _platformService;

        /// <summary>
        /// Backing fields for the four command properties; they are assigned once in the
        /// constructor through private setters and never replaced, so no change notification is
        /// needed for them.
        /// </summary>
        private IMvxAsyncCommand _showUserManualPDFCommand;
        private IMvxAsyncCommand _showSupportPageCommand;
        private IMvxAsyncCommand _showAboutPageCommand;
        private IMvxAsyncCommand _showMVDAInfoPageCommand;

        /// <summary>
        /// Neither argument is null-checked. A null settings service fails on the first property
        /// read that uses it. A null platform service fails only when the manual command runs.
        /// </summary>
        public SettingsViewModel(ISettingsService settingsService, IPlatformService platformService)
        {
            _settingsService     = settingsService;
            _platformService     = platformService;

            // Commands are created eagerly so the command properties are non-null as soon as the
            // view model exists; each receives a delegate to its private handler.
            ShowUserManualPDFCommand  = new EvranoAsyncCommand(ShowUserManualPDF);
            ShowSupportPageCommand    = new EvranoAsyncCommand(ShowSupportPage);
            ShowAboutPageCommand      = new EvranoAsyncCommand(ShowAboutPage);
            ShowMVDAInfoPageCommand = new EvranoAsyncCommand(ShowMVDAInfoPage);
        }

        /// <summary>
        /// Pattern shared by the settings properties below: write through to the store, then
        /// notify. No equality check is made, so assigning the current value again still raises the
        /// event.
        /// </summary>
        public bool UnitsShouldUseMetric
        {
            get => _settingsService.UnitsShouldUseMetric;
            set
            {
                _settingsService.UnitsShouldUseMetric = value;
                RaisePropertyChanged(() => UnitsShouldUseMetric);
            }
        }

        /// <summary>
        /// The title string is passed through as given; null or empty values are neither trimmed
        /// nor rejected here.
        /// </summary>
        public string ReportTitle
        {
            get => _settingsService.ReportTitle;
            set
            {
                _settingsService.ReportTitle = value;
                RaisePropertyChanged(() => ReportTitle);
            }
        }

        /// <summary>
        /// Same pass-through as the title; the subtitle has its own prompt flag further down,
        /// stored separately.
        /// </summary>
        public string ReportSubtitle
        {
            get => _settingsService.ReportSubtitle;
            set
            {
                _settingsService.ReportSubtitle = value;
                RaisePropertyChanged(() => ReportSubtitle);
            }
        }

        /// <summary>
        /// Report fault-section flags; each is an independent bool with no rule tying it to the
        /// others, so any combination, including all off, is stored as set.
        /// </summary>
        public bool ReportShouldIncludeFaultsJ1939DTCs
        {
            get => _settingsService.ReportShouldIncludeFaultsJ1939DTCs;
            set
            {
                _settingsService.ReportShouldIncludeFaultsJ1939DTCs = value;
                RaisePropertyChanged(() => ReportShouldIncludeFaultsJ1939DTCs);
            }
        }

        public bool ReportShouldIncludeFaultsJ1587DTCs
        {
            get => _settingsService.ReportShouldIncludeFaultsJ1587DTCs;
            set
            {
                _settingsService.ReportShouldIncludeFaultsJ1587DTCs = value;
                RaisePropertyChanged(() => ReportShouldIncludeFaultsJ1587DTCs);
            }
        }

        public bool ReportShouldIncludeFaultsUDSDTCs
        {
            get => _settingsService.ReportShouldIncludeFaultsUDSDTCs;
            set
            {
                _settingsService.ReportShouldIncludeFaultsUDSDTCs = value;
                RaisePropertyChanged(() => ReportShouldIncludeFaultsUDSDTCs);
            }
        }


        public bool ReportShouldIncludeFaultsJ2012DTCs
        {
            get => _settingsService.ReportShouldIncludeFaultsJ2012DTCs;
            set
            {
                _settingsService.ReportShouldIncludeFaultsJ2012DTCs = value;
                RaisePropertyChanged(() => ReportShouldIncludeFaultsJ2012DTCs);
            }
        }

        /// <summary>
        /// Freeze-frame inclusion is stored separately from the DTC flags above, so turning every
        /// DTC flag off does not change it.
        /// </summary>
        public bool ReportShouldIncludeFaultsFreezeFrames
        {
            get => _settingsService.ReportShouldIncludeFaultsFreezeFrames;
            set
            {
                _settingsService.ReportShouldIncludeFaultsFreezeFrames = value;
                RaisePropertyChanged(() => ReportShouldIncludeFaultsFreezeFrames);
            }
        }

        /// <summary>
        /// Component-section flags, written to the settings service the same way as the fault
        /// flags.
        /// </summary>
        public bool ReportShouldIncludeComponentsJ1939
        {
            get => _settingsService.ReportShouldIncludeComponentsJ1939;
            set
            {
                _settingsService.ReportShouldIncludeComponentsJ1939 = value;
                RaisePropertyChanged(() => ReportShouldIncludeComponentsJ1939);
            }
        }

        public bool ReportShouldIncludeComponentsJ1587
        {
            get => _settingsService.ReportShouldIncludeComponentsJ1587;
            set
            {
                _settingsService.ReportShouldIncludeComponentsJ1587 = value;
                RaisePropertyChanged(() => ReportShouldIncludeComponentsJ1587);
            }
        }

        public bool ReportShouldIncludeComponentsVINInformation
        {
            get => _settingsService.ReportShouldIncludeComponentsVINInformation;
            set
            {
                _settingsService.ReportShouldIncludeComponentsVINInformation = value;
                RaisePropertyChanged(() => ReportShouldIncludeComponentsVINInformation);
            }
        }

        public bool ReportShouldIncludeComponentsEngineConfiguration
        {
            get => _settingsService.ReportShouldIncludeComponentsEngineConfiguration;
            set
            {
                _settingsService.ReportShouldIncludeComponentsEngineConfiguration = value;
                RaisePropertyChanged(() => ReportShouldIncludeComponentsEngineConfiguration);
            }
        }

        public bool ReportShouldIncludeComponentsCruiseControl
        {
            get => _settingsService.ReportShouldIncludeComponentsCruiseControl;
            set
            {
                _settingsService.ReportShouldIncludeComponentsCruiseControl = value;
                RaisePropertyChanged(() => ReportShouldIncludeComponentsCruiseControl);
            }
        }

        /// <summary>
        /// Vehicle and trip totals are two separate flags; either can be on without the other.
        /// </summary>
        public bool ReportShouldIncludeTotalVehicle
        {
            get => _settingsService.ReportShouldIncludeTotalVehicle;
            set
            {
                _settingsService.ReportShouldIncludeTotalVehicle = value;
                RaisePropertyChanged(() => ReportShouldIncludeTotalVehicle);
            }
        }

        public bool ReportShouldIncludeTotalTrip
        {
            get => _settingsService.ReportShouldIncludeTotalTrip;
            set
            {
                _settingsService.ReportShouldIncludeTotalTrip = value;
                RaisePropertyChanged(() => ReportShouldIncludeTotalTrip);
            }
        }

        /// <summary>
        /// Parameter-section flags; DefScr is stored independently of the J1939 and J1587 parameter
        /// flags below it.
        /// </summary>
        public bool ReportShouldIncludeParametersDefScr
        {
            get => _settingsService.ReportShouldIncludeParametersDefScr;
            set
            {
                _settingsService.ReportShouldIncludeParametersDefScr = value;
                RaisePropertyChanged(() => ReportShouldIncludeParametersDefScr);
            }
        }

        public bool ReportShouldIncludeParametersJ1939
        {
            get => _settingsService.ReportShouldIncludeParametersJ1939;
            set
            {
                _settingsService.ReportShouldIncludeParametersJ1939 = value;
                RaisePropertyChanged(() => ReportShouldIncludeParametersJ1939);
            }
        }

        public bool ReportShouldIncludeParametersJ1587
        {
            get => _settingsService.ReportShouldIncludeParametersJ1587;
            set
            {
                _settingsService.ReportShouldIncludeParametersJ1587 = value;
                RaisePropertyChanged(() => ReportShouldIncludeParametersJ1587);
            }
        }

        /// <summary>
        /// Emissions-section flags, each written straight to the settings service with its own
        /// notification.
        /// </summary>
        public bool ReportShouldIncludeEmissionsDiagnosticReadiness
        {
            get => _settingsService.ReportShouldIncludeEmissionsDiagnosticReadiness;
            set
            {
                _settingsService.ReportShouldIncludeEmissionsDiagnosticReadiness = value;
                RaisePropertyChanged(() => ReportShouldIncludeEmissionsDiagnosticReadiness);
            }
        }

        public bool ReportShouldIncludeEmissionsMonitorPerformance
        {
            get => _settingsService.ReportShouldIncludeEmissionsMonitorPerformance;
            set
            {
                _settingsService.ReportShouldIncludeEmissionsMonitorPerformance = value;
                RaisePropertyChanged(() => ReportShouldIncludeEmissionsMonitorPerformance);
            }
        }


        public bool ReportShouldIncludeEmissionsSPNSupport
        {
            get => _settingsService.ReportShouldIncludeEmissionsSPNSupport;
            set
            {
                _settingsService.ReportShouldIncludeEmissionsSPNSupport = value;
                RaisePropertyChanged(() => ReportShouldIncludeEmissionsSPNSupport);
            }
        }

        public bool ReportShouldIncludeEmissionsCommandedTestResults
        {
            get => _settingsService.ReportShouldIncludeEmissionsCommandedTestResults;
            set
            {
                _settingsService.ReportShouldIncludeEmissionsCommandedTestResults = value;
                RaisePropertyChanged(() => ReportShouldIncludeEmissionsCommandedTestResults);
            }
        }

        /// <summary>
        /// Only the inclusion flag lives in the settings service; the shop details themselves
        /// (dealer name, address and so on further down) are read from BleService.GlobalSettings.
        /// </summary>
        public bool ReportShouldIncludeShopInformation
        {
            get => _settingsService.ReportShouldIncludeShopInformation;
            set
            {
                _settingsService.ReportShouldIncludeShopInformation = value;
                RaisePropertyChanged(() => ReportShouldIncludeShopInformation);
            }
        }

        /// <summary>
        /// OBDII report flags, grouped apart from the heavy-duty protocol flags but stored by the
        /// same write-then-notify pattern.
        /// </summary>
        public bool ReportShouldIncludeOBDIIDTCs
        {
            get => _settingsService.ReportShouldIncludeOBDIIDTCs;
            set
            {
                _settingsService.ReportShouldIncludeOBDIIDTCs = value;
                RaisePropertyChanged(() => ReportShouldIncludeOBDIIDTCs);
            }
        }

        public bool ReportShouldIncludeOBDIIParameters
        {
            get => _settingsService.ReportShouldIncludeOBDIIParameters;
            set
            {
                _settingsService.ReportShouldIncludeOBDIIParameters = value;
                RaisePropertyChanged(() => ReportShouldIncludeOBDIIParameters);
            }
        }

        public bool ReportShouldIncludeOBDIIFFs
        {
            get => _settingsService.ReportShouldIncludeOBDIIFFs;
            set
            {
                _settingsService.ReportShouldIncludeOBDIIFFs = value;
                RaisePropertyChanged(() => ReportShouldIncludeOBDIIFFs);
            }
        }

        public bool ReportShouldIncludeOBDIITestResults
        {
            get => _settingsService.ReportShouldIncludeOBDIITestResults;
            set
            {
                _settingsService.ReportShouldIncludeOBDIITestResults = value;
                RaisePropertyChanged(() => ReportShouldIncludeOBDIITestResults);
            }
        }

        public bool ReportShouldIncludeOBDIIInfoTypes
        {
            get => _settingsService.ReportShouldIncludeOBDIIInfoTypes;
            set
            {
                _settingsService.ReportShouldIncludeOBDIIInfoTypes = value;
                RaisePropertyChanged(() => ReportShouldIncludeOBDIIInfoTypes);
            }
        }

        public bool ReportShouldIncludeOBDIIVinInfo
        {
            get => _settingsService.ReportShouldIncludeOBDIIVinInfo;
            set
            {
                _settingsService.ReportShouldIncludeOBDIIVinInfo = value;
                RaisePropertyChanged(() => ReportShouldIncludeOBDIIVinInfo);
            }
        }

        public bool ReportShouldIncludeOBDIIMonitors
        {
            get => _settingsService.ReportShouldIncludeOBDIIMonitors;
            set
            {
                _settingsService.ReportShouldIncludeOBDIIMonitors = value;
                RaisePropertyChanged(() => ReportShouldIncludeOBDIIMonitors);
            }
        }

        /// <summary>
        /// Last of the report inclusion flags; like the rest, it changes nothing else on this view
        /// model.
        /// </summary>
        public bool ReportShouldIncludeWWHDTCs
        {
            get => _settingsService.ReportShouldIncludeWWHDTCs;
            set
            {
                _settingsService.ReportShouldIncludeWWHDTCs = value;
                RaisePropertyChanged(() => ReportShouldIncludeWWHDTCs);
            }
        }

        /// <summary>
        /// Read and written on BleService rather than the settings service. The int is not
        /// range-checked here, so zero or negative values are passed on exactly as the view
        /// supplies them.
        /// </summary>
        public int HardBrakingThreshold
        {
            get => BleService.HardBrakingThreshold;
            set
            {
                BleService.HardBrakingThreshold = value;
                RaisePropertyChanged(() => HardBrakingThreshold);
            }
        }

        /// <summary>
        /// Kept in the settings service like the report flags, with the same single notification on
        /// each set.
        /// </summary>
        public bool ShowScanProgress
        {
            get => _settingsService.ShowScanProgress;
            set
            {
                _settingsService.ShowScanProgress = value;
                RaisePropertyChanged(() => ShowScanProgress);
            }
        }

        /// <summary>
        /// Stored through the settings service with no extra logic in this view model.
        /// </summary>
        public bool DataOpt
        {
            get => _settingsService.DataOpt;
            set
            {
                _settingsService.DataOpt = value;
                RaisePropertyChanged(() => DataOpt);
            }
        }

        /// <summary>
        /// Dealer and contact fields are read from and written into BleService.GlobalSettings, not
        /// the settings service. An edit here changes the value that any other code reading
        /// GlobalSettings sees, with no notification sent to that code.
        /// </summary>
        public string DealerCode
        {
            get => BleService.GlobalSettings.szDealerCode;
            set
            {
                BleService.GlobalSettings.szDealerCode = value;
                RaisePropertyChanged(() => DealerCode);
            }
        }

        public string DealerName
        {
            get => BleService.GlobalSettings.szDealerName;
            set
            {
                BleService.GlobalSettings.szDealerName = value;
                RaisePropertyChanged(() => DealerName);
            }
        }

        /// <summary>
        /// Address lines, city, state and zipcode are free strings; no format or length check is
        /// made on assignment.
        /// </summary>
        public string AddressLine1
        {
            get => BleService.GlobalSettings.szAddressLine1;
            set
            {
                BleService.GlobalSettings.szAddressLine1 = value;
                RaisePropertyChanged(() => AddressLine1);
            }
        }

        public string AddressLine2
        {
            get => BleService.GlobalSettings.szAddressLine2;
            set
            {
                BleService.GlobalSettings.szAddressLine2 = value;
                RaisePropertyChanged(() => AddressLine2);
            }
        }

        public string City
        {
            get => BleService.GlobalSettings.szCity;
            set
            {
                BleService.GlobalSettings.szCity = value;
                RaisePropertyChanged(() => City);
            }
        }

        public string State
        {
            get => BleService.GlobalSettings.szState;
            set
            {
                BleService.GlobalSettings.szState = value;
                RaisePropertyChanged(() => State);
            }
        }

        public string Zipcode
        {
            get => BleService.GlobalSettings.szZipcode;
            set
            {
                BleService.GlobalSettings.szZipcode = value;
                RaisePropertyChanged(() => Zipcode);
            }
        }

        /// <summary>
        /// The shop email is a different value from ReportAutoEmailAddress below; the two are kept
        /// in different stores.
        /// </summary>
        public string EmailAddress
        {
            get => BleService.GlobalSettings.szEmailAddress;
            set
            {
                BleService.GlobalSettings.szEmailAddress = value;
                RaisePropertyChanged(() => EmailAddress);
            }
        }

        public string Telephone
        {
            get => BleService.GlobalSettings.szTelephone;
            set
            {
                BleService.GlobalSettings.szTelephone = value;
                RaisePropertyChanged(() => Telephone);
            }
        }


        /// <summary>
        /// Also kept in GlobalSettings although it is a bool; it follows the same write-then-notify
        /// order as the string fields.
        /// </summary>
        public bool DealerIsPreScanPostScan
        {
            get => BleService.GlobalSettings.szDealerIsPreScanPostScan;
            set
            {
                BleService.GlobalSettings.szDealerIsPreScanPostScan = value;
                RaisePropertyChanged(() => DealerIsPreScanPostScan);
            }
        }

        /// <summary>
        /// Prompt flags for the report header, stored in the settings service. They are independent
        /// of ReportTitle and ReportSubtitle, which keep their values whether prompting is on or
        /// off.
        /// </summary>
        public bool ReportShouldPromptTitle
        {
            get => _settingsService.ReportShouldPromptTitle;
            set
            {
                _settingsService.ReportShouldPromptTitle = value;
                RaisePropertyChanged(() => ReportShouldPromptTitle);
            }
        }

        public bool ReportShouldPromptSubtitle
        {
            get => _settingsService.ReportShouldPromptSubtitle;
            set
            {
                _settingsService.ReportShouldPromptSubtitle = value;
                RaisePropertyChanged(() => ReportShouldPromptSubtitle);
            }
        }

        public bool ReportShouldPromptTechnicianName
        {
            get => _settingsService.ReportShouldPromptTechnicianName;
            set
            {
                _settingsService.ReportShouldPromptTechnicianName = value;
                RaisePropertyChanged(() => ReportShouldPromptTechnicianName);
            }
        }

        public bool ReportShouldPromptWorkOrderNumber
        {
            get => _settingsService.ReportShouldPromptWorkOrderNumber;
            set
            {
                _settingsService.ReportShouldPromptWorkOrderNumber = value;
                RaisePropertyChanged(() => ReportShouldPromptWorkOrderNumber);
            }
        }

        /// <summary>
        /// Raises two notifications because ReportAutoEmailHeight has no setter and is computed
        /// from this flag. Without the second event, a view bound to the height would keep showing
        /// the old value after the toggle.
        /// </summary>
        public bool ReportShouldAutoEmail
        {
            get => _settingsService.ReportShouldAutoEmail;
            set
            {
                _settingsService.ReportShouldAutoEmail = value;
                RaisePropertyChanged(() => ReportShouldAutoEmail);
                RaisePropertyChanged(() => ReportAutoEmailHeight);
            }
        }

        /// <summary>
        /// Reads the service directly rather than the property. For example, setting
        /// ReportShouldAutoEmail to true makes this 50, and setting it to false makes it 0. No
        /// other value is possible.
        /// </summary>
        public double ReportAutoEmailHeight => _settingsService.ReportShouldAutoEmail ? 50 : 0;
        /// <summary>
        /// The address is stored as given whether or not auto-email is on; turning the flag off
        /// does not clear it.
        /// </summary>
        public string ReportAutoEmailAddress
        {
            get => _settingsService.ReportAutoEmailAddress;
            set
            {
                _settingsService.ReportAutoEmailAddress = value;
                RaisePropertyChanged(() => ReportAutoEmailAddress);
            }
        }

        /// <summary>
        /// Exposed as a read-only command to bindings; the private setter is used only by the
        /// constructor.
        /// </summary>
        public IMvxAsyncCommand ShowUserManualPDFCommand
        {
            get => _showUserManualPDFCommand;
            private set => _showUserManualPDFCommand = value;
        }

        public IMvxAsyncCommand ShowSupportPageCommand
        {
            get => _showSupportPageCommand;
            private set => _showSupportPageCommand = value;
        }

        public IMvxAsyncCommand ShowAboutPageCommand
        {
            get => _showAboutPageCommand;
            private set => _showAboutPageCommand = value;
        }

        public IMvxAsyncCommand ShowMVDAInfoPageCommand
        {
            get => _showMVDAInfoPageCommand;
            private set => _showMVDAInfoPageCommand = value;
        }

        /// <summary>
        /// Opens the manual only when the platform path points at an existing file; if File.Exists
        /// is false, the task completes without any message or navigation.
        /// </summary>
        private async Task ShowUserManualPDF()
        {
            var path = _platformService.UserManualFilePath();
            if (File.Exists(path))
            {
                // On Android the file is shown inside the app by navigating to WebViewViewModel
                // with the path as its parameter. On other platforms the file is handed to the
                // operating system through the Essentials Launcher. ConfigureAwait(false) is
                // harmless here because nothing runs after either await.
                if (Xamarin.Forms.Device.RuntimePlatform == Device.Android)
                    await NavigationService.Navigate<WebViewViewModel, string>(path).ConfigureAwait(false);
                else
                    await Launcher.OpenAsync(new OpenFileRequest { File = new ReadOnlyFile(path) }).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Returns the navigation task directly instead of awaiting it, so a failure surfaces to
        /// whatever awaits the command.
        /// </summary>
        private Task ShowSupportPage()
        {
            return NavigationService.Navigate<SupportViewModel>();
        }

        /// <summary>
        /// The about command navigates to ShellViewModel, not to a view model named for the about
        /// page.
        /// </summary>
        private Task ShowAboutPage()
        {
            return NavigationService.Navigate<ShellViewModel>();
        }

        /// <summary>
        /// Same direct-return form as the other navigation handlers; no parameter is passed to
        /// MvdaInfoViewModel.
        /// </summary>
        private Task ShowMVDAInfoPage()
        {
            return NavigationService.Navigate<MvdaInfoViewModel>();
        }
    }
}
