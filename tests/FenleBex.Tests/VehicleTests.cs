using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FenleBex.Core.Adapters;
using FenleBex.Core.Models.Fault;
using FenleBex.Core.Services.Implementations;
using FenleBex.Core.Services.Interfaces;
using FenleBex.Core.ViewModels;
using FenleBex.Core.ViewModels.Components;
using FenleBex.Core.ViewModels.DriverProductivity;
using FenleBex.Core.ViewModels.Faults;
using FenleBex.Core.ViewModels.Home;
using FenleBex.Core.ViewModels.Parameters;
using FenleBex.Core.ViewModels.Repair;
using FenleBex.Core.ViewModels.VinInfo;
using FenleBex.Core.Repositories.VinInfo;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Plugin.BluetoothLE.MiniVda;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;
using static FenleBex.Tests.AppHarness;

// The vehicle steps need a protected adapter and leave it so; LinkTests begin with a new one.
[assembly: TestCollectionOrderer("FenleBex.Tests.VehicleCollectionLast", "FenleBex.Tests")]

namespace FenleBex.Tests
{
    /// <summary>
    /// The screens behind Home that show what the Brideren objects decoded from the simulated
    /// adapter's vehicle frames: the sample vehicle file, then vehicle-second.txt (other sources,
    /// lamps, standards and branches), then vehicle-novin.txt (a vehicle without a VIN). Each file
    /// is one session (connect, scan from Home); the steps run in order within it and the clear
    /// comes last, since it drops the fault frames until the next connection.
    /// </summary>
    [Collection("Vehicle")]
    [TestCaseOrderer("FenleBex.Tests.VehicleFileOrderer", "FenleBex.Tests")]
    public class VehicleTests : IDisposable
    {
        private static string servedFile;

        private readonly AppHarness app;
        private readonly IBleService bleService;
        private readonly HomeViewModel home;
        private readonly StringWriter opened = new StringWriter();
        private readonly TextWriter console = Console.Out;

        public VehicleTests(AppHarness app)
        {
            this.app = app;
            bleService = app.Resolve<IBleService>();
            home = app.Home();
            // The Essentials stand-in prints what it opens ("OPEN <url>") to standard output.
            Console.SetOut(TextWriter.Synchronized(opened));
        }

        public void Dispose()
        {
            Console.SetOut(console);
        }

        /// <summary>Connected from Home to the adapter serving that vehicle file, after a scan.</summary>
        private void Serve(string file)
        {
            if (servedFile == file && bleService.DeviceStatus == DeviceStatus.Connected)
            {
                return;
            }
            if (bleService.DeviceStatus == DeviceStatus.Connected)
            {
                app.Disconnect(home);
            }
            Environment.SetEnvironmentVariable("MINIVDA_VEHICLE", file == "sample" ? null : Path.Combine(AppContext.BaseDirectory, "vehicle-" + file + ".txt"));
            // A new adapter asks for a password; one set before takes the saved one.
            app.Connect(home);
            // The scan enables the protocols the vehicle answers (OBD-II and WWH-OBD among them).
            Run(() => home.ToggleConnectCommand.Execute(null));
            app.Dialogs.Answer("[ACTIONS]", "Scan");
            AppHarness.WaitUntil(() => bleService.IsScanComplete, "the scan");
            servedFile = file;
        }

        /// <summary>Opens a screen with Home's command and returns its view model.</summary>
        private T Open<T>(IMvxAsyncCommand command) where T : class
        {
            T before = app.ViewModel<T>();
            Run(() => command.Execute(null));
            T viewModel = null;
            AppHarness.WaitUntil(() => (viewModel = app.ViewModel<T>()) != null && viewModel != before, typeof(T).Name);
            return viewModel;
        }

        private static string[] Rows<TAdapter>(MvxObservableCollection<SimpleGroupAdapter<TAdapter>> groups) where TAdapter : BaseAdapter
        {
            return groups.ToArray().SelectMany(group => group.ToArray().Select(item => group.Header + " | " + item.Title + " | " + item.Subtitle)).ToArray();
        }

        private string WaitForOpen(string what)
        {
            string line = null;
            AppHarness.WaitUntil(() => (line = opened.ToString().Split('\n').LastOrDefault(l => l.StartsWith("OPEN "))) != null, what);
            opened.GetStringBuilder().Clear();
            return line.Trim();
        }

        public static IEnumerable<object[]> Files => new[] { new object[] { "sample" }, new object[] { "second" } };

