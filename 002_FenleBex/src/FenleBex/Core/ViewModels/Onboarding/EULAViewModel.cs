using System;
using System.Threading.Tasks;

using FenleBex.Core.Services.Interfaces;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Serilog;
using Xamarin.Forms;

namespace FenleBex.Core.ViewModels.Onboarding
{
    /// <summary>
    /// Onboarding step shown before the licence screen; the user either accepts the agreement and
    /// continues, or declines and the process ends.
    /// </summary>
    public class EULAViewModel
        : BaseViewModel
    {
        private readonly ISettingsService _settingService;

        public EULAViewModel(ISettingsService settingService)
        {
            _settingService = settingService;

            this.AcceptEULACommand = new MvxAsyncCommand(this.AcceptEULA);
            this.DeclineEULACommand = new MvxCommand(this.DeclineEULA);
        }

        #region Commands

        public IMvxAsyncCommand AcceptEULACommand { get; private set; }

        public IMvxCommand DeclineEULACommand { get; private set; }

        #endregion

        #region Command Implementations

        private Task AcceptEULA()
        {
            // Saved before navigating so the acceptance is kept even if navigation to the licence
            // screen fails.
            _settingService.UserDidAcceptEULA = true;

            return NavigationService.Navigate<LicenseViewModel>();
        }

        private void DeclineEULA()
        {
            // Ends the whole process with exit code 0 straight away, without any navigation or
            // cleanup.
            Environment.Exit(0);
        }

        #endregion
    }
}
