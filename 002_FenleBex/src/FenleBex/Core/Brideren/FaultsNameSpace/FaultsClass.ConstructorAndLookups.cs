/*
 * Sets up per-message storage for diagnostic records and provides lookup tables that translate
 * between J1939 PGN numbers, eDMType values and display text. The constructor allocates a
 * fixed-size array for each diagnostic record kind and a growable list, stores the globals
 * reference, and only then calls Initialize. GetDTCType and GetDTCTypePGN hold the same PGN/type
 * pairs in opposite directions, so a known PGN survives a round trip, while unknown input falls
 * back to eUnused or 0. The remaining methods turn a PGN, eDMType, lamp code, SPN or FMI into a
 * label or description string, returning a fixed fallback string when nothing matches.
 */
using System.Collections.Generic;
using System;
using FenleBex.Core.Brideren.GlobalsNameSpace;

namespace FenleBex.Core.Brideren.FaultsNameSpace
{
    public partial class FaultsClass
    {
        /// <summary>
        /// Builds the storage for every diagnostic message kind before Initialize runs, so
        /// Initialize and anything it calls find every array, the list and the globals field
        /// already assigned. G is passed by ref, but the field stores only its current value, so
        /// later assignments to the caller's variable are not seen by this object.
        /// </summary>
        public FaultsClass(ref GlobalsClass G)
        {
            // Each DM array is allocated with a fixed 500 slots and no constructors of the element
            // types run here; code that fills these arrays must stay within indices 0 to 499.
            DMList = new ActiveFault[500];
            DM4List = new FreezeFrame[500];
            DM5List = new ReadinessSummary[500];
            DM8List = new TestResult[500];
            DM10List = new SourceSpecificFault[500];
            DM19List = new CalibrationInfo[500];
            DM20List = new MonitorPerformance[500];
            DM21List = new ReadinessDistance[500];
            DM24List = new SpnSupport[500];
            DM25List = new ExpandedFreezeFrame[500];
            DM26List = new ReadinessStatus[500];
            DM29List = new DtcCounts[500];
            DM30List = new ScaledTestResult[500];
            DM31List = new DtcLampStatus[500];
            DM32List = new RegionalEmissions[500];
            DM33List = new EmissionIncrease[500];
            DM34List = new NoxStatus[500];
            DM36List = new CodeStatus[500];
            DM37List = new DisplayLamp[500];
            DM38List = new ProtectionStatus[500];
            DM39List = new DM39[500];
            DM40List = new DM40[500];
            DM56List = new Dm56Message[500];
            DM57List = new Dm57Message[500];
            J1587FaultList = new J1587Fault[500];
            J2012FaultList = new J2012Fault[500];
            // Unlike the fixed arrays above, this collection starts empty and grows as entries are
            // added, so it has no 500-entry ceiling.
            CMMNS_DTCList = new List<CMMNS_DTC>();
            // Assigned before Initialize is called so that the globals reference is already set
            // when initialization runs.
            globals = G;

            Initialize();
        }

