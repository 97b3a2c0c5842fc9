using System;
using System.IO;
using System.Linq;
using FenleBex.Core.Services.Interfaces;
using FenleBex.Core.ViewModels.Connections;
using FenleBex.Core.ViewModels.Faults;
using FenleBex.Core.ViewModels.Home;
using FenleBex.Core.ViewModels.Components;
using FenleBex.Core.ViewModels.Parameters;
using FenleBex.Core.ViewModels.VinInfo;
using FenleBex.Core.ViewModels.DriverProductivity;
using MvvmCross.Navigation;
using Plugin.BluetoothLE.MiniVda;
using Rg.Plugins.Popup.Services;
using Xunit;
using Xunit.Abstractions;

namespace FenleBex.Tests
{
    [Collection("App")]
    public class VehicleTests
    {
        private readonly AppHarness app;
        private readonly IBleService bleService;
        private readonly HomeViewModel home;
        private readonly ITestOutputHelper output;

        public VehicleTests(AppHarness app, ITestOutputHelper output)
        {
            this.app = app;
            this.output = output;
            bleService = app.Resolve<IBleService>();
            home = app.ViewModel<HomeViewModel>();
            if (home == null)
            {
                app.Resolve<IMvxNavigationService>().Navigate<HomeViewModel>().Wait();
                home = app.ViewModel<HomeViewModel>();
            }
        }

        private static void Run(Action command) => System.Threading.Tasks.Task.Run(command);

        private void Connect()
        {
            Run(() => home.ToggleConnectCommand.Execute(null));
            app.Dialogs.Answer("[ACTIONS] Connect:", "Auto Connect");
            AppHarness.WaitUntil(() => bleService.DeviceStatus == DeviceStatus.Connected, "Connected");
            AppHarness.WaitUntil(() => bleService.AuthenticationStatus == AuthenticationStatus.PasswordAccepted
                || PopupNavigation.Instance.PopupStack.Any(), "a password");
            if (bleService.AuthenticationStatus != AuthenticationStatus.PasswordAccepted)
            {
                SetPasswordDialogViewModel dialog = app.Popup<SetPasswordDialogViewModel>();
                dialog.Password = "Patrol7Truck2024";
                dialog.ConfirmPassword = "Patrol7Truck2024";
                Run(() => dialog.OKCommand.Execute(null));
                app.Dialogs.Answer("[ALERT]", "");
                AppHarness.WaitUntil(() => bleService.AuthenticationStatus == AuthenticationStatus.PasswordAccepted, "the password accepted");
            }
        }

        private byte[] LampCounts()
        {
            app.Resolve<FenleBex.Core.Repositories.Fault.IFaultRepository>().GetIndividualDTCCounts(out byte a, out byte b, out byte c, out byte d, out bool t);
            return new[] { a, b, c, d };
        }

        [Theory]
        [InlineData("sample")]
        [InlineData("second")]
        public void Dump(string file)
        {
            Environment.SetEnvironmentVariable("MINIVDA_VEHICLE", file == "second" ? Path.Combine(AppContext.BaseDirectory, "vehicle-second.txt") : null);
            Connect();
            Run(() => home.ToggleConnectCommand.Execute(null));
            app.Dialogs.Answer("[ACTIONS]", "Scan");
            AppHarness.WaitUntil(() => bleService.IsScanComplete, "scan");
            System.Threading.Thread.Sleep(5000);
            string o = "";
            foreach (var f in app.Resolve<FenleBex.Core.Repositories.Fault.IFaultRepository>().GetAll())
                o += "FAULT " + f.GetType().Name + " " + Newtonsoft.Json.JsonConvert.SerializeObject(f) + "\n";
            foreach (var c in app.Resolve<FenleBex.Core.Repositories.Component.IComponentRepository>().GetAll())
                o += "COMP " + c.GetType().Name + " " + Newtonsoft.Json.JsonConvert.SerializeObject(c) + "\n";
            foreach (var p in app.Resolve<FenleBex.Core.Repositories.Parameter.IParameterRepository>().GetAll())
                o += "PARAM " + p.GetType().Name + " " + Newtonsoft.Json.JsonConvert.SerializeObject(p) + "\n";
            o += "VIN " + bleService.VINReaderClass.CurrentVIN + " / " + app.Resolve<FenleBex.Core.Repositories.VinInfo.IVinInfoRepository>().VinNumber + "\n";
            o += "HB " + bleService.HardBrakingEvents + "\n";
            o += "LAMPS " + string.Join(",", LampCounts()) + " icon " + home.WarningLampIcon + "\n";
            File.WriteAllText("/tmp/veh/dump-" + file + ".txt", o);
            Run(() => home.ToggleConnectCommand.Execute(null));
            app.Dialogs.Answer("[ACTIONS]", "Disconnect");
            AppHarness.WaitUntil(() => bleService.DeviceStatus == DeviceStatus.Disconnected, "Disconnected");
        }
    }
}
