using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using api_weltenix_commons;
using FenleBex.Core.Models.BleDevice;
using FenleBex.Core.Services.Interfaces;
using FenleBex.Core.ViewModels.Connections;
using FenleBex.Core.ViewModels.Home;
using FenleBex.StandIns;
using MvvmCross.Navigation;
using Plugin.BluetoothLE.MiniVda;
using Xunit;
using static FenleBex.Tests.AppHarness;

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
            home = app.Home();
        }

        private static string Outbox => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "outbox");

        private static string[] OutboxFiles() => Directory.Exists(Outbox) ? Directory.GetFiles(Outbox, "*.scandata.tmp") : new string[0];

        /// <summary>The harness's connect; notes whether the first one found the adapter without a password.</summary>
        private void Connect(bool waitForSession = true)
        {
            bool unprotected = app.Connect(home, waitForSession);
            foundUnprotected ??= unprotected;
        }

        private void Disconnect() => app.Disconnect(home);

        /// <summary>A normal scan from Home, without the progress screen.</summary>
        private void Scan()
        {
            app.Resolve<ISettingsService>().ShowScanProgress = false;
            Run(() => home.ToggleConnectCommand.Execute(null));
            app.Dialogs.Answer("[ACTIONS]", "Scan");
            AppHarness.WaitUntil(() => bleService.IsScanComplete && !bleService.IsScanRunning, "the scan complete");
        }

        private static string[] Stored()
        {
            lock (ScanServer.Stored)
            {
                return ScanServer.Stored.ToArray();
            }
        }

        /// <summary>Standard output (where the Essentials stand-in prints its OPEN and EMAIL lines) kept while it is not disposed.</summary>
        private sealed class Printed : IDisposable
        {
            private readonly TextWriter original = Console.Out;
            private readonly StringWriter printed = new StringWriter();

            public Printed()
            {
                Console.SetOut(TextWriter.Synchronized(printed));
            }

            public string Text => printed.ToString();

            public void WaitFor(string text) => AppHarness.WaitUntil(() => Text.Contains(text), "the line " + text);

            public void Dispose() => Console.SetOut(original);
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
            [Fact]
        public void Step4_BackOffice_WithTheServerDown_TheFileStaysAndIsSentOnTheNextPass()
        {
            app.Resolve<ISettingsService>().DataOpt = true;
            ScanServer.Stop();
            try
            {
                Connect();
                Scan();
                AppHarness.WaitUntil(() => bleService.GlobalSettings.ePrePostScanReportStatus == Core.Brideren.GlobalsNameSpace.GlobalsClass.ePrePostStatus.eErrorSending, "the upload failing");
            }
            finally
            {
                ScanServer.Start(new Uri(ScanUrl).Port);
            }
            string[] waiting = OutboxFiles();
            Assert.NotEmpty(waiting);
            // The outbox is in the app's documents folder, inside its data folder.
            Assert.All(waiting, file => Assert.StartsWith(Environment.GetEnvironmentVariable("FENLEBEX_DATA"), file));
            Disconnect();

            // The next connection's back office pass sends what the outbox holds.
            Connect();
            AppHarness.WaitUntil(() => OutboxFiles().Length == 0, "the outbox sent");
            Assert.All(waiting, file => Assert.Contains(Stored(), stored => Path.GetFileName(stored) == Path.GetFileNameWithoutExtension(file) + ".json"));
            Disconnect();
        }

        [Fact]
        public void Step5_BackOffice_ScanDataIsUploadedEncryptedWithTheVinAndFaults()
        {
            app.Resolve<ISettingsService>().DataOpt = true;
            int before = Stored().Length;
            Connect();
            Scan();
            AppHarness.WaitUntil(() => bleService.GlobalSettings.ePrePostScanReportStatus == Core.Brideren.GlobalsNameSpace.GlobalsClass.ePrePostStatus.eSent, "the scan data sent");
            string[] stored = Stored();
            Assert.Equal(before + 1, stored.Length);
            Assert.StartsWith(SampleVin + "_", Path.GetFileName(stored.Last()));
            string json = File.ReadAllText(stored.Last());
            Assert.Contains(SampleVin, json);
            Assert.Contains("1761", json); // DM1: SPN 1761 FMI 18
            Assert.Contains("\"AWL\": \"1\"", json); // the DM1's amber lamp is on
            Assert.Empty(OutboxFiles());
        }

        [Fact]
        public void Step6_VinInfo_ShowsMakeModelAndYearFromEachSource()
        {
            AppHarness.WaitUntil(() => bleService.VINReaderClass.bNHTSASuccess && bleService.VINReaderClass.bDLInternetSuccess, "both VIN lookups");
            app.Resolve<IMvxNavigationService>().Navigate<Core.ViewModels.VinInfo.VinInfoViewModel>().Wait();
            Core.ViewModels.VinInfo.VinInfoViewModel vinInfo = app.ViewModel<Core.ViewModels.VinInfo.VinInfoViewModel>();

            // The list reloads off the UI thread after each choice of source.
            string Rows() => string.Join("|", vinInfo.DataSource.ToArray().Select(row => row.Title + "=" + row.Subtitle)) + "|";
            vinInfo.VINInformationOption = Core.Repositories.VinInfo.VINInformationType.NHTSA;
            AppHarness.WaitUntil(() => new[] { "Value Make=KENWORTH|", "Value Model=T680|", "Value ModelYear=2019|" }.All(Rows().Contains), "the NHTSA rows");

            vinInfo.VINInformationOption = Core.Repositories.VinInfo.VINInformationType.RallaTro;
            AppHarness.WaitUntil(() => new[] { "=KENWORTH T680|", "=" + SampleVin + "|", "=KENWORTH TRUCK COMPANY|", "=2019|" }.All(Rows().Contains), "the online service's rows");
            app.Close(vinInfo);
        }

        [Fact]
        public void Step7_VinLookups_UnknownVin_TakeTheNotFoundPath()
        {
            const string unknown = "1XKYDP9X8KJ999999"; // check digit right, not in the stand-in's file
            Assert.False(VINClass.GetDLInternetAPIInformationForVIN(unknown, out _, out string onlineError));
            Assert.Equal("No Records Exist for " + unknown + " from Internet", onlineError);
            Assert.False(VINClass.GetNHTSAInformationForVIN(unknown, 2019, out _, out string nhtsaError, out _));
            Assert.StartsWith("Attempt to Retrieve NHTSA Blocked", nhtsaError);
        }
            [Fact]
        public void Step8_TruckDataReport_IsGeneratedListedOpenedEmailedAndDeleted()
        {
            ISettingsService settings = app.Resolve<ISettingsService>();
            settings.ReportShouldPromptTitle = settings.ReportShouldPromptSubtitle = true;
            settings.ReportShouldPromptTechnicianName = settings.ReportShouldPromptWorkOrderNumber = true;
            settings.ReportShouldIncludeFaultsJ1939DTCs = settings.ReportShouldIncludeFaultsJ1587DTCs = true;
            settings.ReportShouldIncludeParametersJ1939 = settings.ReportShouldIncludeComponentsVINInformation = true;
            settings.ReportShouldAutoEmail = true;
            settings.ReportAutoEmailAddress = "fleet@example.com";
            string[] before = bleService.GetReportFileList();
            IMvxNavigationService navigation = app.Resolve<IMvxNavigationService>();

            string report;
            using (Printed printed = new Printed())
            {
                navigation.Navigate<Core.ViewModels.Report.ReportingViewModel>().Wait();
                Core.ViewModels.Report.ReportingViewModel reporting = app.ViewModel<Core.ViewModels.Report.ReportingViewModel>();
                Run(() => reporting.ShowGenerateReportDialogCommand.Execute(null));
                app.Dialogs.Answer("[PROMPT] Report Title:", "Brake inspection");
                app.Dialogs.Answer("[PROMPT] Report Subtitle:", "Unit 42");
                app.Dialogs.Answer("[PROMPT] Technician Name:", "J. Ortiz");
                app.Dialogs.Answer("[PROMPT] Work Order Number:", "WO-7781");
                app.Dialogs.Answer("[ALERT] Report Generated:", "");
                report = bleService.GetReportFileList().Except(before).Single();
                printed.WaitFor("EMAIL to=fleet@example.com subject=Truck Data Report attachments=" + report);
                app.Close(reporting);
            }

            string html = File.ReadAllText(report);
            foreach (string text in new[] { "Brake inspection", "Unit 42", "J. Ortiz", "WO-7781", SampleVin, ">1761<", ">110<" })
            {
                Assert.Contains(text, html);
            }
            // A J1939 parameter row: engine speed from EEC1.
            Assert.Matches(@">Engine Speed</font>\s*<[^>]+>Engine related parameters</font>\s*<[^>]+>1200</font>\s*<[^>]+>rpm<", html);
            // The hidden strings show as the string table stand-in's placeholders.
            Assert.Matches(@"\[-?\d+\]", html);

            navigation.Navigate<Core.ViewModels.Report.ManageReportsViewModel>().Wait();
            Core.ViewModels.Report.ManageReportsViewModel manage = app.ViewModel<Core.ViewModels.Report.ManageReportsViewModel>();
            Core.Adapters.SimpleTextAdapter listed = null;
            AppHarness.WaitUntil(() => (listed = manage.DataSource.ToArray().FirstOrDefault(row => row.Title == report)) != null, "the report in the list");
            using (Printed printed = new Printed())
            {
                Run(() => manage.OpenOrEmailCommand.Execute(listed));
                app.Dialogs.Answer("[ACTIONS] Open or email report:", "Open");
                printed.WaitFor("OPEN " + report);

                Run(() => manage.OpenOrEmailCommand.Execute(listed));
                app.Dialogs.Answer("[ACTIONS] Open or email report:", "Email");
                app.Dialogs.Answer("[PROMPT] Send email:", "shop@example.com");
                printed.WaitFor("EMAIL to=shop@example.com subject=FenleBex Report attachments=" + report);
            }
            Run(() => manage.OpenOrEmailCommand.Execute(listed));
            app.Dialogs.Answer("[ACTIONS] Open or email report:", "Delete");
            app.Dialogs.Answer("[CONFIRM] Delete report:", "Delete");
            AppHarness.WaitUntil(() => !File.Exists(report) && manage.DataSource.ToArray().All(row => row.Title != report), "the report deleted");
            app.Close(manage);
        }

        /// <summary>Disconnects; an adapter that had no password when these steps began is reset, so other tests find it as it was.</summary>
        [Fact]
        public void Step9_Disconnect_LeavingTheAdapterAsFound()
        {
            app.Disconnect(home, resetAdapter: foundUnprotected == true);
        }
    }

    /// <summary>The back office's encryption, with the scan upload stand-in's key pair.</summary>
    public class BackOfficeRuleTests
    {
        [Fact]
        public void AKeyEncryptedWithThePublicKeyOpensWithThePrivateExponent()
        {
            using RSA key = RSA.Create();
            key.ImportFromPem(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "scan-upload-private.pem")));
            RSAParameters parameters = key.ExportParameters(true);
            byte[] aesKey = Encoding.UTF8.GetBytes("0123456789abcdefghijklmnopqrstuv");

            byte[] encrypted = RSAOperation.EncryptWithPublicKey(aesKey, false);

            Assert.Equal(aesKey, RSAOperation.DecryptWithPrivateKey(encrypted, parameters.D, parameters.Modulus, false));
        }
    }
}
