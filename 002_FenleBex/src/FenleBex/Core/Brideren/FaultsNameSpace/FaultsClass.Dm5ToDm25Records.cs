/*
 * Defines record structs for diagnostic messages from DM5 to DM25, each tagged with its eDMType
 * and a matching text name such as "DM8". Each record carries a CAN channel, a source address
 * (ucSRC) with its description, and the payload fields of its message, often as a raw number next
 * to a display string. Constructors taking an int that is never read fill every field with a
 * default and leave bInUse false. CompareTo puts in-use records before unused ones, then orders
 * them by source address and, for some types, by further key fields, so a sorted array lists live
 * entries first.
 */
using System;

namespace FenleBex.Core.Brideren.FaultsNameSpace
{
    public partial class FaultsClass
    {
        public partial struct ReadinessSummary : IComparable
        {
            #region constructors
            /// <summary>
            /// The iUnused argument is never read; it only gives the struct a constructor that sets
            /// these defaults. The record starts as an unused slot on CAN channel 0 with type DM5
            /// and source 0.
            /// </summary>
            public ReadinessSummary(int iUnused = 0)
            {
                // A false bInUse marks the slot as empty, and CompareTo uses it to move the slot
                // behind every in-use record when sorting.
                bInUse = false;
                ucCANChannel = 0;
                eType = eDMType.Dm5;
                szType = "DM5";
                ucSRC = 0;
                szSRCDescription = "Unknown";
                ucActiveTroubleCodes = 0;
                ucPreviouslyActiveDiagnosticTroubleCodes = 0;
                // The compliance text starts as "Reserved" while its raw byte is 0; the two fields
                // are set independently and nothing here derives one from the other.
                szOBDCompliance = "Reserved";
                ucOBDComplianceRaw = 0;
                ucContinuouslyMonitoredSystemsSupportStatus = 0;
                usNonContinuouslyMonitoredSystemsSupport = 0;
                usNonContinuouslyMonitoredSystemsStatus = 0;
                bByte4Bit8ReservedforAssignmentbySAE = 0;
                bComprehensiveComponentMonitoringStatus = 0;
                bFuelSystemMonitoringStatus = 0;
                bMisfireMonitoringStatus = 0;
                bByte4Bit4ReservedforAssignmentbySAE = 0;
                bComprehensiveComponentMonitoringSupport = 0;
                bFuelSystemMonitoringSupport = 0;
                bMisfireMonitoringSupport = 0;
                bEGRVVTSystemMonitoringSupport = 0;
                bExhaustGasSensorHeaterMonitoringSupport = 0;
                bExhaustGasSensorMonitoringSupport = 0;
                bACsystemRefrigerantMonitoringSupport = 0;
                bSecondaryAirSystemMonitoringSupport = 0;
                bEvaporativeSystemMonitoringSupport = 0;
                bHeatedCatalystMonitoringSupport = 0;
                bCatalystMonitoringSupport = 0;
                bByte6Bit8ReservedforAssignmentbySAE = 0;
                bByte6Bit7ReservedforAssignmentbySAE = 0;
                bByte6Bit6ReservedforAssignmentbySAE = 0;
                bNMHCconvertingCatalystMonitoringSupport = 0;
                bNOxConvertingCatalystAndOrNOxAdsorberMonitoringSupport = 0;
                bDieselParticulateFilterDPFMonitoringSupport = 0;
                bBoostPressureControlSystemMonitoringSupport = 0;
                bColdStartAidSystemMonitoringSupport = 0;
                bEGRVVTSystemMonitoringStatus = 0;
                bExhaustGasSensorHeaterMonitoringStatus = 0;
                bExhaustGasSensorMonitoringStatus = 0;
                bACSystemRefrigerantMonitoringStatus = 0;
                bSecondaryAirSystemMonitoringStatus = 0;
                bEvaporativeSystemMonitoringStatus = 0;
                bHeatedCatalystMonitoringStatus = 0;
                bCatalystMonitoringStatus = 0;
                bByte8Bit8ReservedforAssignmentbySAE = 0;
                bByte8Bit7ReservedforAssignmentbySAE = 0;
                bByte8Bit6ReservedforAssignmentbySAE = 0;
                bNMHCconvertingCatalystMonitoringStatus = 0;
                bNOxconvertingCatalystAndOrNOxAdsorberMonitoringStatus = 0;
                bDieselParticulateFilterDPFMonitoringStatus = 0;
                bBoostPressureControlSystemMonitoringStatus = 0;
                bColdStartAidSystemMonitoringStatus = 0;
                // The text fields get fixed starting strings and are not computed from the bit
                // fields above, which all start at zero. For example, szMisfireMonitoringSupport
                // starts as "Supported" while bMisfireMonitoringSupport is 0, so a reader must not
                // infer one from the other until both have been written.
                szByte4Bit8ReservedforAssignmentbySAE = "Reserved by SAE";
                szComprehensiveComponentMonitoringStatus = "Incomplete";
                szFuelSystemMonitoringStatus = "Incomplete";
                szMisfireMonitoringStatus = "Incomplete";
                szByte4Bit4ReservedforAssignmentbySAE = "Reserved by SAE";
                szComprehensiveComponentMonitoringSupport = "Supported";
                szFuelSystemMonitoringSupport = "Not Supported";
                szMisfireMonitoringSupport = "Supported";
                szEGRVVTSystemMonitoringSupport = "Not Supported";
                szExhaustGasSensorHeaterMonitoringSupport = "Supported";
                szExhaustGasSensorMonitoringSupport = "Supported";
                szACsystemRefrigerantMonitoringSupport = "Not Supported";
                szSecondaryAirSystemMonitoringSupport = "Not Supported";
                szEvaporativeSystemMonitoringSupport = "Not Supported";
                szHeatedCatalystMonitoringSupport = "Not Supported";
                szCatalystMonitoringSupport = "Supported";
                szByte6Bit8ReservedforAssignmentbySAE = "Reserved by SAE";
                szByte6Bit7ReservedforAssignmentbySAE = "Reserved by SAE";
                szByte6Bit6ReservedforAssignmentbySAE = "Reserved by SAE";
                szNMHCconvertingCatalystMonitoringSupport = "Not Supported";
                szNOxConvertingCatalystAndOrNOxAdsorberMonitoringSupport = "Not Supported";
                szDieselParticulateFilterDPFMonitoringSupport = "Not Supported";
                szBoostPressureControlSystemMonitoringSupport = "Supported";
                szColdStartAidSystemMonitoringSupport = "Not Supported";
                szEGRVVTSystemMonitoringStatus = "Not Supported";
                szExhaustGasSensorHeaterMonitoringStatus = "Supported";
                szExhaustGasSensorMonitoringStatus = "Supported";
                szACSystemRefrigerantMonitoringStatus = "Not Supported";
                szSecondaryAirSystemMonitoringStatus = "Not Supported";
                szEvaporativeSystemMonitoringStatus = "Not Supported";
                szHeatedCatalystMonitoringStatus = "Not Supported";
                szCatalystMonitoringStatus = "Supported";
                szByte8Bit8ReservedforAssignmentbySAE = "Reserved by SAE";
                szByte8Bit7ReservedforAssignmentbySAE = "Reserved by SAE";
                szByte8Bit6ReservedforAssignmentbySAE = "Reserved by SAE";
                szNMHCconvertingCatalystMonitoringStatus = "Not Supported";
                szNOxconvertingCatalystAndOrNOxAdsorberMonitoringStatus = "Not Supported";
                szDieselParticulateFilterDPFMonitoringStatus = "Not Supported";
                szBoostPressureControlSystemMonitoringStatus = "Supported";
                szColdStartAidSystemMonitoringStatus = "Not Supported";
            }
            #endregion

