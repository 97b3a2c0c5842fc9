/*
 * Shows the devices found by a Bluetooth LE scan, lets the user add or remove a favorite name on a
 * device, and closes with the chosen device as its result. Scanning and the change subscription
 * begin when the view appears and end when it disappears. Each change to the service's DeviceList
 * is copied into DataSource. A favorite edit also copies the list again so the change shows up.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FenleBex.Core.Adapters;
using FenleBex.Core.Models.BleDevice;
using FenleBex.Core.Services.Interfaces;
using MvvmCross.Commands;
using MvvmCross.IoC;
using MvvmCross.ViewModels;
using Plugin.BluetoothLE;
using Serilog;

namespace FenleBex.Core.ViewModels.Connections
{
    public class SelectDeviceViewModel : BaseViewModelResult<IBleDevice>
    {
        private readonly MvxObservableCollection<IBleDevice> _deviceList;

        public SelectDeviceViewModel()
            : base()
        {
            _deviceList = new MvxObservableCollection<IBleDevice>();

            FavoriteCommand = new MvxAsyncCommand<IBleDevice>(FavoriteDevice);
            DeviceSelectedCommand = new MvxAsyncCommand<IBleDevice>(DeviceSelected);
            CancelCommand = new MvxCommand(Cancel);
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();
            // The handler is attached before the scan starts, so the first DeviceList change is
            // not missed.
            BleService.PropertyChanged += BleServiceOnPropertyChanged;

            BleService.StartBleScan();
        }

        public override void ViewDisappearing()
        {
            base.ViewDisappearing();
            // This must pair with the subscription in ViewAppearing. Otherwise every appearance
            // adds one more handler, and a hidden view keeps getting updates.
            BleService.PropertyChanged -= BleServiceOnPropertyChanged;
            BleService.StopBleScan();
        }

        private void BleServiceOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(BleService.DeviceList))
            {
                UpdateDeviceList();
            }
        }

        private void UpdateDeviceList()
        {
            // ReplaceWith swaps the contents of the same collection instance, so bindings to
            // DataSource stay valid.
            DataSource.ReplaceWith(BleService.DeviceList);
        }

        public MvxObservableCollection<IBleDevice> DataSource => _deviceList;
        public IMvxAsyncCommand<IBleDevice> FavoriteCommand { get; private set; }

        private async Task FavoriteDevice(IBleDevice device)
        {
            // Removing a favorite clears Alias after the user confirms. Adding one stores the
            // prompt text, which may be empty because the name is optional.
            if (device.IsFavorite)
            {
                var result = await UserDialogs.ConfirmAsync("이 장치를 즐겨찾기에서 제거합니까?").ConfigureAwait(true);

                if (result)
                {
                    device.Alias = null;
                }
            }
            else
            {
                PromptResult result = await UserDialogs.PromptAsync(new PromptConfig
                {
                    Title = "즐겨찾기에 이름 추가",
                    Message = "이 장치를 순찰에 자주 방문하는 장치에 대한 즐겨 찾기 목록에 추가하시겠습니까? 나중에 이 목록에서 제거할 수 있습니다.",
                    Placeholder = "이름 (선택사항)",
                }).ConfigureAwait(true);

                if (result.Ok)
                {
                    device.Alias = result.Text;
                }
                else
                {
                    // A cancelled prompt returns without changing the device, so no refresh is
                    // needed.
                    return;
                }
            }

            UpdateDeviceList();
        }

        public IMvxAsyncCommand<IBleDevice> DeviceSelectedCommand { get; private set; }

        private Task DeviceSelected(IBleDevice device)
        {
            // Closing with the device makes it the result. Cancel closes without one.
            return NavigationService.Close(this, device);
        }

        public IMvxCommand CancelCommand { get; private set; }

        private void Cancel()
        {
            NavigationService.Close(this);
        }
    }
}
