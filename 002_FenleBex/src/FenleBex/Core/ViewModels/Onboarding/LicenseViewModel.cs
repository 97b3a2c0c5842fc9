/*
 * Collects a user's name, email, address and phone through bound properties, checks them and
 * registers the device with a license server over HTTP. Submit trims the fields, rejects a missing
 * first or last name or a malformed email using IsValidEmail, fills blank address or phone fields
 * with placeholders, then sends the values as escaped query parameters. The server's JSON reply
 * supplies a result string and a message. On success the generated ID is saved through the
 * settings service, the registration is passed on, and the app moves to the home view. Any failure
 * shows an alert and leaves the user on this screen.
 */
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using System;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using api_weltenix_commons;
using System.Threading.Tasks;
using Xamarin.Essentials;
using System.Text.RegularExpressions;
using FenleBex.Core.Services.Interfaces;
using FenleBex.Core.Services;
using FenleBex.Core.ViewModels.Home;
using System.Globalization;
using System.IO;

namespace FenleBex.Core.ViewModels.Onboarding
{
    public class LicenseViewModel : BaseViewModel
    {
        private readonly ISettingsService _settingService;
        /// <summary>
        /// Holds the GUID made by the latest Submit call. It stays empty until Submit runs, and it
        /// is saved to settings only when the server accepts the registration.
        /// </summary>
        public string szHardwareID = "";


        private string _firstName;
        private string _lastName;
        private string _emailAddress;
        private string _addressLine1;
        private string _addressLine2;
        private string _city;
        private string _state;
        private string _zipcode;
        private string _telephone;


        /// <summary>
        /// Submit appends a query string starting with a question mark to this value.
        /// </summary>
        public const string szLicenseServerURL = "https://license.example/register";
        public const string szAppName = "FenleBex";
        public const string szOSName = "Android";



        /// <summary>
        /// Every field starts as an empty string so Submit can call Trim on each one even if the
        /// user never touched that entry. Both commands are created once here and can't be
        /// replaced, since their setters are private.
        /// </summary>
        public LicenseViewModel(ISettingsService settingService)
        {
            _settingService = settingService;
            FirstName = "";
            LastName = "";
            EmailAddress = "";
            AddressLine1 = "";
            AddressLine2 = "";
            City = "";
            State = "";
            Zipcode = "";
            Telephone = "";
            SubmitCommand = new MvxAsyncCommand(Submit);
            PrivacyPolicyCommand = new MvxAsyncCommand(PrivacyPolicy);
        }




        /*  ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---*/
        /*  ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---*/
        //                           P R O P E R T I E S                         ---
        /*  ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---*/
        /*  ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---*/
        public string FirstName
        {
            get => _firstName;
            // SetProperty writes the field and raises a change notification only when the value
            // differs. The other input properties follow the same pattern.
            set => SetProperty(ref _firstName, value);
        }
        public string LastName
        {
            get => _lastName;
            set => SetProperty(ref _lastName, value);
        }
        public string EmailAddress
        {
            get => _emailAddress;
            set => SetProperty(ref _emailAddress, value);
        }
        public string AddressLine1
        {
            get => _addressLine1;
            set => SetProperty(ref _addressLine1, value);
        }
        public string AddressLine2
        {
            get => _addressLine2;
            set => SetProperty(ref _addressLine2, value);
        }
        public string City
        {
            get => _city;
            set => SetProperty(ref _city, value);
        }
        public string State
        {
            get => _state;
            set => SetProperty(ref _state, value);
        }
        public string Zipcode
        {
            get => _zipcode;
            set => SetProperty(ref _zipcode, value);
        }
        public string Telephone
        {
            get => _telephone;
            set => SetProperty(ref _telephone, value);
        }



        private IMvxAsyncCommand _submitCommand;
        public IMvxAsyncCommand SubmitCommand
        {
            get => _submitCommand;
            private set => _submitCommand = value;
        }

