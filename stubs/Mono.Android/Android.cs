// Stand-in for the Android host types of Mono.Android (Android.App, Android.OS, Android.Content,
// Android.Content.PM, Android.Runtime, Java.Lang) that FenleBex calls: a plain .NET host without a device.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Java.Lang
{
    /// <summary>Root of the Java-bound types; Context derives from it as on Android.</summary>
    public class Object
    {
    }
}

namespace Android.OS
{
    /// <summary>Saved instance state handed to OnCreate (null on a first start).</summary>
    public class Bundle : Java.Lang.Object
    {
    }
}

namespace Android.Content
{
    /// <summary>The application environment an activity runs in.</summary>
    public abstract class Context : Java.Lang.Object
    {
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}

namespace Android.Runtime
{
    /// <summary>Marks an int parameter bound as an enum.</summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}

namespace Android.App
{
    /// <summary>Declares an activity (read from the manifest on a device; informational here).</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }
    }

    /// <summary>
    /// A screen of the app. The host plays the system's part: PerformCreate runs OnCreate (as
    /// Android's Activity.performCreate does); OnRequestPermissionsResult is public as on Android.
    /// </summary>
    public class Activity : Context
    {
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Permission[] grantResults)
        {
        }

        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
    }
}