        [Theory]
        [MemberData(nameof(Files))]
        public void Step01_Faults_GroupedByStandardWithLampCountsAndHomeLamp(string file)
        {
            Serve(file);
            app.Resolve<ISettingsService>().IsProMode = false;
            FaultsViewModel faults = Open<FaultsViewModel>(home.ShowFaultsViewModelCommand);
            string[] expected = file == "sample"
                ? new[]
                {
                    "fas fa-car | Engine Coolant Temperature | SPN:  110   FMI:  16",
                    "fas fa-car | Aftertreatment 1 Diesel Exhaust Fluid Tank Volume | SPN:  1761   FMI:  18",
                    "fas fa-truck | Engine Oil Pressure | PID:  100  FMI:  1",
                    "fas fa-tractor | (Input/Turbine Speed Sensor A Circuit) | DTC:  P071500  FTB:  ",
                    "fas fa-sim-card | Diesel Particulate Filter Efficiency Below Threshold Bank 1 | DTC:  P2002",
                }
                : new[]
                {
                    "fas fa-car | Wheel-Based Vehicle Speed | SPN:  84   FMI:  2",
                    "fas fa-truck | Power Supply | SID:  251  FMI:  4",
                    "fas fa-tractor | Wheel-Based Vehicle Speed | DTC:  84  FTB:  2",
                    "fas fa-sim-card | Catalyst System Efficiency Below Threshold Bank 1 | DTC:  P0420",
                    "fas fa-cogs | Aftertreatment 1 Outlet NOx 1 | DTC:  SPN:3226  FTB:  0",
                };
            AppHarness.WaitUntil(() => Rows(faults.DataSource).SequenceEqual(expected), () => "the faults (" + string.Join(" || ", Rows(faults.DataSource)) + ")");
            // A reload may still read the faults it got while the next reload refills the repository.
            Core.Repositories.Fault.IFaultRepository repository = app.Resolve<Core.Repositories.Fault.IFaultRepository>();
            using (IEnumerator<IFault> reading = repository.GetAll().GetEnumerator())
            {
                Assert.True(reading.MoveNext());
                repository.GetAll();
                Assert.True(reading.MoveNext());
            }

            // Lamps: the sample's DM1 has the amber lamp on; the second file's ABS DM1 has MIL and
            // red stop, its engine DM12 the MIL.
            byte[] lamps = file == "sample" ? new byte[] { 0, 0, 2, 0 } : new byte[] { 2, 1, 0, 0 };
            AppHarness.WaitUntil(() => new[] { faults.LightCountMIL, faults.LightCountRSL, faults.LightCountAWL, faults.LightCountPL }.SequenceEqual(lamps), "the lamp counts");

            // Pro mode adds the DM types kept back otherwise (the second file's DM12).
            faults.IsProMode = true;
            string dm12 = "fas fa-car | Aftertreatment 1 Outlet NOx 1 | SPN:  3226   FMI:  0";
            AppHarness.WaitUntil(() => Rows(faults.DataSource).Length == expected.Length + (file == "sample" ? 0 : 1), "the pro-mode list");
            AppHarness.WaitUntil(() => Rows(faults.DataSource).Contains(dm12) == (file == "second"), "the DM12 row in pro mode only for the second file");
            faults.IsProMode = false;
            AppHarness.WaitUntil(() => Rows(faults.DataSource).SequenceEqual(expected), "the list without pro mode");

            DTCTypesViewModel types = Open<DTCTypesViewModel>(faults.ShowDTCTypesViewModelCommand);
            Assert.Equal(24, types.DataSource.Count);
            Assert.Equal(new[] { "Generic", "Manufacturer" }, types.DataSource.Take(2).Select(t => t.Title));
            Assert.All(types.DataSource.Skip(2), t => Assert.Contains(t.Title, t.Subtitle));
            app.Close(types);
            app.Close(faults);
            // Back on Home, its lamp follows the counts: Home reads MIL, RSL and AWL as its stop,
            // warning and info counts.
            string icon = file == "sample" ? FontMonoService.FenleBexIconsString.info_blue : FontMonoService.FenleBexIconsString.engine_yellow;
            AppHarness.WaitUntil(() => home.WarningLampIcon == icon, "Home's lamp " + icon + " (" + home.WarningLampIcon + ")");
        }

