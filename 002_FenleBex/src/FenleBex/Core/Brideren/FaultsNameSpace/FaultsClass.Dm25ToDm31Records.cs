/*
 * Defines record structs that hold decoded diagnostic data for one source each, one per eDMType
 * value that a constructor sets: Dm25, Dm26, Dm29 and Dm30, plus lamp-status fields for
 * DtcLampStatus. Each record stores raw byte or numeric fields alongside string fields that hold
 * text for the same items. Each record also carries the same leading fields: bInUse, ucCANChannel,
 * eType, szType, ucSRC and szSRCDescription. The constructors here take an int they never read and
 * set every field to false, zero, null or the record's own eType. The CompareTo methods here share
 * one ordering: records with bInUse true come before records with it false, two unused records
 * compare equal, and in-use records are ordered by ascending ucSRC. ExpandedFreezeFrame also
 * breaks ucSRC ties by Spn and then by Fmi.
 */
using System;

namespace FenleBex.Core.Brideren.FaultsNameSpace
{
    public partial class FaultsClass
    {
        public partial struct ExpandedFreezeFrame
        {
            /// <summary>
            /// The iUnused argument is never read; passing it is only how callers run this field
            /// setup. A default-valued instance, such as an array element never assigned, skips
            /// this constructor, so its ucData stays null and its eType holds the enum's zero
            /// value, which need not be Dm25.
            /// </summary>
            public ExpandedFreezeFrame(int iUnused = 0)
            {
                // A freshly built record starts unused, so CompareTo places it after every in-use
                // record until a caller sets this to true.
                bInUse = false;
                ucCANChannel = 0;
                eType = eDMType.Dm25;
                szType = null;
                ucSRC = 0;
                szSRCDescription = null;
                ucExpandedFreezeFrameLength = 0;
                Spn = 0;
                szSAESPNDescription = null;
                szOEMSPNDescription = null;
                Fmi = 0;
                szSAEFMIDescription = null;
                szOEMFMIDescription = null;
                ucOccurrenceCount = 0;
                ucConversionMethod = 0;
                // A fixed 50-byte buffer. Arrays are reference types, so copying this struct (by
                // assignment, by passing it by value, or by boxing it for CompareTo) copies only
                // the reference, and every copy reads and writes the same bytes.
                ucData = new byte[50];

            }

