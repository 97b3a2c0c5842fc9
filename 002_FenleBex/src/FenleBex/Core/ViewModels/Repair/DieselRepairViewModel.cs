/*
 * Opens a repair punchout for a VIN and a tool chosen by a command string. The VIN comes either
 * from the repository during data-source reload or from user input. User input takes precedence
 * and must pass the repository's validation first. The command string is mapped to a punchout type
 * and passed with the VIN to DieselRepair.RallaTroPunchout.
 */
using System.Threading.Tasks;
using FenleBex.Core.Repositories.VinInfo;
using MvvmCross.Commands;

namespace FenleBex.Core.ViewModels.Repair
{
    public class DieselRepairViewModel : BaseListViewModel
    {
        readonly IVinInfoRepository _vinInfoRepository;
        string _vinNumber;
        string _vinNumberUserInput;

        public DieselRepairViewModel(IVinInfoRepository vinInfoRepository)
        {
            _vinInfoRepository = vinInfoRepository;
            SelectPunchoutToolCommand = new MvxAsyncCommand<string>(OnSelectPunchoutToolCommand);
        }

        public string VinNumber
        {
            get => _vinNumber;
            set => SetProperty(ref _vinNumber, value);
        }

        public string VinNumberUserInput
        {
            get => _vinNumberUserInput;
            set => SetProperty(ref _vinNumberUserInput, value);
        }

        public MvxAsyncCommand<string> SelectPunchoutToolCommand { get; private set; }

        /// <summary>
        /// Replaces the base reload without loading a list. It copies the repository's VIN once
        /// that VIN is non-empty, then calls CancelReloadingDataSource. While the repository VIN
        /// stays empty, VinNumber keeps its previous value.
        /// </summary>
        protected override void ReloadDataSource()
        {
            if (!string.IsNullOrEmpty(_vinInfoRepository.VinNumber))
            {
                VinNumber = _vinInfoRepository.VinNumber;

                CancelReloadingDataSource();
            }
        }

        async Task OnSelectPunchoutToolCommand(string urlString)
        {
            string vinNumberToUse;
            // Typed input wins over the vehicle's VIN. If validation fails, this method returns
            // without showing anything itself.
            if (!string.IsNullOrEmpty(VinNumberUserInput))
            {
                if (!await _vinInfoRepository.ValidateUserEnteredVIN(VinNumberUserInput).ConfigureAwait(true))
                {
                    return;
                }

                vinNumberToUse = VinNumberUserInput;
            }
            else if (string.IsNullOrEmpty(VinNumber))
            {
                // Neither source supplies a VIN, so the user is told and no punchout starts.
                await UserDialogs.AlertAsync("Please select a valid vehicle and try again or enter a VIN manually and try again.").ConfigureAwait(false);
                return;
            }
            else
            {
                vinNumberToUse = VinNumber;
            }

            DieselRepair.ePunchOutType ePunchOutTypeToUse;
            // Unrecognized strings, including null, fall to the default case and map to eUnused
            // instead of throwing.
            switch (urlString)
            {
                case "DieselDocs":
                    ePunchOutTypeToUse = DieselRepair.ePunchOutType.eDieselDocs;
                    break;
                case "DieselWiring":
                    ePunchOutTypeToUse = DieselRepair.ePunchOutType.eDieselWiring;
                    break;
                case "LaborTimeGuide":
                    ePunchOutTypeToUse = DieselRepair.ePunchOutType.eLaborTimeGuide;
                    break;
                case "TruckFaultCodes":
                    ePunchOutTypeToUse = DieselRepair.ePunchOutType.eTruckFaultCodes;
                    break;
                default:
                    ePunchOutTypeToUse = DieselRepair.ePunchOutType.eUnused;
                    break;
            }

            // Only the punchout type and the VIN vary between calls. The DTC type arguments, the
            // 255 and the three empty strings are the same every time.
            await DieselRepair.RallaTroPunchout(ePunchOutTypeToUse, DieselRepair.ePunchOutDatabusDTCType.eUnused, 255, DieselRepair.eJ1587DTCType.eUnused, vinNumberToUse, "", "", "").ConfigureAwait(false);
        }
    }
}
