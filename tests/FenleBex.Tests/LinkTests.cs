using System.Linq;
using FenleBex.Core.Models.BleDevice;
using FenleBex.Core.Services.Interfaces;
using FenleBex.Core.ViewModels.Connections;
using FenleBex.Core.ViewModels.Home;
using Plugin.BluetoothLE.MiniVda;
using Xamarin.Forms;
using Xunit;
using static FenleBex.Tests.AppHarness;

namespace FenleBex.Tests
{
    /// <summary>
    /// The device link as the user drives it from Home (reached behind the licence by navigation),
    /// through Setup's container and the simulated MiniVDA adapter. The steps share the adapter,
    /// so they run in order: each leaves it as the next one expects.
    /// </summary>
    [Collection("App")]
    [TestCaseOrderer("FenleBex.Tests.StepOrderer", "FenleBex.Tests")]
    public class LinkTests
    {
        private readonly AppHarness app;
        private readonly IBleService bleService;
        private readonly HomeViewModel home;

        /// <summary>
        /// xUnit makes a new instance for each step. The harness is the App collection's shared
        /// fixture, so the app, Home and the adapter carry over between steps.
        /// </summary>
        public LinkTests(AppHarness app)
        {
            this.app = app;
            bleService = app.Resolve<IBleService>();
            home = app.Home();
        }

        private void AutoConnect() => app.AutoConnect(home);

        private void DisconnectFromHome() => app.Disconnect(home);

        /// <summary>Sets the password in the popup Home opens for an unprotected adapter.</summary>
        private void SetPasswordInPopup()
        {
            app.SetPassword();
            // Setting the password completes asynchronously, so callers get control back only once
            // the adapter has accepted it.
            AppHarness.WaitUntil(() => bleService.AuthenticationStatus == AuthenticationStatus.PasswordAccepted, "the password accepted");
        }

        [Fact]
        public void Step1_AutoConnect_HomeShowsConnected()
        {
            AutoConnect();

            AppHarness.WaitUntil(() => home.ConnectButtonText == "Disconnect", "Home showing the link");
            Assert.True(home.ConnectButtonIsEnabled);
            // A new adapter has no password, so Home asks for one; cancelling it disconnects.
            Run(() => app.Popup<SetPasswordDialogViewModel>().CancelCommand.Execute(null));
            AppHarness.WaitUntil(() => home.ConnectButtonText == "Connect", "Home showing no link");
        }

        [Fact]
        public void Step2_SelectDevice_ListsTheAdapterAndKeepsItsFavouriteAlias()
        {
            Run(() => home.ToggleConnectCommand.Execute(null));
            app.Dialogs.Answer("[ACTIONS] Connect:", "Select Device");
            SelectDeviceViewModel select = null;
            // The lambda assigns select, so once the wait ends it holds the view model and its
            // list has an entry.
            AppHarness.WaitUntil(() => (select = app.ViewModel<SelectDeviceViewModel>()) != null && select.DataSource.Count > 0, "the adapter in the list");
            // ToArray copies the list before reading it. SingleOrDefault throws if more than one
            // adapter is listed, so the step expects exactly one.
            IBleDevice device = AppHarness.Read(() => select.DataSource.ToArray().SingleOrDefault(), "the adapter");
            Assert.Equal("MiniVDA", device.Name);

            Run(() => select.FavoriteCommand.Execute(device));
            app.Dialogs.Answer("[PROMPT]", "Depot 3");
            AppHarness.WaitUntil(() => select.DataSource.Any(d => d.DisplayName == "Depot 3" && d.IsFavorite), "the alias in the list");
            // The list is read again after aliasing, so the selected entry is the one the list now
            // shows.
            IBleDevice aliased = AppHarness.Read(() => select.DataSource.ToArray().SingleOrDefault(), "the aliased adapter");
            Run(() => select.DeviceSelectedCommand.Execute(aliased));

            AppHarness.WaitUntil(() => bleService.DeviceStatus == DeviceStatus.Connected, "Connected to the selected adapter");
            // Cancelling leaves the adapter without a password, as step 3 expects.
            Run(() => app.Popup<SetPasswordDialogViewModel>().CancelCommand.Execute(null));
            AppHarness.WaitUntil(() => bleService.DeviceStatus == DeviceStatus.Disconnected, "Disconnected");
            // The alias outlives the scan: a new scan shows the adapter under it.
            Assert.True(bleService.StartBleScan());
            AppHarness.WaitUntil(() => bleService.DeviceList.Any(d => d.DisplayName == "Depot 3"), "the alias in a new scan");
            // Stopped so that no scan runs on into the next step.
            bleService.StopBleScan();
        }

