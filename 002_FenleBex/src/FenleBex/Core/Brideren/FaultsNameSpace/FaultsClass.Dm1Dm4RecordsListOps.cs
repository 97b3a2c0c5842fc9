/*
 * Defines the record structs for received diagnostic messages and keeps fixed-size arrays of them,
 * with one entry per source and fault identity. Each Add method first counts the message in
 * TotalMessages. It then overwrites an in-use slot whose key matches, or else fills the first free
 * slot, logs the new key, re-sorts the array and counts it in UniqueMessages. It returns false
 * only when no slot is free. The ActiveFault comparer puts in-use entries ahead of empty ones, so
 * the Remove methods can reset slots and then sort to pack live faults at the front of DMList.
 */
using System;
using Serilog;


namespace FenleBex.Core.Brideren.FaultsNameSpace
{
	public partial class FaultsClass
	{

        /// <summary>
        /// One fault slot in DMList, holding the numeric fault identity (channel, source, SPN, FMI,
        /// occurrence count) next to descriptive and lamp text fields. bInUse marks whether the
        /// slot holds a record or is free.
        /// </summary>
        public struct ActiveFault : IComparable
        {
            public bool bInUse;
            public byte ucCANChannel;
            public eDMType eType;
            public string szType;
            public string szTypeLongDescription;
            public byte ucSRC;
            public string szSRCDescription;
            public uint ulSPN;
            public string szSAESPNDescription;
            public string szOEMSPNDescription;
            public byte ucFMI;
            public string szSAEFMIDescription;
            public string szOEMFMIDescription;
            public byte ucOC;
            public byte ucCM;
            public string szMIL;
            public string szRSL;
            public string szAWL;
            public string szPL;
            public string szFMIL;
            public string szFRSL;
            public string szFAWL;
            public string szFPL;


            /// <summary>
            /// The argument is never read. Any call gives an empty slot with bInUse false, type
            /// eUnused and every string set to "", whereas default(ActiveFault) leaves the strings
            /// null.
            /// </summary>
            public ActiveFault(int iUnused = 0)
            {
                bInUse = false;
                ucCANChannel = 0;
                eType = eDMType.eUnused;
                szType = "";
                szTypeLongDescription = "";
                ucSRC = 0;
                szSRCDescription = "";
                ulSPN = 0;
                szSAESPNDescription = "";
                szOEMSPNDescription = "";
                ucFMI = 0;
                szSAEFMIDescription = "";
                szOEMFMIDescription = "";
                ucOC = 0;
                ucCM = 0;
                szMIL = "";
                szRSL = "";
                szAWL = "";
                szPL = "";
                szFMIL = "";
                szFRSL = "";
                szFAWL = "";
                szFPL = "";
            }

            /// <summary>
            /// Orders in-use slots before free ones, then by eType, CAN channel, source, SPN and
            /// FMI, all ascending. Example: two in-use faults with the same type, channel and
            /// source but SPN 100 and 190 return -1 for the first, so Array.Sort places SPN 100
            /// first.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj is ActiveFault)
                {
                    ActiveFault sThis = this;
                    ActiveFault sThat = (ActiveFault)obj;

                    // These two checks only fire when exactly one side is in use; two free slots
                    // fall through and, carrying eUnused and zeros from the constructor, compare
                    // equal.
                    if (sThis.bInUse == true && sThat.bInUse != true) return -1;
                    if (sThis.bInUse != true && sThat.bInUse == true) return 1;

                    if (sThis.eType > sThat.eType) return 1;
                    if (sThis.eType < sThat.eType) return -1;
                    if (sThis.ucCANChannel > sThat.ucCANChannel) return 1;
                    if (sThis.ucCANChannel < sThat.ucCANChannel) return -1;
                    if (sThis.ucSRC > sThat.ucSRC) return 1;
                    if (sThis.ucSRC < sThat.ucSRC) return -1;
                    if (sThis.ulSPN > sThat.ulSPN) return 1;
                    if (sThis.ulSPN < sThat.ulSPN) return -1;
                    if (sThis.ucFMI > sThat.ucFMI) return 1;
                    if (sThis.ucFMI < sThat.ucFMI) return -1;
                }
                // Also reached when obj is not an ActiveFault, or when every key field matches;
                // occurrence count and text never affect order.
                return 0;
            }
        }