        private IMvxAsyncCommand _privacyPolicyCommand;
        public IMvxAsyncCommand PrivacyPolicyCommand
        {
            get => _privacyPolicyCommand;
            private set => _privacyPolicyCommand = value;
        }



        /*  ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---*/
        /*  ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---*/
        //                                     METHODS                           ---
        /*  ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---*/
        /*  ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---   ---*/
        private async Task Submit()
        {
            // The stream and reader are declared outside the try so the catch can close them.
            // szResponse and szJSON stay empty unless the reply parses.
            string szResponse = "";
            string szJSON = "";
            Stream? dataStream = null;
            StreamReader? reader = null;
            string szFirstName = FirstName.Trim();
            string szLastName = LastName.Trim();
            string szEmailAddress = EmailAddress.Trim();
            string szAddress1 = AddressLine1.Trim();
            string szAddress2 = AddressLine2.Trim();
            string szCity = City.Trim();
            string szState = State.Trim();
            string szZipCode = Zipcode.Trim();
            string szTelephone = Telephone.Trim();


            // Checks run in order and stop at the first failure, so the user sees one alert at a
            // time. The two name checks behave the same because the values are already trimmed.
            if (string.IsNullOrWhiteSpace(szFirstName))
            {
                await UserDialogs.AlertAsync("Please enter your first name", "Error", null);
                return;
            }
            if (string.IsNullOrEmpty(szLastName))
            {
                await UserDialogs.AlertAsync("Please enter your last name", "Error", null);
                return;
            }
            if (!IsValidEmail(szEmailAddress))
            {
                await UserDialogs.AlertAsync("Please enter a valid email", "Error", null);
                return;
            }
            if (string.IsNullOrEmpty(szAddress1) || string.IsNullOrEmpty(szCity) || string.IsNullOrEmpty(szState) || string.IsNullOrEmpty(szZipCode))
            {
                szAddress1 = "N/A";
                szAddress2 = "N/A";
                szCity = "N/A";
                szState = "N/A";
                szZipCode = "N/A";
            }
            // An empty optional second line still gets the placeholder when the main address is
            // complete, so no address parameter is sent blank.
            if (string.IsNullOrEmpty(szAddress2))
            {
                szAddress2 = "N/A";
            }
            if (string.IsNullOrEmpty(szTelephone))
            {
                szTelephone = "N/A";
            }

            // A new GUID is made on every Submit, so a retry after a failed attempt sends a
            // different ID than the first try did.
            szHardwareID = Guid.NewGuid().ToString();
            string szURI = string.Format("{0}?AppName={1}&HardwareID={2}&FirstName={3}&LastName={4}&EmailAddress={5}&UserAddress1={6}&UserAddress2={7}&UserCity={8}&UserState={9}&UserZipcode={10}&UserTelephone={11}&UserOSVersion={12}", szLicenseServerURL, Uri.EscapeDataString(szAppName), Uri.EscapeDataString(szOSName), Uri.EscapeDataString(szFirstName), Uri.EscapeDataString(szLastName), Uri.EscapeDataString(szEmailAddress), Uri.EscapeDataString(szAddress1), Uri.EscapeDataString(szAddress2), Uri.EscapeDataString(szCity), Uri.EscapeDataString(szState), Uri.EscapeDataString(szZipCode), Uri.EscapeDataString(szTelephone), Uri.EscapeDataString(szHardwareID));

            try
            {
                // GetResponse blocks until the server answers and throws on network failures or
                // error status codes, which lands in the catch below.
                WebRequest request = WebRequest.Create(szURI);
                request.ContentType = "application/json; charset=utf-8";
                request.Credentials = CredentialCache.DefaultCredentials;
                dataStream = request.GetResponse().GetResponseStream();
                reader = new StreamReader(dataStream);
                string szResult = reader.ReadToEnd();

                // The reader and stream are closed and set to null right after reading, so the
                // catch won't close them again if parsing below throws.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }

                if(dataStream != null)
                {
                    dataStream.Close();
                    dataStream.Dispose();
                    dataStream = null;
                }


                // The reply must be a JSON object with result and json keys. Non-JSON text makes
                // Parse throw and a missing key makes ToString fail on null, and both cases go to
                // the catch.
                JObject joResult = JObject.Parse(szResult);
                szResponse = joResult["result"].ToString();
                szJSON = joResult["json"].ToString();
            }
            catch (Exception ex)
            {
                // The alert shows the exception message plus a hint. Returning here skips the
                // result check, so nothing is saved and no navigation happens.
                szJSON = string.Format("Error.  {0}", ex.Message);
                szJSON += Environment.NewLine + "Verify email address is correct and Restart App to retry.";

                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
                if (dataStream != null)
                {
                    dataStream.Close();
                    dataStream = null;
                }

                await UserDialogs.AlertAsync(szJSON, "Error", null, null);
                return;
            }

            // Any result containing the substring err, such as error, counts as a rejection, and
            // the server's json text is shown. Any other result, including an empty string, is
            // treated as success.
            if (szResponse.Contains("err"))
            {
                string szMessage = string.Format("Error: {0}.  Please restart the app to try again.", szJSON);
                await UserDialogs.AlertAsync(szMessage, "License Error", null, null);
            }
            else
            {
                // The ID is stored before the registration is forwarded and the thank-you alert is
                // shown, so the saved ID remains even if a later step throws.
                _settingService.UserLicensedDeviceID = szHardwareID;
                JSON_Client.SendRegistrationToSalesForce(this);
                await UserDialogs.AlertAsync("Thank you for registering.", "License", null, null);
                await NavigationService.Navigate<HomeViewModel>();
            }
        }