        [Theory]
        [MemberData(nameof(Files))]
        public void Step02_FaultDetails_OfTheFirstFault(string file)
        {
            Serve(file);
            FaultsViewModel faults = Open<FaultsViewModel>(home.ShowFaultsViewModelCommand);
            AppHarness.WaitUntil(() => faults.DataSource.Count > 0, "the faults");
            FaultAdapter first = AppHarness.Read(() => faults.DataSource[0][0], "the first fault");
            Run(() => faults.FaultSelectedCommand.Execute(first));
            FaultDetailsViewModel details = null;
            AppHarness.WaitUntil(() => (details = app.ViewModel<FaultDetailsViewModel>()) != null, "the details");

            Assert.Equal("SAE1", details.FaultTitle);
            Assert.True(details.ShouldShowLamps);
            if (file == "sample")
            {
                Assert.EndsWith(" SPN-110 FMI-16 Occurences-3", details.FaultDetailText);
                Assert.StartsWith("Engine Coolant Temperature\n", details.FaultBodyText);
                Assert.Equal(new[] { false, false, true, false }, new[] { details.LampStatusMIL, details.LampStatusRSL, details.LampStatusAWL, details.LampStatusPL });
            }
            else
            {
                Assert.EndsWith(" SPN-84 FMI-2 Occurences-1", details.FaultDetailText);
                Assert.Contains("Anti-Lock Braking System", details.FaultDetailText);
                Assert.Equal(new[] { true, true, false, false }, new[] { details.LampStatusMIL, details.LampStatusRSL, details.LampStatusAWL, details.LampStatusPL });
            }
            app.Close(details);
            app.Close(faults);
        }

        [Theory]
        [MemberData(nameof(Files))]
        public void Step03_RepairInfo_LongTapAndToolChoiceOpenThePunchOut(string file)
        {
            Serve(file);
            string vin = file == "sample" ? "1XKYDP9X5KJ278345" : "3AKJHHDR8NSMZ4521";
            FaultsViewModel faults = Open<FaultsViewModel>(home.ShowFaultsViewModelCommand);
            AppHarness.WaitUntil(() => faults.DataSource.Count > 1 && app.Resolve<Core.Repositories.VinInfo.IVinInfoRepository>().VinNumber == vin, "the faults and the VIN");

            FaultAdapter j1939 = AppHarness.Read(() => faults.DataSource[0][0], "the J1939 fault");
            Run(() => faults.FaultLongTapCommand.Execute(j1939));
            string url = WaitForOpen("the J1939 fault's punch-out");
            if (file == "sample")
            {
                // The engine (source 0) has its own fault page.
                Assert.StartsWith("OPEN https://punchout.example/?l=1&nitro=1&cmd=p&module=3&databus=1&databustype=", url);
                Assert.Contains("&s=" + vin + "&sa=0&m=", url);
                Assert.EndsWith("&dt=110&fmi=16", url);
            }
            else
            {
                // The ABS (0B) has none: the fault-code start page for the VIN.
                Assert.Equal("OPEN https://punchout.example/?l=1&nitro=1&cmd=p&module=3&databustype=YOUR_PUNCHOUT_APP_ID&s=" + vin, url);
            }

            FaultAdapter j1587 = AppHarness.Read(() => faults.DataSource[1][0], "the J1587 fault");
            Run(() => faults.FaultLongTapCommand.Execute(j1587));
            url = WaitForOpen("the J1587 fault's punch-out");
            Assert.Contains("&s=" + vin + (file == "sample" ? "&pid=128&" : "&sid=128&"), url);
            Assert.EndsWith(file == "sample" ? "&d=100&fmi=1" : "&d=251&fmi=4", url);
            app.Close(faults);

            DieselRepairViewModel repair = Open<DieselRepairViewModel>(home.ShowDieselRepairViewModelCommand);
            AppHarness.WaitUntil(() => repair.VinNumber == vin, "the VIN on the repair screen");
            Run(() => repair.SelectPunchoutToolCommand.Execute("DieselDocs"));
            Assert.Equal("OPEN https://punchout.example/?l=1&nitro=1&cmd=p&module=4&databus=1&databustype=YOUR_PUNCHOUT_APP_ID&s=" + vin, WaitForOpen("the documents punch-out"));
            Run(() => repair.SelectPunchoutToolCommand.Execute("LaborTimeGuide"));
            Assert.EndsWith("&app=YOUR_PUNCHOUT_APP_ID&s=" + vin, WaitForOpen("the labor time guide punch-out"));
            app.Close(repair);
        }

