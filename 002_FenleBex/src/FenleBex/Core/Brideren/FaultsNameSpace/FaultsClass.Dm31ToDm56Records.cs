/*
 * Plain record structs, one per diagnostic message type from DM31 through DM56, nested in
 * FaultsClass. Each record starts with the same header: an in-use flag, a CAN channel, a type tag
 * as an eDMType value and as text, and a source byte with its description. Message-specific raw
 * values follow, most numeric values paired with a string field for their text form. Each
 * constructor takes an int it never reads and sets every field to zero or an empty string, with
 * the type tag set to that record's message. The CompareTo methods let an array of records be
 * sorted so that in-use records come first, ordered by source.
 */
using System;

namespace FenleBex.Core.Brideren.FaultsNameSpace {
    public partial class FaultsClass {
        public partial struct DtcLampStatus : IComparable {
            /// <summary>
            /// The int argument is never read. A struct cannot declare a parameterless constructor
            /// in older C#, and a bare new with no argument yields the default value, where every
            /// string is null and eType is the enum's zero value. Callers must pass a value, for
            /// example new DtcLampStatus(0), to run this body. The body gives every field a
            /// starting value, so any field added to the struct should get one here too.
            /// </summary>
            public DtcLampStatus(int iUnused = 0) {

                // A fresh record counts as an empty slot, and CompareTo sorts it after every
                // record whose bInUse is true.
                bInUse = false;

                ucCANChannel = 0;

                // The enum tag and its text are set as a pair. If either changes, the other should
                // change with it so the two stay consistent.
                eType = eDMType.Dm31;
                szType = "DM31";

                ucSRC = 0;
                // The description strings start empty rather than null, so they can be read or
                // concatenated without a null check.
                szSRCDescription = "";

                Spn = 0;
                szSAESPNDescription = "";
                szOEMSPNDescription = "";

                Fmi = 0;
                szSAEFMIDescription = "";
                szOEMFMIDescription = "";

                ucOccurrenceCount = 0;

                ucConversionMethod = 0;

                // Each of the four lamps has a steady support byte here, a flash support byte
                // below, and a string for each of those bytes. All start at zero or empty.
                ucDTCxMalfunctionIndicatorLampSupportStatus = 0;
                ucDTCxRedStopLampSupportStatus = 0;
                ucDTCxAmberWarningLampSupportStatus = 0;
                ucDTCxProtectLampSupportStatus = 0;

                ucDTCxFlashMalfunctionIndicatorLampSupportStatus = 0;
                ucDTCxFlashRedStopLampSupportStatus = 0;
                ucDTCxFlashAmberWarningLampSupportStatus = 0;
                ucDTCxFlashProtectLampSupportStatus = 0;

                szDTCxMalfunctionIndicatorLampSupportStatus = "";
                szDTCxRedStopLampSupportStatus = "";
                szDTCxAmberWarningLampSupportStatus = "";
                szDTCxProtectLampSupportStatus = "";

                szDTCxFlashMalfunctionIndicatorLampSupportStatus = "";
                szDTCxFlashRedStopLampSupportStatus = "";
                szDTCxFlashAmberWarningLampSupportStatus = "";
                szDTCxFlashProtectLampSupportStatus = "";
                }

            /// <summary>
            /// Orders records for sorting. When exactly one record is in use, that record comes
            /// first; when both are in use, the lower ucSRC comes first. For example, A in use with
            /// ucSRC 0x17 and B in use with ucSRC 0x00 gives 1, so B sorts ahead of A. An in-use A
            /// with any source against an unused B gives -1.
            /// </summary>
            public int CompareTo(object obj) {
                // A null argument or a value of another type fails this test and returns 0, so it
                // compares as equal instead of raising an exception.
                if (obj is DtcLampStatus) {
                    DtcLampStatus A = this;
                    DtcLampStatus B = (DtcLampStatus)obj;

                    // Two unused records are equal whatever their other fields hold, so empty
                    // slots are not ordered among themselves.
                    if ((A.bInUse == false) && (B.bInUse == false)) {
                        return 0;
                        }
                    else if ((A.bInUse) && (B.bInUse == false)) {
                        return -1;
                        }
                    else if ((A.bInUse == false) && (B.bInUse)) {
                        return 1;
                        }
                    else if (A.ucSRC > B.ucSRC) {
                        return 1;
                        }
                    else if (A.ucSRC < B.ucSRC) {
                        return -1;
                        }
                    else {
                        return 0;
                        }
                    }
                else {
                    return 0;
                    }
                }
            }