            #region IComparable interface
            /// <summary>
            /// Orders records by use first, then by ascending source address. A negative result
            /// means this record sorts before obj. For example, in-use A with ucSRC 3 against
            /// in-use B with ucSRC 1 returns 1, so A follows B.
            /// </summary>
            public int CompareTo(object obj)
            {
                // Anything that is not a ReadinessSummary, including null, compares as equal (0)
                // instead of throwing.
                if (obj is ReadinessSummary)
                {
                    ReadinessSummary dmA = this;
                    ReadinessSummary dmB = (ReadinessSummary)obj;
                    // Two unused slots compare equal whatever their other fields hold, so leftover
                    // data in empty slots does not affect the order.
                    if ((dmA.bInUse == false) && (dmB.bInUse == false))
                    {
                        return 0;
                    }
                    // An in-use record returns -1 against an unused one, so live entries come
                    // first. The next check is the mirror case.
                    if ((dmA.bInUse == true) && (dmB.bInUse == false))
                    {
                        return -1;
                    }
                    if ((dmA.bInUse == false) && (dmB.bInUse == true))
                    {
                        return 1;
                    }

                    // Past this point both records are in use, and the source address decides the
                    // order. Equal addresses return 0, so sort methods may swap the two records.
                    if (dmA.ucSRC > dmB.ucSRC)
                    {
                        return 1;
                    }
                    if (dmA.ucSRC < dmB.ucSRC)
                    {
                        return -1;
                    }
                    return 0;
                }
                else
                {
                    // Mismatched types end here with 0, the same result as equal records.
                    return 0;
                }
            }
            #endregion
        }

