using System;
using System.IO;
using System.Linq;
using System.Threading;
using FenleBex.UI.Pages;
using MvvmCross.Forms.Platforms.Android.Core;
using Xamarin.Forms;
using Xunit;

namespace FenleBex.Tests
{
    /// <summary>
    /// The start: the host launches 001's launcher activity (MainActivity) as Android does; a fresh install
    /// shows the EULA, and once it is accepted the next start goes to the License page.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void FirstStartShowsEulaAndAfterAcceptingTheNextStartShowsLicense()
        {
            Environment.SetEnvironmentVariable("FENLEBEX_DATA", Directory.CreateTempSubdirectory("fb-start-").FullName);

            AndroidHost.Program.Start(AppContext.BaseDirectory);
            var eula = WaitFor<EULAPage>();
            var accept = AppHarness.Descendants(eula).OfType<Button>().Single(b => b.Text == "Accept");
            accept.Command.Execute(accept.CommandParameter);
            var firstApplication = Application.Current;
            WaitFor<LicensePage>();

            MvxFormsAndroidSetup.Reset();
            AndroidHost.Program.Start(AppContext.BaseDirectory);
            Assert.NotSame(firstApplication, Application.Current);
            WaitFor<LicensePage>();
        }

        private static TPage WaitFor<TPage>() where TPage : Page
        {
            for (int i = 0; i < 100; i++)
            {
                var page = Application.Current?.MainPage;
                while (page is NavigationPage navigationPage)
                    page = navigationPage.CurrentPage;
                if (page is TPage found)
                    return found;
                Thread.Sleep(100);
            }
            throw new Xunit.Sdk.XunitException($"{typeof(TPage).Name} not shown; shown: {Application.Current?.MainPage}");
        }
    }
}
