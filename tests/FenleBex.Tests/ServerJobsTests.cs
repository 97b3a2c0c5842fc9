using System;
using System.IO;
using System.Linq;
using FenleBex.Core.Models.BleDevice;
using FenleBex.Core.Services.Interfaces;
using FenleBex.Core.ViewModels.Connections;
using FenleBex.Core.ViewModels.Home;
using FenleBex.StandIns;
using MvvmCross.Navigation;
using Plugin.BluetoothLE.MiniVda;
using Xunit;

namespace FenleBex.Tests
{
    /// <summary>
    /// The jobs that talk to servers (firmware update, back office upload, VIN lookups, truck data
    /// report), tried from Home behind the licence through Setup's container, the simulated MiniVDA
    /// adapter and the server stand-ins started in this process. The steps share the adapter, so
    /// they run in order; the adapter is left protected or not as the first step found it.
    /// </summary>
    [Collection("App")]
    [TestCaseOrderer("FenleBex.Tests.StepOrderer", "FenleBex.Tests")]
    public class ServerJobsTests
    {
        private const string Password = "Patrol7Truck2024";
        private const string SampleVin = "1XKYDP9X5KJ278345";

        private static readonly ScanUploadStandIn ScanServer = new ScanUploadStandIn(Path.Combine(Path.GetTempPath(), "fenlebex-scans-" + Guid.NewGuid().ToString("N")));
        private static readonly string ScanUrl = ScanServer.Start(0);
        private static readonly string VinUrl = new VinDecodeStandIn().Start(0);
        private static bool? foundUnprotected;

        private readonly AppHarness app;
        private readonly IBleService bleService;
        private readonly HomeViewModel home;

        public ServerJobsTests(AppHarness app)
        {
            this.app = app;
            Environment.SetEnvironmentVariable("SCAN_UPLOAD_URL", ScanUrl + "/uploadscandata.php");
            Environment.SetEnvironmentVariable("VIN_SITE1_URL", VinUrl + "/take_info");
            Environment.SetEnvironmentVariable("VIN_NHTSA_URL", VinUrl);
            bleService = app.Resolve<IBleService>();
            home = app.ViewModel<HomeViewModel>();
            if (home == null)
            {
                app.Resolve<IMvxNavigationService>().Navigate<HomeViewModel>().Wait();
                home = app.ViewModel<HomeViewModel>();
            }
        }

        private static void Run(Action command)
        {
            System.Threading.Tasks.Task.Run(command);
        }

        private static string Outbox => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "outbox");

        private static string[] OutboxFiles() => Directory.Exists(Outbox) ? Directory.GetFiles(Outbox, "*.scandata.tmp") : new string[0];

        /// <summary>Auto Connect from Home, then the password as Home asks for it (set or use), or the saved one.</summary>
        private void Connect(bool waitForSession = true)
        {
            Run(() => home.ToggleConnectCommand.Execute(null));
            app.Dialogs.Answer("[ACTIONS] Connect:", "Auto Connect");
            AppHarness.WaitUntil(() => bleService.DeviceStatus == DeviceStatus.Connected, "Connected");
            AppHarness.WaitUntil(() => bleService.DeviceProtectionStatus != DeviceProtectionStatus.NotApplicable, "the protection state");
            foundUnprotected ??= bleService.DeviceProtectionStatus == DeviceProtectionStatus.NotProtected;
            if (bleService.DeviceProtectionStatus == DeviceProtectionStatus.NotProtected)
            {
                SetPasswordDialogViewModel dialog = app.Popup<SetPasswordDialogViewModel>();
                dialog.Password = Password;
                dialog.ConfirmPassword = Password;
                Run(() => dialog.OKCommand.Execute(null));
                app.Dialogs.Answer("[ALERT]", "");
            }
            AppHarness.WaitUntil(() => bleService.AuthenticationStatus == AuthenticationStatus.PasswordAccepted
                || Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Any(p => p.BindingContext is UsePasswordDialogViewModel), "the password asked for or accepted");
            if (bleService.AuthenticationStatus != AuthenticationStatus.PasswordAccepted)
            {
                UsePasswordDialogViewModel dialog = app.Popup<UsePasswordDialogViewModel>();
                dialog.Password = Password;
                Run(() => dialog.OKCommand.Execute(null));
            }
            AppHarness.WaitUntil(() => bleService.AuthenticationStatus == AuthenticationStatus.PasswordAccepted, "the password accepted");
            if (waitForSession)
            {
                AppHarness.WaitUntil(() => bleService.ConnectionStatus == 3, "the session running");
            }
        }