        /// <summary>
        /// Record for DM32. It carries a fault identity as an SPN and FMI, each with SAE and OEM
        /// description text, plus three double counters. Its comparer uses source, then SPN, then
        /// FMI.
        /// </summary>
        public struct RegionalEmissions : IComparable {
            public Boolean bInUse;
            public Byte ucCANChannel;
            public eDMType eType;
            public String szType;
            public Byte ucSRC;
            public String szSRCDescription;
            public UInt32 ulSPN;
            public String szSAESPNDescription;
            public String szOEMSPNDescription;
            /// <summary>
            /// Despite its ul prefix this field is a single Byte, so it holds 0 to 255. CompareTo
            /// uses it as the last sort key.
            /// </summary>
            public Byte ulFMI;
            public String szSAEFMIDescription;
            public String szOEMFMIDescription;
            /// <summary>
            /// The three double values are stored as given; nothing in this struct converts or
            /// scales them.
            /// </summary>
            public Double dDTCxTotal;

            public Double dDTCxTotalPreviouslyActiveTime;

            public Double dDTCxTimeUntilDerate;

            /// <summary>
            /// Same dummy-argument constructor as the other records: pass any int to get empty
            /// strings and the Dm32 tag instead of default nulls.
            /// </summary>
            public RegionalEmissions(int iUnused = 0) {

                bInUse = false;

                ucCANChannel = 0;

                eType = eDMType.Dm32;
                szType = "DM32";

                ucSRC = 0;
                szSRCDescription = "";

                ulSPN = 0;
                szSAESPNDescription = "";
                szOEMSPNDescription = "";

                ulFMI = 0;
                szSAEFMIDescription = "";
                szOEMFMIDescription = "";

                dDTCxTotal = 0;

                dDTCxTotalPreviouslyActiveTime = 0;

                dDTCxTimeUntilDerate = 0;

                }

            /// <summary>
            /// Same in-use and source rules as DtcLampStatus, with ties broken by ulSPN and then
            /// ulFMI. For example, two in-use records from source 0x00 with SPN 100 and 110 give -1
            /// for the SPN 100 record. With equal SPN, FMI 3 sorts before FMI 5. A result of 0
            /// needs the same source, SPN and FMI.
            /// </summary>
            public int CompareTo(object obj) {
                if (obj is RegionalEmissions) {
                    RegionalEmissions A = this;
                    RegionalEmissions B = (RegionalEmissions)obj;

                    if ((A.bInUse == false) && (B.bInUse == false)) {
                        return 0;
                        }
                    else if ((A.bInUse) && (B.bInUse == false)) {
                        return -1;
                        }
                    else if ((A.bInUse == false) && (B.bInUse)) {
                        return 1;
                        }
                    else if (A.ucSRC > B.ucSRC) {
                        return 1;
                        }
                    else if (A.ucSRC < B.ucSRC) {
                        return -1;
                        }
                    else if (A.ulSPN > B.ulSPN) {
                        return 1;
                        }
                    else if (A.ulSPN < B.ulSPN) {
                        return -1;
                        }
                    else if (A.ulFMI > B.ulFMI) {
                        return 1;
                        }
                    else if (A.ulFMI < B.ulFMI) {
                        return -1;
                        }
                    else {
                        return 0;
                        }
                    }
                else {
                    return 0;
                    }
                }
            }

