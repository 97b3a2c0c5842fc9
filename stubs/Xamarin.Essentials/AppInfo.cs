// Stand-in for Xamarin.Essentials.AppInfo: names and versions taken from the entry assembly, as the
// package manifest would give them on the device.
using System;
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        static Assembly App => Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly;

        public static string PackageName => App.GetName().Name;

        public static string Name => App.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? PackageName;

        public static Version Version => App.GetName().Version ?? new Version(1, 0);

        // versionName on the device: the informational version without its source suffix.
        public static string VersionString =>
            App.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion?.Split('+')[0] ?? Version.ToString(3);

        // versionCode on the device: the assembly's revision number.
        public static string BuildString => Math.Max(Version.Revision, 0).ToString();

        // The system's settings screen of the app: printed, as the other openers here do.
        public static void ShowSettingsUI() => Console.WriteLine("OPEN settings:" + PackageName);
    }
}