        [Theory]
        [MemberData(nameof(Files))]
        public void Step04_VinInfo_FromTheBusWithSourcesAndManualEntry(string file)
        {
            Serve(file);
            // The sample sends the VIN in PGN 65260, the second file only in J1587 PID 237.
            string vin = file == "sample" ? "1XKYDP9X5KJ278345" : "3AKJHHDR8NSMZ4521";
            AppHarness.WaitUntil(() => bleService.VINReaderClass.CurrentVIN == vin, "the VIN read (" + bleService.VINReaderClass.CurrentVIN + ")");
            VinInfoViewModel info = Open<VinInfoViewModel>(home.ShowVinInfoViewModelCommand);
            Assert.Equal(new[] { "RallaTro", "NHTSA", "Static" }, info.VINInformationOptions);

            // The decode from the VIN itself.
            info.VINInformationOption = VINInformationType.Static;
            // VIN, WMI, check digit and VDS among the rows.
            string[] parts = { vin, vin.Substring(0, 3), vin.Substring(8, 1), vin.Substring(3, 5) };
            AppHarness.WaitUntil(() => parts.All(info.DataSource.ToArray().Select(row => row.Subtitle).Contains),
                () => "the VIN's parts (" + string.Join(" || ", info.DataSource.ToArray().Select(row => row.Title + " | " + row.Subtitle)) + ")");
            // Another source shows what its lookup brought, or nothing.
            info.VINInformationOption = VINInformationType.NHTSA;
            AppHarness.WaitUntil(() => info.DataSource.Count == (app.Resolve<IVinInfoRepository>().Get(VINInformationType.NHTSA)?.Data.Count(d => !string.IsNullOrEmpty(d.Value) && d.Value != "Not Applicable") ?? 0), "the NHTSA rows");

            if (file == "sample")
            {
                // A wrong check digit is refused and the prompt asks again.
                Run(() => info.EnterVINManuallyCommand.Execute(null));
                app.Dialogs.Answer("[PROMPT]", "1XKYDP9X6KJ278345");
                app.Dialogs.Answer("[ALERT]", "");
                app.Dialogs.Answer("[PROMPT]", "1FUJGLDR3CLBP8834");
                AppHarness.WaitUntil(() => bleService.GlobalSettings.szUserEnteredVIN == "1FUJGLDR3CLBP8834", "the entered VIN kept");
            }
            app.Close(info);
        }

        [Theory]
        [MemberData(nameof(Files))]
        public void Step05_Components_J1939J1587AndObdEcms(string file)
        {
            Serve(file);
            ComponentsViewModel components = Open<ComponentsViewModel>(home.ShowComponentsViewModelCommand);
            string[] expected = file == "sample"
                ? new[] { "make | DDC", "model | DD15", "serial_number | 472901234567", "unit_number | T101", "vin | 1XKYDP9X5KJ278345" }
                : new[] { "ecu_part_number | PN-4471", "ecu_serial_number | SN-0088", "ecu_location | Chassis", "ecu_type | ABS", "software_id | ABS-SW-2.1*",
                          "make | CMMNS", "model | ISX15", "serial_number | 79012345", "vin | 3AKJHHDR8NSMZ4521", "ecm_name | ECM-EngineControl" };
            AppHarness.WaitUntil(() => expected.All(Rows(components.DataSource).Select(row => row.Substring(row.IndexOf(" | ") + 3)).Contains), () => "the components (" + string.Join(" || ", Rows(components.DataSource)) + ")");
            // One group per module: J1939, J1587 and the OBD-II ECM that answered the scan.
            AppHarness.WaitUntil(() => components.DataSource.Select(group => group.Header.Substring(0, group.Header.IndexOf(':'))).Distinct().SequenceEqual(new[] { "J1939", "J1587", "OBDII" }), "the three standards");
            app.Close(components);
        }