        /// <summary>
        /// Holds one test result for a source and test: identifiers, a measured value, and a
        /// maximum and minimum limit, plus a text interpretation. CompareTo sorts it by use, then
        /// source, then test identifier, then component identifier.
        /// </summary>
        public struct TestResult : IComparable
        {
            #region constructors
            /// <summary>
            /// The iUnused argument is never read. The constructor sets type DM8, zeroes the value,
            /// limits and identifiers, and sets the interpretation text to "Update Not Supported".
            /// </summary>
            public TestResult(int iUnused = 0)
            {
                bInUse = false;
                ucCANChannel = 0;
                eType = eDMType.Dm8;
                szType = "DM8";
                ucSRC = 0;
                szSRCDescription = "Unknown";
                ulTestIdentifier = 0;
                ulTestTypeComponentIdentifier = 0;
                ulTestValue = 0;
                ulTestLimitMaximum = 0;
                ulTestLimitMinimum = 0;
                szTestInterpretation = "Update Not Supported";
            }
            #endregion

            #region variable members
            /// <summary>
            /// Every record type here starts with the same six fields (use flag, CAN channel, type,
            /// type name, source and its description) before its message-specific data.
            /// </summary>
            public bool bInUse;
            public byte ucCANChannel;
            public eDMType eType;
            public string szType;
            public byte ucSRC;
            public string szSRCDescription;
            public uint ulTestIdentifier;
            public uint ulTestTypeComponentIdentifier;
            /// <summary>
            /// The value and both limits are stored as raw unsigned numbers, and nothing here
            /// compares the value against the limits.
            /// </summary>
            public uint ulTestValue;
            public uint ulTestLimitMaximum;
            public uint ulTestLimitMinimum;
            public string szTestInterpretation;
            #endregion