        /// <summary>
        /// One freeze frame slot: the fault identity plus engine and vehicle values captured with
        /// it, each physical value kept in a metric and an English double.
        /// </summary>
        public struct FreezeFrame : IComparable   // Freeze Frame
        {
            public bool bInUse;
            public byte ucCANChannel;
            public eDMType eType;
            public string szType;
            public byte ucSRC;
            public string szSRCDescription;
            public uint ulSPN;
            public string szSAESPNDescription;
            public string szOEMSPNDescription;
            public byte ucFMI;
            public string szSAEFMIDescription;
            public string szOEMFMIDescription;
            public byte ucOccurrenceCount;
            public byte ucConversionMethod;
            public byte ucEngineTorqueMode;
            public string szEngineTorqueMode;
            public double dBoostPressureMetric;
            public double dBoostPressureEnglish;
            public double dEngineSpeed;
            public double dEnginePercentLoadAtCurrentSpeed;
            public double dEngineCoolantTemperatureMetric;
            public double dEngineCoolantTemperatureEnglish;
            public double dWheelBasedVehicleSpeedMetric;
            public double dWheelBasedVehicleSpeedEnglish;
            public byte[] ucManufacturerSpecificInformation;


            /// <summary>
            /// The argument is not read; the slot starts free with zeroed numbers and empty
            /// strings, tagged eDMType.Dm4.
            /// </summary>
            public FreezeFrame(int iUnused = 0)
            {
                bInUse = false;
                ucCANChannel = 0;
                eType = eDMType.Dm4;
                szType = "DM2";
                ucSRC = 0;
                szSRCDescription = "";
                ulSPN = 0;
                szSAESPNDescription = "";
                szOEMSPNDescription = "";
                ucFMI = 0;
                szSAEFMIDescription = "";
                szOEMFMIDescription = "";
                ucOccurrenceCount = 0;
                ucConversionMethod = 0;
                ucEngineTorqueMode = 0;
                szEngineTorqueMode = "";
                dBoostPressureMetric = 0.0;
                dBoostPressureEnglish = 0.0;
                dEngineSpeed = 0.0;
                dEnginePercentLoadAtCurrentSpeed = 0.0;
                dEngineCoolantTemperatureMetric = 0.0;
                dEngineCoolantTemperatureEnglish = 0.0;
                dWheelBasedVehicleSpeedMetric = 0.0;
                dWheelBasedVehicleSpeedEnglish = 0.0;
                // Each construction allocates a new 500-byte array, so copies made by this
                // constructor never share the buffer.
                ucManufacturerSpecificInformation = new byte[500];
            }