        [Theory]
        [MemberData(nameof(Files))]
        public void Step06_ParametersAndDetails(string file)
        {
            Serve(file);
            app.Resolve<ISettingsService>().UnitsShouldUseMetric = true;
            ParametersViewModel parameters = Open<ParametersViewModel>(home.ShowParametersViewModelCommand);
            string coolant = file == "sample" ? "88" : "70";
            AppHarness.WaitUntil(() => parameters.DataSource.SelectMany(g => g.ToArray()).Any(p => p.Title == "Engine Coolant Temperature" && p.Value.Trim() == coolant + " °C"), "coolant " + coolant);
            parameters.FilterText = "fuel economy";
            AppHarness.WaitUntil(() => parameters.DataSource.SelectMany(g => g.ToArray()).All(p => p.Title.Contains("Fuel Economy")), "the filtered list");
            ParameterAdapter economy = AppHarness.Read(() => parameters.DataSource.SelectMany(g => g.ToArray()).FirstOrDefault(p => p.Title == "Engine Instantaneous Fuel Economy"), "the fuel economy");
            Run(() => parameters.ParameterSelectedCommand.Execute(economy));
            ParameterDetailsViewModel details = null;
            AppHarness.WaitUntil(() => (details = app.ViewModel<ParameterDetailsViewModel>()) != null, "the parameter details");
            Assert.Equal("Engine Instantaneous Fuel Economy", details.ParameterBodyText);
            Assert.Contains("65266 - Fuel rate and economy\n184 - ", details.ParameterDetailText);
            Assert.Contains("Value: " + (file == "sample" ? "2.9" : "4") + " km/L", details.ParameterDetailText);
            app.Close(details);
            parameters.FilterText = "";
            if (file == "sample")
            {
                // J1587 values come once the session has asked for every PID (a minute in).
                AppHarness.WaitUntil(() => parameters.DataSource.ToArray().SelectMany(g => g.ToArray()).Any(p => p.Source is Core.Models.Parameter.J1587Parameter && p.Title == "Engine Speed" && p.Value?.Trim() == "1200 rpm"), () => "J1587 engine speed (" + string.Join(" || ", Rows(parameters.DataSource).Where(row => row.StartsWith("J1587"))) + ")", 90);
            }
            app.Close(parameters);
        }

        [Theory]
        [MemberData(nameof(Files))]
        public void Step07_TotalsTripTotalsWithResetAndDefScr(string file)
        {
            Serve(file);
            app.Resolve<ISettingsService>().UnitsShouldUseMetric = true;
            TotalViewModel totals = Open<TotalViewModel>(home.ShowTotalViewModelCommand);
            string total = file == "sample" ? "412345 km" : "262144 km";
            AppHarness.WaitUntil(() => totals.DataSource.SelectMany(g => g.ToArray()).Any(p => p.Title == "Total Vehicle Distance" && p.Value.Trim() == total), "the total distance");
            if (file == "sample")
            {
                AppHarness.WaitUntil(() => totals.DataSource.SelectMany(g => g.ToArray()).Any(p => p.Title == "Engine Total Hours of Operation" && p.Value.Trim() == "12345.5 h"), "the engine hours");
            }
            app.Close(totals);

            TotalTripViewModel trip = Open<TotalTripViewModel>(home.ShowTotalTripViewModelCommand);
            string distance = file == "sample" ? "523.5 km" : "512 km";
            AppHarness.WaitUntil(() => trip.DataSource.SelectMany(g => g.ToArray()).Any(p => p.Title == "Trip Distance" && p.Value.Trim() == distance), "the trip distance");
            AppHarness.WaitUntil(() => trip.DataSource.SelectMany(g => g.ToArray()).Any(p => p.Title == "Trip Drive Fuel Economy (Liquid)" && p.Value.Trim() == "5 km/L") == (file == "second"), "the trip fuel economy for the second file only");
            int before = MiniVdaLog.Entries.ToArray().Count(e => e == "J1939 command sent: PGN 56832");
            Run(() => trip.ClearTripDataCommand.Execute(null));
            app.Dialogs.Answer("[CONFIRM] Clear Trip Data", "y");
            app.Dialogs.Answer("[ALERT] Trip Reset", "");
            AppHarness.WaitUntil(() => MiniVdaLog.Entries.ToArray().Count(e => e == "J1939 command sent: PGN 56832") == before + 1, "the trip reset sent");
            app.Close(trip);

            DefScrViewModel def = Open<DefScrViewModel>(home.ShowDefScrViewModelCommand);
            string[] expected = file == "sample" ? new[] { "62 %", "25 °C" } : new[] { "80 %", "15 °C" };
            AppHarness.WaitUntil(() => def.DataSource.SelectMany(g => g.ToArray()).Select(p => p.Value.Trim()).OrderBy(v => v).SequenceEqual(expected.OrderBy(v => v)), "the DEF values");
            app.Close(def);
        }

