using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FenleBex.Core.Models.BleDevice;
using FenleBex.Core.Services.Interfaces;
using FenleBex.Core.ViewModels.Connections;
using FenleBex.Core.ViewModels.Home;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Plugin.BluetoothLE.MiniVda;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// The app's state is process-wide (the container, the Forms application, FENLEBEX_DATA), so test
// classes that start it must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenleBex.Tests
{
    /// <summary>
    /// The app started once, as 001's MainActivity starts it, on a fresh data folder; the dialogs
    /// print to and read from a DialogScript.
    /// </summary>
    public sealed class AppHarness : IDisposable
    {
        public DialogScript Dialogs { get; } = new DialogScript();

        public AppHarness()
        {
            string szData = Path.Combine(Path.GetTempPath(), "fenlebex-link-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(szData);
            Environment.SetEnvironmentVariable("FENLEBEX_DATA", szData);
            DialogConsole.In = Dialogs;
            DialogConsole.Out = Dialogs.Output;
            // Another test may have run the setup already; this start gets its own.
            MvvmCross.Forms.Platforms.Android.Core.MvxFormsAndroidSetup.Reset();
            AndroidHost.Program.Start(AppContext.BaseDirectory);
        }

        /// <summary>The next test that starts the app gets a setup of its own.</summary>
        public void Dispose()
        {
            MvvmCross.Forms.Platforms.Android.Core.MvxFormsAndroidSetup.Reset();
        }

        public T Resolve<T>() where T : class => Mvx.IoCProvider.Resolve<T>();

        public const string Password = "Patrol7Truck2024";

        /// <summary>Home, opened by navigation as the tester's own step unless a test already has.</summary>
        public HomeViewModel Home()
        {
            if (ViewModel<HomeViewModel>() == null)
            {
                Resolve<IMvxNavigationService>().Navigate<HomeViewModel>().Wait();
            }
            return ViewModel<HomeViewModel>();
        }

        /// <summary>
        /// Dialogs wait for their answer on the thread that opens them, as on the device, so
        /// commands run off the test's thread.
        /// </summary>
        public static void Run(Action command) => Task.Run(command);

        public void Close(IMvxViewModel viewModel) => Resolve<IMvxNavigationService>().Close(viewModel).Wait();

        /// <summary>Auto Connect from Home, until the link is up.</summary>
        public void AutoConnect(HomeViewModel home)
        {
            Run(() => home.ToggleConnectCommand.Execute(null));
            Dialogs.Answer("[ACTIONS] Connect:", "Auto Connect");
            WaitUntil(() => Resolve<IBleService>().DeviceStatus == DeviceStatus.Connected, "Connected");
        }

        /// <summary>Sets Password in the popup Home opens for an unprotected adapter, and takes the alert that follows.</summary>
        public void SetPassword()
        {
            SetPasswordDialogViewModel dialog = Popup<SetPasswordDialogViewModel>();
            dialog.Password = Password;
            dialog.ConfirmPassword = Password;
            Run(() => dialog.OKCommand.Execute(null));
            Dialogs.Answer("[ALERT]", "");
        }

        /// <summary>
        /// Auto Connect from Home, then the password as Home asks for it (set or use), or the saved
        /// one; true when the adapter had none, so this connection set it.
        /// </summary>
        public bool Connect(HomeViewModel home, bool waitForSession = true)
        {
            IBleService bleService = Resolve<IBleService>();
            AutoConnect(home);
            WaitUntil(() => bleService.DeviceProtectionStatus != DeviceProtectionStatus.NotApplicable, "the protection state");
            bool unprotected = bleService.DeviceProtectionStatus == DeviceProtectionStatus.NotProtected;
            if (unprotected)
            {
                SetPassword();
            }
            WaitUntil(() => bleService.AuthenticationStatus == AuthenticationStatus.PasswordAccepted
                || PopupNavigation.Instance.PopupStack.Any(p => p.BindingContext is UsePasswordDialogViewModel), "the password asked for or accepted");
            if (bleService.AuthenticationStatus != AuthenticationStatus.PasswordAccepted)
            {
                UsePasswordDialogViewModel dialog = Popup<UsePasswordDialogViewModel>();
                dialog.Password = Password;
                Run(() => dialog.OKCommand.Execute(null));
            }
            WaitUntil(() => bleService.AuthenticationStatus == AuthenticationStatus.PasswordAccepted, "the password accepted");
            if (waitForSession)
            {
                WaitUntil(() => bleService.ConnectionStatus == 3, "the session running");
            }
            return unprotected;
        }

        /// <summary>
        /// Disconnects from Home; with resetAdapter, a factory reset (as the factory reset popup
        /// starts it) first unbinds the password a Connect set, leaving the adapter as it was found.
        /// </summary>
        public void Disconnect(HomeViewModel home, bool resetAdapter = false)
        {
            IBleService bleService = Resolve<IBleService>();
            if (resetAdapter)
            {
                int entries = MiniVdaLog.Entries.ToArray().Length;
                bleService.SetFactoryReset();
                WaitUntil(() => MiniVdaLog.Entries.ToArray().Skip(entries).Contains("factory reset: client key unbound"), "the adapter reset");
                bleService.Disconnect();
                WaitUntil(() => bleService.DeviceStatus == DeviceStatus.Disconnected, "Disconnected");
            }
            else
            {
                Run(() => home.ToggleConnectCommand.Execute(null));
                Dialogs.Answer("[ACTIONS]", "Disconnect");
                WaitUntil(() => bleService.DeviceStatus == DeviceStatus.Disconnected && home.ConnectButtonText == "Connect", "Disconnected");
            }
        }

        /// <summary>The view model of a page on the navigation stack, newest first.</summary>
        public T ViewModel<T>() where T : class
        {
            Page main = Application.Current.MainPage;
            IEnumerable<Page> pages = main.Navigation.ModalStack.Prepend(main)
                .SelectMany(page => page is NavigationPage navigation ? navigation.Navigation.NavigationStack : new[] { page }).Reverse();
            return pages.Select(page => page.BindingContext).OfType<T>().FirstOrDefault();
        }

        /// <summary>The view model of the open popup of that type, once it shows.</summary>
        public T Popup<T>() where T : class
        {
            T viewModel = null;
            WaitUntil(() => (viewModel = PopupNavigation.Instance.PopupStack.Select(page => page.BindingContext).OfType<T>().LastOrDefault()) != null, "popup " + typeof(T).Name);
            return viewModel;
        }

        public static void WaitUntil(Func<bool> condition, string what, int seconds = 30)
        {
            WaitUntil(condition, () => what, seconds);
        }

        /// <summary>
        /// Waits for the condition. The lists replace their items on a timer thread (the host has
        /// no UI thread), so a read that meets a list half replaced is tried again.
        /// </summary>
        public static void WaitUntil(Func<bool> condition, Func<string> what, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            Exception failed = null;
            while (!Holds(condition, ref failed))
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("Waited in vain for " + what(), failed);
                }
                Thread.Sleep(100);
            }
        }

        private static bool Holds(Func<bool> condition, ref Exception failed)
        {
            try
            {
                return condition();
            }
            catch (Exception e)
            {
                failed = e;
                return false;
            }
        }

        public static IEnumerable<Element> Descendants(Element element) =>
            new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Descendants));

        /// <summary>Reads from a list the app keeps replacing, once the read gives something.</summary>
        public static T Read<T>(Func<T> read, string what) where T : class
        {
            T value = null;
            WaitUntil(() => (value = read()) != null, what);
            return value;
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppHarness>
    {
    }

    /// <summary>
    /// Stands for the user at the dialogs: Answer waits for a question containing the text and
    /// gives the answer line; a question nobody answers within a minute is cancelled.
    /// </summary>
    public sealed class DialogScript : TextReader
    {
        private readonly BlockingCollection<string> answers = new BlockingCollection<string>();
        private readonly List<string> lines = new List<string>();
        private int answered;

        public StringWriter Output { get; }

        public DialogScript()
        {
            Output = new LineWriter(this);
        }

        public override string ReadLine()
        {
            return answers.TryTake(out string answer, TimeSpan.FromMinutes(1)) ? answer : null;
        }

        /// <summary>Waits for the next question that contains the text, answers it and returns it.</summary>
        public string Answer(string question, string answer)
        {
            string line = null;
            AppHarness.WaitUntil(() =>
            {
                lock (lines)
                {
                    for (int i = answered; i < lines.Count; i++)
                    {
                        if (lines[i].Contains(question) && IsQuestion(lines[i]))
                        {
                            line = lines[i];
                            answered = i + 1;
                            return true;
                        }
                    }
                    return false;
                }
            }, () => "the question " + question + " (dialogs so far: " + string.Join(" | ", Lines()) + ")");
            answers.Add(answer);
            return line;
        }

        public string[] Lines()
        {
            lock (lines)
            {
                return lines.ToArray();
            }
        }

        private static bool IsQuestion(string line)
        {
            return line.StartsWith("[ALERT]") || line.StartsWith("[CONFIRM]") || line.StartsWith("[ACTIONS]") || line.StartsWith("[PROMPT]");
        }

        private sealed class LineWriter : StringWriter
        {
            private readonly DialogScript script;

            public LineWriter(DialogScript script)
            {
                this.script = script;
            }

            public override void WriteLine(string value)
            {
                lock (script.lines)
                {
                    script.lines.Add(value);
                }
            }
        }
    }

    /// <summary>Runs a class's tests in the order of their names (Step1_, Step2_, ...).</summary>
    public class StepOrderer : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            return testCases.OrderBy(testCase => testCase.TestMethod.Method.Name);
        }
    }
}
