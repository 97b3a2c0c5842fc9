/*
 * Shows the details of one fault received as a navigation parameter. Prepare stores the fault and
 * dispatches on its concrete type to a setup method that fills the title, body, detail text and
 * lamp flags. A fault of any other type, or null, leaves every display property at its default.
 * The repair-info command passes the stored fault to the repository, so it relies on Prepare
 * having run. The properties are plain field assignments with no change notification, so the view
 * shows whatever values exist when it binds.
 */
using System;
using FenleBex.Core.Models.Fault;
using FenleBex.Core.Repositories.Fault;
using MvvmCross.Commands;

namespace FenleBex.Core.ViewModels.Faults
{
    public class FaultDetailsViewModel : BaseViewModel<IFault>
    {
        private readonly IFaultRepository _repository;
        /// <summary>
        /// This is kept from Prepare for RepairInfoCommandAction and is null until Prepare runs.
        /// </summary>
        private IFault _fault;
        private string _faultTitle;
        private string _faultStatus;
        private string _faultBodyText;
        private string _faultDetailText;
        /// <summary>
        /// This flag is true only in the J1939 path, and only that path assigns the four lamp
        /// flags; every other path leaves them false.
        /// </summary>
        private bool _shouldShowLamps;
        private bool _lampStatusMIL;
        private bool _lampStatusRSL;
        private bool _lampStatusAWL;
        private bool _lampStatusPL;
        private MvxCommand _repairInfoCommand;

        public FaultDetailsViewModel(IFaultRepository repository)
        {
            _repository = repository;
            RepairInfoCommand = new MvxCommand(RepairInfoCommandAction);
        }

        /// <summary>
        /// MvvmCross passes the navigation parameter here before the view is shown, so the display
        /// text is ready when binding happens.
        /// </summary>
        public override void Prepare(IFault parameter)
        {
            _fault = parameter;
            UpdateFaultInformationForDisplay(parameter);
        }

        public string FaultTitle
        {
            get => _faultTitle;
            set => _faultTitle = value;
        }

        public string FaultStatus
        {
            get => _faultStatus;
            set => _faultStatus = value;
        }

        public string FaultBodyText
        {
            get => _faultBodyText;
            set => _faultBodyText = value;
        }

        public string FaultDetailText
        {
            get => _faultDetailText;
            set => _faultDetailText = value;
        }

        public bool ShouldShowLamps
        {
            get => _shouldShowLamps;
            set => _shouldShowLamps = value;
        }

        public bool LampStatusMIL
        {
            get => _lampStatusMIL;
            set => _lampStatusMIL = value;
        }

        public bool LampStatusRSL
        {
            get => _lampStatusRSL;
            set => _lampStatusRSL = value;
        }

        public bool LampStatusAWL
        {
            get => _lampStatusAWL;
            set => _lampStatusAWL = value;
        }

        public bool LampStatusPL
        {
            get => _lampStatusPL;
            set => _lampStatusPL = value;
        }

        public MvxCommand RepairInfoCommand
        {
            get => _repairInfoCommand;
            private set => _repairInfoCommand = value;
        }

        /// <summary>
        /// The checks run in order and the first match wins, so a type derived from one earlier in
        /// the chain would take the earlier branch. A null or unlisted fault matches nothing, and
        /// every text stays null.
        /// </summary>
        private void UpdateFaultInformationForDisplay(IFault fault)
        {
            if (fault is J1939Fault faultJ1939)
            {
                SetupWithJ1939Fault(faultJ1939);
            }
            else if (fault is J1587Fault faultJ1587)
            {
                SetupWithJ1587Fault(faultJ1587);
            }
            else if (fault is J2012Fault faultJ2012)
            {
                SetupWithJ2012Fault(faultJ2012);
            }
            else if (fault is UDSFault faultUDS)
            {
                SetupWithUDSFault(faultUDS);
            }
            else if (fault is WWHFault faultWWH)
            {
                SetupWithWWHFault(faultWWH);
            }
            else if (fault is OBDIIFault faultOBDII)
            {
                SetupWithOBDIIFault(faultOBDII);
            }
            else if (fault is CMMNSFault faultCMMNS)
            {
                SetupWithCMMNSFault(faultCMMNS);
            }
        }