            #region IComparable interface
            /// <summary>
            /// Uses the same in-use and source-address ordering as the other records and adds two
            /// tie-breakers. Non-TestResult arguments, including null, return 0.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj is TestResult)
                {
                    TestResult dmA = this;
                    TestResult dmB = (TestResult)obj;
                    if ((dmA.bInUse == false) && (dmB.bInUse == false))
                    {
                        return 0;
                    }
                    if ((dmA.bInUse == true) && (dmB.bInUse == false))
                    {
                        return -1;
                    }
                    if ((dmA.bInUse == false) && (dmB.bInUse == true))
                    {
                        return 1;
                    }

                    // The source address is compared first, so all results from one source stay
                    // together before the test keys are consulted.
                    if (dmA.ucSRC > dmB.ucSRC)
                    {
                        return 1;
                    }
                    if (dmA.ucSRC < dmB.ucSRC)
                    {
                        return -1;
                    }
                    // When the sources match, the test identifier decides. For example, at source
                    // 0, tests 5 and 7 return -1 for 5 against 7.
                    if (dmA.ulTestIdentifier > dmB.ulTestIdentifier)
                    {
                        return 1;
                    }
                    if (dmA.ulTestIdentifier < dmB.ulTestIdentifier)
                    {
                        return -1;
                    }
                    // The component identifier is the last tie-breaker, so results for the same
                    // source and test are ordered by component. Only a full match on all three
                    // keys returns 0.
                    if (dmA.ulTestTypeComponentIdentifier > dmB.ulTestTypeComponentIdentifier)
                    {
                        return 1;
                    }
                    if (dmA.ulTestTypeComponentIdentifier < dmB.ulTestTypeComponentIdentifier)
                    {
                        return -1;
                    }
                    return 0;
                }
                else
                {
                    return 0;
                }
            }
            #endregion
        }

        /// <summary>
        /// Records which TIDs a source flags, as one boolean per index in bTIDs. CompareTo orders
        /// these records by use and source address only; the flags play no part.
        /// </summary>
        public struct SourceSpecificFault : IComparable
        {
            #region constructors
            /// <summary>
            /// The iUnused argument is never read. This is the only constructor in this group that
            /// allocates memory, because bTIDs needs a new array.
            /// </summary>
            public SourceSpecificFault(int iUnused = 0)
            {
                bInUse = false;
                ucCANChannel = 0;
                eType = eDMType.Dm10;
                szType = "DM10";
                ucSRC = 0;
                szSRCDescription = "Unknown";

                // The array has 65 entries, indices 0 through 64, all false at first. A record
                // made with default(SourceSpecificFault) instead of this constructor has a null
                // bTIDs, and indexing it throws.
                bTIDs = new bool[65];
            }
            #endregion

            #region variable members
            public bool bInUse;
            public byte ucCANChannel;
            public eDMType eType;
            public string szType;
            public byte ucSRC;
            public string szSRCDescription;
            /// <summary>
            /// Because this is an array, copying the struct copies only the reference, so copies
            /// share the same flags and a change through one copy shows in every copy.
            /// </summary>
            public bool[] bTIDs;
            #endregion

            #region IComparable interface
            public int CompareTo(object obj)
            {
                if (obj is SourceSpecificFault)
                {
                    SourceSpecificFault dmA = this;
                    SourceSpecificFault dmB = (SourceSpecificFault)obj;
                    if ((dmA.bInUse == false) && (dmB.bInUse == false))
                    {
                        return 0;
                    }
                    if ((dmA.bInUse == true) && (dmB.bInUse == false))
                    {
                        return -1;
                    }
                    if ((dmA.bInUse == false) && (dmB.bInUse == true))
                    {
                        return 1;
                    }

                    if (dmA.ucSRC > dmB.ucSRC)
                    {
                        return 1;
                    }
                    if (dmA.ucSRC < dmB.ucSRC)
                    {
                        return -1;
                    }
                    // Equal sources return 0 even when their bTIDs differ.
                    return 0;
                }
                else
                {
                    return 0;
                }
            }
            #endregion
        }

        /// <summary>
        /// Holds a calibration verification number and a calibration ID for a source, both as
        /// strings that start as "Unknown". It sorts by use and source address only.
        /// </summary>
        public struct CalibrationInfo : IComparable
        {
            #region constructors
            /// <summary>
            /// The iUnused argument is never read. Both calibration strings start as "Unknown", the
            /// same text used for the source description.
            /// </summary>
            public CalibrationInfo(int iUnused = 0)
            {
                bInUse = false;
                ucCANChannel = 0;
                eType = eDMType.Dm19;
                szType = "DM19";
                ucSRC = 0;
                szSRCDescription = "Unknown";
                szCalibrationVerificationNumber = "Unknown";
                szCalibrationID = "Unknown";
            }
            #endregion

