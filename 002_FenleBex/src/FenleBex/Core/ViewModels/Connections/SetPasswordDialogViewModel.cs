/*
 * Gets a new password twice from the user and checks it live against three regex rules. On OK it
 * asks the BLE service to set the password, then polls the device status for up to about ten
 * seconds and reports the outcome. Setting Password passes the text to each validator, and both
 * password setters then recompute IsValidPassword. Cancel disconnects and closes with false. OK
 * closes with true in every branch once the password is valid.
 */
using System.Linq;
using System.Threading.Tasks;
using FenleBex.Core.Adapters;
using FenleBex.Core.Services.Interfaces;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Serilog;
using System.Text.RegularExpressions;

namespace FenleBex.Core.ViewModels.Connections
{
    public class SetPasswordDialogViewModel : BaseViewModelResult<bool>
    {
        private string _password;
        private string _confirmPassword;
        private bool _isValidPassword;

        public SetPasswordDialogViewModel()
        {
            OKCommand = new MvxAsyncCommand(OKClick);
            CancelCommand = new MvxCommand(Cancel);

            // The three rules are: at least 12 characters; at least one lowercase letter, one
            // uppercase letter and one digit anywhere; and none of the listed characters.
            PasswordValidators = new MvxObservableCollection<PasswordValidatorAdapter>
            {
                new PasswordValidatorAdapter("최소 12자 이상",text => Regex.IsMatch(text,".{12,}")),
                new PasswordValidatorAdapter("영문 대소문자 및 숫자 혼합",text=>Regex.IsMatch(text,"(?=.*[a-z])(?=.*[A-Z])(?=.*[0-9])")),
                new PasswordValidatorAdapter("사용할 수 없는 문자 포함 금지 (!#$&:;=?@^`\\[\\]~+()%!)",text=>Regex.IsMatch(text,"^((?![!#$&:;=?@^`\\[\\]~+()%]).)*$")),
            };
        }

        public string Password
        {
            get => _password;
            set
            {
                SetProperty(ref _password, value);

                // The validators get the new text before UpdateValidPassword reads their IsValid.
                foreach (var validator in PasswordValidators)
                {
                    validator.Text = value;
                }

                UpdateValidPassword();
            }
        }

        public string ConfirmPassword
        {
            get => _confirmPassword;
            set
            {
                SetProperty(ref _confirmPassword, value);
                // A match depends on both fields, so this setter also recomputes validity.
                UpdateValidPassword();
            }
        }

        public bool IsValidPassword
        {
            get => _isValidPassword;
            set => SetProperty(ref _isValidPassword, value);
        }

        public IMvxAsyncCommand OKCommand { get; private set; }

        public IMvxCommand CancelCommand { get; private set; }

        public MvxObservableCollection<PasswordValidatorAdapter> PasswordValidators { get; private set; }

        private async Task OKClick()
        {
            // OK does nothing while the input is invalid.
            if (IsValidPassword)
            {
                BleService.SetPassword(Password);

                // Waits 1 s per pass while the device stays Connected and NotProtected, for at
                // most 10 passes. It stops early once either status changes.
                for (var i = 0; i < 10; i++)
                {
                    if (BleService.DeviceStatus == DeviceStatus.Connected &&
                        BleService.DeviceProtectionStatus == DeviceProtectionStatus.NotProtected)
                    {
                        await Task.Delay(1000).ConfigureAwait(true);
                    }
                    else
                    {
                        break;
                    }
                }

                if (BleService.DeviceStatus != DeviceStatus.Connected)
                {
                    await UserDialogs.AlertAsync("연결 오류가 발생했습니다. 다시 시도해주세요").ConfigureAwait(true);
                }
                else if (BleService.DeviceProtectionStatus == DeviceProtectionStatus.PasswordSet)
                {
                    await UserDialogs.AlertAsync("비밀번호가 이미 설정되어 있어서 이 연결을 통해 비밀번호를 변경할 수 없습니다.\n\n다시 연결을 시도합니다.").ConfigureAwait(true);
                    BleService.UsePassword(Password);
                }
                else
                {
                    await UserDialogs.AlertAsync("비밀번호가 설정되지 않았습니다.\n이 비컨이 D1X에서 호환이 되지 않는 버전이거나 혹은, 이미 사용자에 의해 비컨에 암호화가 되어 있다는 연결을 보내고 있을 수 있습니다.\n\n연결이 끊어집니다.").ConfigureAwait(true);
                    BleService.Disconnect();
                }

                CloseIfNeeded(true);
            }
        }

        private void Cancel()
        {
            BleService.Disconnect();
            CloseIfNeeded(false);
        }

        private void UpdateValidPassword()
        {
            // For example, "Abcdefghijk1" typed in both fields is valid. If the two fields differ,
            // or Password is null or empty, the result is false.
            IsValidPassword = ! string.IsNullOrEmpty(Password) && PasswordValidators.All(validator => validator.IsValid) && Password == ConfirmPassword;
        }

        private void CloseIfNeeded(bool b)
        {
            // A result is set only if a completion source exists and its task has not finished.
            // This keeps OK and Cancel from completing it twice.
            if(!(CloseCompletionSource == null || CloseCompletionSource.Task.IsCompleted || CloseCompletionSource.Task.IsFaulted))
            {
                CloseCompletionSource?.TrySetResult(b);
            }
        }
    }
}