        /// <summary>
        /// Record for DM33. It holds one ECD number with two 32-bit engine-hours timers. Its
        /// comparer orders only by in-use state and source.
        /// </summary>
        public struct EmissionIncrease : IComparable {
            public Boolean bInUse;
            public Byte ucCANChannel;
            public eDMType eType;
            public String szType;
            public Byte ucSRC;
            public String szSRCDescription;
            /// <summary>
            /// One record holds one ECD number and its two timers. All three start at zero.
            /// </summary>
            public Byte ucEIAECDNumber;
            public UInt32 ulEIAECDEngineHoursTimer1;
            public UInt32 ulEIAECDEngineHoursTimer2;

            public EmissionIncrease(int iUnused = 0) {

                bInUse = false;

                ucCANChannel = 0;

                eType = eDMType.Dm33;
                szType = "DM33";

                ucSRC = 0;
                szSRCDescription = "";

                ucEIAECDNumber = 0;
                ulEIAECDEngineHoursTimer1 = 0;
                ulEIAECDEngineHoursTimer2 = 0;
                }

            /// <summary>
            /// Same ordering as DtcLampStatus. Records from the same source compare equal even when
            /// their ECD number or timers differ.
            /// </summary>
            public int CompareTo(object obj) {
                if (obj is EmissionIncrease) {
                    EmissionIncrease A = this;
                    EmissionIncrease B = (EmissionIncrease)obj;

                    if ((A.bInUse == false) && (B.bInUse == false)) {
                        return 0;
                        }
                    else if ((A.bInUse) && (B.bInUse == false)) {
                        return -1;
                        }
                    else if ((A.bInUse == false) && (B.bInUse)) {
                        return 1;
                        }
                    else if (A.ucSRC > B.ucSRC) {
                        return 1;
                        }
                    else if (A.ucSRC < B.ucSRC) {
                        return -1;
                        }
                    else {
                        return 0;
                        }
                    }
                else {
                    return 0;
                    }
                }
            }

        /// <summary>
        /// Record for DM34. It keeps NOx and PM status bytes, each with a matching string for its
        /// text form, along with reserved bytes that are stored so the raw message data is kept.
        /// </summary>
        public struct NoxStatus : IComparable {
            public Boolean bInUse;
            public Byte ucCANChannel;
            public eDMType eType;
            public String szType;
            public Byte ucSRC;
            public String szSRCDescription;
            public Byte ucNOxNTEControlAreaStatus;
            public Byte ucManufacturerSpecificNOxNTECarveoutAreaStatus;
            public Byte ucNOxNTEDeficiencyAreaStatus;
            /// <summary>
            /// Holds the reserved bits of the first status byte. Like the other reserved fields it
            /// has no string form.
            /// </summary>
            public Byte ucReservedByte1Bits1And2;
            public Byte ucPMNTEControlAreaStatus;
            public Byte ucManufacturerSpecificPMNTECarveoutAreaStatus;
            public Byte ucPMNTEDeficiencyAreaStatus;
            public Byte ucReservedByte2Bits1And2;

            public String szNOxNTEControlAreaStatus;
            public String szManufacturerSpecificNOxNTECarveoutAreaStatus;
            public String szNOxNTEDeficiencyAreaStatus;
            public String szPMNTEControlAreaStatus;
            public String szManufacturerSpecificPMNTECarveoutAreaStatus;
            public String szPMNTEDeficiencyAreaStatus;

            /// <summary>
            /// The six reserved bytes correspond by name to byte positions 3 to 8 and start at
            /// zero.
            /// </summary>
            public Byte ucReservedforSAEAssignmentByte3;
            public Byte ucReservedforSAEAssignmentByte4;
            public Byte ucReservedforSAEAssignmentByte5;
            public Byte ucReservedforSAEAssignmentByte6;
            public Byte ucReservedforSAEAssignmentByte7;
            public Byte ucReservedforSAEAssignmentByte8;

