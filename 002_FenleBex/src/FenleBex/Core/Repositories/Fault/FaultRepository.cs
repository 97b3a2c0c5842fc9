/*
 * Builds the app's flat list of IFault models from the raw diagnostic tables held by the BLE
 * service, and passes fault actions back to that service. GetAll clears the shared _faultList,
 * then walks the J1939 DM, J1587, J2012, CMMNS, UDS, OBD-II mode and WWH tables in a fixed order.
 * For each kept struct, AddToList resolves a source name through GetCommonSourceNameOfFault and
 * converts the struct with CreateFromFaultStruct, which dispatches on the struct type to one
 * CreateFrom method. Pro mode, read from the settings service on each call, widens what GetAll
 * keeps. Other methods read lamp and DM29 counts, open a Diesel Repair punchout for one fault, and
 * clear DTCs on the vehicle and in the cached tables.
 */
using FenleBex.Core;
using FenleBex.Core.Models.Component;
using FenleBex.Core.Models.Fault;
using FenleBex.Core.Services.Interfaces;
using FenleBex.Core.Brideren;
using FenleBex.Core.Brideren.FaultsNameSpace;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using FenleBex.Core.Brideren.RP1210_OBDII_DTCsNameSpace;
using FenleBex.Core.Brideren.UDSNameSpace;
using FenleBex.Core.Brideren.WWHNameSpace;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenleBex.Core.Repositories.Fault
{
	public class FaultRepository : IFaultRepository
	{
		private IBleService _bleService;
        private ISettingsService _settingsService;
        private VinInfo.IVinInfoRepository _vinInfoRepository;
		/// <summary>
		/// Refilled on every GetAll call; callers get a copy, which they may still read while the
		/// next call refills this list.
		/// </summary>
		private List<IFault> _faultList;
		/// <summary>
		/// DM types that GetAll leaves out of DMList unless pro mode is on; every other in-use
		/// generic DM is always listed.
		/// </summary>
		private static readonly List<FaultsClass.eDMType> BigGenericDMTypeList = new List<FaultsClass.eDMType>() { FaultsClass.eDMType.Dm12, FaultsClass.eDMType.Dm23, FaultsClass.eDMType.Dm41, FaultsClass.eDMType.Dm42, FaultsClass.eDMType.Dm43,
            FaultsClass.eDMType.Dm44, FaultsClass.eDMType.Dm45, FaultsClass.eDMType.Dm46, FaultsClass.eDMType.Dm47, FaultsClass.eDMType.Dm48, FaultsClass.eDMType.Dm49,
            FaultsClass.eDMType.Dm50, FaultsClass.eDMType.Dm51, FaultsClass.eDMType.Dm52 };

		/// <summary>
		/// The fault list is created once here and reused, so GetAll only clears and refills it
		/// instead of reallocating.
		/// </summary>
		public FaultRepository(IBleService bleService, VinInfo.IVinInfoRepository vinInfoRepository, ISettingsService settingsService)
		{
			_bleService = bleService;
            _vinInfoRepository = vinInfoRepository;
            _settingsService = settingsService;
            _faultList = new List<IFault>();
		}

		/// <summary>
		/// Synchronized locks on this instance for the whole call, so two concurrent GetAll calls
		/// cannot interleave their Clear and Add steps on the shared list.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public IEnumerable<IFault> GetAll()
		{
            // Read once, so every filter in this call sees the same pro mode value even if the
            // setting changes mid-call.
            bool proModeEnabled = _settingsService.IsProMode;
			_faultList.Clear();
			// In-use generic DMs pass in pro mode; otherwise only those whose type is absent from
			// BigGenericDMTypeList pass. For example, with pro mode off an in-use Dm12 entry is
			// dropped and an in-use Dm1 entry is kept.
			AddToList(_bleService.FaultsClass.DMList.Where(dm => dm.bInUse && (proModeEnabled || !BigGenericDMTypeList.Contains(dm.eType))));
			// DM4 structs reach CreateFromJ1939DM4, which returns null, so AddToList adds nothing
			// for them.
			AddToList(_bleService.FaultsClass.DM4List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM5List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM8List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM10List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM19List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM20List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM21List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM24List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM25List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM26List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM29List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM30List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM31List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM32List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM33List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM34List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM36List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM37List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM38List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM39List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM40List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM56List.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.DM57List.Where(dm => dm.bInUse));
			// CMMNS entries have no bInUse filter: every entry of the array is converted.
			AddToList(_bleService.FaultsClass.CMMNS_DTCList.ToList());
			AddToList(_bleService.FaultsClass.J1587FaultList.Where(dm => dm.bInUse));
			AddToList(_bleService.FaultsClass.J2012FaultList.Where(dm => dm.bInUse));
			// Outside pro mode a UDS record must pass HasDTCs or CheckMask as well as being in
			// use.
			AddToList(_bleService.UDSClass.UDSDTCList.Where(dm => dm.bInUse && (proModeEnabled || HasDTCs(dm) || CheckMask(dm))));
			
			// The overload with a type string keeps only results that are OBDIIFault and stamps
			// each with this label, because CreateFromOBDIIDTC leaves Type empty.
			AddToList(_bleService.GlobalSettings.cDTCs.Mode3DTCArray.Where(dm => dm.bInUse), "stored");
			AddToList(_bleService.GlobalSettings.cDTCs.Mode7DTCArray.Where(dm => dm.bInUse), "pending");
			AddToList(_bleService.GlobalSettings.cDTCs.ModeADTCArray.Where(dm => dm.bInUse), "permanent");
			
			AddToList(_bleService.WWHClass.J1939_DTCs.Where(dm => dm.bInUse));
			AddToList(_bleService.WWHClass.J2012_DTCs.Where(dm => dm.bInUse));

			// The order of the AddToList calls above is the order callers receive the faults in.
			return _faultList.ToList();
        }

        /// <summary>
        /// Copies the five counts from the first in-use DM29 entry and stops there; if no entry is
        /// in use, all five stay 0.
        /// </summary>
        public void GetJ1939DTCCounts(out byte Permanent, out byte ActiveMilOn, out byte InactiveMilOn, out byte AllPending, out byte Pending)
        {
            Permanent = 0;
            ActiveMilOn = 0;
            InactiveMilOn = 0;
            AllPending = 0;
            Pending = 0;
            for (int i = 0; i < _bleService.FaultsClass.DM29List.Length; i++)
            {
                if( _bleService.FaultsClass.DM29List[i].bInUse == true)
                {
                    Permanent = _bleService.FaultsClass.DM29List[i].ucEmissionRelatedPermanentDTCCount;
                    ActiveMilOn = _bleService.FaultsClass.DM29List[i].ucEmissionRelatedMILOnDTCCount;
                    InactiveMilOn = _bleService.FaultsClass.DM29List[i].ucEmissionRelatedPreviouslyMILOnDTCCount;
                    AllPending = _bleService.FaultsClass.DM29List[i].ucAllPendingDTCCount;
                    Pending = _bleService.FaultsClass.DM29List[i].ucEmissionRelatedPendingDTCCount;
                    return;
                }
            }
        }

        /// <summary>
        /// Passes through the lamp counts and TABS flag from GetFaultLightCounts; the stored,
        /// pending, permanent and control module counts it also returns are discarded here.
        /// </summary>
        public void GetIndividualDTCCounts(out byte MIL, out byte RSL, out byte AWL, out byte PL, out bool TABS)
        {
            byte storedCount;
            byte pendingCount;
            byte permanentCount;
            byte ControlModuleCount;
            _bleService.FaultsClass.GetFaultLightCounts(out MIL, out RSL, out AWL, out PL, out storedCount, out pendingCount, out permanentCount, out ControlModuleCount, out TABS);
        }
        /// <summary>
        /// Takes the two characters at index 2 of the description and parses them. If the
        /// description begins with "DM29", the pair is "29" and the result is 29.
        /// </summary>
        public int GetGenericDTCTypeDM(uint ulPGN)
        {
            try
            {
                var descriptionString = GetGenericDTCTypeDGDStyleDescription(ulPGN);
                var index = descriptionString.Substring(2, 2);
                return int.Parse(index);
            }
            catch (FormatException)
            {
                Serilog.Log.Logger.Error($"Unknown DM: {ulPGN}");
            }
            return 0;
        }

        public string GetGenericDTCTypeDGDStyle(uint ulPGN)
        {
            return FaultsClass.GetGenericDTCTypeDGDStyle(ulPGN);
        }

        public string GetGenericDTCTypeDGDStyleDescription(uint ulPGN)
        {
            return FaultsClass.GetGenericDTCTypeDGDStyleDescription(ulPGN);
        }

		/// <summary>
		/// Callers cannot await this method; the punchout runs after it returns to them.
		/// </summary>
		public async void OpenDieselRepairForFaultAsync(IFault fault)
		{
			// With no fault there is nothing to look up, so the user sees an alert and no VIN
			// prompt is shown.
			if (fault == null)
			{
				Acr.UserDialogs.UserDialogs.Instance.Alert("", "Failed to open Diesel Repair", null);
				return;
			}

			string vin = _vinInfoRepository.VinNumber;
			if (string.IsNullOrEmpty(vin))
			{
				// ConfigureAwait(true) keeps the continuation on the calling context after the
				// user prompt; an empty or cancelled entry ends the method without a punchout.
				vin = await _vinInfoRepository.ShowUserEnteredVINPrompt().ConfigureAwait(true);
				if (string.IsNullOrEmpty(vin))
					return;
			}

			// Only J1939, J1587 and J2012 faults lead to a punchout; every other fault type falls
			// through and nothing happens.
			if (fault is J1939Fault j1939)
			{
				// The true flag marks a J1939 source address, while the J1587 branch passes false
				// with its MID.
				var vmrsCode = _bleService.ComponentsClass.GetJ1939OrJ1587VMRSCode(j1939.SRC, true);
				await DieselRepair.RallaTroPunchout(DieselRepair.ePunchOutType.eTruckFaultCodes, DieselRepair.ePunchOutDatabusDTCType.eJ1939, j1939.SRC, DieselRepair.eJ1587DTCType.eUnused, vin, j1939.SPN.ToString(), j1939.FMI.ToString(), vmrsCode).ConfigureAwait(false);
			}
			else if (fault is J1587Fault j1587)
			{
				var vmrsCode = _bleService.ComponentsClass.GetJ1939OrJ1587VMRSCode(j1587.MID, false);
				// Any J1587 type other than exactly "PID", including an empty one, is sent as SID.
				var eJ1587DTCType = j1587.Type == "PID" ? DieselRepair.eJ1587DTCType.ePID : DieselRepair.eJ1587DTCType.eSID;
				await DieselRepair.RallaTroPunchout(DieselRepair.ePunchOutType.eTruckFaultCodes, DieselRepair.ePunchOutDatabusDTCType.eJ1587, j1587.MID, eJ1587DTCType, vin, j1587.Code.ToString(), j1587.FMI.ToString(), vmrsCode).ConfigureAwait(false);
			}
			else if (fault is J2012Fault j2012)
			{
				var vmrsCode = _bleService.ComponentsClass.GetJ1939OrJ1587VMRSCode(j2012.SRC, true);
				// J2012 faults have no FMI here, so an empty string is sent in its place and the
				// DTC text goes as the code.
				await DieselRepair.RallaTroPunchout(DieselRepair.ePunchOutType.eTruckFaultCodes, DieselRepair.ePunchOutDatabusDTCType.eOBDII, j2012.SRC, DieselRepair.eJ1587DTCType.eUnused, vin, j2012.DTCCode, "", vmrsCode).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Sends a clear request for each of the five protocols, then resets the cached tables that
		/// GetAll reads, so the next GetAll does not rebuild faults from entries read before the
		/// clear.
		/// </summary>
		public void RequestClearDTCs()
		{
			_bleService.VehicleData.ClearJ1587DTCs();
			_bleService.VehicleData.ClearJ1939DTCs();
            _bleService.VehicleData.ClearJ1979DTCs();
            _bleService.VehicleData.ClearISO14229DTCs();
            _bleService.VehicleData.ClearISO27145DTCs();
			_bleService.FaultsClass.RemoveActiveFaultsFromList();
			_bleService.FaultsClass.RemoveInactiveFaultsFromList();
			_bleService.FaultsClass.RemoveServiceOnlyFaultsFromList();
			_bleService.FaultsClass.RemoveJ1587InactiveFaultsFromList();

			_bleService.OBDII_DTCs.Initialize();
			_bleService.UDSClass.InitializeLists();
			_bleService.WWHClass.Initialize();
		}

		/// <summary>
		/// Each struct is boxed into object for the type switches. A null result means a type with
		/// no model or a DM4 freeze frame, and is skipped.
		/// </summary>
		void AddToList<T>(IEnumerable<T> list) where T : struct
		{
			foreach (var dm in list)
			{
				IFault fault = CreateFromFaultStruct(dm, GetCommonSourceNameOfFault(dm, _bleService.GlobalSettings));
				if (fault != null)
					_faultList.Add(fault);
			}
		}

		/// <summary>
		/// Results that are not OBDIIFault are discarded here even when not null, so this overload
		/// should only be given OBD-II DTC arrays.
		/// </summary>
		void AddToList<T>(IEnumerable<T> list, string faultType) where T : struct
		{
			foreach (var dm in list)
			{
				IFault fault = CreateFromFaultStruct(dm, GetCommonSourceNameOfFault(dm, _bleService.GlobalSettings));
				if (fault != null)
                {
					if (fault is OBDIIFault obd)
					{
						obd.Type = faultType;
						_faultList.Add(obd);
					}					
                }
			}
		}

		/// <summary>
		/// Dispatches on the boxed struct's runtime type; any type not listed gives null.
		/// FreezeFrame does match, but its creator also returns null.
		/// </summary>
		public static IFault CreateFromFaultStruct(object fault, string sourceName)
        {
			switch (fault)
            {
				case FaultsClass.ActiveFault gda:
					return CreateFromJ1939GenericDM(gda, sourceName);
				case FaultsClass.FreezeFrame dm4:
					return CreateFromJ1939DM4(dm4);
				case FaultsClass.J1587Fault j1587:
                    return CreateFromJ1587FaultStruct(j1587);
                case FaultsClass.J2012Fault j2012:
                    return CreateFromJ2012FaultStruct(j2012, sourceName);
                case UDSClass.DtcRecord udsdtc:
					return CreateFromUDSDTC(udsdtc, sourceName);
				case RP1210_OBDII_DTCs.OBDIIDTC obd2dtc:
					return CreateFromOBDIIDTC(obd2dtc, sourceName);
				case FaultsClass.CMMNS_DTC cmmnsdtc:
					return CreateFromCMMNSDTC(cmmnsdtc, sourceName);
				case WWH_J1939_DTC wW1H_J1939_DTC:
					return CreateFromWWH_J1939_DTC(wW1H_J1939_DTC, sourceName);
				case WWH_J2012_DTC wW1H_J2012_DTC:
					return CreateFromWWH_J2012_DTC(wW1H_J2012_DTC, sourceName);
				default:
					return null;
			}
		}

		/// <summary>
		/// Tries the OBD-II, then UDS, then J1939 component lists for byte 0 of the fault's source,
		/// and returns the first name that is neither empty nor exactly "N/A". An empty result lets
		/// each CreateFrom method fall back to its own description.
		/// </summary>
		public static string GetCommonSourceNameOfFault(object fault, GlobalsClass g)
        {
			uint src;
			if (!GetSRC(fault, out src))
				return "";

			// Every lookup compares against byte 0 of each component's SRC, so sources that differ
			// only in higher bytes resolve to the same component.
			byte obd = Utilities.BYTE_0_OF_UL(src);
			string obdType = SourceNameFromOBD(obd, g);
			if (!String.IsNullOrEmpty(obdType) && !obdType.Equals("N/A"))
				return obdType;
			string udsType = SourceNameFromUDS(obd, g);
			if (!String.IsNullOrEmpty(udsType) && !udsType.Equals("N/A"))
				return udsType;
			string j1939Type = SourceNameFromJ1939(obd, g);
			if (!String.IsNullOrEmpty(j1939Type) && !j1939Type.Equals("N/A"))
				return j1939Type;
			return "";
		}

		//Gets the Source from a passed Fault.  Returns false if the fault does not have a source.
		static bool GetSRC(object fault, out uint src)
        {
			// Each case copies the struct's source or module field into one uint; FreezeFrame is
			// not listed, so DM4 structs get no source name.
			switch (fault)
            {
				case FaultsClass.ActiveFault _:
					src = ((FaultsClass.ActiveFault)fault).ucSRC;
					return true;
				case FaultsClass.J1587Fault _:
					src = ((FaultsClass.J1587Fault)fault).ucMID;
					return true;
				case FaultsClass.J2012Fault _:
					src = ((FaultsClass.J2012Fault)fault).ucSRC;
					return true;
				case UDSClass.DtcRecord _:
					src = ((UDSClass.DtcRecord)fault).ucSRC;
					return true;
				case RP1210_OBDII_DTCs.OBDIIDTC _:
					src = ((RP1210_OBDII_DTCs.OBDIIDTC)fault).ulECM;
					return true;
				case FaultsClass.CMMNS_DTC _:
					src = ((FaultsClass.CMMNS_DTC)fault).ucSRC;
					return true;
				case WWH_J1939_DTC _:
					src = ((WWH_J1939_DTC)fault).ucSRC;
					return true;
				case WWH_J2012_DTC _:
					src = ((WWH_J2012_DTC)fault).ucSRC;
					return true;
				default:
					src = 0;
					return false;
			}
		}
		/// <summary>
		/// Uses the first matching component only. It prefers ECMName, then SRCName, skipping any
		/// that contain "N/A", then Model; if all three are unusable it returns "".
		/// </summary>
		static string SourceNameFromJ1939(byte obd, GlobalsClass c)
		{

			List<J1939Component> e = c.GetAllJ1939Components().Where(comp => Utilities.BYTE_0_OF_UL(comp.SRC) == obd).ToList();
			if (e.Count > 0)
			{
				if (!string.IsNullOrEmpty(e[0].ECMName) && !e[0].ECMName.Contains("N/A"))
					return e[0].ECMName;
				else if (!string.IsNullOrEmpty(e[0].SRCName) && !e[0].SRCName.Contains("N/A"))
					return e[0].SRCName;
				else if (!string.IsNullOrEmpty(e[0].Model))
					return e[0].Model;
			}

			return "";
		}
		/// <summary>
		/// Uses the first matching UDS component only, preferring ECMName over SRCName; "N/A"
		/// values are screened out by the caller.
		/// </summary>
		static string SourceNameFromUDS(byte b, GlobalsClass c)
		{

			List<UDSComponent> e = c.GetAllUDSComponents().Where(comp => Utilities.BYTE_0_OF_UL(comp.SRC) == b).ToList();
			if (e.Count > 0)
			{
				if (!string.IsNullOrEmpty(e[0].ECMName))
					return e[0].ECMName;
				else if (!string.IsNullOrEmpty(e[0].SRCName))
					return e[0].SRCName;
			}

			return "";
		}
		/// <summary>
		/// Same first-match rule as the UDS lookup, applied to the OBD-II component list.
		/// </summary>
		static string SourceNameFromOBD(byte b, GlobalsClass c)
        {
            List<OBDIIComponent> e = c.GetAllOBDIIComponents().Where(comp => Utilities.BYTE_0_OF_UL(comp.SRC) == b).ToList();
            if (e.Count > 0)
            {
				if (!string.IsNullOrEmpty(e[0].ECMName))
					return e[0].ECMName;
				else if (!string.IsNullOrEmpty(e[0].SRCName))
					return e[0].SRCName;
			}

			return "";
        }

		/// <summary>
		/// SRCName falls back to the struct's own description when no component name was found.
		/// Each lamp flag is true only for the exact string "ON", so "on" or "OFF" both give false.
		/// </summary>
		public static J1939Fault CreateFromJ1939GenericDM(FaultsClass.ActiveFault DM, string sourceName)
        {
            var fault = new J1939Fault
            {
                SRC = DM.ucSRC,
                SRCName = String.IsNullOrEmpty(sourceName) ? DM.szSRCDescription : sourceName,
                DMType = GetDMType(DM.eType),
                Type = GetFaultTypeFromDM(DM.eType),
                Status = GetFaultStatusFromDM(DM.eType),
                Count = DM.ucOC,
                SPN = DM.ulSPN,
                Description = DM.szSAESPNDescription,
                FMI = DM.ucFMI,
                FMIDescription = DM.szSAEFMIDescription,
                LampStatusMIL = DM.szMIL == "ON",
                LampStatusRSL = DM.szRSL == "ON",
                LampStatusAWL = DM.szAWL == "ON",
                LampStatusPL = DM.szPL == "ON",
            };
            return fault;
        }
        /// <summary>
        /// Freeze frames produce no fault model; the null result is dropped by AddToList.
        /// </summary>
        public static J1939Fault CreateFromJ1939DM4(FaultsClass.FreezeFrame DM)
        {
			return null;
        }

        /// <summary>
        /// The model keeps the struct's MID and MID description, and J1587Fault exposes them again
        /// as ECMCode and ECMName.
        /// </summary>
        public static J1587Fault CreateFromJ1587FaultStruct(FaultsClass.J1587Fault Fault)
        {
            var fault = new J1587Fault
            {
                MID = Fault.ucMID,
                MIDName = Fault.szMIDDescription,
                Type = Fault.PidOrSidDescription,
                Status = Fault.szFaultStatus,
                Count = Fault.ulOccurenceCount,
                Code = Fault.iSPID,
                Description = Fault.szSAESPIDDescription,
                FMI = Fault.Fmi,
                FMIDescription = Fault.szSAEFMIDescription
            }; ;
            return fault;
        }

        /// <summary>
        /// Status is normalised: only an exact "Active" becomes "ACTIVE", and any other value,
        /// including empty, becomes "INACTIVE".
        /// </summary>
        public static J2012Fault CreateFromJ2012FaultStruct(FaultsClass.J2012Fault Fault, string sourceName)
        {
            var fault = new J2012Fault
            {
                SRC = Fault.ucSRC,
                SRCName = String.IsNullOrEmpty(sourceName) ? Fault.szSRCDescription : sourceName,
                Count = Fault.OccurrenceCounter,
                DTCCode = Fault.szCode,
                Description = Fault.szCodeDescription,
                Status = Fault.szActive == "Active" ? "ACTIVE" : "INACTIVE"
            };
            return fault;
        }

        /// <summary>
        /// Without a component name the source falls back to SRCMID.LookupSRCDescription. Any DTC
        /// type other than Iso14229 or J1939 is labelled "ISO 27145".
        /// </summary>
        public static UDSFault CreateFromUDSDTC(UDSClass.DtcRecord DTC, string sourceName)
        {
            UDSFault fault = new UDSFault {
                SRC = DTC.ucSRC,
                SRCName = String.IsNullOrEmpty(sourceName) ? SRCMID.LookupSRCDescription(DTC.ucSRC) : sourceName,
                Category = DTC.szCategory,
                Type = DTC.eDTCType == UDSClass.eUDSDTCType.Iso14229 ? "ISO 14229" : DTC.eDTCType == UDSClass.eUDSDTCType.J1939 ? "J1939" : "ISO 27145",
                Statuses = new List<string>(DTC.szDTCStatusArray),
                Count = DTC.ucDTCFaultDectectionCounter,
                DTC = DTC.DtcCode,
                Description = DTC.szDTCDescription,
				FTB = DTC.FailureTypeByte,
				FTBDescription = DTC.szFTBDescription
			};
            return fault;
        }

        /// <summary>
        /// Without a component name the ECM number is shown in hex, for example 2024 gives "7E8".
        /// Type is left empty for the stamping AddToList overload to fill.
        /// </summary>
        static IFault CreateFromOBDIIDTC(RP1210_OBDII_DTCs.OBDIIDTC b, string sourceName)
        {
            var fault = new OBDIIFault
            {
                ECM = b.ulECM,
                ECMName = String.IsNullOrEmpty(sourceName) ? b.ulECM.ToString("X") : sourceName,
                Type = "",
                Status = "",
                DTC = b.szCode,
                Description = b.szDescription,
            };
            return fault;
        }
		/// <summary>
		/// Status is the enum member name of eStatus; Enum.GetName returns null for a value with no
		/// named member.
		/// </summary>
		static IFault CreateFromCMMNSDTC(FaultsClass.CMMNS_DTC b, string sourceName)
		{
			var fault = new CMMNSFault
			{
				ECMCode = b.ucSRC,
				Type = "",
				Status = Enum.GetName(typeof(FaultsClass.CMMNSDTCStatus), b.eStatus),
				DTC = b.iRawCode,
				Count = b.iCount,
				Description = b.sDescription,
				ECMName = String.IsNullOrEmpty(sourceName) ? b.ECMName : sourceName
			};
			return fault;
		}

		/// <summary>
		/// PreviouslyActive maps to "INACTIVE" and every other status to "ACTIVE"; Count is always
		/// 0. The SPN is shown with a prefix, so SPN 100 gives "SPN:100", and the FMI is stored in
		/// the FTB fields.
		/// </summary>
		static IFault CreateFromWWH_J1939_DTC(WWH_J1939_DTC b, string sourceName)
		{
			var fault = new WWHFault
			{
                SRC = b.ucSRC,
                SRCName = String.IsNullOrEmpty(sourceName) ? SRCMID.LookupSRCDescription(b.ucSRC) : sourceName,
				Type = "",
				Status = b.eStatus == DTCStatus.PreviouslyActive ? "INACTIVE" : "ACTIVE",
				Count = 0,
				DTC = $"SPN:{b.ulSPN.ToString()}",
				Description = b.szSPNDescription,
				FTB = b.ucFMI,
				FTBDescription = b.szFMIDescription
			};
			return fault;
		}

		/// <summary>
		/// Same status rule and zero count as the WWH J1939 form, but the DTC text comes from
		/// FormattedCode and the FTB from the record itself.
		/// </summary>
		static IFault CreateFromWWH_J2012_DTC(WWH_J2012_DTC b, string sourceName)
		{
			var fault = new WWHFault
			{
                SRC = b.ucSRC,
                SRCName = String.IsNullOrEmpty(sourceName) ? SRCMID.LookupSRCDescription(b.ucSRC) : sourceName,
				Type = "",
				Status = b.eStatus == DTCStatus.PreviouslyActive ? "INACTIVE" : "ACTIVE",
				Count = 0,
				DTC = b.FormattedCode,
				Description = b.szDTCDescription,
				FTB = b.ucFTB,
				FTBDescription = b.szFTBDescription
			};
			return fault;
		}

		/// <summary>
		/// Only the nine subfunctions listed can count; any other returns false at once.
		/// </summary>
		static bool HasDTCs(UDSClass.DtcRecord b)
        {
            byte subfunction = b.ucSubfunction;
            byte statusbyte = b.ucStatusRaw;
			switch (subfunction)
			{
				case 0x02:
				case 0x13:
				case 0x15:
				case 0x42:
				case 0x55:
				case 0x0B:
				case 0x0C:
				case 0x0D:
				case 0x0E:
					break;
				default:
					return false;
			}
			// A record in the list counts if its subfunction is 0x15 or 0x55, or its status byte
			// has bit 0x04, 0x08 or 0x80 set. For example, subfunction 0x02 with status 0x09
			// passes through the 0x08 bit, while status 0x01 fails.
			bool markedWith15 = false;
			if (subfunction == 0x15)
				markedWith15 = true;
			if (subfunction == 0x55)
				markedWith15 = true;
			if ((statusbyte & 0x04) == 0x04)
				markedWith15 = true;
			if ((statusbyte & 0x08) == 0x08)
				markedWith15 = true;
			if ((statusbyte & 0x80) == 0x80)
				markedWith15 = true;

			return markedWith15;
		}

		/// <summary>
		/// True only for subfunction 0x00; GetAll uses it as a second way for a non-pro UDS record
		/// to be listed.
		/// </summary>
		static bool CheckMask(UDSClass.DtcRecord b)
		{
			return b.ucSubfunction switch
			{
				(byte)0x00 => true,
				_ => false,
			};
		}

		/// <summary>
		/// Takes the digits after the two-letter prefix of the enum name, for example Dm29 gives
		/// 29; eUnused and unparsable names give 0.
		/// </summary>
		static int GetDMType(FaultsClass.eDMType b)
        {
            if (b == FaultsClass.eDMType.eUnused)
                return 0;
            else
            {
                try
                {
                    return int.Parse(b.ToString().Substring(2));
                }
                catch
                {
					Serilog.Log.Logger.Error("Could not parse DMType from {FaultsClassDMType}", b);
					return 0;
                }
            }
        }

        /// <summary>
        /// Looks up the number from GetDMType. For example, Dm42 gives 42 and "ACTIVE", Dm28 gives
        /// "INACTIVE (TABS)", and Dm29, in no list, gives "N/A".
        /// </summary>
        static string GetFaultStatusFromDM(FaultsClass.eDMType b)
        {
            int type = GetDMType(b);
            if (new List<int>() { 1, 12, 42, 45, 48, 51, 53 }.Contains(type))
                return "ACTIVE";
            else if (new List<int>() { 2, 23, 43, 46, 49, 52, 54 }.Contains(type))
                return "INACTIVE";
            else if(new List<int>() { 6, 27, 41, 44, 47, 50 }.Contains(type))
                return "ACTIVE (TABS)";
            else if(new List<int>() { 28 }.Contains(type))
                return "INACTIVE (TABS)";
            else
                return "N/A";
        }
        /// <summary>
        /// Maps the enum value directly rather than its number; for example, Dm1 gives "CURRENT",
        /// and any DM not named below gives "OTHER".
        /// </summary>
        static string GetFaultTypeFromDM(FaultsClass.eDMType b)
        {
            switch (b)
            {
                case FaultsClass.eDMType.Dm1:
                case FaultsClass.eDMType.Dm2:
                case FaultsClass.eDMType.Dm27:
                    return "CURRENT";
                case FaultsClass.eDMType.Dm6:
                case FaultsClass.eDMType.Dm12:
                case FaultsClass.eDMType.Dm23:
                case FaultsClass.eDMType.Dm28:
                    return "PENDING";
                case FaultsClass.eDMType.Dm35:
                    return "PREVIOUS";
                case FaultsClass.eDMType.Dm41:
                case FaultsClass.eDMType.Dm42:
                case FaultsClass.eDMType.Dm43:
                    return "MIL WARNING";
                case FaultsClass.eDMType.Dm44:
                case FaultsClass.eDMType.Dm45:
                case FaultsClass.eDMType.Dm46:
                    return "RSL WARNING";
                case FaultsClass.eDMType.Dm47:
                case FaultsClass.eDMType.Dm48:
                case FaultsClass.eDMType.Dm49:
                    return "AWL WARNING";
                case FaultsClass.eDMType.Dm50:
                case FaultsClass.eDMType.Dm51:
                case FaultsClass.eDMType.Dm52:
                    return "PL WARNING";
                case FaultsClass.eDMType.Dm53:
                case FaultsClass.eDMType.Dm54:
                    return "PRODUCT ALERT";
                default:
                    return "OTHER";
            }
        }

	}
}
