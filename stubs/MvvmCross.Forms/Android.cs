// Stand-in for the MvvmCross.Forms Android platform classes (MvvmCross.Forms.Platforms.Android.Core.MvxFormsAndroidSetup,
// MvvmCross.Forms.Platforms.Android.Views.MvxFormsAppCompatActivity): the activity runs the app's Setup once,
// which initialises Forms, the container, logging, navigation and both applications, then starts the app.
using System;
using System.Linq;
using Microsoft.Extensions.Logging;
using MvvmCross.Forms.Platforms.Android.Core;
using MvvmCross.Forms.Presenters;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace MvvmCross.Forms.Platforms.Android.Core
{
    /// <summary>
    /// The platform setup. The first activity finds the app's Setup subclass in its own assembly and
    /// runs it once (Instance); later activities reuse it.
    /// </summary>
    public abstract class MvxFormsAndroidSetup
    {
        private static readonly object gate = new object();

        public static MvxFormsAndroidSetup Instance { get; private set; }

        /// <summary>The Xamarin.Forms application (set as Application.Current by the activity).</summary>
        public Application FormsApplication { get; protected set; }

        /// <summary>The MvvmCross core application.</summary>
        public IMvxApplication Application { get; protected set; }

        /// <summary>Forgets the setup, so the next activity runs a new one as a new process would (tests).</summary>
        public static void Reset()
        {
            lock (gate)
                Instance = null;
        }

        protected abstract ILoggerProvider CreateLogProvider();

        protected abstract ILoggerFactory CreateLogFactory();

        public static MvxFormsAndroidSetup EnsureInitialized(global::Android.App.Activity activity, global::Android.OS.Bundle bundle)
        {
            lock (gate)
            {
                if (Instance != null)
                    return Instance;
                var setupType = activity.GetType().Assembly.GetTypes()
                    .FirstOrDefault(t => !t.IsAbstract && typeof(MvxFormsAndroidSetup).IsAssignableFrom(t))
                    ?? throw new InvalidOperationException($"No MvxFormsAndroidSetup subclass in {activity.GetType().Assembly.GetName().Name}");
                var setup = (MvxFormsAndroidSetup)Activator.CreateInstance(setupType);
                setup.Initialize(activity, bundle);
                Instance = setup;
                return setup;
            }
        }

        /// <summary>Forms, container, logging, navigation and presenter, then the two applications.</summary>
        protected virtual void Initialize(global::Android.App.Activity activity, global::Android.OS.Bundle bundle)
        {
            Xamarin.Forms.Forms.Init(activity, bundle);
            var iocProvider = MvxIoCProvider.Initialize();

            var logProvider = CreateLogProvider();
            if (logProvider != null)
                iocProvider.RegisterSingleton(logProvider);
            var logFactory = CreateLogFactory();
            if (logFactory != null)
                iocProvider.RegisterSingleton(logFactory);
            var log = logFactory?.CreateLogger("MvxSetup");

            iocProvider.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService());
            iocProvider.RegisterSingleton<IMvxViewPresenter>(CreateViewPresenter());

            Application = CreateApp();
            iocProvider.RegisterSingleton(Application);
            log?.LogInformation("Setup: initialising {App}", Application.GetType().FullName);
            Application.Initialize();

            FormsApplication = CreateFormsApplication();
            log?.LogInformation("Setup: Forms application {App} created", FormsApplication.GetType().FullName);
        }

        protected abstract IMvxApplication CreateApp();

        protected abstract Application CreateFormsApplication();

        protected abstract IMvxViewPresenter CreateViewPresenter();

        /// <summary>Runs the app start registered by the core application, once.</summary>
        public virtual void StartApp()
        {
            var iocProvider = MvvmCross.Mvx.IoCProvider;
            if (!iocProvider.CanResolve<IMvxAppStart>())
                return;
            var appStart = iocProvider.Resolve<IMvxAppStart>();
            if (!appStart.IsStarted)
                appStart.Start();
        }
    }

    public abstract class MvxFormsAndroidSetup<TApplication, TFormsApplication> : MvxFormsAndroidSetup
        where TApplication : class, IMvxApplication, new()
        where TFormsApplication : Application, new()
    {
        protected override IMvxApplication CreateApp() => new TApplication();

        protected override Application CreateFormsApplication() => new TFormsApplication();

        /// <summary>Pages are looked up first in the Forms application's assembly.</summary>
        protected override IMvxViewPresenter CreateViewPresenter() => new MvxFormsPagePresenter(typeof(TFormsApplication).Assembly);
    }
}

namespace MvvmCross.Forms.Platforms.Android.Views
{
    /// <summary>
    /// The activity of a MvvmCross Forms app: OnCreate runs the setup (once), loads the Forms
    /// application and starts the app, which shows its first page on Application.Current.MainPage.
    /// </summary>
    public class MvxFormsAppCompatActivity<TViewModel> : FormsAppCompatActivity where TViewModel : class, IMvxViewModel
    {
        protected override void OnCreate(global::Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            var setup = MvxFormsAndroidSetup.EnsureInitialized(this, bundle);
            LoadApplication(setup.FormsApplication);
            setup.StartApp();
        }
    }
}
