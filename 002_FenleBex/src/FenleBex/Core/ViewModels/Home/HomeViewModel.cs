/*
 * Runs the home screen: it copies the Bluetooth service's connection, scan and firmware-update
 * state into bindable properties, and turns the user's choices into service calls and page
 * navigation. BleServicePropertyChanged is the hub. A status change refreshes the connect button
 * and, on a new connection, starts the DeviceProtection password flow, while firmware flags raise
 * prompts and drive a progress dialog. Prompts that the view must draw go out through two
 * MvxInteraction channels: one for password and reset popups, whose task waits on the view's
 * callback, and one for regen requests raised from a static menu tree. The single connect button
 * opens either a connect sheet that checks permissions first or, once connected, a scan and regen
 * sheet that can walk into that menu tree and back out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FenleBex.Core.Models.BleDevice;
using FenleBex.Core.Services.Implementations;
using FenleBex.Core.Services.Interfaces;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using FenleBex.Core.ViewModels.Components;
using FenleBex.Core.ViewModels.Connections;
using FenleBex.Core.ViewModels.DriverProductivity;
using FenleBex.Core.ViewModels.Faults;
using FenleBex.Core.ViewModels.Parameters;
using FenleBex.Core.ViewModels.Repair;
using FenleBex.Core.ViewModels.Report;
using FenleBex.Core.ViewModels.Settings;
using FenleBex.Core.ViewModels.VinInfo;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Serilog;
using Xamarin.Essentials;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

namespace FenleBex.Core.ViewModels.Home
{
    public class HomeViewModel : BaseListViewModel
    {
        /// <summary>
        /// Payload for the password and reset interaction: Type tells the view which popup to show,
        /// and the view reports back by invoking Callback.
        /// </summary>
        public class PopupRequest
        {
            public enum RequestType
            {
                SetPassword,
                UsePassword,
                FactoryReset,
            }

            public RequestType Type { get; set; }
            public Action<bool> Callback { get; set; }
        }

        /// <summary>
        /// Channel the view subscribes to through Interaction; each Raise hands it one PopupRequest
        /// to display.
        /// </summary>
        private readonly MvxInteraction<PopupRequest> _interactionProtection = new MvxInteraction<PopupRequest>();
        public IMvxInteraction<PopupRequest> Interaction => _interactionProtection;

        /// <summary>
        /// Turns a popup interaction into an awaitable: the returned task finishes only when the
        /// view invokes the request's Callback, so a view that never calls it leaves the awaiting
        /// DeviceProtection step suspended. Invoking the callback a second time throws, because a
        /// TaskCompletionSource result can only be set once.
        /// </summary>
        private Task RequestPopup(PopupRequest.RequestType type)
        {
            var completionSource = new TaskCompletionSource<bool>();
            var request = new PopupRequest
            {
                Type = type,
                Callback = err => completionSource.SetResult(err)
            };
            // Raised before the task is returned, so a view that answers synchronously has already
            // set the result by the time the caller awaits it.
            _interactionProtection.Raise(request);
            return completionSource.Task;
        }

        /// <summary>
        /// Password handshake started each time the device reports Connected (see
        /// BleServicePropertyChanged). It polls until the protection state is known, runs the
        /// set-password or saved-password path, then polls for the authentication result and offers
        /// a factory reset if the service has flagged one. It is async void, so callers cannot
        /// await it, and each new Connected notification starts another independent run.
        /// </summary>
        private async void DeviceProtection()
        {
            bool error = false;

            // Polls every 500 ms; the loop also ends if the device leaves Connected, and the
            // checks below then see whatever state the service has at that point.
            while (BleService.DeviceStatus == DeviceStatus.Connected &&
                   BleService.DeviceProtectionStatus == DeviceProtectionStatus.NotApplicable)
            {
                // Waiting for response from TechLine
                await Task.Delay(500).ConfigureAwait(true);
            }

            // A protection status that is neither NotProtected nor PasswordSet skips both prompts
            // and goes straight to waiting for authentication.
            if (BleService.DeviceProtectionStatus == DeviceProtectionStatus.NotProtected)
            {
                await RequestPopup(PopupRequest.RequestType.SetPassword)
                    .ConfigureAwait(true);
            }
            else if (BleService.DeviceProtectionStatus == DeviceProtectionStatus.PasswordSet)
            {
                // The UsePassword popup is shown only when TrySavedPassword returns false. The
                // same value is kept in error and later decides whether a rejection is reported to
                // the user.
                error = await BleService.TrySavedPassword().ConfigureAwait(true);
                if (!error)
                {
                    await RequestPopup(PopupRequest.RequestType.UsePassword)
                        .ConfigureAwait(true);
                }
            }

            // A second poll, run the same way as the first, this time for the authentication
            // outcome.
            while (BleService.DeviceStatus == DeviceStatus.Connected &&
                   BleService.AuthenticationStatus == AuthenticationStatus.NotApplicable)
            {
                // Waiting for response from TechLine
                await Task.Delay(500).ConfigureAwait(true);
            }

            // An accepted password ends the flow here, so the factory-reset check below is
            // skipped.
            if (BleService.AuthenticationStatus == AuthenticationStatus.PasswordAccepted)
            {
                return;
            }
            else if (BleService.AuthenticationStatus == AuthenticationStatus.PasswordRejected && error)
            {
                // The alert appears only when the password was rejected and TrySavedPassword had
                // returned true; in every other case a rejection passes silently into the reset
                // check.
                await UserDialogs.AlertAsync("Password was not accepted", null, null).ConfigureAwait(true);
            }

            // Reached after a rejection, or when authentication is still NotApplicable because the
            // device dropped out of Connected.
            if (BleService.GetFactoryResetRequest())
            {
                await RequestPopup(PopupRequest.RequestType.FactoryReset)
                    .ConfigureAwait(true);
                // The flag is cleared only after the view has answered the reset popup.
                BleService.SetFactoryResetRequest(false);
            }
        }

        private string _warLampIcon;

        public string WarningLampIcon
        {
            get => _warLampIcon;
            set => SetProperty(ref _warLampIcon, value);
        }

        /// <summary>
        /// Fixed palette for ReportStatusColor. The field names do not always match the colour
        /// stored, so the assigned values are what the UI actually shows.
        /// </summary>
        private static readonly Color _greyColor = Color.FromHex("#555555");
        private static readonly Color _greenColor = Color.DarkGray;
        private static readonly Color _lightGreenColor = Color.LightGreen;
        private static readonly Color _redColor = Color.Red;

        /// <summary>
        /// Starts grey so that the report indicator is neutral until ReloadDataSource first runs.
        /// </summary>
        private Color _rptStatusColor = _greyColor;
        public Color ReportStatusColor
        {
            get => _rptStatusColor;
            set => SetProperty(ref _rptStatusColor, value);
        }


        /// <summary>
        /// Refresh hook from the base list view model; it recomputes both home indicators from the
        /// current service and global-settings state.
        /// </summary>
        protected override void ReloadDataSource()
        {
            CheckReportStatus();
            CheckWarningLamp();
        }

        /// <summary>
        /// Maps the pre/post-scan report state to the indicator colour. Any unlisted state, and any
        /// connection type equal to 0, falls back to grey.
        /// </summary>
        private void CheckReportStatus()
        {
            if (BleService.GlobalSettings.eConnectionType != 0)
            {
                switch (BleService.GlobalSettings.ePrePostScanReportStatus)
                {
                    case GlobalsClass.ePrePostStatus.eReady:
                        ReportStatusColor = _greenColor;
                        break;
                    case GlobalsClass.ePrePostStatus.eSent:
                        ReportStatusColor = _lightGreenColor;
                        break;
                    case GlobalsClass.ePrePostStatus.eErrorSending:
                        ReportStatusColor = _redColor;
                        break;
                    default:
                        ReportStatusColor = _greyColor;
                        break;
                }
            }
            else
            {
                ReportStatusColor = _greyColor;
            }
        }

        /// <summary>
        /// Picks one warning-lamp glyph, or an empty string, from the fault counts and the UDS
        /// check.
        /// </summary>
        private void CheckWarningLamp()
        {
            // Nothing is read from the fault tables while disconnected; the icon is simply
            // cleared.
            if (BleService.DeviceStatus != DeviceStatus.Connected)
            {
                WarningLampIcon = String.Empty;
                return;
            }

            byte Stop = 0, WarningTotal = 0, Info = 0, ActiveSupported = 0, ActiveNotSupported = 0, HistorySupported = 0, HistoryNotSupported = 0, NonObd = 0;
            bool DPFRestriction = false, udsWarning = false;

            // Only Stop, WarningTotal and Info are used below; the other out values are filled but
            // ignored.
            BleService.GlobalSettings.cFaults.GetFaultLightCounts(out Stop, out WarningTotal, out Info, out ActiveSupported, out ActiveNotSupported, out HistorySupported, out HistoryNotSupported, out NonObd, out DPFRestriction);
            BleService.GlobalSettings.cUDSClass.CheckUDSDTCsForWarningLamp(ref udsWarning);

            // Checks run in a fixed priority order: warning, then stop, then info, then the UDS
            // flag. For example, Stop = 1 and WarningTotal = 2 gives the yellow engine icon,
            // because the warning count is tested first.
            if (WarningTotal > 0)
            {
                WarningLampIcon = FontMonoService.FenleBexIconsString.engine_yellow;
            }
            else if (Stop > 0)
            {
                WarningLampIcon = FontMonoService.FenleBexIconsString.engine_red;
            }
            else if (Info > 0)
            {
                WarningLampIcon = FontMonoService.FenleBexIconsString.info_blue;
            }
            else if (udsWarning == true)
            {
                WarningLampIcon = FontMonoService.FenleBexIconsString.warning_orange;
            }
            else
            {
                WarningLampIcon = String.Empty;
            }
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
        }

        /// <summary>
        /// Wires every bound command, subscribes to service changes and sets the initial button
        /// state. Each Show… command only navigates to its page.
        /// </summary>
        public HomeViewModel()
        {
            // The regen channel is readonly and is assigned only here, so it exists before any
            // menu action can raise on it.
            _interactionRegen = new MvxInteraction<RegenRequest>();

            ShouldShowLoadingActivityIndicator = false;

            ShowFaultsViewModelCommand = new MvxAsyncCommand(() => NavigationService.Navigate<FaultsViewModel>());
            ShowVinInfoViewModelCommand = new MvxAsyncCommand(() => NavigationService.Navigate<VinInfoViewModel>());
            ShowComponentsViewModelCommand = new MvxAsyncCommand(() => NavigationService.Navigate<ComponentsViewModel>());
            ShowTotalViewModelCommand = new MvxAsyncCommand(() => NavigationService.Navigate<TotalViewModel>());
            ShowTotalTripViewModelCommand = new MvxAsyncCommand(() => NavigationService.Navigate<TotalTripViewModel>());
            ShowParametersViewModelCommand = new MvxAsyncCommand(() => NavigationService.Navigate<ParametersViewModel>());
            ShowDefScrViewModelCommand = new MvxAsyncCommand(() => NavigationService.Navigate<DefScrViewModel>());
            ShowDriverProductivityViewModelCommand =
                new MvxAsyncCommand(() => NavigationService.Navigate<DriverProductivityViewModel>());
            ShowReportingViewModelCommand = new MvxAsyncCommand(() => NavigationService.Navigate<ReportingViewModel>());
            ShowDieselRepairViewModelCommand = new MvxAsyncCommand(() => NavigationService.Navigate<DieselRepairViewModel>());
            ShowSettingsViewModelCommand = new MvxAsyncCommand(() => NavigationService.Navigate<SettingsViewModel>());
            ShowScanProgressViewModelCommand = new MvxAsyncCommand(() => NavigationService.Navigate<ScanProgressViewModel>());
            HelpCommand = new MvxAsyncCommand(Help);
            DisconnectCommand = new MvxAsyncCommand(Disconnect);
            StopRegenCommand = new MvxAsyncCommand(RegenStopCommand);
            ContinueRegenCommand = new MvxCommand<string>(ContinueRegenCommandClick);
            ToggleConnectCommand = new MvxCommand(ToggleConnectCommandClick);

            // The subscription is what keeps this view model in step with the device. The
            // finalizer below is the only place that removes it.
            BleService.PropertyChanged += BleServicePropertyChanged;
            // Sets the button text once now, because no DeviceStatus change may arrive before the
            // view binds.
            UpdateConnectButtonText();
        }

        /// <summary>
        /// Removes the service handler when this instance is finalized.
        /// </summary>
        ~HomeViewModel()
        {
            BleService.PropertyChanged -= BleServicePropertyChanged;
        }

        private string _connectButtonText;

        public string ConnectButtonText
        {
            get => _connectButtonText;
            set => SetProperty(ref _connectButtonText, value);
        }

        private bool _connectButtonIsEnabled;

        public bool ConnectButtonIsEnabled
        {
            get => _connectButtonIsEnabled;
            set => SetProperty(ref _connectButtonIsEnabled, value);
        }

        /// <summary>
        /// One button with two roles: when connected it opens the scan options sheet, and otherwise
        /// it starts the connect flow.
        /// </summary>
        private void ToggleConnectCommandClick()
        {
            if (BleService.DeviceStatus == DeviceStatus.Connected)
            {
                // Clears any loading overlay that is still showing before the action sheet opens.
                UserDialogs.HideLoading();

                ShowScanOptions();
            }
            else
            {
                // ConnectAsync is async void, so this handler returns at once and the connect
                // sheet finishes on its own.
                ConnectAsync();
            }
        }

        private async Task Help()
         => await Launcher.OpenAsync("https://help.example/");

        public IMvxAsyncCommand ShowFaultsViewModelCommand { get; private set; }
        public IMvxAsyncCommand ShowVinInfoViewModelCommand { get; private set; }
        public IMvxAsyncCommand ShowComponentsViewModelCommand { get; private set; }
        public IMvxAsyncCommand ShowTotalViewModelCommand { get; private set; }
        public IMvxAsyncCommand ShowTotalTripViewModelCommand { get; private set; }
        public IMvxAsyncCommand ShowParametersViewModelCommand { get; private set; }
        public IMvxAsyncCommand ShowDefScrViewModelCommand { get; private set; }
        public IMvxAsyncCommand ShowDriverProductivityViewModelCommand { get; private set; }
        public IMvxAsyncCommand ShowReportingViewModelCommand { get; private set; }
        public IMvxAsyncCommand ShowDieselRepairViewModelCommand { get; private set; }
        public IMvxAsyncCommand ShowSettingsViewModelCommand { get; private set; }
        public IMvxAsyncCommand ShowScanProgressViewModelCommand { get; private set; }
        public IMvxCommand ToggleConnectCommand { get; private set; }
        public IMvxAsyncCommand HelpCommand { get; private set; }
        public IMvxAsyncCommand DisconnectCommand { get; private set; }
        public IMvxAsyncCommand StopRegenCommand { get; private set; }

        /// <summary>
        /// Forwards to the service; the task completes as soon as the synchronous call returns.
        /// </summary>
        private async Task Disconnect()
        {
            BleService.Disconnect();
        }

        private async Task RegenStopCommand()
        {
            BleService.VehicleData.StopBiDirectionalCommand();
        }

        public IMvxCommand ContinueRegenCommand { get; private set; }

        /// <summary>
        /// Translates a regen request string into the service's numeric command: Full_Start → 1,
        /// Start_HFRD or Force_Start_HFRD → 2, Force_Start_NRD → 3, Enable/Disable_Parked_Regen →
        /// 4/5, Enable/Clear_Inhibit_Regen → 6/7. Any other string does nothing, and a null string
        /// throws on the first Equals call.
        /// </summary>
        private void ContinueRegenCommandClick(string s)
        {
            if (s.Equals("Full_Start"))
            {
                BleService.VehicleData.StartBiDirectionalCommand(1);
            }
            else if (s.Equals("Start_HFRD") || s.Equals("Force_Start_HFRD"))
            {
                BleService.VehicleData.StartBiDirectionalCommand(2);
            }
            else if (s.Equals("Force_Start_NRD"))
            {
                BleService.VehicleData.StartBiDirectionalCommand(3);
            }
            else if (s.Equals("Enable_Parked_Regen"))
            {
                BleService.VehicleData.StartBiDirectionalCommand(4);
            }
            else if (s.Equals("Disable_Parked_Regen"))
            {
                BleService.VehicleData.StartBiDirectionalCommand(5);
            }
            else if (s.Equals("Enable_Inhibit_Regen"))
            {
                BleService.VehicleData.StartBiDirectionalCommand(6);
            }
            else if (s.Equals("Clear_Inhibit_Regen"))
            {
                BleService.VehicleData.StartBiDirectionalCommand(7);
            }
        }

        /// <summary>
        /// Routes each service property notification to the matching UI update; property names not
        /// listed here are ignored.
        /// </summary>
        private void BleServicePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(BleService.DeviceStatus))
            {
                Log.Logger.Information($"HomeViewModel. BleService.DeviceStatus = {BleService.DeviceStatus}");

                UpdateConnectButtonText();

                // The password flow starts only when no factory reset is pending. Otherwise the
                // reset flag set by earlier calls stays in control of the next step.
                if (BleService.DeviceStatus == DeviceStatus.Connected && BleService.GetFactoryResetRequest() == false)
                {
                    DeviceProtection();
                }

            }
            else if (e.PropertyName == nameof(BleService.FirmwareUpdateAvailable))
            {
                // A true flag offers the update, while a false one triggers the compatibility
                // warning check instead.
                if (BleService.FirmwareUpdateAvailable)
                {
                    FirmwareUpdateAvailable();
                }
                else
                {
                    FirmwareUpdateApiWarning();
                }
            }
            else if (e.PropertyName == nameof(BleService.FirmwareUpdateProgress) || e.PropertyName == nameof(BleService.FirmwareUpdateStatus))
            {
                Log.Logger.Information($"HomeViewModel.{e.PropertyName} = {BleService.DeviceStatus}");
                // Progress and status changes both feed the same dialog update, which does nothing
                // unless an update dialog is open.
                FwUpdateProgressTextChange();
            }
            else if (e.PropertyName == nameof(BleService.IsScanRunning))
            {
                // The three scan properties are copied straight through, so bindings follow the
                // service's own scan state.
                IsScanRunning = BleService.IsScanRunning;
            }
            else if (e.PropertyName == nameof(BleService.ScanProgressMessage))
            {
                ScanProgressMessage = BleService.ScanProgressMessage;
            }
            else if (e.PropertyName == nameof(BleService.ScanProgressPercent))
            {
                ScanProgressPercent = BleService.ScanProgressPercent;
            }
        }

        /// <summary>
        /// Keeps the connect button in step with DeviceStatus.
        /// </summary>
        private void UpdateConnectButtonText()
        {
            // Enabled only in the two settled states, so the button cannot be pressed
            // mid-transition. Any status other than the four listed shows its enum name as the
            // text.
            ConnectButtonIsEnabled = BleService.DeviceStatus == DeviceStatus.Connected || BleService.DeviceStatus == DeviceStatus.Disconnected;
            ConnectButtonText =
              BleService.DeviceStatus == DeviceStatus.Connected ? "Disconnect" :
              BleService.DeviceStatus == DeviceStatus.Connecting ? "Connecting..." :
              BleService.DeviceStatus == DeviceStatus.Disconnected ? "Connect" :
              BleService.DeviceStatus == DeviceStatus.Disconnecting ? "Disconnecting..." :
              BleService.DeviceStatus.ToString();
        }

        #region ConnectViewModel

        /// <summary>
        /// Mirror of BleService.IsScanRunning, updated only from BleServicePropertyChanged.
        /// </summary>
        private bool _isScanRunning;
        public bool IsScanRunning
        {
            get => _isScanRunning;
            set => SetProperty(ref _isScanRunning, value);
        }

        private int _scanProgressPercent;
        public int ScanProgressPercent
        {
            get => _scanProgressPercent;
            set => SetProperty(ref _scanProgressPercent, value);
        }

        private string _scanProgressMessage;
        public string ScanProgressMessage
        {
            get => _scanProgressMessage;
            set => SetProperty(ref _scanProgressMessage, value);
        }

        /// <summary>
        /// Connect flow: location permission, then Bluetooth adapter, then an action sheet offering
        /// automatic or manual device choice. Each failed check shows an alert, opens the relevant
        /// settings page and stops. Cancelling the sheet, or backing out of device selection with
        /// no device, does nothing.
        /// </summary>
        private async void ConnectAsync()
        {
            if (!await PermissionsService.CheckAndRequestLocationPermission().ConfigureAwait(true))
            {
                await UserDialogs.AlertAsync("Location permission is required to connect to the device", null, null).ConfigureAwait(true);
                PermissionsService.OpenPermissionSettingsPage();
                return;
            }

            if (!BleService.EnsureBleAdapterOn())
            {
                await UserDialogs.AlertAsync("Please turn on Bluetooth to connect to the device", null, null).ConfigureAwait(true);
                BleService.OpenBleSettings();
                return;
            }

            // Acr.UserDialogs returns the text of the tapped button, so the comparisons below must
            // use exactly these labels.
            string selection = await UserDialogs.ActionSheetAsync("Connect", "Cancel", null, null, "Auto Connect", "Select Device").ConfigureAwait(true);

            if (selection == "Auto Connect")
            {
                // Auto Connect passes an empty string to both Connect and SetFactoryResetUuid,
                // whereas a chosen device passes its Uuid text to both.
                BleService.Connect("");
                BleService.SetFactoryResetUuid("");
            }
            else if (selection == "Select Device")
            {
                // Opens the device picker and waits for the result it returns.
                IBleDevice device = await NavigationService.Navigate<SelectDeviceViewModel, IBleDevice>().ConfigureAwait(true);
                if (device != null)
                {
                    BleService.Connect(device.Uuid.ToString());
                    BleService.SetFactoryResetUuid(device.Uuid.ToString());
                }
            }
        }

        /// <summary>
        /// Sheet shown while connected. Disconnect is always offered, Scan and Regen only when no
        /// scan is running, and Pre-Scan and Post-Scan only when a dealer code is set.
        /// </summary>
        private async void ShowScanOptions()
        {
            var options = new List<string>();
            if (!BleService.IsScanRunning)
            {
                options.Add("Scan");
                // With a scan running, the sheet has only Cancel and Disconnect.
                if (!string.IsNullOrEmpty(BleService.GlobalSettings.szDealerCode))
                {
                    options.Add("Pre-Scan");
                    options.Add("Post-Scan");
                }
                options.Add("Regen");
            }

            // Disconnect is passed as the destructive button, so its label comes back as the
            // selection just like the other buttons.
            string selection = await UserDialogs.ActionSheetAsync(null, "Cancel", "Disconnect", null, options.ToArray()).ConfigureAwait(true);
            bool scanStarted = false;

            if (selection == "Cancel")
            {
                return;
            }
            else if (selection == "Disconnect")
            {
                BleService.Disconnect();
            }
            else if (selection == "Scan")
            {
                BleService.StartNormalScan();
                scanStarted = true;
            }
            else if (selection == "Pre-Scan")
            {
                BleService.StartPreScan();
                scanStarted = true;
            }
            else if (selection == "Post-Scan")
            {
                BleService.StartPostScan();
                scanStarted = true;
            }
            else if (selection == "Regen")
            {
                ShowMenu(RootMenu);
            }

            // Only the three scan choices set scanStarted, and the progress page opens only if the
            // user setting allows it.
            if (scanStarted && SettingsService.ShowScanProgress)
            {
                await ShowScanProgressViewModelCommand.ExecuteAsync(null);
            }
        }

        #endregion

        #region Regen Menu

        /// <summary>
        /// Node of the regen menu tree. A MenuGroup opens a sub-sheet of its children, and a
        /// MenuAction runs its delegate against this view model.
        /// </summary>
        private class MenuNode
        {
            public readonly string label;

            public MenuNode(string label)
            {
                this.label = label;
            }
        }

        private class MenuGroup : MenuNode
        {
            public readonly MenuNode[] children;

            public MenuGroup(string label, MenuNode[] children) : base(label)
            {
                this.children = children;
            }
        }

        private class MenuAction : MenuNode
        {
            public readonly Action<HomeViewModel, MenuNode> action;

            public MenuAction(string label, Action<HomeViewModel, MenuNode> action) : base(label)
            {
                this.action = action;
            }
        }

        /// <summary>
        /// Static menu tree walked by ShowMenu. The root's empty label becomes the title of the top
        /// sheet. Each action raises a RegenRequest whose Request is one of the strings that
        /// ContinueRegenCommandClick maps to a command number.
        /// </summary>
        private static readonly MenuGroup RootMenu = new MenuGroup("", new MenuNode[]
        {
            new MenuGroup("Full Regen", new MenuNode[]
            {
                new MenuAction("Start Full Regen", (viewModel, item) => viewModel._interactionRegen.Raise(new RegenRequest { Request = "Full_Start" })),
            }),
            new MenuGroup("HFRD Regen", new MenuNode[]
            {
                new MenuAction("Start HFRD Regen", (viewModel, item) => viewModel._interactionRegen.Raise(new RegenRequest { Request = "Start_HFRD" })),
            }),
            new MenuGroup("NRD Regen", new MenuNode[]
            {
                new MenuAction("Start NRD Regen", (viewModel, item) => viewModel._interactionRegen.Raise(new RegenRequest { Request = "Force_Start_NRD" })),
            }),
            new MenuGroup("Enable Parked Regen", new MenuNode[]
            {
                new MenuAction("Enable", (viewModel, item) => viewModel._interactionRegen.Raise(new RegenRequest { Request = "Enable_Parked_Regen" })),
            }),
            new MenuGroup("Disable Parked Regen", new MenuNode[]
            {
                new MenuAction("Disable", (viewModel, item) => viewModel._interactionRegen.Raise(new RegenRequest { Request = "Disable_Parked_Regen" })),
            }),
            new MenuGroup("Enable Regen Inhibit", new MenuNode[]
            {
                new MenuAction("Enable Inhibit", (viewModel, item) => viewModel._interactionRegen.Raise(new RegenRequest { Request = "Enable_Inhibit_Regen" })),
            }),
            new MenuGroup("Clear Regen Inhibit", new MenuNode[]
            {
                new MenuAction("Clear Inhibit", (viewModel, item) => viewModel._interactionRegen.Raise(new RegenRequest { Request = "Clear_Inhibit_Regen" })),
            }),
        });

        /// <summary>
        /// Depth-first search for the group that directly contains target, or null if none does.
        /// RootMenu is not its own child, so FindParent(RootMenu, RootMenu) returns null, which
        /// ShowMenu uses to detect the top level.
        /// </summary>
        private static MenuGroup FindParent(MenuGroup group, MenuNode target)
        {
            foreach (MenuNode child in group.children)
            {
                if (child == target)
                {
                    return group;
                }

                // Exact type comparison: only nodes whose runtime type is MenuGroup itself are
                // searched, so subclasses of it would be skipped.
                if (child.GetType() == typeof(MenuGroup))
                {
                    MenuGroup parent = FindParent((MenuGroup)child, target);
                    if (parent != null)
                    {
                        return parent;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Shows one level of the menu as an action sheet, reusing Back as the cancel button. Back
        /// climbs to the parent group, or to the scan options sheet from the root. A group label
        /// descends a level, and an action label runs its delegate.
        /// </summary>
        private async void ShowMenu(MenuGroup menuItem)
        {
            var options = new List<string>();
            // While a scan runs the sheet lists no entries, so Back is the only way out.
            if (!BleService.IsScanRunning)
            {
                foreach (MenuNode child in menuItem.children)
                {
                    options.Add(child.label);
                }

                // Close is added only at the root. It matches no child label, so choosing it
                // closes the sheet without any further step.
                if (menuItem == RootMenu)
                {
                    options.Add("Close");
                }
            }

            string selection = await UserDialogs.ActionSheetAsync(menuItem.label, "Back", null, null, options.ToArray()).ConfigureAwait(true);

            // From a first-level group such as Full Regen, FindParent returns RootMenu and the
            // root sheet is shown again; from the root it returns null and control goes back to
            // ShowScanOptions.
            if (selection == "Back")
            {
                MenuGroup parent = FindParent(RootMenu, menuItem);
                if (parent != null)
                {
                    ShowMenu(parent);
                }
                else
                {
                    ShowScanOptions();
                }
                return;
            }

            // Matching is by label text, so two children sharing a label would both be acted on.
            foreach (MenuNode child in menuItem.children)
            {
                if (selection == child.label)
                {
                    if (child.GetType() == typeof(MenuGroup))
                    {
                        ShowMenu((MenuGroup)child);
                    }
                    else if (child.GetType() == typeof(MenuAction))
                    {
                        ((MenuAction)child).action(this, child);
                    }
                }
            }
        }

        #endregion

        #region Firmware Update

        /// <summary>
        /// Channel the view subscribes to through RegenInteraction; it is raised only by the
        /// actions in RootMenu.
        /// </summary>
        private readonly MvxInteraction<RegenRequest> _interactionRegen;
        public IMvxInteraction<RegenRequest> RegenInteraction => _interactionRegen;

        public class RegenRequest
        {
            public string Request { get; set; }
        }

        /// <summary>
        /// Runs when the service reports that an update is available. Update Now starts the update
        /// and opens the progress dialog; Update Later disconnects.
        /// </summary>
        private async void FirmwareUpdateAvailable()
        {
            // The flag is read again because this async void method runs after the notification,
            // and the value may have changed by then.
            if (!BleService.FirmwareUpdateAvailable)
            {
                return;
            }

            bool proceed = await UserDialogs.ConfirmAsync("PCM Update is available and is requires", "Update PCM", "Update Now", "Update Later").ConfigureAwait(true);

            if (proceed)
            {
                BleService.BeginFirmwareUpdate();
                // The dialog is created after BeginFirmwareUpdate, so progress notifications that
                // arrive before this assignment find the field null and are ignored.
                updateProgressDialog = UserDialogs.Progress("Updating PCM", null, null);
            }
            else
            {
                BleService.Disconnect();
            }
        }

        /// <summary>
        /// Shows at most one compatibility alert, checked in this order: app too old for the
        /// firmware, app unsupported by the firmware, newer app suggested. If none applies, it only
        /// logs.
        /// </summary>
        private async void FirmwareUpdateApiWarning()
        {
            if (BleService.FirmwareRequiresLaterApp)
            {
                Log.Logger.Information($"Show FirmwareRequiresLaterApp API warning {BleService.FirmwareAndAppApiLevels}");
                await UserDialogs.AlertAsync("Your App version is not compatible with this PCM firmware.\nPlease update to a compatible app version prior to accessing any PCMs with this firmware.\nAPI: " + BleService.FirmwareAndAppApiLevels + "\nYou will be unable to communicate with this PCM.", null, null);
            }
            else if (BleService.FirmwareNotSupportedByApp)
            {
                Log.Logger.Information($"Show FirmwareNotSupportedByApp API warning {BleService.FirmwareAndAppApiLevels}");
                await UserDialogs.AlertAsync("This version of the app is not supported by the firmware currently installed in the TechLink device.\nPlease revert to an earlier app version if available.\nAPI: " + BleService.FirmwareAndAppApiLevels + "\nYou can still communicate with this PCM but there are likely to be errors in data.", null, null);
            }
            else if (BleService.FirmwareSuggestsLaterApp)
            {
                Log.Logger.Information($"Show FirmwareSuggestsLaterApp API warning {BleService.FirmwareAndAppApiLevels}");
                await UserDialogs.AlertAsync("Updated app version is available for this device which may further enhance its compatibility.\nPlease consider updating to a compatible app version for further device enhancements.\nAPI: " + BleService.FirmwareAndAppApiLevels + "\nThis API warning can be disabled in settings.", null, null);
            }
            else
            {
                Log.Logger.Information($"No FW/App comparison. Match? {BleService.FirmwareAndAppApiLevels}");
            }
        }

        /// <summary>
        /// Open firmware progress dialog, or null when none is showing; FirmwareUpdateAvailable
        /// sets it and the method below clears it.
        /// </summary>
        IProgressDialog updateProgressDialog = null;
        /// <summary>
        /// Updates the open dialog from the service's progress and status. At exactly 100 it closes
        /// the dialog and shows the final status as an alert, which is not awaited.
        /// </summary>
        private void FwUpdateProgressTextChange()
        {
            if (updateProgressDialog != null)
            {
                updateProgressDialog.PercentComplete = (int)BleService.FirmwareUpdateProgress;

                // Only a progress value equal to 100 closes the dialog; a value that jumps past
                // 100 keeps it open with the status shown as its title.
                if (BleService.FirmwareUpdateProgress == 100)
                {
                    updateProgressDialog.Dispose();

                    // Cleared so that later notifications skip the dialog update and do not touch
                    // the disposed dialog.
                    updateProgressDialog = null;

                    UserDialogs.AlertAsync(BleService.FirmwareUpdateStatus, null, null);
                }
                else
                {
                    updateProgressDialog.Title = BleService.FirmwareUpdateStatus;
                }
            }
        }

        #endregion 
    }
}
