/*
 * Shows the current ad's image and, on command, opens the ad's link in the browser. Both come from
 * a shared ads service that is resolved from the IoC container. The view model listens to the
 * service's change notifications, so the image binding is refreshed whenever the service replaces
 * its ad.
 */
using System;
using System.Threading.Tasks;
using FenleBex.Core.Services.Interfaces;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Xamarin.Essentials;

namespace FenleBex.Core.ViewModels.Ads
{
    public class AdsViewModel : MvxViewModel
    {
        #region Members

        readonly IAdsService _adsService;

        #endregion

        #region Commands

        MvxAsyncCommand _openAdsCommand;
        public MvxAsyncCommand OpenAdsCommand
        {
            get => _openAdsCommand;
            private set => _openAdsCommand = value;
        }

        #endregion

        #region Properties

        public Uri AdsImageUri => _adsService.Ad?.Image;

        #endregion

        #region Constructor

        public AdsViewModel()
        {
            // Get ads service
            _adsService = Mvx.IoCProvider.Resolve<IAdsService>();
            _adsService.PropertyChanged += OnAdsServicePropertyChanged;

            // Create commands
            OpenAdsCommand = new MvxAsyncCommand(OnOpenAds);
        }

        #endregion
        #region Command implementations

        Task OnOpenAds()
        {
            // Report
            Task.Run(() =>
            {
                // This runs on a thread-pool task that is never awaited, so the browser opens
                // without waiting for the report, and any exception the report throws is not
                // observed here.
                _adsService.ReportAd();
            });

            // Start browser
            return Browser.OpenAsync(_adsService.Ad?.Url);
        }

        #endregion
        #region Service event handlers

        void OnAdsServicePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Ad changed?
            if(e.PropertyName == "Ad")
                RaisePropertyChanged(() => AdsImageUri); // We have a new ad
        }

        #endregion
    }
}
