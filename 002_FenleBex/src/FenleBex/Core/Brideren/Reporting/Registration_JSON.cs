/*
 * Builds a registration payload from the license form's fields, for serialization with
 * Newtonsoft.Json. The application field takes the running app's package name from
 * Xamarin.Essentials, and the address is nested as a separate object.
 */
using Newtonsoft.Json;
using FenleBex.Core.ViewModels.Onboarding;
using Xamarin.Essentials;

namespace FenleBex.Core.Brideren.Reporting
{
    public class Registration_JSON
    {
        /// <summary>
        /// JsonProperty makes the serializer include these private fields, using the field names as
        /// JSON keys.
        /// </summary>
        [JsonProperty]
        string application;
        [JsonProperty]
        string first_name;
        [JsonProperty]
        string last_name;
        [JsonProperty]
        string email;
        [JsonProperty]
        string shop_name;
        [JsonProperty]
        string shop_id;
        [JsonProperty]
        string phone;
        [JsonProperty]
        api_weltenix_commons.AddressData_JSON address;

        public Registration_JSON(LicenseViewModel licenseView)
        {
            application = AppInfo.PackageName;
            first_name = licenseView.FirstName;
            last_name = licenseView.LastName;
            email = licenseView.EmailAddress;
            shop_name = null;
            shop_id = null;
            phone = licenseView.Telephone;
            // State maps to region and Zipcode to postal_code in the nested address object.
            address = new api_weltenix_commons.AddressData_JSON
            {
                street_1 = licenseView.AddressLine1,
                street_2 = licenseView.AddressLine2,
                city = licenseView.City,
                region = licenseView.State,
                postal_code = licenseView.Zipcode
            };
        }
    }
}
