using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using FenleBex.Core.Adapters;
using FenleBex.Core.Models.BleDevice;
using FenleBex.Core.Services.Implementations;
using FenleBex.Core.Services.Interfaces;
using FenleBex.Core.ViewModels.Ads;
using FenleBex.Core.ViewModels.Connections;
using FenleBex.Core.ViewModels.Home;
using FenleBex.Core.ViewModels.Settings;
using FenleBex.StandIns;
using FenleBex.UI.Components;
using FenleBex.UI.Pages;
using Plugin.BluetoothLE.MiniVda;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace FenleBex.Tests
{
    /// <summary>
    /// The screens off Home's menus, reached behind the licence by navigating to Home, as
    /// the user drives them: regeneration, settings, support and adapter info, application logs, ads.
    /// The ad server stand-in runs for the whole test run, as AD_SERVER_URL names it before the app
    /// starts; console lines (OPEN, EMAIL) are kept for the checks.
    /// </summary>
    [Collection("App")]
    public class MenusTests
    {
        private static AdStandIn adServer;
        private static ConsoleLines console;

        /// <summary>
        /// Runs as the test assembly loads, before any test starts the app, so AD_SERVER_URL is set
        /// by the time the app reads it.
        /// </summary>
        [ModuleInitializer]
        internal static void PointTheAppAtTheStandIns()
        {
            // The ad files are copied to a temporary folder because Ads_AnAdWithoutALinkIsNotShown
            // rewrites ad.json.
            string adFile = Path.Combine(Directory.CreateTempSubdirectory("fb-ads-").FullName, "ad.json");
            File.Copy(Path.Combine(AppContext.BaseDirectory, "ad.json"), adFile);
            File.Copy(Path.Combine(AppContext.BaseDirectory, "ad.png"), Path.Combine(Path.GetDirectoryName(adFile), "ad.png"));
            adServer = new AdStandIn(adFile);
            Environment.SetEnvironmentVariable("AD_SERVER_URL", adServer.Start(0));
            // Set once for the run, so every later console write is also kept for the checks.
            console = new ConsoleLines(Console.Out);
            Console.SetOut(console);
        }

        private readonly AppHarness app;
        private readonly HomeViewModel home;
        /// <summary>
        /// True when Connect left a password on the adapter; Disconnect then asks for the adapter
        /// to be reset.
        /// </summary>
        private bool protectedHere;

        public MenusTests(AppHarness app)
        {
            this.app = app;
            home = app.Home();
        }

        // ---- DPF regeneration ----

        [Fact]
        public void Regen_EachStartVariantSendsItsNumberAndStopStops()
        {
            IBleService bleService = ConnectFromHome();
            var variants = new[]
            {
                ("Full Regen", "Start Full Regen"), ("HFRD Regen", "Start HFRD Regen"), ("NRD Regen", "Start NRD Regen"),
                ("Enable Parked Regen", "Enable"), ("Disable Parked Regen", "Disable"),
                ("Enable Regen Inhibit", "Enable Inhibit"), ("Clear Regen Inhibit", "Clear Inhibit"),
            };
            // The adapter logs each variant's position in the list, counted from 1, so reordering
            // the variants changes the expected numbers.
            for (int number = 1; number <= variants.Length; number++)
            {
                OpenRegenMenu();
                app.Dialogs.Answer("0) Back", variants[number - 1].Item1);
                app.Dialogs.Answer(variants[number - 1].Item1 + ":", variants[number - 1].Item2);
                Click(Popup<ReadyToRegenPage>(), "START REGEN");
                Click(Popup<RegenWarningPage>(), "CONTINUE");
                AdapterDid("bidirectional command started: " + number);
            }

            OpenRegenMenu();
            app.Dialogs.Answer("0) Back", "Full Regen");
            app.Dialogs.Answer("Full Regen:", "Start Full Regen");
            Click(Popup<ReadyToRegenPage>(), "STOP REGEN");
            AdapterDid("bidirectional command stopped");
            AppHarness.WaitUntil(() => PopupNavigation.Instance.PopupStack.Count == 0, "the regen popups closed");
            Disconnect(bleService);
        }

        [Fact]
        public void Regen_BackFromASubmenuShowsTheMenuAgainAndCloseSendsNothing()
        {
            IBleService bleService = ConnectFromHome();
            // Counted first because the adapter log is shared with the other tests.
            int before = MiniVdaLog.Entries.ToArray().Count(e => e.StartsWith("bidirectional"));
            OpenRegenMenu();
            app.Dialogs.Answer("0) Back", "HFRD Regen");
            app.Dialogs.Answer("HFRD Regen:", "Back");
            app.Dialogs.Answer("0) Back", "Close");

            Assert.Empty(PopupNavigation.Instance.PopupStack);
            // The same count after Close means the Back and Close choices sent no command.
            Assert.Equal(before, MiniVdaLog.Entries.ToArray().Count(e => e.StartsWith("bidirectional")));
            Disconnect(bleService);
        }

        // ---- Settings ----

        [Fact]
        public void Settings_EachKeptAcrossARestart()
        {
            SettingsViewModel settings = Open<SettingsViewModel>(home.ShowSettingsViewModelCommand);
            var before = Snapshot(settings);
            settings.UnitsShouldUseMetric = true;
            settings.ReportShouldIncludeFaultsJ1587DTCs = false;
            settings.ReportShouldPromptTechnicianName = true;
            settings.ReportShouldAutoEmail = true;
            // The page's auto-email entry (the e-mail entry with a bound height) opens with the setting.
            Assert.Equal(50, AppHarness.Descendants(CurrentPage()).OfType<Entry>().Single(e => e.Keyboard == Keyboard.Email && e.HeightRequest >= 0).HeightRequest);
            settings.ReportAutoEmailAddress = "shop@example.com";
            settings.DealerCode = "D-7";
            settings.DealerName = "Route 9 Diesel";
            settings.DealerIsPreScanPostScan = true;
            settings.ShowScanProgress = true;
            settings.HardBrakingThreshold = 9;
            settings.DataOpt = false;
            var set = Snapshot(settings);

            // A restart reads what the data folder holds: the same settings read from a copy of it.
            string data = Environment.GetEnvironmentVariable("FENLEBEX_DATA");
            string copy = Directory.CreateTempSubdirectory("fb-restart-").FullName;
            File.Copy(Path.Combine(data, "preferences.json"), Path.Combine(copy, "preferences.json"));
            // From here the settings read through the copy. The real folder is put back in finally
            // so that other tests keep it.
            Environment.SetEnvironmentVariable("FENLEBEX_DATA", copy);
            try
            {
                Assert.Equal(set, Snapshot(settings));
                Assert.Equal(50, settings.ReportAutoEmailHeight);
            }
            finally
            {
                Environment.SetEnvironmentVariable("FENLEBEX_DATA", data);
            }
            // Restored so that later tests see the settings as they were.
            Restore(settings, before);
            app.Close(settings);
        }

        [Fact]
        public void Settings_DataOptInIsReadByTheBackOfficeWhereItIsWritten()
        {
            SettingsViewModel settings = Open<SettingsViewModel>(home.ShowSettingsViewModelCommand);
            var globals = app.Resolve<IBleService>().GlobalSettings;

            settings.DataOpt = false;
            // LoadDataOptSetting is called after each change so that bDataOpt reflects the value
            // just written.
            globals.LoadDataOptSetting();
            Assert.False(globals.bDataOpt);

            settings.DataOpt = true;
            globals.LoadDataOptSetting();
            Assert.True(globals.bDataOpt);
            app.Close(settings);
        }

        [Fact]
        public void Settings_PrePostScanWithAnEmptyDealerCodeOffersOnlyScanAndRegen()
        {
            SettingsViewModel settings = Open<SettingsViewModel>(home.ShowSettingsViewModelCommand);
            string dealerCode = settings.DealerCode;
            settings.DealerIsPreScanPostScan = true;
            settings.DealerCode = "";
            app.Close(settings);
            IBleService bleService = ConnectFromHome();

            Toggle();
            // Answer returns the sheet's text, which is checked for the choices it offered.
            string sheet = app.Dialogs.Answer("0) Cancel", "Cancel");

            Assert.Contains("Scan", sheet);
            Assert.Contains("Regen", sheet);
            Assert.DoesNotContain("Pre-Scan", sheet);
            Assert.DoesNotContain("Post-Scan", sheet);
            // The dealer code is put back through the shared settings once the Settings screen is
            // closed; both changes are undone for later tests.
            bleService.GlobalSettings.szDealerCode = dealerCode;
            settings.DealerIsPreScanPostScan = false;
            Disconnect(bleService);
        }

        // ---- Support, help, user manual, About, MVDA info ----

        [Fact]
        public void Support_LinksHelpUserManualAndAboutOpen()
        {
            // The help link opened here is checked below, together with the support links.
            home.HelpCommand.ExecuteAsync().Wait();
            SettingsViewModel settings = Open<SettingsViewModel>(home.ShowSettingsViewModelCommand);
            SupportViewModel support = Open<SupportViewModel>(settings.ShowSupportPageCommand);
            var links = Taps(CurrentPage()).ToList();
            foreach (TapGestureRecognizer tap in links)
            {
                // Each tap runs its command with its own parameter, as a tap on the span would.
                tap.Command.Execute(tap.CommandParameter);
            }
            Assert.Contains("OPEN https://help.example/", console.Lines());
            // The support links in page order: phone, website and privacy policy.
            Assert.Equal(new[] { "tel:5550100000", "https://www.vendor.example", "https://www.vendor.example/policies/privacy-policy" },
                         links.Select(tap => (string)tap.CommandParameter));
            foreach (string link in links.Select(tap => (string)tap.CommandParameter))
            {
                // Each OPEN line may arrive after the tap returns, so it is waited for.
                AppHarness.WaitUntil(() => console.Lines().Any(line => line.StartsWith("OPEN " + link)), "OPEN " + link);
            }
            app.Close(support);

            WebViewViewModel manual = Open<WebViewViewModel>(settings.ShowUserManualPDFCommand);
            string manualPath = app.Resolve<IPlatformService>().UserManualFilePath();
            Assert.Equal(manualPath, manual.SourceUrl.Url);
            Assert.Equal("UserManual", manual.Title);
            Assert.Contains("<h1>", File.ReadAllText(manualPath));
            Assert.Same(manual, CurrentPage().BindingContext);
            manual.CloseCommand.Execute(null);

            global::Shell.ShellViewModel about = Open<global::Shell.ShellViewModel>(settings.ShowAboutPageCommand);
            Assert.IsType<AboutPage>(CurrentPage());
            app.Close(about);
            app.Close(settings);
        }

        [Fact]
        public void Support_AMissingUserManualOpensNothing()
        {
            SettingsViewModel settings = Open<SettingsViewModel>(home.ShowSettingsViewModelCommand);
            string manualPath = app.Resolve<IPlatformService>().UserManualFilePath();
            // The manual is copied from the assets in the background; it must exist before it can
            // be moved aside.
            AppHarness.WaitUntil(() => File.Exists(manualPath), "the manual copied from the assets");
            string kept = manualPath + ".kept";
            // Moved aside, not deleted, so that finally can put it back for the other tests.
            File.Move(manualPath, kept);
            try
            {
                settings.ShowUserManualPDFCommand.ExecuteAsync().Wait();
                // Nothing opened: the Settings page is still current.
                Assert.Same(settings, CurrentPage().BindingContext);
            }
            finally
            {
                File.Move(kept, manualPath);
            }
            app.Close(settings);
        }

        [Fact]
        public void MvdaInfo_ShowsTheAdaptersDeviceInfoAndChannelStatus()
        {
            IBleService bleService = ConnectFromHome();
            SettingsViewModel settings = Open<SettingsViewModel>(home.ShowSettingsViewModelCommand);
            MvdaInfoViewModel info = Open<MvdaInfoViewModel>(settings.ShowMVDAInfoPageCommand);
            // Reads a copy of the rows; a missing title gives null.
            string Row(string title) => info.DataSource.ToArray().FirstOrDefault(row => row.Title == title)?.Subtitle;
            AppHarness.WaitUntil(() => Row("Serial Number") == "MVDA0001234" && Row("Hardware Version") == "MVDA-HW2" && !string.IsNullOrEmpty(Row("Firmware Version")),
                "the adapter's serial number, hardware and firmware versions");
            // The rate shown is not fixed, so only the prefix is checked.
            AppHarness.WaitUntil(() => info.DataSource.Any(row => row.Title == "CAN 1 Status" && row.Subtitle.StartsWith("Demo (")), "CAN 1 connected with its rate");
            app.Close(info);
            app.Close(settings);
            Disconnect(bleService);
        }

        // ---- Application logs ----

        [Fact]
        public void Logs_ViewEmailAndDeleteWorkOnTheFileSerilogWrites()
        {
            ManageApplicationLogsViewModel logs = OpenLogs(out SettingsViewModel settings, out SupportViewModel support);
            // Serilog names the file by local date, so a run that crosses midnight looks for the
            // next day's name.
            string written = Path.Combine(FileSystem.AppDataDirectory, "logs", "evrano-" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            AppHarness.WaitUntil(() => logs.DataSource.Any(row => row.Title == written), "the log Serilog writes listed");
            SimpleTextAdapter row = logs.DataSource.Single(r => r.Title == written);

            Manage(logs, row, "View Logs");
            AppHarness.WaitUntil(() => console.Lines().Contains("OPEN " + written), "OPEN " + written);

            // Run off the test thread because the command waits for the action sheet and the
            // prompt that are answered below.
            Task email = Task.Run(() => logs.ManageLogFileCommand.ExecuteAsync(row));
            app.Dialogs.Answer("[ACTIONS] " + written, "Email Logs");
            app.Dialogs.Answer("[PROMPT] Email Support Author", "me@example.com");
            email.Wait();
            Assert.Contains("EMAIL to=me@example.com subject=Application Logs attachments=" + written, console.Lines());

            // The markers around the delete show that the file was removed and then written again.
            Serilog.Log.Information("menus test marker before delete");
            Manage(logs, row, "Delete Logs", "Yes Delete");
            Serilog.Log.Information("menus test marker after delete");
            AppHarness.WaitUntil(() => File.Exists(written) && ReadShared(written).Contains("marker after delete"), "logging set up again");
            // The marker written before the delete is gone, so the old file was removed rather
            // than kept.
            Assert.DoesNotContain("marker before delete", ReadShared(written));
            app.Close(logs);
            app.Close(support);
            app.Close(settings);
        }

        [Fact]
        public void Logs_DeletingALogFileAlreadyGoneSetsLoggingUpAgain()
        {
            ManageApplicationLogsViewModel logs = OpenLogs(out SettingsViewModel settings, out SupportViewModel support);
            // A date with no log file, so the delete finds nothing to remove.
            string gone = Path.Combine(FileSystem.AppDataDirectory, "logs", "evrano-19990101.txt");
            var row = new SimpleTextAdapter(gone, "evrano-19990101.txt");

            Manage(logs, row, "Delete Logs", "Yes Delete");
            Serilog.Log.Information("menus test marker after a missing file");

            string written = Path.Combine(FileSystem.AppDataDirectory, "logs", "evrano-" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            AppHarness.WaitUntil(() => File.Exists(written) && ReadShared(written).Contains("marker after a missing file"), "logging set up again");
            Assert.DoesNotContain(logs.DataSource, r => r.Title == gone);
            app.Close(logs);
            app.Close(support);
            app.Close(settings);
        }

        // ---- Ads ----

        [Fact]
        public void Ads_TheAdShowsAndATapOpensItsLinkAndPostsTheOpen()
        {
            AdsView view = AppHarness.Descendants(CurrentPage()).OfType<AdsView>().First();
            AdsViewModel ads = (AdsViewModel)view.BindingContext;
            AppHarness.WaitUntil(() => ads.AdsImageUri != null, "the ad shown");
            // The image URL is built on the AD_SERVER_URL set when the module loaded.
            Assert.Equal(Environment.GetEnvironmentVariable("AD_SERVER_URL") + "/images/ad.png", ads.AdsImageUri.ToString());
            // Posts gather over the whole run, so the count before the tap is the baseline.
            int opens = OpenPosts();

            ads.OpenAdsCommand.ExecuteAsync().Wait();

            Assert.Contains("OPEN https://example.invalid/fenlebex-ad", console.Lines());
            AppHarness.WaitUntil(() => OpenPosts() > opens, "the open posted");
            // Posts is read under its own lock, as OpenPosts does.
            lock (adServer.Posts)
            {
                AdPost post = adServer.Posts.Last();
                Assert.Equal(("1", "YOUR_APP_ID", "YOUR_APP_TOKEN"), (post.AdId, post.AppId, post.AppToken));
            }
        }

        [Fact]
        public void Ads_AnAdWithoutALinkIsNotShown()
        {
            string kept = File.ReadAllText(adServer.AdFile);
            File.WriteAllText(adServer.AdFile, kept.Replace("https://example.invalid/fenlebex-ad", ""));
            try
            {
                // A new AdsService reads the rewritten file; the original text is restored in
                // finally for the other ad tests.
                Assert.Null(new AdsService().Ad);
            }
            finally
            {
                File.WriteAllText(adServer.AdFile, kept);
            }
        }

        // ---- helpers ----

        private IBleService ConnectFromHome()
        {
            protectedHere = app.Connect(home);
            return app.Resolve<IBleService>();
        }

        private void Disconnect(IBleService bleService)
        {
            // Resets the adapter only when this test's connect left it protected.
            app.Disconnect(home, resetAdapter: protectedHere);
        }

        /// <summary>Home's connect button; its sheets wait for the answer, so it is pressed off the test's thread.</summary>
        private void Toggle()
        {
            // Not awaited: the sheet is answered through app.Dialogs while the command waits.
            Task.Run(() => home.ToggleConnectCommand.Execute(null));
        }

        private void OpenRegenMenu()
        {
            Toggle();
            app.Dialogs.Answer("0) Cancel", "Regen");
        }

        private static void AdapterDid(string entry)
        {
            AppHarness.WaitUntil(() => MiniVdaLog.Entries.ToArray().Contains(entry), "the adapter: " + entry, 15);
            // The entry is removed under the list's lock, so a later wait for the same text, such
            // as the stop line, needs a new entry.
            lock (MiniVdaLog.Entries)
            {
                MiniVdaLog.Entries.Remove(entry);
            }
        }

        private static T Popup<T>() where T : Page
        {
            T page = null;
            // Takes the topmost popup of that type; waiting covers popups pushed asynchronously.
            AppHarness.WaitUntil(() => (page = PopupNavigation.Instance.PopupStack.OfType<T>().LastOrDefault()) != null, typeof(T).Name);
            return page;
        }

        private static void Click(Page page, string text)
        {
            ((IButtonController)AppHarness.Descendants(page).OfType<Button>().Single(b => b.Text == text)).SendClicked();
        }

        private T Open<T>(MvvmCross.Commands.IMvxAsyncCommand command) where T : class
        {
            command.ExecuteAsync().Wait();
            T viewModel = null;
            // The command completing does not mean the page is shown, so the current page's
            // binding context is waited for.
            AppHarness.WaitUntil(() => (viewModel = CurrentPage().BindingContext as T) != null, typeof(T).Name + " shown");
            return viewModel;
        }

        private ManageApplicationLogsViewModel OpenLogs(out SettingsViewModel settings, out SupportViewModel support)
        {
            settings = Open<SettingsViewModel>(home.ShowSettingsViewModelCommand);
            support = Open<SupportViewModel>(settings.ShowSupportPageCommand);
            return Open<ManageApplicationLogsViewModel>(support.ApplicationLogCommand);
        }

        private void Manage(ManageApplicationLogsViewModel logs, SimpleTextAdapter row, string choice, string confirm = null)
        {
            Task run = Task.Run(() => logs.ManageLogFileCommand.ExecuteAsync(row));
            app.Dialogs.Answer("[ACTIONS] " + row.Title, choice);
            if (confirm != null)
            {
                // A confirmation is answered only when the caller passes one.
                app.Dialogs.Answer("[CONFIRM] Warning!", confirm);
            }
            run.Wait();
        }

        private static string ReadShared(string path)
        {
            // Shared read, write and delete access lets the file be read while Serilog holds it
            // open.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        private static int OpenPosts()
        {
            lock (adServer.Posts)
            {
                return adServer.Posts.Count(post => post.Event == "open");
            }
        }

        private static Page CurrentPage()
        {
            // The top modal page if there is one, otherwise the main page, unwrapped from
            // navigation pages to the page shown.
            Page page = Application.Current.MainPage.Navigation.ModalStack.LastOrDefault() ?? Application.Current.MainPage;
            while (page is NavigationPage navigation)
            {
                page = navigation.CurrentPage;
            }
            return page;
        }

        /// <summary>
        /// The support links are tappable spans inside formatted labels.
        /// </summary>
        private static IEnumerable<TapGestureRecognizer> Taps(Page page) =>
            AppHarness.Descendants(page).OfType<Label>().Where(label => label.FormattedText != null)
                .SelectMany(label => label.FormattedText.Spans).SelectMany(span => span.GestureRecognizers).OfType<TapGestureRecognizer>();

        /// <summary>
        /// Values are joined with '|', so none may contain it; Restore reads them back in this
        /// order.
        /// </summary>
        private static string Snapshot(SettingsViewModel s) =>
            string.Join("|", s.UnitsShouldUseMetric, s.ReportShouldIncludeFaultsJ1587DTCs, s.ReportShouldPromptTechnicianName,
                        s.ReportShouldAutoEmail, s.ReportAutoEmailAddress, s.DealerCode, s.DealerName, s.DealerIsPreScanPostScan,
                        s.ShowScanProgress, s.HardBrakingThreshold, s.DataOpt);

        private static void Restore(SettingsViewModel s, string snapshot)
        {
            string[] v = snapshot.Split('|');
            s.UnitsShouldUseMetric = bool.Parse(v[0]);
            s.ReportShouldIncludeFaultsJ1587DTCs = bool.Parse(v[1]);
            s.ReportShouldPromptTechnicianName = bool.Parse(v[2]);
            s.ReportShouldAutoEmail = bool.Parse(v[3]);
            s.ReportAutoEmailAddress = v[4];
            s.DealerCode = v[5];
            s.DealerName = v[6];
            s.DealerIsPreScanPostScan = bool.Parse(v[7]);
            s.ShowScanProgress = bool.Parse(v[8]);
            s.HardBrakingThreshold = int.Parse(v[9]);
            s.DataOpt = bool.Parse(v[10]);
        }
    }

    /// <summary>Console output passed on and kept line by line (the Essentials stand-in prints OPEN and EMAIL there).</summary>
    internal sealed class ConsoleLines : TextWriter
    {
        private readonly TextWriter inner;
        private readonly List<string> lines = new List<string>();
        private readonly StringBuilder current = new StringBuilder();

        public ConsoleLines(TextWriter inner)
        {
            this.inner = inner;
        }

        public override Encoding Encoding => inner.Encoding;

        /// <summary>
        /// TextWriter's other Write overloads end up here one char at a time, so this sees all
        /// output.
        /// </summary>
        public override void Write(char value)
        {
            inner.Write(value);
            lock (lines)
            {
                if (value == '\n')
                {
                    // A line is kept only when '\n' arrives; a trailing '\r' is dropped so Windows
                    // line ends compare equal.
                    lines.Add(current.ToString().TrimEnd('\r'));
                    current.Clear();
                }
                else
                {
                    current.Append(value);
                }
            }
        }

        public string[] Lines()
        {
            lock (lines)
            {
                // Returns a copy, so callers can enumerate it while other threads keep writing.
                return lines.ToArray();
            }
        }
    }
}
