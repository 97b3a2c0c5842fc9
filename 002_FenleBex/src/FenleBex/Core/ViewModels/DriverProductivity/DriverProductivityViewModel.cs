/*
 * Builds the text shown on a driver productivity screen and lets the user reset the hard braking
 * counter. On each reload it looks up three fuel economy parameters in the parameter repository by
 * PGN/SPN pair and formats each through ParameterAdapter, using metric or non-metric units
 * according to the settings service. The hard braking count and threshold come from BleService
 * instead. The confirm-and-reset command updates both BleService and the displayed count, and each
 * property setter raises its own change notification so bound views refresh.
 */
using System;
using System.Threading.Tasks;
using FenleBex.Core.Repositories.Parameter;
using FenleBex.Core.Services.Interfaces;
using FenleBex.Core.Adapters;
using MvvmCross.Commands;
using FenleBex.Core.Models.Parameter;
using Xamarin.Forms;
using FenleBex.Core.Helpers;
using Acr.UserDialogs;

namespace FenleBex.Core.ViewModels.DriverProductivity
{
    public class DriverProductivityViewModel : BaseListViewModel
    {
        private readonly IParameterRepository _parameterRepository;
        private readonly ISettingsService _settingsService;

        public DriverProductivityViewModel(IParameterRepository repository, ISettingsService settingsService)
        {
            _parameterRepository = repository;
            _settingsService = settingsService;

            // The command is created once here; the property's private setter keeps it from being
            // replaced from outside.
            ConfigureHardBrakingCommand = new MvxAsyncCommand(DisplayHardBrakeConfigureDialog);
        }

        private string _instantFuelEconomy;
        private string _tripFuelEconomy;
        private string _averageFuelEconomy;
        private string _hardBrakingEvents;
        private string _hardBrakingThreshold;

        public string InstantFuelEconomy
        {
            get => _instantFuelEconomy;
            set
            {
                _instantFuelEconomy = value;
                RaisePropertyChanged(() => InstantFuelEconomy);
            }
        }

        public string TripFuelEconomy 
        {
            get => _tripFuelEconomy;
            set
            {
                _tripFuelEconomy = value;
                RaisePropertyChanged(() => TripFuelEconomy);
            }
        }

        public string AverageFuelEconomy 
        {
            get => _averageFuelEconomy;
            set
            {
                _averageFuelEconomy = value;
                RaisePropertyChanged(() => AverageFuelEconomy);
            }
        }

        public string HardBrakingEvents
        {
            get => _hardBrakingEvents;
            set
            {
                _hardBrakingEvents = value;
                RaisePropertyChanged(() => HardBrakingEvents);
            }
        }

        public string HardBrakingThreshold
        {
            get => _hardBrakingThreshold;
            set
            {
                _hardBrakingThreshold = value;
                RaisePropertyChanged(() => HardBrakingThreshold);
            }
        }

        public IMvxAsyncCommand ConfigureHardBrakingCommand { get; private set; }

        /// <summary>
        /// The unit choice is read once per reload, so a change to the metric setting shows only
        /// after the next reload.
        /// </summary>
        protected override void ReloadDataSource()
        {
            var instantFuelEcon = _parameterRepository.GetJ1939ParameterByPGNSPN(65266, 184);
            var tripFuelEcon = _parameterRepository.GetJ1939ParameterByPGNSPN(65209, 1006);
            var averageFuelEcon = _parameterRepository.GetJ1939ParameterByPGNSPN(65266, 185);
            var useMetric = _settingsService.UnitsShouldUseMetric;

            // A null lookup shows "not supported" instead of passing null to ParameterAdapter; a
            // found parameter's formatted Value is trimmed of surrounding whitespace.
            InstantFuelEconomy = instantFuelEcon == null ? "not supported" : new ParameterAdapter(instantFuelEcon, useMetric).Value.Trim();
            TripFuelEconomy = tripFuelEcon == null ? "not supported" : new ParameterAdapter(tripFuelEcon, useMetric).Value.Trim();
            AverageFuelEconomy = averageFuelEcon == null ? "not supported" : new ParameterAdapter(averageFuelEcon, useMetric).Value.Trim();

            // These two values come from BleService state, not the repository, and the threshold
            // label is always km/h/s whatever useMetric says.
            HardBrakingEvents = BleService.HardBrakingEvents.ToString();
            HardBrakingThreshold = string.Format("Threshold = {0} km/h/s", BleService.HardBrakingThreshold);
        }

        private async Task DisplayHardBrakeConfigureDialog()
        {
            // Cancel returns false and leaves both the counter and the displayed text unchanged.
            var confirmed = await UserDialogs.ConfirmAsync("Hard Braking", "Reset Hard Braking Event Count", "OK", "Cancel");
            if (confirmed)
            {
                // The shared counter is reset first, then the display is set straight to "0"
                // without a full reload, so the fuel values are not fetched again.
                BleService.HardBrakingEvents = 0;
                HardBrakingEvents = "0";
            }
        }
    }
}