        /// <summary>
        /// Opens the privacy page in whatever app the device chooses. A false result from
        /// TryOpenAsync produces an alert, while exceptions from the launcher are not caught here.
        /// </summary>
        private async Task PrivacyPolicy()
        {
            string myURL = "https://www.privacy.example/permissions";
            if(!await Launcher.TryOpenAsync(new Uri(myURL)).ConfigureAwait(false))
            {
                await UserDialogs.AlertAsync("Unable to open " + myURL, null, null).ConfigureAwait(false);
            }
        }



        public static bool IsValidEmail(string szEmailAddress)
        {
            if (string.IsNullOrWhiteSpace(szEmailAddress))
            { return false; }

            // The part after the at sign is rewritten to ASCII first so Unicode domains can still
            // match the pattern below; for instance bücher.de becomes xn--bcher-kva.de.
            try
            {
                //  modified from MSDN:  https://msdn.microsoft.com/en-us/library/01escwtf.aspx
                // Normalize the domain name
                szEmailAddress = Regex.Replace(szEmailAddress, @"(@)(.+)$", ConvertDomainToAscii, RegexOptions.None, TimeSpan.FromMilliseconds(200));
            }
            catch (RegexMatchTimeoutException ex)
            { 
                string message = ex.Message;
                return false; 
            }
            catch(ArgumentException ex)
            {
                // IdnMapping.GetAscii throws ArgumentException for a domain it can't encode, and
                // that address counts as invalid.
                string szMessage = ex.Message;
                return false;
            }

            try
            {
                return Regex.IsMatch(szEmailAddress, @"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250));
            }
            catch (RegexMatchTimeoutException ex)
            {
                string message = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Serves as the match evaluator for the Replace in IsValidEmail. Group 1 is the at sign
        /// and group 2 is everything after it, so the local part before the at sign is left
        /// untouched and only the domain is converted.
        /// </summary>
        internal static string ConvertDomainToAscii(Match match)
        {
            var idn = new IdnMapping();
            // Use IdnMapping class to convert Unicode domain names.
            string szDomainName = idn.GetAscii(match.Groups[2].Value);
            // Return the reconstructed email address
            return match.Groups[1].Value + szDomainName;
        }
    }
}