        /// <summary>
        /// Maps a received PGN to its diagnostic message type by exact numeric match, so the PGN
        /// must be passed in the same form as these constants. For example, 65226 gives Dm1 and
        /// 40448 gives Dm29, while any value not listed, such as 0, gives eUnused. The pairs here
        /// match those in GetDTCTypePGN, so GetDTCTypePGN(GetDTCType(p)) returns p for every listed
        /// p.
        /// </summary>
        public eDMType GetDTCType(uint ulPGN)
        {
            // The cases do not follow numeric order; several types sit in lower PGN ranges (for
            // example DM19 at 54016 and DM29 to DM35 between 40448 and 41984), while DM36 to DM52
            // count down one by one from 64868 to 64852.
            switch (ulPGN)  // find the received DM
            {
                case 65226:         // DM1
                    return eDMType.Dm1;
                case 65227:         // DM2 
                    return eDMType.Dm2;
                case 65229:         // DM4
                    return eDMType.Dm4;
                case 65230:         // DM5
                    return eDMType.Dm5;
                case 65231:         // DM6 
                    return eDMType.Dm6;
                case 65232:         // DM8
                    return eDMType.Dm8;
                case 65234:         // DM10
                    return eDMType.Dm10;
                case 65236:         // DM12 
                    return eDMType.Dm12;
                case 54016:         // DM19
                    return eDMType.Dm19;
                case 49664:         // DM20
                    return eDMType.Dm20;
                case 49408:         // DM21
                    return eDMType.Dm21;
                case 64949:         // DM23
                    return eDMType.Dm23;
                case 64950:         // DM24
                    return eDMType.Dm24;
                case 64951:         // DM25
                    return eDMType.Dm25;
                case 64952:         // DM26
                    return eDMType.Dm26;
                case 64898:         // DM27
                    return eDMType.Dm27;
                case 64896:         // DM28 
                    return eDMType.Dm28;
                case 40448:         // DM29
                    return eDMType.Dm29;
                case 41984:         // DM30
                    return eDMType.Dm30;
                case 41728:         // DM31
                    return eDMType.Dm31;
                case 41472:         // DM32
                    return eDMType.Dm32;
                case 41216:         // DM33
                    return eDMType.Dm33;
                case 40960:         // DM34
                    return eDMType.Dm34;
                case 40704:         // DM35
                    return eDMType.Dm35;
                case 64868:         // DM36
                    return eDMType.Dm36;
                case 64867:         // DM37
                    return eDMType.Dm37;
                case 64866:         // DM38
                    return eDMType.Dm38;
                case 64865:         // DM39
                    return eDMType.Dm39;
                case 64864:         // DM40
                    return eDMType.Dm40;
                case 64863:         // DM41
                    return eDMType.Dm41;
                case 64862:         // DM42 
                    return eDMType.Dm42;
                case 64861:         // DM43
                    return eDMType.Dm43;
                case 64860:         // DM44
                    return eDMType.Dm44;
                case 64859:         // DM45
                    return eDMType.Dm45;
                case 64858:         // DM46
                    return eDMType.Dm46;
                case 64857:         // DM47
                    return eDMType.Dm47;
                case 64856:         // DM48
                    return eDMType.Dm48;
                case 64855:         // DM49
                    return eDMType.Dm49;
                case 64854:         // DM50
                    return eDMType.Dm50;
                case 64853:         // DM51
                    return eDMType.Dm51;
                case 64852:         // DM52
                    return eDMType.Dm52;
                case 64721:         // DM53
                    return eDMType.Dm53;
                case 64722:         // DM54
                    return eDMType.Dm54;
                case 64711:         // DM56
                    return eDMType.Dm56;
                case 64710:         // DM57
                    return eDMType.Dm57;
                // Every unlisted PGN ends here, so callers can test for eUnused to skip messages
                // they do not handle.
                default:
                    return eDMType.eUnused;
            }
        }

