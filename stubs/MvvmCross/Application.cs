// Stand-in for the MvvmCross application and app start (MvvmCross.ViewModels.MvxApplication, MvxAppStart):
// the core app registers its services, then the app start opens the first view model.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using MvvmCross.IoC;
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    public interface IMvxApplication
    {
        void Initialize();
    }

    public interface IMvxAppStart
    {
        void Start(object hint = null);

        bool IsStarted { get; }
    }

    /// <summary>The core application: Initialize registers what the view models resolve.</summary>
    public abstract class MvxApplication : IMvxApplication
    {
        public virtual void Initialize()
        {
        }

        /// <summary>Creatable types of the application's own assembly.</summary>
        protected IEnumerable<Type> CreatableTypes() => GetType().GetTypeInfo().Assembly.CreatableTypes();

        /// <summary>Registers the app start the setup runs; it is built with constructor injection.</summary>
        protected void RegisterCustomAppStart<TMvxAppStart>() where TMvxAppStart : class, IMvxAppStart
            => Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IMvxAppStart, TMvxAppStart>();
    }

    /// <summary>Opens the first view model once; NavigateToFirstViewModel chooses it.</summary>
    public abstract class MvxAppStart : IMvxAppStart
    {
        protected MvxAppStart(IMvxApplication application, IMvxNavigationService navigationService)
        {
            Application = application;
            NavigationService = navigationService;
        }

        protected IMvxApplication Application { get; }

        protected IMvxNavigationService NavigationService { get; }

        public bool IsStarted { get; private set; }

        public void Start(object hint = null)
        {
            if (IsStarted)
                return;
            IsStarted = true;
            NavigateToFirstViewModel(hint).GetAwaiter().GetResult();
        }

        protected abstract Task NavigateToFirstViewModel(object hint = null);
    }
}