            /// <summary>
            /// Orders records for sorting: in-use before unused, then ascending ucSRC, Spn and Fmi.
            /// Example: two in-use records both have ucSRC 3 and Spn 100, with Fmi 2 on the left
            /// and Fmi 5 on the right. They tie on SRC and SPN, the Fmi test returns -1, and the
            /// Fmi 2 record sorts first.
            /// </summary>
            public int CompareTo(object obj)
            {
                // A null argument or any other type fails this test and falls to the final else,
                // which returns 0, so such a value is reported as equal and no exception is
                // raised.
                if (obj is ExpandedFreezeFrame)
                {
                    // l and r are local copies of this and of the unboxed argument; the method
                    // only reads their fields, so neither record is changed.
                    ExpandedFreezeFrame l = this;
                    ExpandedFreezeFrame r = (ExpandedFreezeFrame)obj;

                    // Two unused records are equal whatever else they hold, so stale values left
                    // in unused slots never affect the order.
                    if (l.bInUse == false && r.bInUse == false)
                    {
                        return 0;
                    }
                    else
                    {
                        // When exactly one side is in use, that side is always the smaller, which
                        // moves unused entries to the end of a sorted collection.
                        if (l.bInUse == true && r.bInUse == false)
                        {
                            return -1;
                        }
                        else
                        {
                            if (l.bInUse == false && r.bInUse == true)
                            {
                                return 1;
                            }
                            else
                            {
                                // Reached only when both records are in use. ucSRC is the first
                                // key; Spn and Fmi are consulted only when ucSRC is equal.
                                if (l.ucSRC > r.ucSRC)
                                {
                                    return 1;
                                }
                                else
                                {
                                    if (l.ucSRC < r.ucSRC)
                                    {
                                        return -1;
                                    }
                                    else
                                    {
                                        // SRC are Equal, compare SPNs
                                        if (l.Spn > r.Spn)
                                        {
                                           return 1;
                                        }
                                        else
                                        {
                                            if (l.Spn < r.Spn)
                                            {
                                                return -1;
                                            }
                                            else
                                            {
                                                // SPN are Equal, now look at FMI
                                                if (l.Fmi > r.Fmi)
                                                {
                                                    return 1;
                                                }
                                                else
                                                {
                                                    if (l.Fmi < r.Fmi)
                                                    {
                                                        return -1;
                                                    }
                                                    else
                                                    {
                                                        // Equal SRC, SPN and FMI give 0. Occurrence count,
                                                        // conversion method and ucData play no part, so
                                                        // records differing only there are equal for sorting
                                                        // purposes.
                                                        return 0;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Holds one source's readiness report: two counters, then one byte and one string for each
        /// named monitor field. The monitor fields are declared in groups of four, following the
        /// byte and bit numbers in the reserved fields' names.
        /// </summary>
        public struct ReadinessStatus : IComparable
        {
            /// <summary>
            /// Only the in-use flag and ucSRC are read by CompareTo; every other field here is
            /// ignored by the ordering.
            /// </summary>
            public bool bInUse;
            public byte ucCANChannel;
            public eDMType eType;
            public string szType;
            public byte ucSRC;
            public string szSRCDescription;
            /// <summary>
            /// The only two-byte numeric field in this record; every other numeric field is a
            /// single byte.
            /// </summary>
            public ushort usTimeSinceEngineStart;
            /// <summary>
            /// A byte, so the stored count is limited to 0 through 255.
            /// </summary>
            public byte ucNumberOfWarmUpsSinceDTCsCleared;

            /// <summary>
            /// Raw value for the flag each field names. The code here only zeroes these fields and
            /// keeps whatever a caller writes; it does not check that a value is 0 or 1.
            /// </summary>
            public byte ucByte4Bit8ReservedForAssignmentBySAE;
            public byte ucComprehensiveComponentCompleted;
            public byte ucFuelSystemMonitoringCompleted;
            public byte ucMisfireMonitoringCompleted;

            public byte ucByte4Bit4ReservedForAssignmentBySAE;
            public byte ucComprehensiveComponentEnabled;
            public byte ucFuelSystemMonitoringEnabled;
            public byte ucMisfireMonitoringEnabled;

            public byte ucEGRVVTSystemMonitoringEnabled;
            public byte ucExhaustGasSensorHeaterMonitoringEnabled;
            public byte ucExhaustGasSensorMonitoringEnabled;
            public byte ucACSystemRefrigerantMonitoringEnabled;

            public byte ucSecondaryAirSystemMonitoringEnabled;
            public byte ucEvaporativeSystemMonitoringEnabled;
            public byte ucHeatedCatalystMonitoringEnabled;
            public byte ucCatalystMonitoringEnabled;

            public byte ucByte6Bit8ReservedForAssignmentBySAE;
            public byte ucByte6Bit7ReservedForAssignmentBySAE;
            public byte ucByte6Bit6ReservedForAssignmentBySAE;
            public byte ucNMHCConvertingCatalystMonitoringEnabled;

            public byte ucNOxConvertingCatalystAndOrNOxAbsorberMonitoringEnabled;
            public byte ucDieselParticulateFilterMonitoringEnabled;
            public byte ucBoostPressureControlSystemMonitoringEnabled;
            public byte ucColdStartAidSystemMonitoringEnabled;

            /// <summary>
            /// Each monitor from ucEGRVVTSystemMonitoringEnabled through
            /// ucColdStartAidSystemMonitoringEnabled has a matching Status field in the same order.
            /// The reserved fields here are named for byte 8 rather than byte 6.
            /// </summary>
            public byte ucEGRVVTSystemMonitoringStatus;
            public byte ucExhaustGasSensorHeaterMonitoringStatus;
            public byte ucExhaustGasSensorMonitoringStatus;
            public byte ucACSystemRefrigerantMonitoringStatus;

            public byte ucSecondaryAirSystemMonitoringStatus;
            public byte ucEvaporativeSystemMonitoringStatus;
            public byte ucHeatedCatalystMonitoringStatus;
            public byte ucCatalystMonitoringStatus;

            public byte ucByte8Bit8ReservedForAssignmentBySAE;
            public byte ucByte8Bit7ReservedForAssignmentBySAE;
            public byte ucByte8Bit6ReservedForAssignmentBySAE;
            public byte ucNMHCConvertingCatalystMonitoringStatus;

            public byte ucNOxConvertingCatalystAndOrNOxAbsorberMonitoringStatus;
            public byte ucDieselParticulateFilterMonitoringStatus;
            public byte ucBoostPressureControlSystemMonitoringStatus;
            public byte ucColdStartAidSystemMonitoringStatus;
            
            /// <summary>
            /// Text fields, one for each uc field above and in the same order. The constructor sets
            /// all of them to null, so readers must handle null until something fills them in.
            /// </summary>
            public string szByte4Bit8ReservedForAssignmentBySAE;
            public string szComprehensiveComponentCompleted;
            public string szFuelSystemMonitoringCompleted;
            public string szMisfireMonitoringCompleted;

            public string szByte4Bit4ReservedForAssignmentBySAE;
            public string szComprehensiveComponentEnabled;
            public string szFuelSystemMonitoringEnabled;
            public string szMisfireMonitoringEnabled;

            public string szEGRVVTSystemMonitoringEnabled;
            public string szExhaustGasSensorHeaterMonitoringEnabled;
            public string szExhaustGasSensorMonitoringEnabled;
            public string szACSystemRefrigerantMonitoringEnabled;

            public string szSecondaryAirSystemMonitoringEnabled;
            public string szEvaporativeSystemMonitoringEnabled;
            public string szHeatedCatalystMonitoringEnabled;
            public string szCatalystMonitoringEnabled;

            public string szByte6Bit8ReservedForAssignmentBySAE;
            public string szByte6Bit7ReservedForAssignmentBySAE;
            public string szByte6Bit6ReservedForAssignmentBySAE;
            public string szNMHCConvertingCatalystMonitoringEnabled;

            public string szNOxConvertingCatalystAndOrNOxAbsorberMonitoringEnabled;
            public string szDieselParticulateFilterMonitoringEnabled;
            public string szBoostPressureControlSystemMonitoringEnabled;
            public string szColdStartAidSystemMonitoringEnabled;

            public string szEGRVVTSystemMonitoringStatus;
            public string szExhaustGasSensorHeaterMonitoringStatus;
            public string szExhaustGasSensorMonitoringStatus;
            public string szACSystemRefrigerantMonitoringStatus;

            public string szSecondaryAirSystemMonitoringStatus;
            public string szEvaporativeSystemMonitoringStatus;
            public string szHeatedCatalystMonitoringStatus;
            public string szCatalystMonitoringStatus;

            public string szByte8Bit8ReservedForAssignmentBySAE;
            public string szByte8Bit7ReservedForAssignmentBySAE;
            public string szByte8Bit6ReservedForAssignmentBySAE;
            public string szNMHCConvertingCatalystMonitoringStatus;

            public string szNOxConvertingCatalystAndOrNOxAbsorberMonitoringStatus;
            public string szDieselParticulateFilterMonitoringStatus;
            public string szBoostPressureControlSystemMonitoringStatus;
            public string szColdStartAidSystemMonitoringStatus;
       
            /// <summary>
            /// Follows the same pattern as the other constructors: iUnused is never read, and every
            /// uc and sz field is assigned, so the record starts as an unused Dm26 report with all
            /// flags 0 and all text null.
            /// </summary>
            public ReadinessStatus(int iUnused = 0)
            {
                bInUse = false;
                ucCANChannel = 0;
                // Set here so a record built by this constructor names its kind; a default-valued
                // instance does not get this value.
                eType = eDMType.Dm26;
                szType = null;
                ucSRC = 0;
                szSRCDescription = null;
                usTimeSinceEngineStart = 0;
                ucNumberOfWarmUpsSinceDTCsCleared = 0;

                ucByte4Bit8ReservedForAssignmentBySAE = 0;
                ucComprehensiveComponentCompleted = 0;
                ucFuelSystemMonitoringCompleted = 0;
                ucMisfireMonitoringCompleted = 0;
                ucByte4Bit4ReservedForAssignmentBySAE = 0;
                ucComprehensiveComponentEnabled = 0;
                ucFuelSystemMonitoringEnabled = 0;
                ucMisfireMonitoringEnabled = 0;
                ucEGRVVTSystemMonitoringEnabled = 0;
                ucExhaustGasSensorHeaterMonitoringEnabled = 0;
                ucExhaustGasSensorMonitoringEnabled = 0;
                ucACSystemRefrigerantMonitoringEnabled = 0;
                ucSecondaryAirSystemMonitoringEnabled = 0;
                ucEvaporativeSystemMonitoringEnabled = 0;
                ucHeatedCatalystMonitoringEnabled = 0;
                ucCatalystMonitoringEnabled = 0;
                ucByte6Bit8ReservedForAssignmentBySAE = 0;
                ucByte6Bit7ReservedForAssignmentBySAE = 0;
                ucByte6Bit6ReservedForAssignmentBySAE = 0;
                ucNMHCConvertingCatalystMonitoringEnabled = 0;
                ucNOxConvertingCatalystAndOrNOxAbsorberMonitoringEnabled = 0;
                ucDieselParticulateFilterMonitoringEnabled = 0;
                ucBoostPressureControlSystemMonitoringEnabled = 0;
                ucColdStartAidSystemMonitoringEnabled = 0;
                ucEGRVVTSystemMonitoringStatus = 0;
                ucExhaustGasSensorHeaterMonitoringStatus = 0;
                ucExhaustGasSensorMonitoringStatus = 0;
                ucACSystemRefrigerantMonitoringStatus = 0;
                ucSecondaryAirSystemMonitoringStatus = 0;
                ucEvaporativeSystemMonitoringStatus = 0;
                ucHeatedCatalystMonitoringStatus = 0;
                ucCatalystMonitoringStatus = 0;
                ucByte8Bit8ReservedForAssignmentBySAE = 0;
                ucByte8Bit7ReservedForAssignmentBySAE = 0;
                ucByte8Bit6ReservedForAssignmentBySAE = 0;
                ucNMHCConvertingCatalystMonitoringStatus = 0;
                ucNOxConvertingCatalystAndOrNOxAbsorberMonitoringStatus = 0;
                ucDieselParticulateFilterMonitoringStatus = 0;
                ucBoostPressureControlSystemMonitoringStatus = 0;
                ucColdStartAidSystemMonitoringStatus = 0;

                szByte4Bit8ReservedForAssignmentBySAE = null;
                szComprehensiveComponentCompleted = null;
                szFuelSystemMonitoringCompleted = null;
                szMisfireMonitoringCompleted = null;
                szByte4Bit4ReservedForAssignmentBySAE = null;
                szComprehensiveComponentEnabled = null;
                szFuelSystemMonitoringEnabled = null;
                szMisfireMonitoringEnabled = null;
                szEGRVVTSystemMonitoringEnabled = null;
                szExhaustGasSensorHeaterMonitoringEnabled = null;
                szExhaustGasSensorMonitoringEnabled = null;
                szACSystemRefrigerantMonitoringEnabled = null;
                szSecondaryAirSystemMonitoringEnabled = null;
                szEvaporativeSystemMonitoringEnabled = null;
                szHeatedCatalystMonitoringEnabled = null;
                szCatalystMonitoringEnabled = null;
                szByte6Bit8ReservedForAssignmentBySAE = null;
                szByte6Bit7ReservedForAssignmentBySAE = null;
                szByte6Bit6ReservedForAssignmentBySAE = null;
                szNMHCConvertingCatalystMonitoringEnabled = null;
                szNOxConvertingCatalystAndOrNOxAbsorberMonitoringEnabled = null;
                szDieselParticulateFilterMonitoringEnabled = null;
                szBoostPressureControlSystemMonitoringEnabled = null;
                szColdStartAidSystemMonitoringEnabled = null;
                szEGRVVTSystemMonitoringStatus = null;
                szExhaustGasSensorHeaterMonitoringStatus = null;
                szExhaustGasSensorMonitoringStatus = null;
                szACSystemRefrigerantMonitoringStatus = null;
                szSecondaryAirSystemMonitoringStatus = null;
                szEvaporativeSystemMonitoringStatus = null;
                szHeatedCatalystMonitoringStatus = null;
                szCatalystMonitoringStatus = null;
                szByte8Bit8ReservedForAssignmentBySAE = null;
                szByte8Bit7ReservedForAssignmentBySAE = null;
                szByte8Bit6ReservedForAssignmentBySAE = null;
                szNMHCConvertingCatalystMonitoringStatus = null;
                szNOxConvertingCatalystAndOrNOxAbsorberMonitoringStatus = null;
                szDieselParticulateFilterMonitoringStatus = null;
                szBoostPressureControlSystemMonitoringStatus = null;
                szColdStartAidSystemMonitoringStatus = null;
            }

            /// <summary>
            /// Orders by in-use state, then by ucSRC alone; no monitor field is compared. Example:
            /// two in-use reports with SRC 0 and SRC 33 give -1, so the SRC 0 report sorts first.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj is ReadinessStatus)
                {
                    ReadinessStatus l = this;
                    ReadinessStatus r = (ReadinessStatus)obj;

                    if (l.bInUse == false && r.bInUse == false)
                    {
                        return 0;
                    }
                    else
                    {
                        if (l.bInUse == true && r.bInUse == false)
                        {
                            return -1;
                        }
                        else
                        {
                            if (l.bInUse == false && r.bInUse == true)
                            {
                                return 1;
                            }
                            else
                            {
                                // byte compares as unsigned, so SRC 0 sorts ahead of SRC 255.
                                if (l.ucSRC > r.ucSRC)
                                {
                                    return 1;
                                }
                                else
                                {
                                    if (l.ucSRC < r.ucSRC)
                                    {
                                        return -1;
                                    }
                                    else
                                    {
                                        // Reports from the same source are equal. A sort that is
                                        // not stable, such as Array.Sort, may swap such entries.
                                        return 0;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // An argument of any other type, or null, gives 0 rather than an exception.
                    return 0;
                }
            }
        }

        /// <summary>
        /// Holds per-source DTC counts. Each count is a single byte, covering 0 to 255, and three
        /// trailing bytes fill the reserved positions named 6, 7 and 8.
        /// </summary>
        public struct DtcCounts : IComparable
        {
            public bool bInUse;
            public byte ucCANChannel;
            public eDMType eType;
            public string szType;
            public byte ucSRC;
            public string szSRCDescription;
            public byte ucEmissionRelatedPendingDTCCount;
            public byte ucAllPendingDTCCount;
            public byte ucEmissionRelatedMILOnDTCCount;
            public byte ucEmissionRelatedPreviouslyMILOnDTCCount;
            public byte ucEmissionRelatedPermanentDTCCount;

            public byte ucByte6ReservedforSAEAssignment;
            public byte ucByte7ReservedforSAEAssignment;
            public byte ucByte8ReservedforSAEAssignment;

            /// <summary>
            /// Builds an unused Dm29 record with every count and reserved byte at zero; iUnused is
            /// not read.
            /// </summary>
            public DtcCounts(int iUnused = 0)
            {
                bInUse = false;
                ucCANChannel = 0;
                eType = eDMType.Dm29;
                szType = null;
                ucSRC = 0;
                szSRCDescription = null;
                ucEmissionRelatedPendingDTCCount = 0;
                ucAllPendingDTCCount = 0;
                ucEmissionRelatedMILOnDTCCount = 0;
                ucEmissionRelatedPreviouslyMILOnDTCCount = 0;
                ucEmissionRelatedPermanentDTCCount = 0;
                ucByte6ReservedforSAEAssignment = 0;
                ucByte7ReservedforSAEAssignment = 0;
                ucByte8ReservedforSAEAssignment = 0;
            }

            /// <summary>
            /// Uses the same ordering as ReadinessStatus, and the counts play no part. Example: an
            /// in-use record with SRC 5 compared with an unused one with SRC 0 returns -1, because
            /// the in-use check runs before any SRC check.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj is DtcCounts)
                {
                    DtcCounts l = this;
                    DtcCounts r = (DtcCounts)obj;

                    if (l.bInUse == false && r.bInUse == false)
                    {
                        return 0;
                    }
                    else
                    {
                        if (l.bInUse == true && r.bInUse == false)
                        {
                            return -1;
                        }
                        else
                        {
                            if (l.bInUse == false && r.bInUse == true)
                            {
                                return 1;
                            }
                            else
                            {
                                if (l.ucSRC > r.ucSRC)
                                {
                                    return 1;
                                }
                                else
                                {
                                    if (l.ucSRC < r.ucSRC)
                                    {
                                        return -1;
                                    }
                                    else
                                    {
                                        return 0;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // An argument of any other type, or null, compares as equal.
                    return 0;
                }
            }
        }

        /// <summary>
        /// Holds one test result: its test, SPN, FMI and SLOT identifiers, the measured value with
        /// its upper and lower limits, and the resolution and offset values, all kept as doubles.
        /// </summary>
        public struct ScaledTestResult : IComparable
        {
            public bool bInUse;
            public byte ucCANChannel;
            public eDMType eType;
            public string szType;
            public byte ucSRC;
            public string szSRCDescription;
            /// <summary>
            /// The identifier fields are uint and hold values up to 4294967295; Fmi alone is a byte
            /// and is limited to 0 through 255.
            /// </summary>
            public uint ulTestIdentifier;
            public uint Spn;
            public string szSAESPNDescription;
            public string szOEMSPNDescription;
            public byte Fmi;
            public string szSAEFMIDescription;
            public string szOEMFMIDescription;
            public uint ulSLOTIdentifier;
            /// <summary>
            /// Stored as given. This code does no scaling or limit check, so comparing dTestValue
            /// against dTestLimitMinimum and dTestLimitMaximum is left to whoever reads the record.
            /// </summary>
            public double dTestValue;
            public double dTestLimitMaximum;
            public double dTestLimitMinimum;
            public string szTestInterpretation;
            public double dBitResolution;
            public double dLowRangeAndOffset;

            /// <summary>
            /// Starts an unused Dm30 record with all numbers at 0 or 0.0 and all text null; iUnused
            /// is not read.
            /// </summary>
            public ScaledTestResult(int iUnused = 0)
            {
                bInUse = false;
                ucCANChannel = 0;
                eType = eDMType.Dm30;
                szType = null;
                ucSRC = 0;
                szSRCDescription = null;
                ulTestIdentifier = 0;
                Spn = 0;
                szSAESPNDescription = null;
                szOEMSPNDescription = null;
                Fmi = 0;
                szSAEFMIDescription = null;
                szOEMFMIDescription = null;
                ulSLOTIdentifier = 0;
                szTestInterpretation = null;
                dTestValue = 0.0;
                dTestLimitMaximum = 0.0;
                dTestLimitMinimum = 0.0;
                dBitResolution = 0.0;
                dLowRangeAndOffset = 0.0;
            }

            /// <summary>
            /// Unlike ExpandedFreezeFrame, this compares only bInUse and ucSRC; Spn, Fmi and
            /// ulTestIdentifier play no part. All in-use results from one source therefore compare
            /// equal, and a sort that is not stable leaves them in no set order.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj is ScaledTestResult)
                {
                    ScaledTestResult l = this;
                    ScaledTestResult r = (ScaledTestResult)obj;

                    if (l.bInUse == false && r.bInUse == false)
                    {
                        return 0;
                    }
                    else
                    {
                        if (l.bInUse == true && r.bInUse == false)
                        {
                            return -1;
                        }
                        else
                        {
                            if (l.bInUse == false && r.bInUse == true)
                            {
                                return 1;
                            }
                            else
                            {
                                if (l.ucSRC > r.ucSRC)
                                {
                                    return 1;
                                }
                                else
                                {
                                    if (l.ucSRC < r.ucSRC)
                                    {
                                        return -1;
                                    }
                                    else
                                    {
                                        return 0;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    return 0;
                }
            }
        }

        public partial struct DtcLampStatus : IComparable
        {
            /// <summary>
            /// Holds the shared leading fields, then one DTC with its occurrence count and
            /// conversion method, then eight lamp support bytes, each matched by a string field
            /// with the same suffix.
            /// </summary>
            public bool bInUse;
            public byte ucCANChannel;
            public eDMType eType;
            public string szType;
            public byte ucSRC;
            public string szSRCDescription;
            /// <summary>
            /// Spn is a uint and Fmi a byte, as in ScaledTestResult, so these values can be copied
            /// between the two records without conversion.
            /// </summary>
            public uint Spn;
            public string szSAESPNDescription;
            public string szOEMSPNDescription;
            public byte Fmi;
            public string szSAEFMIDescription;
            public string szOEMFMIDescription;
            public byte ucOccurrenceCount;
            public byte ucConversionMethod;

            /// <summary>
            /// Four lamps each appear twice, once plain and once with Flash in the name, for eight
            /// bytes in all.
            /// </summary>
            public byte ucDTCxMalfunctionIndicatorLampSupportStatus;
            public byte ucDTCxRedStopLampSupportStatus;
            public byte ucDTCxAmberWarningLampSupportStatus;
            public byte ucDTCxProtectLampSupportStatus;
            public byte ucDTCxFlashMalfunctionIndicatorLampSupportStatus;
            public byte ucDTCxFlashRedStopLampSupportStatus;
            public byte ucDTCxFlashAmberWarningLampSupportStatus;
            public byte ucDTCxFlashProtectLampSupportStatus;
            /// <summary>
            /// Text forms of the eight bytes above, one for each byte and in the same order.
            /// </summary>
            public string szDTCxMalfunctionIndicatorLampSupportStatus;
            public string szDTCxRedStopLampSupportStatus;
            public string szDTCxAmberWarningLampSupportStatus;
            public string szDTCxProtectLampSupportStatus;
            public string szDTCxFlashMalfunctionIndicatorLampSupportStatus;
            public string szDTCxFlashRedStopLampSupportStatus;
            public string szDTCxFlashAmberWarningLampSupportStatus;
            public string szDTCxFlashProtectLampSupportStatus;

        }

    }
}
