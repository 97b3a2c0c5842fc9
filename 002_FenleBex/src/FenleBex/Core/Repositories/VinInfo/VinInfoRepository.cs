/*
 * Turns the VIN data held by the BLE service's VIN reader into label/value lists for display, and
 * prompts for and validates a VIN the user types in. Get chooses one of three sources by
 * VINInformationType. For the two sources that have success flags, it checks the flag first. It
 * then maps that source through a matching GetVinInfo overload into a VinInfo of string pairs.
 * GetBestAvailableVINInformationOption ranks the sources using the same flags Get checks.
 * ShowUserEnteredVINPrompt keeps re-prompting through ValidateUserEnteredVIN until the input
 * passes or the user cancels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FenleBex.Core.Models.VinInfo;
using FenleBex.Core.ResourceFiles.Resx;
using FenleBex.Core.Services.Interfaces;
using MvvmCross;
using Serilog;

namespace FenleBex.Core.Repositories.VinInfo
{
    public class VinInfoRepository : IVinInfoRepository
    {
        /// <summary>
        /// This is the only state the class holds, and every lookup reads through its
        /// VINReaderClass, so results reflect whatever that reader currently holds.
        /// </summary>
        private readonly IBleService _bleService;

        public VinInfoRepository(IBleService bleService)
        {
            _bleService = bleService;
        }

        public IEnumerable<IVinInfo> GetAll()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns null when there is no current VIN, or when the requested source's success flag
        /// is false. Static has no flag check, so whenever a current VIN is set, Static yields a
        /// result. For example, asking for NHTSA while bNHTSASuccess is false returns null, even if
        /// bDLInternetSuccess is true.
        /// </summary>
        public IVinInfo Get(VINInformationType vinInformationOption)
        {
            // This check comes first, so no source is read unless a current VIN is set.
            if (string.IsNullOrEmpty(_bleService.VINReaderClass.CurrentVIN))
            {
                return null;
            }

            if (vinInformationOption == VINInformationType.Static)
            {
                return GetVinInfo(_bleService.VINReaderClass.sWikiVIN);
            }

            if (vinInformationOption == VINInformationType.RallaTro && _bleService.VINReaderClass.bDLInternetSuccess)
            {
                return GetVinInfo(_bleService.VINReaderClass.sDLInternetVIN);
            }

            if (vinInformationOption == VINInformationType.NHTSA && _bleService.VINReaderClass.bNHTSASuccess)
            {
                return GetVinInfo(_bleService.VINReaderClass.kvNHTSAVINList);
            }

            return null;
        }

        /// <summary>
        /// Prefers RallaTro, then NHTSA, then Static, following the same flags Get checks. When
        /// there is no current VIN it returns RallaTro, and Get returns null for every option in
        /// that state.
        /// </summary>
        public VINInformationType GetBestAvailableVINInformationOption()
        {
            if (string.IsNullOrEmpty(_bleService.VINReaderClass.CurrentVIN))
            {
                return VINInformationType.RallaTro;
            }
            if (_bleService.VINReaderClass.bDLInternetSuccess)
                return VINInformationType.RallaTro;

            if (_bleService.VINReaderClass.bNHTSASuccess)
                return VINInformationType.NHTSA;

            return VINInformationType.Static;
        }

        /// <summary>
        /// Builds a fixed, ordered list of eighteen pairs whose labels come from the localized
        /// Strings resources. Values are passed through unchanged, so a null field still gives a
        /// row, with a null value.
        /// </summary>
        private static IVinInfo GetVinInfo(VINClass.DLInternetVIN b)
        {
            var result = new FenleBex.Core.Models.VinInfo.VinInfo()
            {
                VIN = b.Vin,
                Data = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(Strings.VIN, b.Vin),
                    new KeyValuePair<string, string>(Strings.Manufacturer, b.szTruckManufacturer),
                    new KeyValuePair<string, string>(Strings.Year, b.szVehicleManufacturerYear),
                    new KeyValuePair<string, string>(Strings.Model, b.szVehicleModel),
                    new KeyValuePair<string, string>(Strings.Type, b.szVehicleType),
                    new KeyValuePair<string, string>(Strings.Info, b.szVehicleInfo),
                    new KeyValuePair<string, string>(Strings.KMV_Cab_Type, b.szCabType),
                    new KeyValuePair<string, string>(Strings.KMV_Engine_Manufacturer, b.szEngineManufacturer),
                    new KeyValuePair<string, string>(Strings.KMV_Engine_Model, b.szEngineModel),
                    new KeyValuePair<string, string>(Strings.KMV_Engine_Capacity, b.szEngineCapacity),
                    new KeyValuePair<string, string>(Strings.KMV_Engine_Information, b.szEngineInfo),
                    new KeyValuePair<string, string>(Strings.FuelType, b.szFuelType),
                    new KeyValuePair<string, string>(Strings.KMV_Chassis_Wheel_Base, b.szChassisWheelBase),
                    new KeyValuePair<string, string>(Strings.DriveLineType, b.szDriveLineType),
                    new KeyValuePair<string, string>(Strings.KMV_Front_Axle_Position, b.szFrontAxlePosition),
                    new KeyValuePair<string, string>(Strings.KMV_Brake_System, b.szBrakeSystem),
                    new KeyValuePair<string, string>(Strings.KMV_GVWR, b.Gvwr),
                    new KeyValuePair<string, string>(Strings.KMV_Assembly_Plant, b.szAssemblyPlant),
                },
            };
            return result;
        }

        /// <summary>
        /// Uses the source's own keys as labels, in array order, with every "&lt;br&gt;" removed.
        /// For example, "Model&lt;br&gt;Year" becomes "ModelYear". Unlike the other two overloads,
        /// this one leaves VIN unset.
        /// </summary>
        private static IVinInfo GetVinInfo(VINClass.KeyValue[] kvNHTSA)
        {
            var result = new FenleBex.Core.Models.VinInfo.VinInfo()
            {
                Data = kvNHTSA.Select(kv => new KeyValuePair<string, string>(kv.szKey.Replace("<br>", ""), kv.szValue)).ToList()
            };
            return result;
        }

        /// <summary>
        /// The year is a number; the code fields hold the VIN's characters, shown as characters, so
        /// every source produces the same string pairs for display.
        /// </summary>
        private static IVinInfo GetVinInfo(VINClass.StaticVIN b)
        {
            var result = new FenleBex.Core.Models.VinInfo.VinInfo()
            {
                VIN = b.Vin,
                Data = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(Strings.VIN, b.Vin),
                    new KeyValuePair<string, string>(Strings.Year, b.ulYear.ToString()),
                    new KeyValuePair<string, string>(Strings.WMIDescription, b.szWMIDesc),
                    new KeyValuePair<string, string>(Strings.Country, b.szCountry),
                    new KeyValuePair<string, string>(Strings.Region, b.szRegion),
                    new KeyValuePair<string, string>(Strings.PlantCode, ((char)b.ucPlantCode).ToString()),
                    new KeyValuePair<string, string>(Strings.WMI, b.Wmi),
                    new KeyValuePair<string, string>(Strings.VDS, b.VehicleDescriptor),
                    new KeyValuePair<string, string>(Strings.VIS, b.VehicleIndicator),
                    new KeyValuePair<string, string>(Strings.CheckDigit, ((char)b.ucCheckDigit).ToString()),
                    new KeyValuePair<string, string>(Strings.CountryCode, ((char)b.ucCountry).ToString()),
                    new KeyValuePair<string, string>(Strings.RegionMakerCode, ((char)b.ucRegionMaker).ToString()),
                    new KeyValuePair<string, string>(Strings.VehicleCode, ((char)b.ucVehicle).ToString()),
                    new KeyValuePair<string, string>(Strings.YearCode, ((char)b.ucYear).ToString()),
                    new KeyValuePair<string, string>(Strings.SequenceNumber, b.szSeqNumber),
                },
            };
            return result;
        }

        /// <summary>
        /// Runs its checks in this order: empty input, length of exactly 17, every character a
        /// letter or digit, and then the check digit. The first check that fails shows one alert
        /// and returns false, so the user sees a single message. For example, a 16-character input
        /// gets the 17-character message and its check digit is never computed.
        /// </summary>
        public async Task<bool> ValidateUserEnteredVIN(string szVIN)
        {
            if (string.IsNullOrEmpty(szVIN))
            {
                // ConfigureAwait(true) resumes on the captured synchronization context, so the
                // return and any later dialog continue on the same context as the caller.
                await UserDialogs.Instance.AlertAsync(Strings.Cancel, Strings.VINprompt, null).ConfigureAwait(true);
                return false;
            }
            if (szVIN.Length != 17)
            {
                await UserDialogs.Instance.AlertAsync(Strings.Cancel, Strings.VINWrong17, null).ConfigureAwait(true);
                return false;
            }
            // The length is already known to be 17 here, so indexes 0 to 16 cannot go out of
            // range.
            for (var i = 0; i < 17; i++)
                if (!char.IsLetterOrDigit(szVIN[i]))
                {
                    await UserDialogs.Instance.AlertAsync(Strings.Error, Strings.VINCharACTHo, null).ConfigureAwait(true);
                    return false;
                }
            // This is reached only for 17 alphanumeric characters, so VINClass.CheckVINCheckDigit
            // never receives short input or input containing symbols.
            if (!VINClass.CheckVINCheckDigit(szVIN))
            {
                await UserDialogs.Instance.AlertAsync(Strings.Error, Strings.VINMatch9th, null).ConfigureAwait(true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the first input that passes validation, or null if the user cancels. After
        /// invalid input, ValidateUserEnteredVIN shows its alert and the prompt opens again, with
        /// no limit on attempts.
        /// </summary>
        public async Task<string> ShowUserEnteredVINPrompt()
        {
            string szInputVIN = "";

            while (true)
            {
                var result = await UserDialogs.Instance.PromptAsync(Strings.VINprompt, 
                    placeholder: "", inputType: InputType.Default).ConfigureAwait(true); //This will wait until user makes their selection.
                
                // Besides a valid VIN, cancelling the prompt is the only way out of the loop.
                if (!result.Ok) return null;
                
                szInputVIN = result.Value;

                if (await ValidateUserEnteredVIN(szInputVIN).ConfigureAwait(true))
                {
                    return szInputVIN;
                }
            }
        }

        /// <summary>
        /// Each read asks the reader to search its component data again, and the result is not
        /// cached.
        /// </summary>
        public string VinNumber {
            get
            {
                string szVIN = "";
                // When either the service or its reader is null, the call is skipped and the
                // initial empty string is returned. Otherwise the value that
                // FindVINInComponentData writes to szVIN is returned as it is.
                _bleService?.VINReaderClass?.FindVINInComponentData(out szVIN);
                return szVIN;
            }
        }
    }
}