            /// <summary>
            /// Pass any int so the status strings start empty and the tag is Dm34.
            /// </summary>
            public NoxStatus(int iUnused = 0) {

                bInUse = false;

                ucCANChannel = 0;

                eType = eDMType.Dm34;
                szType = "DM34";

                ucSRC = 0;
                szSRCDescription = "";

                ucNOxNTEControlAreaStatus = 0;
                ucManufacturerSpecificNOxNTECarveoutAreaStatus = 0;
                ucNOxNTEDeficiencyAreaStatus = 0;
                ucReservedByte1Bits1And2 = 0;

                szNOxNTEControlAreaStatus = "";
                szManufacturerSpecificNOxNTECarveoutAreaStatus = "";
                szNOxNTEDeficiencyAreaStatus = "";

                ucPMNTEControlAreaStatus = 0;
                ucManufacturerSpecificPMNTECarveoutAreaStatus = 0;
                ucPMNTEDeficiencyAreaStatus = 0;
                ucReservedByte2Bits1And2 = 0;

                szPMNTEControlAreaStatus = "";
                szManufacturerSpecificPMNTECarveoutAreaStatus = "";
                szPMNTEDeficiencyAreaStatus = "";

                ucReservedforSAEAssignmentByte3 = 0;
                ucReservedforSAEAssignmentByte4 = 0;
                ucReservedforSAEAssignmentByte5 = 0;
                ucReservedforSAEAssignmentByte6 = 0;
                ucReservedforSAEAssignmentByte7 = 0;
                ucReservedforSAEAssignmentByte8 = 0;

                }

            /// <summary>
            /// Orders by in-use state, then by ascending source. Mismatched or null arguments
            /// return 0.
            /// </summary>
            public int CompareTo(object obj) {
                if (obj is NoxStatus) {
                    NoxStatus A = this;
                    NoxStatus B = (NoxStatus)obj;

                    if ((A.bInUse == false) && (B.bInUse == false)) {
                        return 0;
                        }
                    else if ((A.bInUse) && (B.bInUse == false)) {
                        return -1;
                        }
                    else if ((A.bInUse == false) && (B.bInUse)) {
                        return 1;
                        }
                    else if (A.ucSRC > B.ucSRC) {
                        return 1;
                        }
                    else if (A.ucSRC < B.ucSRC) {
                        return -1;
                        }
                    else {
                        return 0;
                        }
                    }
                else {
                    return 0;
                    }
                }
            }

        /// <summary>
        /// Record for DM36. It holds vehicle-level malfunction indicator data: a component count,
        /// three indicator bytes each with a text form, an incomplete monitor count and an
        /// accumulated time. Two reserved bytes are kept as well.
        /// </summary>
        public struct CodeStatus : IComparable {
            public Boolean bInUse;
            public Byte ucCANChannel;
            public eDMType eType;
            public String szType;
            public Byte ucSRC;
            public String szSRCDescription;
            public Byte ucVehicleNonRoadworthyComponentCount;
            public Byte ucVehicleContinuousMalfunctionIndicator;

            public String szVehicleContinuousMalfunctionIndicator;

            public Byte ucVehicleMalfunctionIndicatorDisplayStrategy;

            public String szVehicleMalfunctionIndicatorDisplayStrategy;

            public Byte ucVehicleMalfunctionIndicatorActivationMode;

            public String szVehicleMalfunctionIndicatorActivationMode;

            /// <summary>
            /// Both 32-bit counters start at zero and are stored without conversion.
            /// </summary>
            public UInt32 ulVehicleIncompleteMonitorCount;

            public UInt32 ulVehicleCurrentMIAccumulatedTime;

            public Byte ucReservedForSAEAssignmentByte7;
            public Byte ucReservedForSAEAssignmentByte8;

