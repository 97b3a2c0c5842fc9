/*
 * Base for view models that exposes navigation, dialogs, BLE and settings services, each pulled
 * from the MvvmCross IoC container on first use rather than injected through constructors.
 * Subclasses read them through the protected properties.
 */
using Acr.UserDialogs;
using FenleBex.Core.Services.Interfaces;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace FenleBex.Core.ViewModels
{
    public abstract class BaseViewModel : MvxViewModel
    {
        /// <summary>
        /// Backing fields stay null until the matching property is first read, then hold the
        /// resolved instance for the life of the view model.
        /// </summary>
        private IMvxNavigationService navigationService;
        private IUserDialogs userDialogs;
        private IBleService _bleService;
        private ISettingsService settingsService;

        protected IMvxNavigationService NavigationService
        {
            get
            {
                // Resolving lazily means the container must be able to supply the service by the
                // first read, not at construction.
                if (navigationService == null)
                {
                    navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
                }

                return navigationService;
            }
        }

        protected IUserDialogs UserDialogs
        {
            get
            {
                if (userDialogs == null)
                {
                    userDialogs = Mvx.IoCProvider.Resolve<IUserDialogs>();
                }

                return userDialogs;
            }
        }

        protected IBleService BleService
        {
            get
            {
                if (_bleService == null)
                {
                    _bleService = Mvx.IoCProvider.Resolve<IBleService>();
                }

                return _bleService;
            }
        }

        protected ISettingsService SettingsService
        {
            get
            {
                if (settingsService == null)
                {
                    settingsService = Mvx.IoCProvider.Resolve<ISettingsService>();
                }

                return settingsService;
            }
        }
    }
}