        /// <summary>
        /// Reverse of GetDTCType: returns the PGN for a message type, for example Dm57 gives 64710
        /// and Dm53 gives 64721. Returns 0 for eUnused and for any other enum value not listed, so
        /// a 0 result means no PGN is known for that type.
        /// </summary>
        public uint GetDTCTypePGN(eDMType eType)
        {
            switch (eType)
            {
                case eDMType.Dm1:
                    return 65226;
                case eDMType.Dm2:
                    return 65227;
                case eDMType.Dm4:
                    return 65229;
                case eDMType.Dm5:
                    return 65230;
                case eDMType.Dm6:
                    return 65231;
                case eDMType.Dm8:
                    return 65232;
                case eDMType.Dm10:
                    return 65234;
                case eDMType.Dm12:
                    return 65236;
                case eDMType.Dm19:
                    return 54016;
                case eDMType.Dm20:
                    return 49664;
                case eDMType.Dm21:
                    return 49408;
                case eDMType.Dm23:
                    return 64949;
                case eDMType.Dm24:
                    return 64950;
                case eDMType.Dm25:
                    return 64951;
                case eDMType.Dm26:
                    return 64952;
                case eDMType.Dm27:
                    return 64898;
                case eDMType.Dm28:
                    return 64896;
                case eDMType.Dm29:
                    return 40448;
                case eDMType.Dm30:
                    return 41984;
                case eDMType.Dm31:
                    return 41728;
                case eDMType.Dm32:
                    return 41472;
                case eDMType.Dm33:
                    return 41216;
                case eDMType.Dm34:
                    return 40960;
                case eDMType.Dm35:
                    return 40704;
                case eDMType.Dm36:
                    return 64868;
                case eDMType.Dm37:
                    return 64867;
                case eDMType.Dm38:
                    return 64866;
                case eDMType.Dm39:
                    return 64865;
                case eDMType.Dm40:
                    return 64864;
                case eDMType.Dm41:
                    return 64863;
                case eDMType.Dm42:
                    return 64862;
                case eDMType.Dm43:
                    return 64861;
                case eDMType.Dm44:
                    return 64860;
                case eDMType.Dm45:
                    return 64859;
                case eDMType.Dm46:
                    return 64858;
                case eDMType.Dm47:
                    return 64857;
                case eDMType.Dm48:
                    return 64856;
                case eDMType.Dm49:
                    return 64855;
                case eDMType.Dm50:
                    return 64854;
                case eDMType.Dm51:
                    return 64853;
                case eDMType.Dm52:
                    return 64852;
                case eDMType.Dm53:
                    return 64721;
                case eDMType.Dm54:
                    return 64722;
                case eDMType.Dm56:
                    return 64711;
                case eDMType.Dm57:
                    return 64710;
                // Zero is the fallback for types without a known PGN and for eUnused.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Produces a short label for the subset of PGNs handled in this style; other types in
        /// GetDTCType, such as DM4, DM5 or DM19, are not listed and get "NA". For example 65231
        /// gives "DTC-DM6" and 12345 gives "NA".
        /// </summary>
        public static string GetGenericDTCTypeDGDStyle(uint ulPGN)
        {
            switch (ulPGN)  // find the received DM
            {
                case 65226:         // DM1
                    return "DTC-DM1";
                case 65227:         // DM2 
                    return "DTC-DM2";
                case 65231:         // DM6 
                    return "DTC-DM6";
                case 65236:         // DM12 
                    return "DTC-DM12";
                case 64949:         // DM23
                    return "DTC-DM23";
                // DM27 and DM28 use the "MV_" prefix rather than "DTC-", so callers that parse
                // these labels by prefix must accept both forms.
                case 64898:         // DM27
                    return "MV_DM27";
                case 64896:         // DM28 
                    return "MV_DM28";
                case 40704:         // DM35
                    return "DTC-DM35";
                case 64863:         // DM41
                    return "DTC-DM41";
                case 64862:         // DM42 
                    return "DTC-DM42";
                case 64861:         // DM43
                    return "DTC-DM43";
                case 64860:         // DM44
                    return "DTC-DM44";
                case 64859:         // DM45
                    return "DTC-DM45";
                case 64858:         // DM46
                    return "DTC-DM46";
                case 64857:         // DM47
                    return "DTC-DM47";
                case 64856:         // DM48
                    return "DTC-DM48";
                case 64855:         // DM49
                    return "DTC-DM49";
                case 64854:         // DM50
                    return "DTC-DM50";
                case 64853:         // DM51
                    return "DTC-DM51";
                case 64852:         // DM52
                    return "DTC-DM52";
                case 64721:         // DM53
                    return "DTC-DM53";
                case 64722:         // DM54
                    return "DTC-DM54";
                // The fallback here is "NA", whereas the matching description method returns an
                // empty string for the same unknown PGN.
                default:
                    return "NA";
            }
        }
        /// <summary>
        /// Returns a longer description for exactly the same PGNs as GetGenericDTCTypeDGDStyle, so
        /// the two can be paired as label and description. DM48 to DM54 return only their bare
        /// name, and an unknown PGN returns an empty string rather than "NA".
        /// </summary>
        public static string GetGenericDTCTypeDGDStyleDescription(uint ulPGN)
        {
            switch (ulPGN)  // find the received DM
            {
                case 65226:         // DM1
                    return "Active Diagnostic Trouble Codes (DM1)";
                case 65227:         // DM2 
                    return "Previously Active Diagnostic Trouble Codes (DM2)";
                case 65231:         // DM6 
                    return "Pending Diagnostic Trouble Codes (DM6)";
                case 65236:         // DM12 
                    return "Emissions-Related Active Diagnostic Trouble Codes (DM12)";
                case 64949:         // DM23
                    return "Emissions Related Previously Active Diagnostic Trouble Codes (DM23)";
                case 64898:         // DM27
                    return "All Pending DTCs (DM27)";
                case 64896:         // DM28 
                    return "Permanent DTCs (DM28)";
                case 40704:         // DM35
                    return "Component/System Identification (DM35)";
                case 64863:         // DM41
                    return "Pending Identified Readiness Monitor Status (DM41)";
                case 64862:         // DM42 
                    return "Identifier Readiness Monitor Status For Some Active Codes (DM42)";
                case 64861:         // DM43
                    return "Short Term Suspect Parameter Numbers (DM43)";
                case 64860:         // DM44
                    return "Long Term Suspect Parameter Numbers (DM44)";
                case 64859:         // DM45
                    return "Freeze Framce Conditions (DM45)";
                case 64858:         // DM46
                    return "Supported SPNs (DM46)";
                case 64857:         // DM47
                    return "Software Identification (DM47)";
                case 64856:         // DM48
                    return "DM48";
                case 64855:         // DM49
                    return "DM49";
                case 64854:         // DM50
                    return "DM50";
                case 64853:         // DM51
                    return "DM51";
                case 64852:         // DM52
                    return "DM52";
                case 64721:         // DM53
                    return "DM53";
                case 64722:         // DM54
                    return "DM54";
                // An empty string lets callers detect an unknown PGN by checking for an empty
                // result.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Gives a description keyed by eDMType rather than by PGN and covers every type that
        /// GetDTCType can return. It is typically chained with GetDTCType: for example PGN 40448
        /// gives Dm29, which gives "Regen Status". Several types, including DM24, DM33, DM38 and
        /// DM48, return only their bare name.
        /// </summary>
        public static string GetDTCDescription(eDMType eDM)
        {
            switch (eDM)  // find the received DM
            {
                case eDMType.Dm1:          // DM1
                    return "Active Diagnostic Trouble Code";
                case eDMType.Dm2:          // DM2 
                    return "Previously Active Codes";
                case eDMType.Dm4:          // DM4
                    return "Light Bulb Function (Not Active)";
                case eDMType.Dm5:          // DM5
                    return "Diagnostic Readiness Status";
                case eDMType.Dm6:          // DM6 
                    return "Pending Trouble Codes";
                case eDMType.Dm8:          // DM8
                    return "Diagnostic Test Results of Non-Continuous Monitored Systems";
                case eDMType.Dm10:         // DM10
                    return "All Supported Diagnostic Tests";
                case eDMType.Dm12:         // DM12 
                    return "Emission-Related Active Diagnostic Trouble Codes";
                case eDMType.Dm19:         // DM19
                    return "Calibration Information";
                case eDMType.Dm20:         // DM20
                    return "Continuous Monitor Test Results";
                case eDMType.Dm21:         // DM21
                    return "Diagnostic Readiness Status No. 2";
                case eDMType.Dm23:         // DM23
                    return "Emissions Related Previously Active Diagnostic Trouble Code";
                case eDMType.Dm24:         // DM24
                    return "DM24";
                case eDMType.Dm25:         // DM25
                    return "Expanded Freeze Frame";
                case eDMType.Dm26:         // DM26
                    return "Diagnostic readiness status for continuously monitored systems";
                case eDMType.Dm27:         // DM27
                    return "All Pending DTCs";
                case eDMType.Dm28:         // DM28 
                    return "Permanent DTC";
                case eDMType.Dm29:         // DM29
                    return "Regen Status";
                case eDMType.Dm30:         // DM30
                    return "Scaled Test Results";
                case eDMType.Dm31:         // DM31
                    return "DTC to Lamp Association";
                case eDMType.Dm32:         // DM32
                    return "Emissions-Related dtc to Lamp Association";
                case eDMType.Dm33:         // DM33
                    return "DM33";
                case eDMType.Dm34:         // DM34
                    return "NTE Status";
                case eDMType.Dm35:         // DM35
                    return "Component/System Identification";
                case eDMType.Dm36:         // DM36
                    return "Pending Supported Monitors";
                case eDMType.Dm37:         // DM37
                    return "Monitor Performance Ratio Support";
                case eDMType.Dm38:         // DM38
                    return "DM 38";
                case eDMType.Dm39:         // DM39
                    return "Diagnostic Readiness Monitor No. 3";
                case eDMType.Dm40:         // DM40
                    return "Monitor Performance Ratios Results";
                case eDMType.Dm41:         // DM41
                    return "Pending Identified Readiness Monitor Status";
                case eDMType.Dm42:         // DM42
                    return "Identified Readiness Monitor Status for Active and Previously Active";
                case eDMType.Dm43:         // DM43
                    return "Short Term Suspect Parameters";
                case eDMType.Dm44:         // DM44
                    return "Long Term Suspect Parameters";
                case eDMType.Dm45:         // DM45
                    return "Freeze Frame Conditions(s)";
                case eDMType.Dm46:         // DM46
                    return "Supported SPNs";
                case eDMType.Dm47:         // DM47
                    return "Software Identification";
                case eDMType.Dm48:         // DM48
                    return "DM48";
                case eDMType.Dm49:         // DM49
                    return "Type 1 and 2 Emissions Related dtc Freeze Frame";
                case eDMType.Dm50:         // DM50
                    return "DPF Status";
                case eDMType.Dm51:         // DM51
                    return "DM51 EGR/VVT System Data";
                case eDMType.Dm52:         // DM52
                    return "DM52 Ignition System Data";
                case eDMType.Dm53:         // DM53
                    return "DM53 Information";
                case eDMType.Dm54:         // DM54
                    return "DM54 Test Results";
                case eDMType.Dm56:         // DM56
                    return "DM56 Engine Configuration";
                case eDMType.Dm57:         // DM57
                    return "DM57 Data Security";
                // eUnused, the value GetDTCType returns for an unknown PGN, lands here and yields
                // "Unused".
                default:                    // PGN not supported
                    return "Unused";
            }

        }

        /// <summary>
        /// Turns a lamp status code into text. Only 0 to 3 have names, so any higher byte value,
        /// for example 4 or 255, returns "Not Available". The returned strings differ in case
        /// ("Off" but "ON"), so callers comparing against these strings must match them exactly.
        /// </summary>
        public string LampStatus(byte ucStatus)
        {
            switch (ucStatus)
            {
                case 0:
                    return "Off";
                case 1:
                    return "ON";
                case 2:
                    return "Slow Flash";
                case 3:
                    return "Fast Flash";
                default:
                    return "Not Available";
            }
        }

        /// <summary>
        /// Looks up the description for an SPN in the J1939SPNLists table. When the lookup reports
        /// a match, its out value is returned; otherwise an empty string is returned whatever the
        /// out value was set to, so callers can treat an empty result as an unknown SPN.
        /// </summary>
        public string LookupSAESPNDescription(uint ulSPN)
        {
            // This starting value is overwritten by the out argument in the call below; the result
            // on failure comes from the else branch.
            string szDescription = "";

            if (J1939SPNLists.J1939SPNLookup(ulSPN, out szDescription))
                return szDescription;
            else
                return "";
        }

        public string LookupOEMSPNDescription(uint ulSPN)
        {
            return "";
        }

        /// <summary>
        /// Uses the FMI byte directly as an index into SRCMID.J1939FMIs, with no range check and no
        /// fallback text. The table must therefore have an entry at every FMI value a caller can
        /// pass; an index past its end throws rather than returning an empty string as the other
        /// lookups do.
        /// </summary>
        public string LookupSAEFMIDescription(byte ucFMI)
        {
            return SRCMID.J1939FMIs[ucFMI].szDescription;
        }

        public string LookupOEMFMIDescription(byte ucFMI)
        {
            return "";
        }
    }
}