            /// <summary>
            /// Pass any int to run this body; it sets the Dm36 tag and gives each indicator string
            /// an empty value.
            /// </summary>
            public CodeStatus(int iUnused = 0) {

                bInUse = false;

                ucCANChannel = 0;

                eType = eDMType.Dm36;
                szType = "DM36";

                ucSRC = 0;
                szSRCDescription = "";

                ucVehicleNonRoadworthyComponentCount = 0;
                ucVehicleContinuousMalfunctionIndicator = 0;

                szVehicleContinuousMalfunctionIndicator = "";

                ucVehicleMalfunctionIndicatorDisplayStrategy = 0;

                szVehicleMalfunctionIndicatorDisplayStrategy = "";

                ucVehicleMalfunctionIndicatorActivationMode = 0;

                szVehicleMalfunctionIndicatorActivationMode = "";

                ulVehicleIncompleteMonitorCount = 0;
                ulVehicleCurrentMIAccumulatedTime = 0;

                ucReservedForSAEAssignmentByte7 = 0;
                ucReservedForSAEAssignmentByte8 = 0;

                }

            /// <summary>
            /// Same two-key ordering as the other single-source records: in-use records first, then
            /// ascending ucSRC.
            /// </summary>
            public int CompareTo(object obj) {
                if (obj is CodeStatus) {
                    CodeStatus A = this;
                    CodeStatus B = (CodeStatus)obj;

                    if ((A.bInUse == false) && (B.bInUse == false)) {
                        return 0;
                        }
                    else if ((A.bInUse) && (B.bInUse == false)) {
                        return -1;
                        }
                    else if ((A.bInUse == false) && (B.bInUse)) {
                        return 1;
                        }
                    else if (A.ucSRC > B.ucSRC) {
                        return 1;
                        }
                    else if (A.ucSRC < B.ucSRC) {
                        return -1;
                        }
                    else {
                        return 0;
                        }
                    }
                else {
                    return 0;
                    }
                }
            }

        /// <summary>
        /// Record for DM37. Its layout mirrors CodeStatus with System fields in place of Vehicle
        /// fields. It has one 32-bit count and no accumulated time, and keeps reserved bytes 5 to
        /// 8.
        /// </summary>
        public struct DisplayLamp : IComparable {
            public Boolean bInUse;
            public Byte ucCANChannel;
            public eDMType eType;
            public String szType;
            public Byte ucSRC;
            public String szSRCDescription;
            public Byte ucSystemNonRoadworthyComponentCount;
            public Byte ucSystemContinuousMalfunctionIndicator;

            public String szSystemContinuousMalfunctionIndicator;

            public Byte ucSystemMalfunctionIndicatorDisplayStrategy;

            public String szSystemMalfunctionIndicatorDisplayStrategy;

            public Byte ucSystemMalfunctionIndicatorActivationMode;

            public String szSystemMalfunctionIndicatorActivationMode;

            public UInt32 ulSystemIncompleteMonitorCount;

            public Byte ucReservedForSAEAssignmentByte5;
            public Byte ucReservedForSAEAssignmentByte6;
            public Byte ucReservedForSAEAssignmentByte7;
            public Byte ucReservedForSAEAssignmentByte8;

            /// <summary>
            /// Pass any int to run this body; the tag becomes Dm37 and the strings start empty.
            /// </summary>
            public DisplayLamp(int iUnused = 0) {

                bInUse = false;

                ucCANChannel = 0;

                eType = eDMType.Dm37;
                szType = "DM37";

                ucSRC = 0;
                szSRCDescription = "";

                ucSystemNonRoadworthyComponentCount = 0;
                ucSystemContinuousMalfunctionIndicator = 0;

                szSystemContinuousMalfunctionIndicator = "";

                ucSystemMalfunctionIndicatorDisplayStrategy = 0;

                szSystemMalfunctionIndicatorDisplayStrategy = "";

                ucSystemMalfunctionIndicatorActivationMode = 0;

                szSystemMalfunctionIndicatorActivationMode = "";

                ulSystemIncompleteMonitorCount = 0;

                ucReservedForSAEAssignmentByte5 = 0;
                ucReservedForSAEAssignmentByte6 = 0;
                ucReservedForSAEAssignmentByte7 = 0;
                ucReservedForSAEAssignmentByte8 = 0;

                }