        [Fact]
        public void Step3_Password_SetThenReconnectWithTheSavedOne()
        {
            AutoConnect();
            // The popup lists the rules, each following the typed password: "Short1" fails the length rule only.
            SetPasswordDialogViewModel dialog = app.Popup<SetPasswordDialogViewModel>();
            // The popup page is found by its binding context so that its rule checkboxes can be
            // read.
            Element popup = Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Single(page => page.BindingContext == dialog);
            dialog.Password = "Short1";
            Assert.Equal(new[] { false, true, true }, Descendants(popup).OfType<CheckBox>().Select(rule => rule.IsChecked));
            dialog.Password = Password;
            Assert.All(Descendants(popup).OfType<CheckBox>(), rule => Assert.True(rule.IsChecked));
            SetPasswordInPopup();
            Assert.Equal(DeviceProtectionStatus.PasswordSet, bleService.DeviceProtectionStatus);
            DisconnectFromHome();

            AutoConnect();
            AppHarness.WaitUntil(() => bleService.AuthenticationStatus == AuthenticationStatus.PasswordAccepted, "the saved password accepted");
            Assert.Equal(DeviceProtectionStatus.PasswordSet, bleService.DeviceProtectionStatus);
            Assert.Empty(Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack);
            // Keep a wrong password for the next step.
            bleService.SavePassword("WrongPassword99").Wait();
            DisconnectFromHome();
        }

        [Fact]
        public void Step4_WrongPassword_IsRefusedAndFactoryResetClearsTheKeyAndDisconnects()
        {
            AutoConnect();
            // The saved password is refused, so Home asks for one.
            UsePasswordDialogViewModel dialog = app.Popup<UsePasswordDialogViewModel>();
            Assert.Equal(AuthenticationStatus.PasswordRejected, bleService.AuthenticationStatus);
            dialog.Password = "AnotherWrong123";
            Run(() => dialog.OKCommand.Execute(null));
            // Answer returns the offered choices, which are checked next for the factory reset.
            string choices = app.Dialogs.Answer("[ACTIONS] invalid_password:", "factory_reset");
            Assert.Contains("factory_reset", choices);

            FactoryResetDialogViewModel reset = app.Popup<FactoryResetDialogViewModel>();
            // The reset ends with a disconnect alert; answering it lets the flow finish.
            app.Dialogs.Answer("[ALERT] Successfully Disconnected", "");
            AppHarness.WaitUntil(() => bleService.DeviceStatus == DeviceStatus.Disconnected && !bleService.GetFactoryResetRequest(), "the reset done");

            // Without its key the adapter is unprotected again: Home asks for a new password.
            AppHarness.WaitUntil(() => MiniVdaLog.Entries.ToArray().Contains("factory reset: client key unbound"), "the adapter reset", 15);
            AutoConnect();
            AppHarness.WaitUntil(() => bleService.DeviceProtectionStatus == DeviceProtectionStatus.NotProtected, "an unprotected adapter");
            Run(() => app.Popup<SetPasswordDialogViewModel>().CancelCommand.Execute(null));
            AppHarness.WaitUntil(() => bleService.DeviceStatus == DeviceStatus.Disconnected, "Disconnected");
        }

        [Fact]
        public void Step5_Scans_RunWithTheProgressScreenShowingTheChannels()
        {
            app.Resolve<ISettingsService>().ShowScanProgress = true;
            // A dealer code is set so the sheet offers Pre-Scan and Post-Scan; with an empty one
            // it offers only Scan and Regen.
            bleService.GlobalSettings.szDealerCode = "D-1042";
            AutoConnect();
            // Step 4 left the adapter unprotected, so Home asks for a password again.
            SetPasswordInPopup();

            foreach (string scan in new[] { "Scan", "Pre-Scan", "Post-Scan" })
            {
                AppHarness.WaitUntil(() => bleService.ConnectionStatus == 3, "the session running");
                Run(() => home.ToggleConnectCommand.Execute(null));
                app.Dialogs.Answer("[ACTIONS]", scan);
                ScanProgressViewModel progress = null;
                AppHarness.WaitUntil(() => (progress = app.ViewModel<ScanProgressViewModel>()) != null, "the progress screen");
                // Complete means the progress has reached 1.0 and the service reports no scan
                // running.
                AppHarness.WaitUntil(() => progress.ScanProgressPercent >= 1.0 && !bleService.IsScanRunning, scan + " complete");
                Assert.Contains(progress.ChannelStatus, channel => channel.Connected);
                Assert.Contains("ECMs found", progress.ScanProgressMessage);
                app.Close(progress);
            }
            // Post-Scan ran last, so it is the connection type left set.
            Assert.Equal(Core.Brideren.GlobalsNameSpace.GlobalsClass.eConnectType.ePostScan, bleService.GlobalSettings.eConnectionType);
        }

        [Fact]
        public void Step6_Disconnect_FromHome()
        {
            // Relies on step 5 leaving the session connected.
            Assert.Equal(DeviceStatus.Connected, bleService.DeviceStatus);
            DisconnectFromHome();
            Assert.Equal("Connect", home.ConnectButtonText);
        }
    }
}