        private void SetupWithJ1939Fault(J1939Fault fault)
        {
            ShouldShowLamps = true;
            LampStatusMIL = fault.LampStatusMIL;
            LampStatusRSL = fault.LampStatusRSL;
            LampStatusAWL = fault.LampStatusAWL;
            LampStatusPL = fault.LampStatusPL;
            // "SAE" and DMType are joined with no space, so a DMType of DM1 gives "SAEDM1".
            FaultTitle = $"{"SAE"}{fault.DMType}";
            FaultBodyText = $"{fault.Description}\n{fault.FMIDescription}";
            // For example, ECM "Engine", SPN 100, FMI 1 and Count 3 give "Engine SPN-100 FMI-1
            // Occurences-3".
            FaultDetailText = $"{fault.ECMName} SPN-{fault.SPN} FMI-{fault.FMI} Occurences-{fault.Count}";
        }

        private void SetupWithJ1587Fault(J1587Fault fault)
        {
            ShouldShowLamps = false;
            FaultTitle = $"{"SAE J1587"}";
            FaultBodyText = $"{fault.Description}\n{fault.FMIDescription}";
            FaultDetailText = $"{fault.ECMName} {fault.Type}-{fault.Code} FMI {fault.FMI} Occurences-{fault.Count}";
        }

        private void SetupWithJ2012Fault(J2012Fault fault)
        {
            ShouldShowLamps = false;
            FaultTitle = $"{"SAE J2012-"}{fault.DTCCode}";
            // FaultDetailText is not assigned in this path, so it keeps its previous value.
            FaultBodyText = $"{fault.Description}";
        }

        private void SetupWithUDSFault(UDSFault fault)
        {
            // Statuses are joined with spaces. Category is split on carriage returns and rejoined
            // with spaces so that it shows on one line, turning "A\rB" into "A B"; a "\r\n" pair
            // leaves its newline in place.
            var uniqueFailstatus = string.Join(" ", fault.Statuses);
            var splitCategory = string.Join(" ", fault.Category.Split('\r'));

            ShouldShowLamps = false;
            FaultTitle = $"{"UDS DTC Type "}{fault.Type}";
            FaultBodyText = $"{fault.Description}\n{fault.FTBDescription}";
            FaultDetailText = $"{fault.ECMName} {fault.DTC}-{fault.FTB} Occurences-{fault.Count} {splitCategory} {uniqueFailstatus}";
        }

        private void SetupWithWWHFault(WWHFault fault)
        {
            ShouldShowLamps = false;
            FaultTitle = $"{"WWH DTC Type "}{fault.Type}";
            FaultBodyText = $"{fault.Description}\n{fault.FTBDescription}";
            // Unlike the UDS path, this shows a single Status and no occurrence count.
            FaultDetailText = $"{fault.ECMName} {fault.DTC}-{fault.FTB} Status:{fault.Status}";
        }

        private void SetupWithOBDIIFault(OBDIIFault fault)
        {
            ShouldShowLamps = false;
            FaultTitle = $"{"OBD-II DTC Type "}{fault.Type}";
            FaultBodyText = $"{fault.Description}";
            FaultDetailText = $"{fault.ECMName} - {fault.DTC}";
        }

        private void SetupWithCMMNSFault(CMMNSFault fault)
        {
            ShouldShowLamps = false;
            FaultTitle = $"{"CMMNS"}";
            FaultBodyText = $"{fault.Description}";
            FaultDetailText = $"{fault.ECMName} {fault.DTC}-{fault.Status}";
        }

        private void RepairInfoCommandAction()
        {
            // This hands the fault stored in Prepare to the repository, which opens repair
            // information for it.
            _repository.OpenDieselRepairForFaultAsync(_fault);
        }

    }
}