            /// <summary>
            /// In-use records come first, then lower source values; two unused records compare as
            /// equal.
            /// </summary>
            public int CompareTo(object obj) {
                if (obj is DisplayLamp) {
                    DisplayLamp A = this;
                    DisplayLamp B = (DisplayLamp)obj;

                    if ((A.bInUse == false) && (B.bInUse == false)) {
                        return 0;
                        }
                    else if ((A.bInUse) && (B.bInUse == false)) {
                        return -1;
                        }
                    else if ((A.bInUse == false) && (B.bInUse)) {
                        return 1;
                        }
                    else if (A.ucSRC > B.ucSRC) {
                        return 1;
                        }
                    else if (A.ucSRC < B.ucSRC) {
                        return -1;
                        }
                    else {
                        return 0;
                        }
                    }
                else {
                    return 0;
                    }
                }
            }

        /// <summary>
        /// Record for DM38. Beyond the common header it holds a single description string and no
        /// numeric payload.
        /// </summary>
        public struct ProtectionStatus : IComparable {
            public Boolean bInUse;
            public Byte ucCANChannel;
            public eDMType eType;
            public String szType;
            public Byte ucSRC;
            public String szSRCDescription;

            public String szGlobalTechnicalRegulationDescription;

            /// <summary>
            /// Pass any int; the record then starts unused with the Dm38 tag and empty strings.
            /// </summary>
            public ProtectionStatus(int iUnused = 0) {

                bInUse = false;

                ucCANChannel = 0;

                eType = eDMType.Dm38;
                szType = "DM38";

                ucSRC = 0;
                szSRCDescription = "";

                szGlobalTechnicalRegulationDescription = "";

                }

            /// <summary>
            /// Orders only by in-use state and source, since the record holds nothing else that
            /// could be compared.
            /// </summary>
            public int CompareTo(object obj) {
                if (obj is ProtectionStatus) {
                    ProtectionStatus A = this;
                    ProtectionStatus B = (ProtectionStatus)obj;

                    if ((A.bInUse == false) && (B.bInUse == false)) {
                        return 0;
                        }
                    else if ((A.bInUse) && (B.bInUse == false)) {
                        return -1;
                        }
                    else if ((A.bInUse == false) && (B.bInUse)) {
                        return 1;
                        }
                    else if (A.ucSRC > B.ucSRC) {
                        return 1;
                        }
                    else if (A.ucSRC < B.ucSRC) {
                        return -1;
                        }
                    else {
                        return 0;
                        }
                    }
                else {
                    return 0;
                    }
                }
            }

        /// <summary>
        /// Record for DM39. It holds two double counters and two reserved bytes, and orders by
        /// in-use state and source.
        /// </summary>
        public struct DM39 : IComparable {
            public Boolean bInUse;
            public Byte ucCANChannel;
            public eDMType eType;
            public String szType;
            public Byte ucSRC;
            public String szSRCDescription;

            /// <summary>
            /// Both doubles start at zero; nothing in this struct converts or scales them.
            /// </summary>
            public Double dSystemCumulativeContinuousMITime;

            public Double dSystemGreatestB1Counter;

            public Byte ucReservedForSAEAssignmentByte7;
            public Byte ucReservedForSAEAssignmentByte8;

            /// <summary>
            /// Pass any int to run this body; the tag becomes Dm39.
            /// </summary>
            public DM39(int iUnused = 0) {

                bInUse = false;

                ucCANChannel = 0;

                eType = eDMType.Dm39;
                szType = "DM39";

                ucSRC = 0;
                szSRCDescription = "";

                dSystemCumulativeContinuousMITime = 0;

                dSystemGreatestB1Counter = 0;

                ucReservedForSAEAssignmentByte7 = 0;
                ucReservedForSAEAssignmentByte8 = 0;

                }