        [Theory]
        [MemberData(nameof(Files))]
        public void Step08_DriverProductivity_FuelEconomyAndHardBraking(string file)
        {
            Serve(file);
            app.Resolve<ISettingsService>().UnitsShouldUseMetric = true;
            DriverProductivityViewModel productivity = Open<DriverProductivityViewModel>(home.ShowDriverProductivityViewModelCommand);
            string[] economy = file == "sample" ? new[] { "2.9 km/L", "not supported", "2.699 km/L" } : new[] { "4 km/L", "5 km/L", "3.5 km/L" };
            AppHarness.WaitUntil(() => new[] { productivity.InstantFuelEconomy, productivity.TripFuelEconomy, productivity.AverageFuelEconomy }.SequenceEqual(economy),
                "the fuel economy (" + productivity.InstantFuelEconomy + ", " + productivity.TripFuelEconomy + ", " + productivity.AverageFuelEconomy + ")");

            // The count runs over sessions until reset.
            Run(() => productivity.ConfigureHardBrakingCommand.Execute(null));
            app.Dialogs.Answer("[CONFIRM]", "y");
            AppHarness.WaitUntil(() => productivity.HardBrakingEvents == "0", "the count reset");
            if (file == "sample")
            {
                // 15 km/h/s is over the default threshold of 12: reported once per connection.
                Assert.Equal("Threshold = 12 km/h/s", productivity.HardBrakingThreshold);
                servedFile = null;
                Serve(file);
            }
            else
            {
                // 8 km/h/s counts once the threshold the adapter gets is 6.
                AppHarness.WaitUntil(() => productivity.HardBrakingEvents == "0", "no event under 12");
                bleService.HardBrakingThreshold = 6;
                AppHarness.WaitUntil(() => productivity.HardBrakingThreshold == "Threshold = 6 km/h/s", "the new threshold");
            }
            AppHarness.WaitUntil(() => productivity.HardBrakingEvents == "1", "one hard-braking event (" + productivity.HardBrakingEvents + ")");
            bleService.HardBrakingThreshold = 12;
            app.Close(productivity);
        }

        [Theory]
        [MemberData(nameof(Files))]
        public void Step09_ClearFaults_SendsEachClearAndEmptiesTheLists(string file)
        {
            Serve(file);
            FaultsViewModel faults = Open<FaultsViewModel>(home.ShowFaultsViewModelCommand);
            AppHarness.WaitUntil(() => faults.DataSource.Count > 0, "the faults");
            int before = MiniVdaLog.Entries.ToArray().Length;
            Run(() => faults.ClearFaultsCommand.Execute(null));
            app.Dialogs.Answer("[ALERT]", "");
            app.Dialogs.Answer("[ALERT]", "");
            string[] cleared = { "J1587", "J1939", "J1979 (OBD-II)", "ISO 14229 (UDS)", "ISO 27145 (WWH-OBD)" };
            AppHarness.WaitUntil(() => cleared.All(name => MiniVdaLog.Entries.ToArray().Skip(before).Any(e => e.StartsWith(name + " DTCs cleared"))), "the five clears");
            // The local DM12 entry (the second file's MIL) stays until the next session.
            AppHarness.WaitUntil(() => faults.DataSource.Count == 0 && faults.LightCountRSL + faults.LightCountAWL == 0,
                () => "empty lists (" + string.Join(" || ", Rows(faults.DataSource)) + "; lamps " + faults.LightCountMIL + faults.LightCountRSL + faults.LightCountAWL + ")");
            app.Close(faults);
        }

        [Fact]
        public void Step10_NoVin_RepairInfoPromptsForOneAndRefusesAnInvalidOne()
        {
            Serve("novin");
            FaultsViewModel faults = Open<FaultsViewModel>(home.ShowFaultsViewModelCommand);
            // Without a valid VIN the session asks for the full data 20 s after it started.
            AppHarness.WaitUntil(() => faults.DataSource.Count > 0, "the fault", 40);
            Assert.Equal("", app.Resolve<IVinInfoRepository>().VinNumber);
            FaultAdapter fault = AppHarness.Read(() => faults.DataSource[0][0], "the fault");
            Run(() => faults.FaultLongTapCommand.Execute(fault));
            app.Dialogs.Answer("[PROMPT]", "1XKYDP9X6KJ278345");
            app.Dialogs.Answer("[ALERT]", "");
            app.Dialogs.Answer("[PROMPT]", "1XKYDP9X5KJ278345");
            string url = WaitForOpen("the punch-out for the entered VIN");
            Assert.Contains("&s=1XKYDP9X5KJ278345&sa=0&m=", url);
            Assert.EndsWith("&dt=110&fmi=16", url);
            app.Close(faults);

            DieselRepairViewModel repair = Open<DieselRepairViewModel>(home.ShowDieselRepairViewModelCommand);
            Run(() => repair.SelectPunchoutToolCommand.Execute("DieselWiring"));
            Assert.Contains("Please select a valid vehicle", app.Dialogs.Answer("[ALERT]", ""));
            app.Close(repair);

            Run(() => home.ToggleConnectCommand.Execute(null));
            app.Dialogs.Answer("[ACTIONS]", "Disconnect");
            AppHarness.WaitUntil(() => bleService.DeviceStatus == DeviceStatus.Disconnected, "Disconnected");
            Environment.SetEnvironmentVariable("MINIVDA_VEHICLE", null);
            servedFile = null;
        }
    }

