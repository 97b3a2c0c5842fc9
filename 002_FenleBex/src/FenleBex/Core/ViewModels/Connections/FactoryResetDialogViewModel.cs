/*
 * Sends a factory reset to the module as soon as the dialog is built, shows a seconds countdown
 * while waiting for the device to drop its connection, reports the outcome and closes with true.
 * Cancel closes with false, and both paths go through CloseViewModel, which disconnects and
 * completes the dialog result.
 */
using System;
using System.Threading.Tasks;
using FenleBex.Core.Services;
using FenleBex.Core.Services.Interfaces;
using MvvmCross.Commands;

namespace FenleBex.Core.ViewModels.Connections
{
    public class FactoryResetDialogViewModel : BaseViewModelResult<bool>
    {
        public FactoryResetDialogViewModel()
        {
            // Started without awaiting, so the constructor returns at once and the reset,
            // countdown and alert run alongside the open dialog.
            this.SetFactoryResetAsync();
            this.CancelCommand = new MvxCommand(() =>
            {
                this.CloseViewModel(false);
            });
        }


        string _eCMKey;

        public string ECMKey
        {
            get { return _eCMKey; }
            set
            {
                _eCMKey = value;
            }
        }


        public IMvxAsyncCommand OKCommand { get; private set; }

        public IMvxCommand CancelCommand { get; private set; }


        string _factoryResetTimer;

        public string FactoryResetTimer
        {
            get { return _factoryResetTimer; }
            set
            {
                SetProperty(ref _factoryResetTimer, value);
            }
        }

        async void SetFactoryResetAsync()
        {
            BleService.SetFactoryReset();

            var seconds = 30;

            // The 3 second pause comes before the first tick, so the timer text stays unset during
            // it.
            await Task.Delay(3000).ConfigureAwait(true);
            // Counts 30 down to 0 at one tick per second: at most 31 ticks, about 34 seconds with
            // the first pause. It leaves early as soon as the device is no longer Connected.
            while (seconds >= 0 && BleService.DeviceStatus == DeviceStatus.Connected)
            {
                FactoryResetTimer = seconds + " seconds";

                seconds--;

                await Task.Delay(1000).ConfigureAwait(true);
            }

            if (BleService.DeviceStatus == DeviceStatus.Connected)
            {
                await UserDialogs.AlertAsync("The module is still connected, please try again", null).ConfigureAwait(true);
            }
            else
            {
                await UserDialogs.AlertAsync("Successfully Disconnected", null).ConfigureAwait(true);
            }

            CloseViewModel(true);
        }

        void CloseViewModel(bool result)
        {
            BleService.Disconnect();
            // The result is set only once, so a second close still disconnects but keeps the first
            // result. For example, Cancel followed by the countdown ending keeps false.
            if (CloseCompletionSource != null && !CloseCompletionSource.Task.IsCompleted && !CloseCompletionSource.Task.IsFaulted)
                CloseCompletionSource?.TrySetResult(result);
        }
    }
}