            #region variable members
            public bool bInUse;
            public byte ucCANChannel;
            public eDMType eType;
            public string szType;
            public byte ucSRC;
            public string szSRCDescription;
            public string szCalibrationVerificationNumber;
            public string szCalibrationID;
            #endregion

            #region IComparable interface
            /// <summary>
            /// Two in-use records with the same source compare equal even when their calibration
            /// strings differ.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj is CalibrationInfo)
                {
                    CalibrationInfo dmA = this;
                    CalibrationInfo dmB = (CalibrationInfo)obj;
                    if ((dmA.bInUse == false) && (dmB.bInUse == false))
                    {
                        return 0;
                    }
                    if ((dmA.bInUse == true) && (dmB.bInUse == false))
                    {
                        return -1;
                    }
                    if ((dmA.bInUse == false) && (dmB.bInUse == true))
                    {
                        return 1;
                    }

                    if (dmA.ucSRC > dmB.ucSRC)
                    {
                        return 1;
                    }
                    if (dmA.ucSRC < dmB.ucSRC)
                    {
                        return -1;
                    }
                    return 0;
                }
                else
                {
                    return 0;
                }
            }
            #endregion
        }

        /// <summary>
        /// Holds monitor performance data for one source: an ignition cycle counter, a count of OBD
        /// monitoring conditions encountered, and one monitor's SPN with a numerator, a denominator
        /// and a ratio. CompareTo orders these records by use, source, then monitor SPN.
        /// </summary>
        public struct MonitorPerformance : IComparable
        {
            #region constructors
            public MonitorPerformance(int iUnused = 0)
            {
                bInUse = false;
                ucCANChannel = 0;
                eType = eDMType.Dm20;
                szType = "DM20";
                ucSRC = 0;
                // Unlike the other records, which start with "Unknown", this one starts its source
                // description as "Reserved/OBD ECU".
                szSRCDescription = "Reserved/OBD ECU";
                usIgnitionCycleCounter = 0;
                usOBDMonitoringConditionsEncountered = 0;
                ulSPNOfApplicableSystemMonitor = 0;
                usApplicableSystemMonitorNumerator = 0;
                usApplicableSystemMonitorDenominator = 0;
                // dRatio starts at 0 with a zero numerator and denominator. The constructor stores
                // it rather than dividing, so a 0/0 pair never produces NaN here.
                dRatio = 0;
            }
            #endregion

            #region variable members
            public bool bInUse;
            public byte ucCANChannel;
            public eDMType eType;
            public string szType;
            public byte ucSRC;
            public string szSRCDescription;
            public ushort usIgnitionCycleCounter;
            public ushort usOBDMonitoringConditionsEncountered;
            public uint ulSPNOfApplicableSystemMonitor;
            public ushort usApplicableSystemMonitorNumerator;
            public ushort usApplicableSystemMonitorDenominator;
            /// <summary>
            /// The ratio is held apart from the numerator and denominator, so it stays 0 until
            /// something assigns it, whatever the other two hold.
            /// </summary>
            public double dRatio;
            #endregion

            #region IComparable interface
            /// <summary>
            /// Adds the monitor SPN as a tie-breaker after the source address, so several monitors
            /// reported by one source sort in ascending SPN order.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj is MonitorPerformance)
                {
                    MonitorPerformance dmA = this;
                    MonitorPerformance dmB = (MonitorPerformance)obj;
                    if ((dmA.bInUse == false) && (dmB.bInUse == false))
                    {
                        return 0;
                    }
                    if ((dmA.bInUse == true) && (dmB.bInUse == false))
                    {
                        return -1;
                    }
                    if ((dmA.bInUse == false) && (dmB.bInUse == true))
                    {
                        return 1;
                    }

                    if (dmA.ucSRC > dmB.ucSRC)
                    {
                        return 1;
                    }
                    if (dmA.ucSRC < dmB.ucSRC)
                    {
                        return -1;
                    }

                    // For example, two in-use records from source 0 with SPNs 3058 and 3056 return
                    // 1 for 3058 against 3056, placing 3056 first.
                    if (dmA.ulSPNOfApplicableSystemMonitor > dmB.ulSPNOfApplicableSystemMonitor)
                    {
                        return 1;
                    }
                    if (dmA.ulSPNOfApplicableSystemMonitor < dmB.ulSPNOfApplicableSystemMonitor)
                    {
                        return -1;
                    }
                    return 0;
                }
                else
                {
                    return 0;
                }
            }
            #endregion
        }

        /// <summary>
        /// Holds four counters: distance driven while the MIL is active, distance since codes were
        /// cleared, engine minutes while the MIL is active, and time since codes were cleared. Each
        /// counter has a paired display string, and the record sorts by use and source address.
        /// </summary>
        public struct ReadinessDistance : IComparable
        {
            #region constructors
            /// <summary>
            /// The iUnused argument is never read. All four counters start at 0 and their strings
            /// at "Not Available", so the zero values are not read as real readings.
            /// </summary>
            public ReadinessDistance(int iUnused = 0)
            {
                bInUse = false;
                ucCANChannel = 0;
                eType = eDMType.Dm21;
                szType = "DM21";
                ucSRC = 0;
                szSRCDescription = "Unknown";
                ulDistanceTraveledWhileMILIsActivated = 0;
                ulDistanceSinceDiagnosticTroubleCodesCleared = 0;
                ulMinutesRunByEngineWhileMILIsActivated = 0;
                ulTimeSinceDiagnosticTroubleCodesCleared = 0;
                // The display strings are separate fields, so a counter and its text can disagree
                // until both are written.
                szDistanceTraveledWhileMILIsActivated = "Not Available";
                szDistanceSinceDiagnosticTroubleCodesCleared = "Not Available";
                szMinutesRunByEngineWhileMILIsActivated = "Not Available";
                szTimeSinceDiagnosticTroubleCodesCleared = "Not Available";
            }
            #endregion

            #region variable members
            public bool bInUse;
            public byte ucCANChannel;
            public eDMType eType;
            public string szType;
            public byte ucSRC;
            public string szSRCDescription;
            public uint ulDistanceTraveledWhileMILIsActivated;
            public uint ulDistanceSinceDiagnosticTroubleCodesCleared;
            public uint ulMinutesRunByEngineWhileMILIsActivated;
            public uint ulTimeSinceDiagnosticTroubleCodesCleared;
            public string szDistanceTraveledWhileMILIsActivated;
            public string szDistanceSinceDiagnosticTroubleCodesCleared;
            public string szMinutesRunByEngineWhileMILIsActivated;
            public string szTimeSinceDiagnosticTroubleCodesCleared;
            #endregion

            #region IComparable interface
            /// <summary>
            /// The four counters do not affect the order; only use and source address do.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj is ReadinessDistance)
                {
                    ReadinessDistance dmA = this;
                    ReadinessDistance dmB = (ReadinessDistance)obj;
                    if ((dmA.bInUse == false) && (dmB.bInUse == false))
                    {
                        return 0;
                    }
                    if ((dmA.bInUse == true) && (dmB.bInUse == false))
                    {
                        return -1;
                    }
                    if ((dmA.bInUse == false) && (dmB.bInUse == true))
                    {
                        return 1;
                    }

                    if (dmA.ucSRC > dmB.ucSRC)
                    {
                        return 1;
                    }
                    if (dmA.ucSRC < dmB.ucSRC)
                    {
                        return -1;
                    }
                    return 0;
                }
                else
                {
                    return 0;
                }
            }
            #endregion
        }

        /// <summary>
        /// Describes one supported SPN: its number, its SAE and OEM descriptions, flags for where
        /// it is supported, and a data length, with text versions of the flags.
        /// </summary>
        public struct SpnSupport : IComparable
        {
            #region constructors
            /// <summary>
            /// The iUnused argument is never read. Every support flag starts false, with matching
            /// "Not Supported" text where it applies.
            /// </summary>
            public SpnSupport(int iUnused = 0)
            {
                bInUse = false;
                ucCANChannel = 0;
                eType = eDMType.Dm24;
                szType = "DM24";
                ucSRC = 0;
                szSRCDescription = "Unknown";
                ulSPN = 0;
                szSAESPNDescription = "Unknown";
                szOEMSPNDescription = "Unknown";
                bByte3Bit5Reserved = false;
                bReservedForSupportedInDataValueDM58 = false;
                bSupportedinScaledTestResults = false;
                bSupportedinDataStream = false;
                bSupportedinDM25ExpandedFreezeFrame = false;
                ulSPNDataLength = 0;
                szByte3Bit5Reserved = "Reserved by SAE";
                // The flag for the DM58 slot starts as "Not Available" rather than "Not
                // Supported", which is a different wording from the other support texts.
                szReservedForSupportedInDataValueDM58 = "Not Available";
                szSupportedinScaledTestResults = "Not Supported";
                szSupportedinDataStream = "Not Supported";
                szSupportedinDM25ExpandedFreezeFrame = "Not Supported";
            }
            #endregion

            #region variable members
            public bool bInUse;
            public byte ucCANChannel;
            public eDMType eType;
            public string szType;
            public byte ucSRC;
            public string szSRCDescription;
            public uint ulSPN;
            public string szSAESPNDescription;
            public string szOEMSPNDescription;
            public bool bByte3Bit5Reserved;
            public bool bReservedForSupportedInDataValueDM58;
            public bool bSupportedinScaledTestResults;
            public bool bSupportedinDataStream;
            public bool bSupportedinDM25ExpandedFreezeFrame;
            public string szByte3Bit5Reserved;
            public string szReservedForSupportedInDataValueDM58;
            public string szSupportedinScaledTestResults;
            public string szSupportedinDataStream;
            public string szSupportedinDM25ExpandedFreezeFrame;
            public uint ulSPNDataLength;
            #endregion

            #region IComparable interface
            /// <summary>
            /// Compares only bInUse. Any two in-use records return 0 whatever their ulSPN or
            /// source, so sorting moves unused slots to the end but leaves the in-use records in no
            /// defined order.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj is SpnSupport)
                {
                    SpnSupport dmA = this;
                    SpnSupport dmB = (SpnSupport)obj;
                    if ((dmA.bInUse == false) && (dmB.bInUse == false))
                    {
                        return 0;
                    }
                    if ((dmA.bInUse == true) && (dmB.bInUse == false))
                    {
                        return -1;
                    }
                    if ((dmA.bInUse == false) && (dmB.bInUse == true))
                    {
                        return 1;
                    }

                    // Because this return covers all in-use pairs, an unstable sort such as
                    // Array.Sort or List.Sort can reorder records with different SPNs from one
                    // sort to the next.
                    return 0;
                }
                else
                {
                    // A non-SpnSupport argument, including null, also returns 0.
                    return 0;
                }
            }
            #endregion
        }

        public partial struct ExpandedFreezeFrame : IComparable
        {
            #region variable members
            /// <summary>
            /// These are the same common header fields as in the other records, followed by the
            /// frame length, SPN, FMI with their SAE and OEM descriptions, occurrence count,
            /// conversion method and raw data.
            /// </summary>
            public bool bInUse;
            public byte ucCANChannel;
            public eDMType eType;
            public string szType;
            public byte ucSRC;
            public string szSRCDescription;
            /// <summary>
            /// This length is a byte, so it can hold values from 0 to 255 only.
            /// </summary>
            public byte ucExpandedFreezeFrameLength;
            public uint Spn;
            public string szSAESPNDescription;
            public string szOEMSPNDescription;
            public byte Fmi;
            public string szSAEFMIDescription;
            public string szOEMFMIDescription;
            public byte ucOccurrenceCount;
            public byte ucConversionMethod;
            /// <summary>
            /// No initializer is given here, so default(ExpandedFreezeFrame) has ucData and all its
            /// string fields set to null until they are assigned.
            /// </summary>
            public byte[] ucData;
            #endregion
        }
    }
}
