/*
 * Lists total trip parameters and adds a command that, after the user confirms, sends a trip 1
 * reset through the BLE vehicle data service. It then reports completion in an alert. If the user
 * declines, nothing is sent.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FenleBex.Core.Helpers;
using FenleBex.Core.Models.Parameter;
using MvvmCross.Commands;

namespace FenleBex.Core.ViewModels.Parameters
{
    public class TotalTripViewModel : BaseParameterViewModel
    {
        IMvxAsyncCommand _clearTripDataCommand;

        public TotalTripViewModel() => ClearTripDataCommand = new EvranoAsyncCommand(OnClearTripData);

        public IMvxAsyncCommand ClearTripDataCommand
        {
            get => _clearTripDataCommand;
            private set => _clearTripDataCommand = value;
        }

        async Task OnClearTripData()
        {
            // ConfigureAwait(true) resumes on the captured context, so the loading indicator and
            // the reset that follow run there.
            var result = await UserDialogs.ConfirmAsync(new Acr.UserDialogs.ConfirmConfig
            {
                Title = "Clear Trip Data",
                Message = "Are you sure you'd like to clear trip data?"
            }).ConfigureAwait(true);

            if(result)
            {
                UserDialogs.ShowLoading();

                // The reset call is not awaited, so the loading indicator is hidden and the
                // success alert shown as soon as it returns.
                BleService.VehicleData.SendTrip1Reset();

                UserDialogs.HideLoading();

                await UserDialogs.AlertAsync(new Acr.UserDialogs.AlertConfig
                {
                    Title = "Trip Reset",
                    Message = "Trip data has been cleared"
                }).ConfigureAwait(false);
            }
        }

        protected override IEnumerable<IParameter> OnReloadParameters() =>
            Repository.GetTotalTripParameters();
    }
}
