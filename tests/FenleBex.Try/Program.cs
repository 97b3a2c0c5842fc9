using System;
using FenleBex.Core.ViewModels.Home;
using MvvmCross;
using MvvmCross.Navigation;

namespace FenleBex.Try
{
    /// <summary>
    /// Starts the app as AndroidHost does; then, as the tester's own step, opens Home, which the app
    /// shows only to a licensed install (the licence server can't be had here). The screens and
    /// commands are AndroidHost's.
    /// </summary>
    public static class Program
    {
        public static int Main() => AndroidHost.Program.Run(() =>
        {
            AndroidHost.Program.Start(AppContext.BaseDirectory);
            Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<HomeViewModel>();
        });
    }
}