    [CollectionDefinition("Vehicle")]
    public class VehicleCollection : ICollectionFixture<AppHarness>
    {
    }

    /// <summary>The Vehicle collection runs after the others, and Pages, whose view models outlive it, last.</summary>
    public class VehicleCollectionLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(collection => collection.DisplayName == "Vehicle" ? 1 : collection.DisplayName == "Pages" ? 2 : 0);
        }
    }

    /// <summary>Runs VehicleTests by vehicle file (sample, second, then the rest), each file's steps in order.</summary>
    public class VehicleFileOrderer : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            return testCases.OrderBy(testCase => testCase.DisplayName.Contains("\"sample\"") ? 0 : testCase.DisplayName.Contains("\"second\"") ? 1 : 2)
                .ThenBy(testCase => testCase.TestMethod.Method.Name);
        }
    }
}

namespace FenleBex.Tests
{
    using System.Text;
    using System.Text.RegularExpressions;
    using FenleBex.Core.Brideren.GlobalsNameSpace;
    using FenleBex.Core.Brideren.RP1210NameSpace;
    using FenleBex.Core.Repositories.Fault;

    /// <summary>The decoding rules the vehicle screens rest on, fed one frame at a time.</summary>
    public class VehicleRuleTests
    {
        private readonly GlobalsClass globals = new GlobalsClass();

        // The receive layout of an ISO 15765 frame after the adapter's header: timestamp, rx status,
        // CAN id type (1 = 29-bit), CAN id, extended address, then the reply.
        private static byte[] Iso15765(uint ulCanId, params byte[] reply)
        {
            return new byte[] { 0, 0, 0, 1, 0, (byte)(ulCanId > 0x7FF ? 1 : 0), (byte)(ulCanId >> 24), (byte)(ulCanId >> 16), (byte)(ulCanId >> 8), (byte)ulCanId, 0 }.Concat(reply).ToArray();
        }

        [Fact]
        public void DM1LampsAreCountedAndShownOnTheFault()
        {
            // MIL and red stop lamp on; SPN 84 FMI 2.
            byte[] raw = { 0, 0, 0, 1, 0xCA, 0xFE, 0x00, 6, 0x0B, 0xFF, 0x50, 0xFF, 0x54, 0x00, 0x02, 0x01 };
            RP1210Class.ConvertRawRxJ1939MessageToJ1939Structure(0, 1, raw, (short)raw.Length, out RP1210Class.sJ1939Message sMsg);
            globals.cFaults.ProcessJ1939Message(sMsg);

            globals.cFaults.GetFaultLightCounts(out byte ucMIL, out byte ucRSL, out byte ucAWL, out byte ucPL, out _, out _, out _, out _, out _);
            Assert.Equal(new byte[] { 1, 1, 0, 0 }, new[] { ucMIL, ucRSL, ucAWL, ucPL });
            J1939Fault fault = (J1939Fault)FaultRepository.CreateFromFaultStruct(globals.cFaults.DMList.First(dm => dm.bInUse), "");
            Assert.Equal(new[] { true, true, false, false }, new[] { fault.LampStatusMIL, fault.LampStatusRSL, fault.LampStatusAWL, fault.LampStatusPL });
        }

        [Fact]
        public void J1587FaultCodeIsItsPidOrSid()
        {
            // MID 128, PID 194: SID 251 FMI 4, active.
            byte[] raw = { 0, 0, 0, 1, 128, 194, 2, 0xFB, 0x34 };
            RP1210Class.ConvertRawRxJ1587MessageToJ1587Structures(0, raw, (short)raw.Length, out RP1210Class.sJ1587Message[] messages);
            foreach (RP1210Class.sJ1587Message message in messages)
            {
                globals.cFaults.ProcessJ1587Message(message);
            }

            J1587Fault fault = (J1587Fault)FaultRepository.CreateFromFaultStruct(globals.cFaults.J1587FaultList.First(f => f.bInUse), "");
            Assert.Equal(("SID", 251, 4, "Power Supply"), (fault.Type, fault.Code, (int)fault.FMI, fault.Description));
        }