            /// <summary>
            /// Same ordering as the other records: in-use first, then ascending ucSRC, with 0 for a
            /// null or another type.
            /// </summary>
            public int CompareTo(object obj) {
                if (obj is DM39) {
                    DM39 A = this;
                    DM39 B = (DM39)obj;

                    if ((A.bInUse == false) && (B.bInUse == false)) {
                        return 0;
                        }
                    else if ((A.bInUse) && (B.bInUse == false)) {
                        return -1;
                        }
                    else if ((A.bInUse == false) && (B.bInUse)) {
                        return 1;
                        }
                    else if (A.ucSRC > B.ucSRC) {
                        return 1;
                        }
                    else if (A.ucSRC < B.ucSRC) {
                        return -1;
                        }
                    else {
                        return 0;
                        }
                    }
                else {
                    return 0;
                    }
                }
            }

        /// <summary>
        /// Record for DM40. It has the same SPN and FMI fields as RegionalEmissions plus one double
        /// counter. Unlike RegionalEmissions, its comparer does not look at SPN or FMI.
        /// </summary>
        public struct DM40 : IComparable {
            public Boolean bInUse;
            public Byte ucCANChannel;
            public eDMType eType;
            public String szType;
            public Byte ucSRC;
            public String szSRCDescription;
            public UInt32 ulSPN;
            public String szSAESPNDescription;
            public String szOEMSPNDescription;
            /// <summary>
            /// Here the FMI field is named with a uc prefix and is a Byte, the same type that
            /// RegionalEmissions stores under ulFMI.
            /// </summary>
            public Byte ucFMI;
            public String szSAEFMIDescription;
            public String szOEMFMIDescription;

            public Double dFailureSpecificB1Counter;

            /// <summary>
            /// Pass any int; the fault identity fields start at zero, their descriptions start
            /// empty and the tag is Dm40.
            /// </summary>
            public DM40(int iUnused = 0) {

                bInUse = false;

                ucCANChannel = 0;

                eType = eDMType.Dm40;
                szType = "DM40";

                ucSRC = 0;
                szSRCDescription = "";

                ulSPN = 0;
                szSAESPNDescription = "";
                szOEMSPNDescription = "";

                ucFMI = 0;
                szSAEFMIDescription = "";
                szOEMFMIDescription = "";

                dFailureSpecificB1Counter = 0;

                }

            /// <summary>
            /// Only the in-use state and source are compared. Two in-use records from the same
            /// source with different SPN or FMI return 0, so a sort leaves their order undefined.
            /// </summary>
            public int CompareTo(object obj) {
                if (obj is DM40) {
                    DM40 A = this;
                    DM40 B = (DM40)obj;

                    if ((A.bInUse == false) && (B.bInUse == false)) {
                        return 0;
                        }
                    else if ((A.bInUse) && (B.bInUse == false)) {
                        return -1;
                        }
                    else if ((A.bInUse == false) && (B.bInUse)) {
                        return 1;
                        }
                    else if (A.ucSRC > B.ucSRC) {
                        return 1;
                        }
                    else if (A.ucSRC < B.ucSRC) {
                        return -1;
                        }
                    else {
                        return 0;
                        }
                    }
                else {
                    return 0;
                    }
                }
            }

        public partial struct Dm56Message : IComparable {
            public Boolean bInUse;
            public Byte ucCANChannel;
            public eDMType eType;
            public String szType;
            public Byte ucSRC;
            public String szSRCDescription;

            /// <summary>
            /// Both payload fields are strings, so the model year is kept as text rather than as a
            /// number.
            /// </summary>
            public String szModelYear;

            public String szCertificationEngineFamilyName;

            /// <summary>
            /// Pass any int to run this body; the record starts unused with the Dm56 tag and empty
            /// text fields.
            /// </summary>
            public Dm56Message(int iUnused = 0) {

                bInUse = false;

                ucCANChannel = 0;

                eType = eDMType.Dm56;
                szType = "DM56";

                ucSRC = 0;
                szSRCDescription = "";

                szModelYear = "";

                szCertificationEngineFamilyName = "";

                }
            }
        }
    }