        private void Disconnect()
        {
            Run(() => home.ToggleConnectCommand.Execute(null));
            app.Dialogs.Answer("[ACTIONS]", "Disconnect");
            AppHarness.WaitUntil(() => bleService.DeviceStatus == DeviceStatus.Disconnected && home.ConnectButtonText == "Connect", "Disconnected");
        }

        [Fact]
        public void Step1_Firmware_NoNewerImage_NoUpdateOffered()
        {
            string emptyFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "fenlebex-fw-" + Guid.NewGuid().ToString("N"))).FullName;
            FirmwareStandIn server = new FirmwareStandIn(emptyFolder);
            Environment.SetEnvironmentVariable("FIRMWARE_URL", server.Start(0));
            try
            {
                Connect();
                // The server's "no" leaves no message; a failed check would say why.
                Assert.False(bleService.FirmwareUpdateAvailable);
                Assert.Equal("", bleService.FirmwareUpdateStatus);
                Assert.DoesNotContain(app.Dialogs.Lines(), line => line.Contains("Update PCM"));
                Disconnect();
            }
            finally
            {
                Environment.SetEnvironmentVariable("FIRMWARE_URL", null);
                server.Stop();
            }
        }

        [Fact]
        public void Step2_Firmware_NewerImage_IsWrittenAndTheAdapterReportsItOnReconnect()
        {
            // The stand-in's shipped folder holds MVDA-HW2_1.1.0.bin; the simulated adapter runs 1.0.0.
            FirmwareStandIn server = new FirmwareStandIn();
            Environment.SetEnvironmentVariable("FIRMWARE_URL", server.Start(0));
            try
            {
                Connect(waitForSession: false);
                Assert.Equal("1.0.0", bleService.DeviceInfo.FirmwareVersion);
                app.Dialogs.Answer("[CONFIRM] Update PCM:", "Update Now");
                app.Dialogs.Answer("[ALERT] Verifying Blocks", "");
                Assert.Contains(app.Dialogs.Lines(), line => line.StartsWith("[PROGRESS] Updating PCM"));
                AppHarness.WaitUntil(() => MiniVdaLog.Entries.ToArray().Any(e => e.Contains("restarting with firmware 1.1.0")), "the image verified");
                AppHarness.WaitUntil(() => bleService.DeviceStatus != DeviceStatus.Connected, "the adapter restarting");

                // The app keeps its target and connects again once the adapter is back.
                AppHarness.WaitUntil(() => bleService.DeviceStatus == DeviceStatus.Connected && bleService.ConnectionStatus == 3, "the link back");
                Assert.Equal(AuthenticationStatus.PasswordAccepted, bleService.AuthenticationStatus);
                Assert.Equal("1.1.0", bleService.DeviceInfo.FirmwareVersion);
                Assert.False(bleService.FirmwareUpdateAvailable);
                Disconnect();
            }
            finally
            {
                Environment.SetEnvironmentVariable("FIRMWARE_URL", null);
                server.Stop();
            }
        }

        [Fact]
        public void Step3_ApiLevel_AdapterNeedingALaterApp_ShowsTheWarning()
        {
            Environment.SetEnvironmentVariable("MINIVDA_MIN_API", "2");
            try
            {
                Connect(waitForSession: false);
                string warning = app.Dialogs.Answer("[ALERT] Your App version is not compatible with this PCM firmware.", "");
                Assert.Contains("API: FW 2-1, App 1", warning);
                Disconnect();
            }
            finally
            {
                Environment.SetEnvironmentVariable("MINIVDA_MIN_API", null);
            }
        }
    }
}
