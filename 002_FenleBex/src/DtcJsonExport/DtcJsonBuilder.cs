/*
 * Turns diagnostic trouble code records from several protocols into DTCContainer_JSON objects, one
 * container per call. Each builder sets the protocol label and module number, adds container-level
 * identifier entries, fills the four lamp entries MIL, AWL, RSL and PL, and then appends one
 * FMIParam_JSON per input record with its identifiers, failure id and occurrence count. Only the
 * J1939 builder reads lamp values from the faults; the others fix all four at "0". The builders
 * share no state, and each can be called on its own in any order.
 */
#pragma warning disable CS8600, CS8618
using System;
using System.Collections.Generic;
using System.Linq;
using api_weltenix_commons;

namespace DtcJsonExport {
    internal static class DtcJsonBuilder {
        /// <summary>
        /// The fault holds the DM1's two-bit lamp values as FaultsClass.LampStatus gives them: "Off" 0,
        /// "ON" 1, "Slow Flash" 2, "Fast Flash" 3. Flash status wins when it is 0, 1 or 2 and is passed
        /// through as that value. For any other flash value, the steady lamp status decides, but only 1
        /// survives. For example, flash 3 with lamp 1 gives "1", and flash 3 with lamp 2 gives "0".
        /// </summary>
        private static string ResolveLampStatus(string flashStatus, string lampStatus) {
            if(flashStatus == "ON") {
                return "1";
            } else if(flashStatus == "Off") {
                return "0";
            } else if(flashStatus == "Slow Flash") {
                return "2";
            } else if(lampStatus == "ON") {
                return "1";
            }
            return "0";
        }
        /// <summary>
        /// Reads the four lamp states from the first fault only, so later faults in the sequence
        /// contribute their SPN, FMI and count but never change the lamps. The sequence is
        /// enumerated twice, once by First and once by the loop, so it must give the same items
        /// both times.
        /// </summary>
        internal static DTCContainer_JSON BuildJ1939Container(byte moduleNumber, uint sourceAddress, IEnumerable<FenleBex.Core.Brideren.FaultsNameSpace.FaultsClass.ActiveFault> faults) {
            DTCContainer_JSON container = new DTCContainer_JSON() { protocol_name = "J1939-73", module_num = moduleNumber.ToString() };
            container.GetUniqueId().Add("SA", sourceAddress.ToString());
            // First throws InvalidOperationException on an empty sequence, so callers must pass at
            // least one fault.
            FenleBex.Core.Brideren.FaultsNameSpace.FaultsClass.ActiveFault firstFault = faults.First<FenleBex.Core.Brideren.FaultsNameSpace.FaultsClass.ActiveFault>();
            // Each lamp pairs a flash field with its steady field, for example szFMIL with szMIL,
            // and ResolveLampStatus turns the pair into one digit string.
            container.lamp_statuses.Add("MIL", ResolveLampStatus(firstFault.szFMIL, firstFault.szMIL));
            container.lamp_statuses.Add("AWL", ResolveLampStatus(firstFault.szFAWL, firstFault.szAWL));
            container.lamp_statuses.Add("RSL", ResolveLampStatus(firstFault.szFRSL, firstFault.szRSL));
            container.lamp_statuses.Add("PL", ResolveLampStatus(firstFault.szFPL, firstFault.szPL));
            foreach(FenleBex.Core.Brideren.FaultsNameSpace.FaultsClass.ActiveFault fault in faults) {
                FMIParam_JSON param = new FMIParam_JSON();
                // The "{0:D}" format writes the integer in plain decimal, so an occurrence count
                // of 5 becomes "5".
                param.occurrence_count = string.Format("{0:D}", fault.ucOC);
                param.GetUniqueId().Add("SPN", string.Format("{0:D}", fault.ulSPN));
                param.failure_id.Add("FMI", string.Format("{0:D}", fault.ucFMI));
                container.child_parameters.Add(param);
            }
            return container;
        }
        /// <summary>
        /// The status value is turned into a text description through the CMMNSDTCStatusStrings
        /// lookup, and every lamp is reported as off, since no lamp data is read here.
        /// </summary>
        internal static DTCContainer_JSON BuildCmmnsContainer(byte moduleNumber, FenleBex.Core.Brideren.FaultsNameSpace.FaultsClass.CMMNSDTCStatus status, IEnumerable<FenleBex.Core.Brideren.FaultsNameSpace.FaultsClass.CMMNS_DTC> faults) {
            DTCContainer_JSON container = new DTCContainer_JSON() { protocol_name = "Cummins CMMNS", module_num = moduleNumber.ToString() };
            string stateDescription;
            // A status missing from the lookup falls back to the string "0" instead of failing.
            if(!FenleBex.Core.Brideren.FaultsNameSpace.FaultsClass.CMMNSDTCStatusStrings.TryGetValue(status, out stateDescription)) {
                stateDescription = "0";
            }
            container.GetUniqueId().Add("STATE_DESC", stateDescription);
            container.lamp_statuses.Add("MIL", "0");
            container.lamp_statuses.Add("AWL", "0");
            container.lamp_statuses.Add("RSL", "0");
            container.lamp_statuses.Add("PL", "0");
            foreach(FenleBex.Core.Brideren.FaultsNameSpace.FaultsClass.CMMNS_DTC fault in faults) {
                FMIParam_JSON param = new FMIParam_JSON();
                // Each CMMNS record is described by its raw code and description text instead of
                // an SPN and FMI, and no failure_id entry is added.
                uint count = fault.iCount;
                param.occurrence_count = count.ToString();
                System.Collections.Generic.Dictionary<string, string> ids = param.GetUniqueId();
                string rawKey = "RAW_CODE";
                Int32 rawCode = fault.iRawCode;
                ids.Add(rawKey, rawCode.ToString());
                param.GetUniqueId().Add("OPERATION_DESC", fault.sDescription);
                container.child_parameters.Add(param);
            }
            return container;
        }
        internal static DTCContainer_JSON BuildJ1587Container(byte moduleNumber, string midDescription, IEnumerable<FenleBex.Core.Brideren.FaultsNameSpace.FaultsClass.J1587Fault> faults) {
            DTCContainer_JSON container = new DTCContainer_JSON() { protocol_name = "J1587/J1708", module_num = moduleNumber.ToString() };
            // The MID identifier is the fixed value "128", whatever module number is passed in.
            container.GetUniqueId().Add("MID", "128");
            // The description is added without an emptiness check, unlike the UDS and WWH
            // builders, so a null or empty value is stored as given.
            container.GetUniqueId().Add("MID_DESC", midDescription);
            container.lamp_statuses.Add("MIL", "0");
            container.lamp_statuses.Add("AWL", "0");
            container.lamp_statuses.Add("RSL", "0");
            container.lamp_statuses.Add("PL", "0");
            foreach(FenleBex.Core.Brideren.FaultsNameSpace.FaultsClass.J1587Fault fault in faults) {
                FMIParam_JSON param = new FMIParam_JSON();
                param.occurrence_count = string.Format("{0:D}", fault.ulOccurenceCount);
                System.Collections.Generic.Dictionary<string, string> ids = param.GetUniqueId();
                // A PidOrSid of 0 marks the number as a SID and any other value as a PID; for
                // example, PidOrSid 0 with iSPID 21 gives the pair "SID" = "21".
                string idKey = fault.PidOrSid == 0 ? "SID" : "PID";
                Int32 spid = fault.iSPID;
                ids.Add(idKey, spid.ToString());
                param.failure_id.Add("FMI", string.Format("{0:D}", fault.Fmi));
                container.child_parameters.Add(param);
            }
            return container;
        }
        internal static DTCContainer_JSON BuildUdsContainer(byte moduleNumber, string responseServiceId, IEnumerable<FenleBex.Core.Brideren.UDSNameSpace.UDSClass.DtcRecord> records) {
            DTCContainer_JSON container = new DTCContainer_JSON() { protocol_name = "UDS", module_num = moduleNumber.ToString() };
            // The SID entry is fixed at "59", and the RSID entry is added only when a non-empty
            // response id is supplied.
            container.GetUniqueId().Add("SID", "59");
            if(!string.IsNullOrEmpty(responseServiceId)) {
                container.GetUniqueId().Add("RSID", responseServiceId);
            }
            container.lamp_statuses.Add("MIL", "0");
            container.lamp_statuses.Add("AWL", "0");
            container.lamp_statuses.Add("RSL", "0");
            container.lamp_statuses.Add("PL", "0");
            foreach(FenleBex.Core.Brideren.UDSNameSpace.UDSClass.DtcRecord record in records) {
                FMIParam_JSON param = new FMIParam_JSON();
                // UDS records carry no occurrence count here, so every child reports "0".
                param.occurrence_count = "0";
                // J1939-type records already hold the SPN and failure type byte as separate
                // strings, which are copied as they are.
                if(record.eDTCType == FenleBex.Core.Brideren.UDSNameSpace.UDSClass.eUDSDTCType.J1939) {
                    param.GetUniqueId().Add("SPN", record.DtcCode);
                    param.failure_id.Add("FTB", record.FailureTypeByte);
                    // Contains uses FMIParam_JSON's own equality, so whether a repeated code is
                    // skipped depends on how that type compares instances.
                    if(!container.child_parameters.Contains(param)) {
                        container.child_parameters.Add(param);
                    }
                } else {
                    // Other record types must hold an eight-character code; shorter or longer
                    // codes are dropped without any entry, and a null DtcCode would throw here.
                    if(record.DtcCode.Length == 8) {
                        // The first five characters become the SPN and the last two the FMI,
                        // skipping the character at index 5; for example "12345-06" gives SPN
                        // "12345" and FMI "06".
                        param.GetUniqueId().Add("SPN", record.DtcCode.Substring(0, 5));
                        param.failure_id.Add("FMI", record.DtcCode.Substring(6, 2));
                        if(!container.child_parameters.Contains(param)) {
                            container.child_parameters.Add(param);
                        }
                    }
                }
            }
            return container;
        }
        /// <summary>
        /// The protocol label is the fixed text "MID 140", while the MID entry takes the value
        /// passed in, so the two can differ.
        /// </summary>
        internal static DTCContainer_JSON BuildObdIIContainer(uint moduleNumber, uint mid, IEnumerable<FenleBex.Core.Brideren.RP1210_OBDII_DTCsNameSpace.RP1210_OBDII_DTCs.OBDIIDTC> codes) {
            DTCContainer_JSON container = new DTCContainer_JSON() { protocol_name = "MID 140", module_num = moduleNumber.ToString() };
            container.GetUniqueId().Add("MID", mid.ToString());
            container.lamp_statuses.Add("MIL", "0");
            container.lamp_statuses.Add("AWL", "0");
            container.lamp_statuses.Add("RSL", "0");
            container.lamp_statuses.Add("PL", "0");
            foreach(FenleBex.Core.Brideren.RP1210_OBDII_DTCsNameSpace.RP1210_OBDII_DTCs.OBDIIDTC code in codes) {
                FMIParam_JSON param = new FMIParam_JSON();
                param.occurrence_count = "0";
                param.GetUniqueId().Add("DTC", code.szCode);
                // These codes have no failure mode here, so FMI is always "0", and repeated codes
                // are added again because no duplicate check is made.
                param.failure_id.Add("FMI", "0");
                container.child_parameters.Add(param);
            }
            return container;
        }
        internal static DTCContainer_JSON BuildWwhJ1939Container(byte moduleNumber, string midDescription, IEnumerable<FenleBex.Core.Brideren.WWHNameSpace.WWH_J1939_DTC> codes) {
            DTCContainer_JSON container = new DTCContainer_JSON() { protocol_name = "J1939/WWH-OBD", module_num = moduleNumber.ToString() };
            // The MID entry is fixed at "81", and the description is added only when it is not
            // null or empty.
            container.GetUniqueId().Add("MID", "81");
            if(!string.IsNullOrEmpty(midDescription)) {
                container.GetUniqueId().Add("MID_DESC", midDescription);
            }
            container.lamp_statuses.Add("MIL", "0");
            container.lamp_statuses.Add("AWL", "0");
            container.lamp_statuses.Add("RSL", "0");
            container.lamp_statuses.Add("PL", "0");
            foreach(FenleBex.Core.Brideren.WWHNameSpace.WWH_J1939_DTC code in codes) {
                FMIParam_JSON param = new FMIParam_JSON();
                param.occurrence_count = "0";
                // SPN and FMI are written as plain decimal strings, and the occurrence count stays
                // "0" because these records have no count.
                param.GetUniqueId().Add("SPN", string.Format("{0:D}", code.ulSPN));
                param.failure_id.Add("FMI", string.Format("{0:D}", code.ucFMI));
                // The same equality-based Contains check as in the UDS builder decides whether a
                // repeated SPN and FMI pair is added again.
                if(!container.child_parameters.Contains(param)) {
                    container.child_parameters.Add(param);
                }
            }
            return container;
        }
        internal static DTCContainer_JSON BuildWwhJ2012Container(uint moduleNumber, string midDescription, IEnumerable<FenleBex.Core.Brideren.WWHNameSpace.WWH_J2012_DTC> codes) {
            DTCContainer_JSON container = new DTCContainer_JSON() { protocol_name = "J2012/WWH-OBD", module_num = moduleNumber.ToString() };
            // Same layout as the WWH J1939 builder, but with MID "83" and the code stored as its
            // DTC text.
            container.GetUniqueId().Add("MID", "83");
            if(!string.IsNullOrEmpty(midDescription)) {
                container.GetUniqueId().Add("MID_DESC", midDescription);
            }
            container.lamp_statuses.Add("MIL", "0");
            container.lamp_statuses.Add("AWL", "0");
            container.lamp_statuses.Add("RSL", "0");
            container.lamp_statuses.Add("PL", "0");
            foreach(FenleBex.Core.Brideren.WWHNameSpace.WWH_J2012_DTC code in codes) {
                FMIParam_JSON param = new FMIParam_JSON();
                param.occurrence_count = "0";
                param.GetUniqueId().Add("DTC", code.szCode);
                // The failure type byte is written in decimal, so an FTB of 18 becomes "18".
                param.failure_id.Add("FTB", string.Format("{0:D}", code.ucFTB));
                if(!container.child_parameters.Contains(param)) {
                    container.child_parameters.Add(param);
                }
            }
            return container;
        }
    }
}
