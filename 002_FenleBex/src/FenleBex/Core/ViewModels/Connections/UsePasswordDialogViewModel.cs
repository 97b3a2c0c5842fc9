/*
 * Drives a dialog that hands a password to the connected device through BleService, waits for it
 * to be accepted or rejected, and closes with a boolean result. OK starts authentication and polls
 * the status. It then shows an alert or an action sheet depending on whether the device
 * disconnected, accepted, rejected or timed out. OK closes with true in every case, while Cancel
 * disconnects and closes with false.
 */
using System;
using System.Threading.Tasks;
using FenleBex.Core.Services.Interfaces;
using MvvmCross.Commands;

namespace FenleBex.Core.ViewModels.Connections
{
    public class UsePasswordDialogViewModel : BaseViewModelResult<bool>
    {
        string _password;
        bool _rememberPassword;
        bool _isValidPassword;
        IMvxAsyncCommand _okCommand;
        IMvxCommand _cancelCommand;

        #region Properties

        public string Password
        {
            get => _password ?? "";
            set
            {
                SetProperty(ref _password, value);
                // Validity is recomputed on every set, so it is false for null or empty input. The
                // getter separately turns a null backing field into an empty string.
                IsValidPassword = !string.IsNullOrEmpty(value);
            }
        }

        public bool RememberPassword
        {
            get => _rememberPassword;
            set => SetProperty(ref _rememberPassword, value);
        }

        public bool IsValidPassword
        {
            get => _isValidPassword;
            set => SetProperty(ref _isValidPassword, value);
        }

        public IMvxAsyncCommand OKCommand
        {
            get => _okCommand;
            private set => _okCommand = value;
        }

        public IMvxCommand CancelCommand
        {
            get => _cancelCommand;
            private set => _cancelCommand = value;
        }

        #endregion

        #region Constructor

        public UsePasswordDialogViewModel()
        {
            // Initialize state
            _rememberPassword = true;

            // Initialize commands
            OKCommand = new MvxAsyncCommand(OnOKCommand);
            CancelCommand = new MvxCommand(OnCancelCommand);
        }

        #endregion

        #region Command implementations

        async Task OnOKCommand()
        {

            // Initialize authentication with password
            BleService.UsePassword(Password);

            // Wait up to 10 seconds, polling once a second
            for(var i = 0; i < 10; i++)
            {
                // Have device disconnected?
                if(BleService.DeviceStatus != DeviceStatus.Connected) break;

                // Check if still pending
                if(BleService.AuthenticationStatus == AuthenticationStatus.PasswordPending)
                {
                    // Ten passes of one second each give about ten seconds. If the status is still
                    // pending after the last delay, the loop ends and the timeout alert below is
                    // shown.
                    await Task.Delay(1000).ConfigureAwait(true);
                    continue;
                }

                // Authentication completed
                break;
            }

            // Verify device is still connected
            if(BleService.DeviceStatus != DeviceStatus.Connected)
            {
                // Show error
                await UserDialogs.AlertAsync("password_not_set").ConfigureAwait(true);
            }
            else
            {
                // Got accepted
                if(BleService.AuthenticationStatus == AuthenticationStatus.PasswordAccepted)
                {
                    // Save ?
                    if(RememberPassword) await BleService.SavePassword(Password).ConfigureAwait(true);
                }
                else if(BleService.AuthenticationStatus == AuthenticationStatus.PasswordRejected)
                {
                    const string title = "invalid_password";
                    var button1 = "factory_reset";
                    const string cancel = "reset_password";
                    const string button2 = "try_again";

                    // Let user chose action
                    var result = await UserDialogs.ActionSheetAsync(title, cancel, button1, null, button2).ConfigureAwait(true);
                    // ActionSheetAsync returns the text of the chosen button, so a match with
                    // button1 means factory reset was picked. Choosing "reset_password" or
                    // "try_again" does nothing here beyond closing the dialog.
                    if(result == button1)
                    {
                        BleService.SetFactoryResetRequest(true);
                    }
                    button1 = null;
                }
                else if(BleService.AuthenticationStatus == AuthenticationStatus.PasswordPending)
                {
                    await UserDialogs.AlertAsync("timeout_try_again").ConfigureAwait(true);
                }
            }

            // Dismiss dialog
            Close(true);
        }

        void OnCancelCommand()
        {
            // Make sure all pending stuff is killed
            BleService.Disconnect();

            // Close
            Close(false);
        }

        #endregion
        #region Dialog close

        /// <summary>
        /// The check on the task means a second Close, or one after the source was completed
        /// elsewhere, is ignored. Because of that, only the first outcome reaches whoever awaits
        /// the dialog.
        /// </summary>
        void Close(bool result)
        {
            // Close dialog
            if(CloseCompletionSource != null && !CloseCompletionSource.Task.IsCompleted && !CloseCompletionSource.Task.IsFaulted)
                CloseCompletionSource?.TrySetResult(result);
        }

        #endregion
    }
}