            /// <summary>
            /// In-use slots sort before free ones, then by CAN channel and source only. Two frames
            /// from the same channel and source compare 0 whatever their SPN or FMI, so Array.Sort
            /// may leave them in either order.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj is FreezeFrame)
                {
                    FreezeFrame sThis = this;
                    FreezeFrame sThat = (FreezeFrame)obj;

                    if (sThis.bInUse == true && sThat.bInUse != true) return -1;
                    if (sThis.bInUse != true && sThat.bInUse == true) return 1;

                    if (sThis.ucCANChannel > sThat.ucCANChannel) return 1;
                    if (sThis.ucCANChannel < sThat.ucCANChannel) return -1;
                    if (sThis.ucSRC > sThat.ucSRC) return 1;
                    if (sThis.ucSRC < sThat.ucSRC) return -1;
                }
                return 0;
            }
        }

        public partial struct ReadinessSummary : IComparable // Diagnostic Readiness 1
        {
            /// <summary>
            /// Each b-prefixed byte field from here has a string field of the same suffix starting
            /// at szByte4Bit8ReservedforAssignmentbySAE, giving a raw value and its text side by
            /// side.
            /// </summary>
            public bool bInUse;
            public byte ucCANChannel;
            public eDMType eType;
            public string szType;
            public byte ucSRC;
            public string szSRCDescription;
            public byte ucActiveTroubleCodes;
            public byte ucPreviouslyActiveDiagnosticTroubleCodes;
            public byte ucOBDComplianceRaw;
            public string szOBDCompliance;
            public byte ucContinuouslyMonitoredSystemsSupportStatus;
            /// <summary>
            /// Support and status of the non-continuously monitored systems are kept as 16-bit
            /// values, alongside the per-system byte fields below.
            /// </summary>
            public ushort usNonContinuouslyMonitoredSystemsSupport;
            public ushort usNonContinuouslyMonitoredSystemsStatus;
            public byte bByte4Bit8ReservedforAssignmentbySAE;
            public byte bComprehensiveComponentMonitoringStatus;
            public byte bFuelSystemMonitoringStatus;
            public byte bMisfireMonitoringStatus;
            public byte bByte4Bit4ReservedforAssignmentbySAE;
            public byte bComprehensiveComponentMonitoringSupport;
            public byte bFuelSystemMonitoringSupport;
            public byte bMisfireMonitoringSupport;
            public byte bEGRVVTSystemMonitoringSupport;
            public byte bExhaustGasSensorHeaterMonitoringSupport;
            public byte bExhaustGasSensorMonitoringSupport;
            public byte bACsystemRefrigerantMonitoringSupport;
            public byte bSecondaryAirSystemMonitoringSupport;
            public byte bEvaporativeSystemMonitoringSupport;
            public byte bHeatedCatalystMonitoringSupport;
            public byte bCatalystMonitoringSupport;
            public byte bByte6Bit8ReservedforAssignmentbySAE;
            public byte bByte6Bit7ReservedforAssignmentbySAE;
            public byte bByte6Bit6ReservedforAssignmentbySAE;
            public byte bNMHCconvertingCatalystMonitoringSupport;
            public byte bNOxConvertingCatalystAndOrNOxAdsorberMonitoringSupport;
            public byte bDieselParticulateFilterDPFMonitoringSupport;
            public byte bBoostPressureControlSystemMonitoringSupport;
            public byte bColdStartAidSystemMonitoringSupport;
            public byte bEGRVVTSystemMonitoringStatus;
            public byte bExhaustGasSensorHeaterMonitoringStatus;
            public byte bExhaustGasSensorMonitoringStatus;
            public byte bACSystemRefrigerantMonitoringStatus;
            public byte bSecondaryAirSystemMonitoringStatus;
            public byte bEvaporativeSystemMonitoringStatus;
            public byte bHeatedCatalystMonitoringStatus;
            public byte bCatalystMonitoringStatus;
            public byte bByte8Bit8ReservedforAssignmentbySAE;
            public byte bByte8Bit7ReservedforAssignmentbySAE;
            public byte bByte8Bit6ReservedforAssignmentbySAE;
            public byte bNMHCconvertingCatalystMonitoringStatus;
            public byte bNOxconvertingCatalystAndOrNOxAdsorberMonitoringStatus;
            public byte bDieselParticulateFilterDPFMonitoringStatus;
            public byte bBoostPressureControlSystemMonitoringStatus;
            public byte bColdStartAidSystemMonitoringStatus;

            public string szByte4Bit8ReservedforAssignmentbySAE;
            public string szComprehensiveComponentMonitoringStatus;
            public string szFuelSystemMonitoringStatus;
            public string szMisfireMonitoringStatus;
            public string szByte4Bit4ReservedforAssignmentbySAE;
            public string szComprehensiveComponentMonitoringSupport;
            public string szFuelSystemMonitoringSupport;
            public string szMisfireMonitoringSupport;
            public string szEGRVVTSystemMonitoringSupport;
            public string szExhaustGasSensorHeaterMonitoringSupport;
            public string szExhaustGasSensorMonitoringSupport;
            public string szACsystemRefrigerantMonitoringSupport;
            public string szSecondaryAirSystemMonitoringSupport;
            public string szEvaporativeSystemMonitoringSupport;
            public string szHeatedCatalystMonitoringSupport;
            public string szCatalystMonitoringSupport;
            public string szByte6Bit8ReservedforAssignmentbySAE;
            public string szByte6Bit7ReservedforAssignmentbySAE;
            public string szByte6Bit6ReservedforAssignmentbySAE;
            public string szNMHCconvertingCatalystMonitoringSupport;
            public string szNOxConvertingCatalystAndOrNOxAdsorberMonitoringSupport;
            public string szDieselParticulateFilterDPFMonitoringSupport;
            public string szBoostPressureControlSystemMonitoringSupport;
            public string szColdStartAidSystemMonitoringSupport;
            public string szEGRVVTSystemMonitoringStatus;
            public string szExhaustGasSensorHeaterMonitoringStatus;
            public string szExhaustGasSensorMonitoringStatus;
            public string szACSystemRefrigerantMonitoringStatus;
            public string szSecondaryAirSystemMonitoringStatus;
            public string szEvaporativeSystemMonitoringStatus;
            public string szHeatedCatalystMonitoringStatus;
            public string szCatalystMonitoringStatus;
            public string szByte8Bit8ReservedforAssignmentbySAE;
            public string szByte8Bit7ReservedforAssignmentbySAE;
            public string szByte8Bit6ReservedforAssignmentbySAE;
            public string szNMHCconvertingCatalystMonitoringStatus;
            public string szNOxconvertingCatalystAndOrNOxAdsorberMonitoringStatus;
            public string szDieselParticulateFilterDPFMonitoringStatus;
            public string szBoostPressureControlSystemMonitoringStatus;
            public string szColdStartAidSystemMonitoringStatus;
        }

        /// <summary>
        /// A DM39 record is keyed by source address only, so a message from the same source
        /// replaces the stored one even if it arrived on another CAN channel.
        /// </summary>
        public bool AddDM39ToList(DM39 sDM39)
        {
            // Counted before the search, so TotalMessages includes overwrites and messages dropped
            // because the array is full.
            TotalMessages++;

            // First pass: replace the matching in-use record in place, with no log, no sort and no
            // UniqueMessages change.
            for (int c = 0; c < DM39List.Length; c++)
            {
                if (DM39List[c].bInUse == true && DM39List[c].ucSRC == sDM39.ucSRC)
                {
                    DM39List[c] = sDM39;
                    return true;
                }
            }

            // Second pass runs only when no key matched; it takes the lowest-index free slot.
            for (int c = 0; c < DM39List.Length; c++)
            {
                if (DM39List[c].bInUse != true)
                {
                    DM39List[c] = sDM39;

                    Serilog.Log.Logger.Information(string.Format("{0},{1},{2}", sDM39.eType, sDM39.ucCANChannel, sDM39.ucSRC));
                    // Sorting after each insert uses DM39's own comparison, so the new record's
                    // index is not stable across calls.
                    Array.Sort(DM39List);
					UniqueMessages++;
					return true;
                }
            }

            // Every slot is in use and none matched: the record is dropped.
            return false;
        }

        /// <summary>
        /// DM40 records are keyed by source, SPN and FMI; channel is not part of the key, so the
        /// same fault from one source on two channels fills one slot.
        /// </summary>
        public bool AddDM40ToList(DM40 sDM40)
        {
            TotalMessages++;

            for (int c = 0; c < DM40List.Length; c++)
            {
                if (DM40List[c].bInUse == true && DM40List[c].ucSRC == sDM40.ucSRC && DM40List[c].ulSPN == sDM40.ulSPN && DM40List[c].ucFMI == sDM40.ucFMI)
                {
                    DM40List[c] = sDM40;
                    return true;
                }
            }

            for (int c = 0; c < DM40List.Length; c++)
            {
                if (DM40List[c].bInUse != true)
                {
                    DM40List[c] = sDM40;

                    Serilog.Log.Logger.Information(string.Format("{0},{1},{2},{3},{4}", sDM40.eType, sDM40.ucCANChannel, sDM40.ucSRC, sDM40.ulSPN, sDM40.ucFMI));

                    Array.Sort(DM40List);
					UniqueMessages++;
					return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same update-or-insert pattern as AddDM39ToList, keyed by source address only.
        /// </summary>
        public bool AddDM56ToList(Dm56Message sDM56)
        {
            TotalMessages++;

            for (int c = 0; c < DM56List.Length; c++)
            {
                if (DM56List[c].bInUse == true && DM56List[c].ucSRC == sDM56.ucSRC)
                {
                    DM56List[c] = sDM56;
                    return true;
                }
            }

            for (int c = 0; c < DM56List.Length; c++)
            {
                if (DM56List[c].bInUse != true)
                {
                    DM56List[c] = sDM56;

                    Serilog.Log.Logger.Information(string.Format("{0},{1},{2}", sDM56.eType, sDM56.ucCANChannel, sDM56.ucSRC));
                    Array.Sort(DM56List);
					UniqueMessages++;
					return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same update-or-insert pattern as AddDM39ToList, keyed by source address only.
        /// </summary>
        public bool AddDM57ToList(Dm57Message sDM57)
        {
            TotalMessages++;

            for (int c = 0; c < DM57List.Length; c++)
            {
                if (DM57List[c].bInUse == true && DM57List[c].ucSRC == sDM57.ucSRC)
                {
                    DM57List[c] = sDM57;
                    return true;
                }
            }

            for (int c = 0; c < DM57List.Length; c++)
            {
                if (DM57List[c].bInUse != true)
                {
                    DM57List[c] = sDM57;

                    Serilog.Log.Logger.Information(string.Format("{0},{1},{2}", sDM57.eType, sDM57.ucCANChannel, sDM57.ucSRC));
                    Array.Sort(DM57List);
					UniqueMessages++;
					return true;
                }
            }

            return false;
        }

        /// <summary>
        /// J1587 faults are keyed by fault status, MID, PID/SID and iSPID together, so the same
        /// code reported with a different status takes a second slot.
        /// </summary>
        public bool AddJ1587FaultToList(J1587Fault sJ1587Fault)
        {

            TotalMessages++;

            for (int c = 0; c < J1587FaultList.Length; c++)
            {
                if (J1587FaultList[c].bInUse == true && J1587FaultList[c].ucFaultStatus == sJ1587Fault.ucFaultStatus && J1587FaultList[c].ucMID == sJ1587Fault.ucMID && J1587FaultList[c].PidOrSid == sJ1587Fault.PidOrSid && J1587FaultList[c].iSPID == sJ1587Fault.iSPID)
                {
                    J1587FaultList[c] = sJ1587Fault;
                    return true;
                }
            }

            for (int c = 0; c < J1587FaultList.Length; c++)
            {
                if (J1587FaultList[c].bInUse != true)
                {
                    J1587FaultList[c] = sJ1587Fault;
                    Serilog.Log.Logger.Information(string.Format("{0},{1},{2},{3}", sJ1587Fault.ucFaultStatus, sJ1587Fault.ucMID, sJ1587Fault.PidOrSid, sJ1587Fault.iSPID));
                    Array.Sort(J1587FaultList);
					UniqueMessages++;
					return true;
                }
            }

            return false;
        }

        /// <summary>
        /// J2012 faults are keyed by source and the code string.
        /// </summary>
        public bool AddJ2012FaultToList(J2012Fault sJ2012Fault)
        {
            TotalMessages++;
            for (int c = 0; c < J2012FaultList.Length; c++)
            {
                // string.Compare with no options is culture-sensitive and case-sensitive, so codes
                // differing only in letter case are stored separately; two null codes compare
                // equal.
                if (J2012FaultList[c].bInUse == true && J2012FaultList[c].ucSRC == sJ2012Fault.ucSRC && string.Compare(J2012FaultList[c].szCode, sJ2012Fault.szCode) == 0)
                {
                    J2012FaultList[c] = sJ2012Fault;
                    return true;
                }
            }
            for (int c = 0; c < J2012FaultList.Length; c++)
            {
                if (J2012FaultList[c].bInUse != true)
                {
                    J2012FaultList[c] = sJ2012Fault;
                    Serilog.Log.Logger.Information(string.Format("{0},{1}", sJ2012Fault.ucSRC, sJ2012Fault.szCode));
                    Array.Sort(J2012FaultList);
					UniqueMessages++;
					return true;
                }
            }

            return false;
        }

        /// <summary>
        /// One DTC entry with raw code, source, channel, status, a count and text for the module
        /// and description.
        /// </summary>
        public struct CMMNS_DTC : IComparable, IEquatable<CMMNS_DTC>
        {
            // Member variables
            public Int32 iRawCode;
            public byte ucSRC;
            public byte ucCANChannel;
            public CMMNSDTCStatus eStatus;
            public UInt32 iCount;
            public string ECMName;
            public string sDescription;


            public int CompareTo(object obj)
            {
                if (obj is CMMNS_DTC)
                {
                    CMMNS_DTC sThis = this;
                    CMMNS_DTC sThat = (CMMNS_DTC)obj;

                    // Orders by raw code, then source, channel, status and count, all ascending;
                    // names and descriptions never affect order. Example: codes 5 and 9 return -1
                    // regardless of the other fields.
                    if (sThis.iRawCode != sThat.iRawCode) return sThis.iRawCode.CompareTo(sThat.iRawCode);
                    if (sThis.ucSRC != sThat.ucSRC) return sThis.ucSRC.CompareTo(sThat.ucSRC);
                    if (sThis.ucCANChannel != sThat.ucCANChannel) return sThis.ucCANChannel.CompareTo(sThat.ucCANChannel);
                    if (sThis.eStatus != sThat.eStatus) return sThis.eStatus.CompareTo(sThat.eStatus);
                    if (sThis.iCount != sThat.iCount) return sThis.iCount.CompareTo(sThat.iCount);
                }
                return 0;
            }

            /// <summary>
            /// Equality ignores iCount and the text fields, so two entries differing only in count
            /// are Equal yet CompareTo returns non-zero for them.
            /// </summary>
            public bool Equals(CMMNS_DTC other)
            {
                return this.iRawCode == other.iRawCode &&
                   this.eStatus == other.eStatus &&
                   this.ucSRC == other.ucSRC &&
                   this.ucCANChannel == other.ucCANChannel;
            }
        }

        /// <summary>
        /// Clears every in-use Dm2 entry back to an empty ActiveFault, leaving other types
        /// untouched.
        /// </summary>
        public void RemoveInactiveFaultsFromList()
        {
            for (int c = 0; c < DMList.Length; c++)
            {
                if (DMList[c].bInUse == true)
                {
                    if (DMList[c].eType == eDMType.Dm2)
                    {
                        // Writing a fresh empty struct, not just setting bInUse false, also blanks
                        // the stale identity and text.
                        DMList[c] = new ActiveFault(0);
                    }
                }
            }
            // The sort moves the remaining in-use faults ahead of the freed slots, since CompareTo
            // ranks in-use entries first, so the first-free-slot search keeps finding gaps after
            // the live entries.
            Array.Sort(DMList);
        }

        /// <summary>
        /// Same as RemoveInactiveFaultsFromList but clears Dm1 entries.
        /// </summary>
        public void RemoveActiveFaultsFromList()
        {
            for (int c = 0; c < DMList.Length; c++)
            {
                if (DMList[c].bInUse == true)
                {
                    if (DMList[c].eType == eDMType.Dm1)
                    {
                        DMList[c] = new ActiveFault(0);
                    }
                }
            }
            Array.Sort(DMList);
        }

        /// <summary>
        /// Clears both Dm53 and Dm54 entries in one pass, then sorts like the other Remove methods.
        /// </summary>
        public void RemoveServiceOnlyFaultsFromList()
        {
            for (int c = 0; c < DMList.Length; c++)
            {
                if (DMList[c].bInUse == true)
                {
                    if (DMList[c].eType == eDMType.Dm53 || DMList[c].eType == eDMType.Dm54)
                    {
                        DMList[c] = new ActiveFault(0);
                    }
                }
            }
            Array.Sort(DMList);
        }


        /// <summary>
        /// Resets every slot in J1587FaultList whatever its fault status, leaving the whole array
        /// free; no sort follows because all slots are alike afterwards.
        /// </summary>
        public void RemoveJ1587InactiveFaultsFromList()
        {
            for (int c = 0; c < J1587FaultList.Length; c++)
            {
                // The J1587Fault constructor's argument sets the slot's initial state; the
                // resulting values come from that constructor.
                J1587FaultList[c] = new J1587Fault(0);
            }
        }
    }
}