        [Fact]
        public void ObdIIStoredCodeDigitsAreHex()
        {
            Assert.True(globals.cDTCs.Process_RequestMode3Mode7ModeADTCs(Iso15765(0x7E8, 0x43, 0x01, 0x20, 0x02), 3));

            Assert.Equal("P2002", globals.cDTCs.Mode3DTCArray.First(d => d.bInUse).szCode);
        }

        [Fact]
        public void VinStartingWith4IsFromTheUnitedStates()
        {
            Assert.True(VINClass.LookupStaticVINInformationFromWikiLookupTables("4V4NC9EH0LN223456", out VINClass.StaticVIN sVIN, out _));

            Assert.Equal("USA", sVIN.szCountry);
        }

        [Fact]
        public void Dm30ReportRowHasTheHeadersCells()
        {
            // DM30: test F7, SPN 110 FMI 16, SLOT 11, value 500, limits 600 and 400.
            byte[] raw = { 0, 0, 0, 1, 0x00, 0xA4, 0x00, 6, 0x00, 0xFF, 0xF7, 0x6E, 0x00, 0x10, 0x0B, 0x00, 0xF4, 0x01, 0x58, 0x02, 0x90, 0x01 };
            RP1210Class.ConvertRawRxJ1939MessageToJ1939Structure(0, 1, raw, (short)raw.Length, out RP1210Class.sJ1939Message sMsg);
            globals.cFaults.ProcessJ1939Message(sMsg);
            StringBuilder report = new StringBuilder();

            ReportClass.PrintJ1939CommandedTestResultsDM8DM30(globals, report);

            // The section's title row, its column headers, then the DM30 row.
            int[] cells = Regex.Matches(report.ToString(), "<tr>(.*?)</tr>", RegexOptions.Singleline).Select(row => Regex.Matches(row.Value, "<font").Count).ToArray();
            Assert.Equal(new[] { 1, 12, 12 }, cells);
        }

        [Fact]
        public void Mode9RecordsShowEachFieldUnderItsName()
        {
            // 0x47: engine 1 hours and revolutions, vehicle hours, engine 2 hours and revolutions,
            // vehicle revolutions, ... (2, 2 and 4 bytes a group); 0x1C: fuel type 3 at offset 8 and
            // its configuration 2 at offset 12 among the powers.
            globals.cMode9.Process_RequestAllMode9SupportedINFOTYPEs(Iso15765(0x7E8, 0x49, 0x47, 0x01,
                0, 1, 0, 2, 0, 0, 0, 3, 0, 4, 0, 5, 0, 0, 0, 6, 0, 7, 0, 8, 0, 0, 0, 9), 9);
            globals.cMode9.Process_RequestAllMode9SupportedINFOTYPEs(Iso15765(0x7E8, 0x49, 0x1C, 0x01,
                0, 0, 5, 0xDC, 0, 0, 0x0B, 0xB8, 0, 0, 0, 3, 0, 0, 0, 2, 0, 0, 1, 0x2C, 0, 0, 1, 0xF4), 9);

            var records = globals.cMode9.Mode9ParameterMatrix.Cast<Core.Brideren.RP1210_OBDII_Mode9NameSpace.RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord>().Where(r => r.ulECM == 0x7E8);
            var durations = records.First(r => r.ucINFOTYPE == 0x47);
            Assert.Equal(("Vehicle Total Revolutions", "00:00:00:06 (sec)"), (durations.szSubINFOTYPEName[3], durations.szSubINFOTYPEValue[3]));
            Assert.Equal(("Engine 2 Total Hours", "00:00:00:40 (sec)"), (durations.szSubINFOTYPEName[4], durations.szSubINFOTYPEValue[4]));
            var powers = records.First(r => r.ucINFOTYPE == 0x1C);
            Assert.Equal(new[] { "3 (obdii)", "2 (obdii)" }, powers.szSubINFOTYPEValue.Skip(2).Take(2));
        }

        [Fact]
        public void ObdIICoolantTemperatureGoesToFahrenheit()
        {
            // Mode 1 PID 05: 0x7B - 40 = 83 C = 181.4 F.
            globals.cMode1Mode2.Process_RequestAllMode1SupportedParameters(Iso15765(0x18DAF100, 0x41, 0x05, 0x7B), 1);

            var record = globals.cMode1Mode2.Mode1ParameterMatrix.Cast<Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace.RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord>()
                .First(r => r.ucPID == 0x05 && r.dValueMetric != null && r.dValueMetric[0] == 83.0);
            Assert.Equal(181.4, record.dValueEnglish[0], 3);
        }
    }
}
