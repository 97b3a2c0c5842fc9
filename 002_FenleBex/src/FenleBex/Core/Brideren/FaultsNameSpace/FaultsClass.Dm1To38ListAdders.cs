/*
 * Turns raw diagnostic values into readable text, counts lamp states across the active fault list,
 * and stores incoming diagnostic records in one fixed-size array per message type. Every Add
 * method uses the same two-pass scheme. It first looks for an in-use slot whose key fields match
 * and overwrites it in place. Otherwise it writes the record into the first slot whose bInUse is
 * false, logs it, re-sorts the whole array and counts it as unique. TotalMessages rises on every
 * Add call, including calls that find the array full, while UniqueMessages rises only when a new
 * slot is taken. Together the two counters give records seen versus distinct records kept.
 */
using System;
using System.Timers;
using Newtonsoft.Json;
using Serilog;

namespace FenleBex.Core.Brideren.FaultsNameSpace
{
    public partial class FaultsClass
    {
        #region Command to track down SPN description Parameters

        /// <summary>
        /// Maps the raw DM5 OBD compliance byte to a label. Two reserved ranges are checked first,
        /// then single codes 0 to 23 go through the switch. For example, 30 gives the World Wide
        /// reserved text, 252 (0xFC) gives the future assignment text and 19 gives "HD OBD".
        /// </summary>
        public string LookupDM5OBDIICompliance(byte ucOBDComplianceRaw)
        {
            // The upper bound is exclusive, so this range is 24..249 and 0xFA (250) is not in it.
            // The next range, 0xFB..0xFE, leaves out 0xFF the same way.
            if (ucOBDComplianceRaw >= 24 && ucOBDComplianceRaw < 0xfa)
            {
                return "Reserved for World Wide standards";

            }
            else if (ucOBDComplianceRaw >= 0xfb && ucOBDComplianceRaw < 0xff)
            {
                return "Reserved for future assignment";
            }

            // Only 0 to 23 can reach a named case here, because the ranges above have already
            // returned for 24..249 and 251..254.
            switch (ucOBDComplianceRaw)
            {
                case 0: return "Not Certified";
                case 1: return "OBDII";
                case 2: return "OBD";
                case 3: return "OBD and OBDII";
                case 4: return "OBD1";
                case 5: return "NOT OBD Compliant";
                case 6: return "EOBD";
                case 7: return "EOBD & OBII";
                case 8: return "EOBD & OBD";
                case 9: return "EOBD&OBD&OBDII";
                case 10: return "JOBD";
                case 11: return "JOBD&OBDII";
                case 12: return "JOBD&EOBD";
                case 13: return "JOBD&EOBD&OBDII";
                case 14: return "European Stage B";
                case 15: return "European Stage B & OBDII";
                case 16: return "(can't find reference document)";
                case 17: return "World Wide %WWH-OBD (not adopted)";
                case 18: return "Reserved";
                case 19: return "HD OBD";
                case 20: return "World Wide % WWH-OBD";
                case 21: return "(can't find reference document)";
                case 22: return "EMD (not yet adopted)";
                case 23: return "EPA 2007 1472";
                // Reached only for 250 and 255, the two byte values outside both ranges and all
                // cases.
                default: return "something went wrong in LookupDM5OBDIIComplinace";
            }

        }
        /// <summary>
        /// Interprets one DM8 test result. When both limits hold 0xFFFF, the limits are treated as
        /// absent and the value itself is read as a status code. Otherwise the value is checked
        /// against the inclusive minimum..maximum window.
        /// </summary>
        public string DM8TestInterpretation(uint ulTestValue, uint ulTestLimitMaximum, uint ulTestLimitMinimum)
        {
            // Both limits must be 0xFFFF. If only one is, the code falls through to the ordinary
            // range check, e.g. max 0xFFFF with min 0 passes every value up to 65535.
            if (ulTestLimitMaximum == 0xffff && ulTestLimitMinimum == 0xffff)
            {
                // Because the value is unsigned, this reduces to value <= 64255, so 0..64255 are
                // reported as scaled results.
                if (ulTestValue >= 0 && ulTestValue <= 64255)
                {
                    return "Test Results are SCALED TEST RESULTS";
                }
                else if (ulTestValue == 65024)
                {
                    // Status codes above the scaled range are matched exactly: 64256, 64257 and
                    // 65024 each have their own text.
                    return "The test is currently running but no results are available";
                }
                else if (ulTestValue == 64256)
                {
                    return "This test has been never been requested";
                }
                else if (ulTestValue == 64257)
                {
                    return "This test has been declared unreliable";
                }
                // Any other value above 64255, such as 64258 or 65535, ends here.
                return "SPN never received.";

            }
            // Both ends are inclusive: with min 10 and max 100, the values 10 and 100 pass and 101
            // fails. If the minimum is greater than the maximum, no value can pass.
            if (ulTestValue >= ulTestLimitMinimum && ulTestValue <= ulTestLimitMaximum)
            {
                return "TEST PASSED";
            }
            else
            {
                return "TEST FAILED";
            }
        }
        /// <summary>
        /// The ebnded DM1 and protect and amber lamps are decomposed in this function
        /// </summary> 
        /// <returns>Always true</returns>
        public bool GetFaultLightCounts(out byte ucMIL, out byte ucRSL, out byte ucAWL, out byte ucPL, out byte ucFMIL, out byte ucFRSL, out byte ucFAWL, out byte ucFPL, out bool bTABS)
        {
            // Every out value is zeroed first, so each count starts from nothing on every call; C#
            // also requires out parameters to be assigned on all paths.
            ucMIL = 0;
            ucRSL = 0;
            ucAWL = 0;
            ucPL = 0;
            ucFMIL = 0;
            ucFRSL = 0;
            ucFAWL = 0;
            ucFPL = 0;
            bTABS = false;          
            // bTABS simply mirrors the bTABSFault field of this instance and does not depend on
            // the list scan below.
            if(bTABSFault)
            {
                bTABS = true;
            }
            else
            {
                bTABS = false;
            }

            // The list is read through globals.cFaults rather than through this instance's own
            // DMList field, so the counts reflect whatever object globals.cFaults refers to.
            for (int f = 0; f < globals.cFaults.DMList.Length; f++)
            {
                // Only slots marked in use are counted; free slots are skipped whatever their lamp
                // strings hold.
                if (globals.cFaults.DMList[f].bInUse)
                {
                    // A lamp is counted when its string equals "ON" exactly. The == comparison is
                    // ordinal and case-sensitive, so "On" is not counted and a null string does
                    // not match. One entry can raise several counters at once, e.g. an entry with
                    // MIL and AWL both "ON" adds one to ucMIL and one to ucAWL.
                    if (globals.cFaults.DMList[f].szMIL == "ON")
                    {
                        // With the byte cast in an unchecked context, a count wraps from 255 back
                        // to 0.
                        ucMIL = (byte)(ucMIL + 1);
                    }
                    if (globals.cFaults.DMList[f].szRSL == "ON")
                    {
                        ucRSL = (byte)(ucRSL + 1);
                    }
                    if (globals.cFaults.DMList[f].szAWL == "ON")
                    {
                        ucAWL = (byte)(ucAWL + 1);
                    }
                    if (globals.cFaults.DMList[f].szPL == "ON")
                    {
                        ucPL = (byte)(ucPL + 1);
                    }
                    // The F-prefixed strings are counted separately from the four plain ones,
                    // giving eight independent totals from the same entries.
                    if (globals.cFaults.DMList[f].szFMIL == "ON")
                    {
                        ucFMIL = (byte)(ucFMIL + 1);
                    }
                    if (globals.cFaults.DMList[f].szFRSL == "ON")
                    {
                        ucFRSL = (byte)(ucFRSL + 1);
                    }
                    if (globals.cFaults.DMList[f].szFAWL == "ON")
                    {
                        ucFAWL = (byte)(ucFAWL + 1);
                    }
                    if (globals.cFaults.DMList[f].szFPL == "ON")
                    {
                        ucFPL = (byte)(ucFPL + 1);
                    }
                }
            }

            return true;
        }

        #endregion

        #region DM1-38 functions

        /// <summary>
        /// Adds or refreshes an entry in DMList keyed on CAN channel, source, SPN, FMI and eType.
        /// The same SPN/FMI from one source is therefore kept apart when it arrives on another
        /// channel or as another message type. Returns false only when nothing matches and every
        /// slot is in use.
        /// </summary>
        public bool AddGenericDMToList(ActiveFault sDM)
        {
            // Counted before any search, so calls that end in an update, or in failure on a full
            // list, are still included.
            TotalMessages++;
            for (int n = 0; n < DMList.Length; n++)
            {
                // A match is overwritten whole by the new record. Its slot position, the sort
                // order and UniqueMessages stay unchanged.
                if (DMList[n].bInUse && DMList[n].ucCANChannel == sDM.ucCANChannel && DMList[n].ucSRC == sDM.ucSRC && DMList[n].ulSPN == sDM.ulSPN && DMList[n].ucFMI == sDM.ucFMI && DMList[n].eType == sDM.eType)
                {
                    DMList[n] = sDM;
                    return true;
                }
            }

            // The second pass runs only when no matching entry exists. The record's own bInUse is
            // stored as given and nothing here sets it. A record passed with bInUse false leaves
            // the slot free, and later match searches will not see it.
            for (int n = 0; n < DMList.Length; n++)
            {
                if (DMList[n].bInUse == false)
                {
                    DMList[n] = sDM;
                    Log.Logger.Information("Added new " + sDM.eType + " packet on CAN" + sDM.ucCANChannel + ". SRC: " + sDM.ucSRC + " SPN: " + sDM.ulSPN + " FMI:" + sDM.ucFMI);
                    // Sorting after each insert reorders the whole array by the element type's
                    // comparison, so slot indices are not stable across calls; an index kept from
                    // earlier may point to a different entry afterwards. Array.Sort throws
                    // InvalidOperationException if the elements cannot be compared.
                    Array.Sort(DMList);
                    UniqueMessages++;
                    return true;
                }
            }
            // Reached only when every slot is in use and none matched. The record is dropped, but
            // TotalMessages has already been raised.
            return false;
        }

        /// <summary>
        /// Same two-pass scheme as AddGenericDMToList, but keyed on source, SPN and FMI only. CAN
        /// channel and eType are not compared, so the same SRC/SPN/FMI arriving on two channels
        /// shares one slot and the later record wins.
        /// </summary>
        public bool AddDM4ToList(FreezeFrame sDM4)
        {
            TotalMessages++;
            for (int n = 0; n < DM4List.Length; n++)
            {
                if (DM4List[n].bInUse && DM4List[n].ucSRC == sDM4.ucSRC && DM4List[n].ulSPN == sDM4.ulSPN && DM4List[n].ucFMI == sDM4.ucFMI)
                {
                    DM4List[n] = sDM4;
                    return true;
                }
            }

            for (int n = 0; n < DM4List.Length; n++)
            {
                if (DM4List[n].bInUse == false)
                {
                    DM4List[n] = sDM4;
                    Log.Logger.Information("Added new " + sDM4.eType + " packet on CAN" + sDM4.ucCANChannel + ". SRC: " + sDM4.ucSRC + " SPN: " + sDM4.ulSPN + " FMI:" + sDM4.ucFMI);
                    // As with the generic list, positions in DM4List shift after each new entry.
                    Array.Sort(DM4List);
                    UniqueMessages++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keyed on source address alone, so each source has at most one in-use readiness summary,
        /// and each newer record from it replaces the whole stored one.
        /// </summary>
        public bool AddDM5ToList(ReadinessSummary sDM5)
        {
            TotalMessages++;
            for (int n = 0; n < DM5List.Length; n++)
            {
                // No channel check here either: two channels reporting the same source address
                // update one entry.
                if (DM5List[n].bInUse && DM5List[n].ucSRC == sDM5.ucSRC)
                {
                    DM5List[n] = sDM5;
                    return true;
                }
            }

            for (int n = 0; n < DM5List.Length; n++)
            {
                if (DM5List[n].bInUse == false)
                {
                    DM5List[n] = sDM5;
                    Log.Logger.Information("Added new " + sDM5.eType + " packet on CAN" + sDM5.ucCANChannel + ". SRC: " + sDM5.ucSRC);
                    Array.Sort(DM5List);
                    UniqueMessages++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keyed on source, test identifier and test type/component identifier, so one source can
        /// hold several results, one per identifier pair, with each pair updated in place.
        /// </summary>
        public bool AddDM8ToList(TestResult sDM8)
        {
            TotalMessages++;
            for (int n = 0; n < DM8List.Length; n++)
            {
                if (DM8List[n].bInUse && DM8List[n].ucSRC == sDM8.ucSRC && DM8List[n].ulTestIdentifier == sDM8.ulTestIdentifier && DM8List[n].ulTestTypeComponentIdentifier == sDM8.ulTestTypeComponentIdentifier)
                {
                    DM8List[n] = sDM8;
                    return true;
                }
            }

            for (int n = 0; n < DM8List.Length; n++)
            {
                if (DM8List[n].bInUse == false)
                {
                    DM8List[n] = sDM8;
                    Log.Logger.Information("Added new" + sDM8.eType + " packet on CAN" + sDM8.ucCANChannel + ". SRC: " + sDM8.ucSRC + " Test ID: " + sDM8.ulTestIdentifier + " ulTestTypeCompomentIdentifier:" + sDM8.ulTestTypeComponentIdentifier);
                    Array.Sort(DM8List);
                    UniqueMessages++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// One entry per source, refreshed whole by each newer record, as with DM5.
        /// </summary>
        public bool AddDM10ToList(SourceSpecificFault sDM10)
        {
            TotalMessages++;
            for (int n = 0; n < DM10List.Length; n++)
            {
                if (DM10List[n].bInUse && DM10List[n].ucSRC == sDM10.ucSRC)
                {
                    DM10List[n] = sDM10;
                    return true;
                }
            }

            for (int n = 0; n < DM10List.Length; n++)
            {
                if (DM10List[n].bInUse == false)
                {
                    DM10List[n] = sDM10;
                    Log.Logger.Information("Added new " + sDM10.eType + " packet on CAN" + sDM10.ucCANChannel + ". SRC: " + sDM10.ucSRC);
                    Array.Sort(DM10List);
                    UniqueMessages++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keyed on source plus the calibration verification number. A source may hold several
        /// entries, one per distinct CVN, and a changed CVN adds a new slot rather than replacing
        /// the old one.
        /// </summary>
        public bool AddDM19ToList(CalibrationInfo sDM19)
        {
            TotalMessages++;
            for (int n = 0; n < DM19List.Length; n++)
            {
                // The two-argument string.Compare is culture-sensitive and case-sensitive. Two
                // null CVNs compare equal, while a null CVN and a non-null CVN do not.
                if (DM19List[n].bInUse && DM19List[n].ucSRC == sDM19.ucSRC && string.Compare(DM19List[n].szCalibrationVerificationNumber, sDM19.szCalibrationVerificationNumber) == 0)
                {
                    DM19List[n] = sDM19;
                    return true;
                }
            }

            for (int n = 0; n < DM19List.Length; n++)
            {
                if (DM19List[n].bInUse == false)
                {
                    DM19List[n] = sDM19;
                    Log.Logger.Information("Added new " + sDM19.eType + " packet on CAN" + sDM19.ucCANChannel + ". SRC: " + sDM19.ucSRC + " CVN:" + sDM19.szCalibrationVerificationNumber);
                    Array.Sort(DM19List);
                    UniqueMessages++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keyed on source and the SPN of the applicable system monitor, giving one entry per
        /// monitor per source.
        /// </summary>
        public bool AddDM20ToList(MonitorPerformance sDM20)
        {
            TotalMessages++;
            for (int n = 0; n < DM20List.Length; n++)
            {
                if (DM20List[n].bInUse && DM20List[n].ucSRC == sDM20.ucSRC && DM20List[n].ulSPNOfApplicableSystemMonitor == sDM20.ulSPNOfApplicableSystemMonitor)
                {
                    DM20List[n] = sDM20;
                    return true;
                }
            }

            for (int n = 0; n < DM20List.Length; n++)
            {
                if (DM20List[n].bInUse == false)
                {
                    DM20List[n] = sDM20;
                    Log.Logger.Information("Added new " + sDM20.eType + " packet on CAN" + sDM20.ucCANChannel + ". SRC: " + sDM20.ucSRC + " SPN:" + sDM20.ulSPNOfApplicableSystemMonitor);
                    Array.Sort(DM20List);
                    UniqueMessages++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A single entry per source, replaced by each newer record from that source.
        /// </summary>
        public bool AddDM21ToList(ReadinessDistance sDM21)
        {
            TotalMessages++;
            for (int n = 0; n < DM21List.Length; n++)
            {
                if (DM21List[n].bInUse && DM21List[n].ucSRC == sDM21.ucSRC)
                {
                    DM21List[n] = sDM21;
                    return true;
                }
            }

            for (int n = 0; n < DM21List.Length; n++)
            {
                if (DM21List[n].bInUse == false)
                {
                    DM21List[n] = sDM21;
                    Log.Logger.Information("Added new " + sDM21.eType + " packet on CAN" + sDM21.ucCANChannel + ". SRC: " + sDM21.ucSRC);
                    Array.Sort(DM21List);
                    UniqueMessages++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The key covers the SPN, every support flag and the data length, not just source and SPN.
        /// If a source reports the same SPN with one changed flag or length, the old entry stays in
        /// use and a second one is added beside it, so both combinations remain listed.
        /// </summary>
        public bool AddDM24ToList(SpnSupport sDM24)
        {
            TotalMessages++;
            for (int n = 0; n < DM24List.Length; n++)
            {
                if (DM24List[n].bInUse && DM24List[n].ucSRC == sDM24.ucSRC && DM24List[n].ulSPN == sDM24.ulSPN && DM24List[n].bByte3Bit5Reserved == sDM24.bByte3Bit5Reserved &&
                    DM24List[n].bReservedForSupportedInDataValueDM58 == sDM24.bReservedForSupportedInDataValueDM58 && DM24List[n].bSupportedinScaledTestResults == sDM24.bSupportedinScaledTestResults &&
                    DM24List[n].bSupportedinDataStream == sDM24.bSupportedinDataStream && DM24List[n].bSupportedinDM25ExpandedFreezeFrame == sDM24.bSupportedinDM25ExpandedFreezeFrame && DM24List[n].ulSPNDataLength == sDM24.ulSPNDataLength)
                {
                    DM24List[n] = sDM24;
                    return true;
                }
            }

            for (int n = 0; n < DM24List.Length; n++)
            {
                if (DM24List[n].bInUse == false)
                {
                    DM24List[n] = sDM24;
                    Log.Logger.Information("Added new " + sDM24.eType + " packet on CAN" + sDM24.ucCANChannel + ". SRC: " + sDM24.ucSRC + " SPN: " + sDM24.ulSPN + " Byte3 Bit5 Reserved: " + sDM24.bByte3Bit5Reserved +
                        " Reserved for supporter in DM58: " + sDM24.bReservedForSupportedInDataValueDM58 + " Supported in Scaled Test Results: " + sDM24.bSupportedinScaledTestResults +
                        " Supported in Data Stream: " + sDM24.bSupportedinDataStream + " Supported in DM25 Expanded FF: " + sDM24.bSupportedinDM25ExpandedFreezeFrame + " SPN Data Length: " + sDM24.ulSPNDataLength);
                    Array.Sort(DM24List);
                    UniqueMessages++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keyed on source, Spn and Fmi, giving one expanded freeze frame per fault per source. The
        /// CAN channel is not part of the key.
        /// </summary>
        public bool AddDM25ToList(ExpandedFreezeFrame sDM25)
        {
            TotalMessages++;
            for (int n = 0; n < DM25List.Length; n++)
            {
                if (DM25List[n].bInUse && DM25List[n].ucSRC == sDM25.ucSRC && DM25List[n].Spn == sDM25.Spn && DM25List[n].Fmi == sDM25.Fmi)
                {
                    DM25List[n] = sDM25;
                    return true;
                }
            }

            for (int n = 0; n < DM25List.Length; n++)
            {
                if (DM25List[n].bInUse == false)
                {
                    DM25List[n] = sDM25;
                    Log.Logger.Information("Added new " + sDM25.eType + " packet on CAN" + sDM25.ucCANChannel + ". SRC: " + sDM25.ucSRC + " SPN: " + sDM25.Spn + " FMI: " + sDM25.Fmi);
                    Array.Sort(DM25List);
                    UniqueMessages++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// One entry per source, replaced whole by each newer record.
        /// </summary>
        public bool AddDM26ToList(ReadinessStatus sDM26)
        {
            TotalMessages++;
            for (int n = 0; n < DM26List.Length; n++)
            {
                if (DM26List[n].bInUse && DM26List[n].ucSRC == sDM26.ucSRC)
                {
                    DM26List[n] = sDM26;
                    return true;
                }
            }

            for (int n = 0; n < DM26List.Length; n++)
            {
                if (DM26List[n].bInUse == false)
                {
                    DM26List[n] = sDM26;
                    Log.Logger.Information("Added new " + sDM26.eType + " packet on CAN" + sDM26.ucCANChannel + ". SRC: " + sDM26.ucSRC);
                    Array.Sort(DM26List);
                    UniqueMessages++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps only the latest counts record per source; older records from the same source are
        /// overwritten in place.
        /// </summary>
        public bool AddDM29ToList(DtcCounts sDM29)
        {
            TotalMessages++;
            for (int n = 0; n < DM29List.Length; n++)
            {
                if (DM29List[n].bInUse && DM29List[n].ucSRC == sDM29.ucSRC)
                {
                    DM29List[n] = sDM29;
                    return true;
                }
            }

            for (int n = 0; n < DM29List.Length; n++)
            {
                if (DM29List[n].bInUse == false)
                {
                    DM29List[n] = sDM29;
                    Log.Logger.Information("Added new " + sDM29.eType + " packet on CAN" + sDM29.ucCANChannel + ". SRC: " + sDM29.ucSRC);
                    Array.Sort(DM29List);
                    UniqueMessages++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keyed on source, Spn and Fmi like DM25, so each source can hold one scaled result per
        /// SPN/FMI pair.
        /// </summary>
        public bool AddDM30ToList(ScaledTestResult sDM30)
        {
            TotalMessages++;
            for (int n = 0; n < DM30List.Length; n++)
            {
                if (DM30List[n].bInUse && DM30List[n].ucSRC == sDM30.ucSRC && DM30List[n].Spn == sDM30.Spn && DM30List[n].Fmi == sDM30.Fmi)
                {
                    DM30List[n] = sDM30;
                    return true;
                }
            }

            for (int n = 0; n < DM30List.Length; n++)
            {
                if (DM30List[n].bInUse == false)
                {
                    DM30List[n] = sDM30;
                    Log.Logger.Information("Added new " + sDM30.eType + " packet on CAN" + sDM30.ucCANChannel + ". SRC: " + sDM30.ucSRC + " SPN: " + sDM30.Spn + " FMI:" + sDM30.Fmi);
                    Array.Sort(DM30List);
                    UniqueMessages++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same key as DM30, one lamp status entry per SPN/FMI pair per source.
        /// </summary>
        public bool AddDM31ToList(DtcLampStatus sDM31)
        {
            TotalMessages++;
            for (int n = 0; n < DM31List.Length; n++)
            {
                if (DM31List[n].bInUse && DM31List[n].ucSRC == sDM31.ucSRC && DM31List[n].Spn == sDM31.Spn && DM31List[n].Fmi == sDM31.Fmi)
                {
                    DM31List[n] = sDM31;
                    return true;
                }
            }

            for (int n = 0; n < DM31List.Length; n++)
            {
                if (DM31List[n].bInUse == false)
                {
                    DM31List[n] = sDM31;
                    Log.Logger.Information("Added new " + sDM31.eType + " packet on CAN" + sDM31.ucCANChannel + ". SRC: " + sDM31.ucSRC + " SPN: " + sDM31.Spn + " FMI:" + sDM31.Fmi);
                    Array.Sort(DM31List);
                    UniqueMessages++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same key shape as DM30, but read through this record type's ulSPN and ulFMI fields.
        /// </summary>
        public bool AddDM32ToList(RegionalEmissions sDM32)
        {
            TotalMessages++;
            for (int n = 0; n < DM32List.Length; n++)
            {
                if (DM32List[n].bInUse && DM32List[n].ucSRC == sDM32.ucSRC && DM32List[n].ulSPN == sDM32.ulSPN && DM32List[n].ulFMI == sDM32.ulFMI)
                {
                    DM32List[n] = sDM32;
                    return true;
                }
            }

            for (int n = 0; n < DM32List.Length; n++)
            {
                if (DM32List[n].bInUse == false)
                {
                    DM32List[n] = sDM32;
                    Log.Logger.Information("Added new " + sDM32.eType + " packet on CAN" + sDM32.ucCANChannel + ". SRC: " + sDM32.ucSRC + " SPN: " + sDM32.ulSPN + " FMI:" + sDM32.ulFMI);
                    Array.Sort(DM32List);
                    UniqueMessages++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Source-only key, so a newer record from the same source replaces the stored one.
        /// </summary>
        public bool AddDM33ToList(EmissionIncrease sDM33)
        {
            TotalMessages++;
            for (int n = 0; n < DM33List.Length; n++)
            {
                if (DM33List[n].bInUse && DM33List[n].ucSRC == sDM33.ucSRC)
                {
                    DM33List[n] = sDM33;
                    return true;
                }
            }

            for (int n = 0; n < DM33List.Length; n++)
            {
                if (DM33List[n].bInUse == false)
                {
                    DM33List[n] = sDM33;
                    Log.Logger.Information("Added new " + sDM33.eType + " packet on CAN" + sDM33.ucCANChannel + ". SRC: " + sDM33.ucSRC);
                    Array.Sort(DM33List);
                    UniqueMessages++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Source-only key, like DM33: one in-use entry per source.
        /// </summary>
        public bool AddDM34ToList(NoxStatus sDM34)
        {
            TotalMessages++;
            for (int n = 0; n < DM34List.Length; n++)
            {
                if (DM34List[n].bInUse && DM34List[n].ucSRC == sDM34.ucSRC)
                {
                    DM34List[n] = sDM34;
                    return true;
                }
            }

            for (int n = 0; n < DM34List.Length; n++)
            {
                if (DM34List[n].bInUse == false)
                {
                    DM34List[n] = sDM34;
                    Log.Logger.Information("Added new " + sDM34.eType + " packet on CAN" + sDM34.ucCANChannel + ". SRC: " + sDM34.ucSRC);
                    Array.Sort(DM34List);
                    UniqueMessages++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Source-only key; a new source takes the first free slot and triggers a re-sort.
        /// </summary>
        public bool AddDM36ToList(CodeStatus sDM36)
        {
            TotalMessages++;
            for (int n = 0; n < DM36List.Length; n++)
            {
                if (DM36List[n].bInUse && DM36List[n].ucSRC == sDM36.ucSRC)
                {
                    DM36List[n] = sDM36;
                    return true;
                }
            }

            for (int n = 0; n < DM36List.Length; n++)
            {
                if (DM36List[n].bInUse == false)
                {
                    DM36List[n] = sDM36;
                    Log.Logger.Information("Added new " + sDM36.eType + " packet on CAN" + sDM36.ucCANChannel + ". SRC: " + sDM36.ucSRC);
                    Array.Sort(DM36List);
                    UniqueMessages++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Source-only key, like the other single-record-per-source lists.
        /// </summary>
        public bool AddDM37ToList(DisplayLamp sDM37)
        {
            TotalMessages++;
            for (int n = 0; n < DM37List.Length; n++)
            {
                if (DM37List[n].bInUse && DM37List[n].ucSRC == sDM37.ucSRC)
                {
                    DM37List[n] = sDM37;
                    return true;
                }
            }

            for (int n = 0; n < DM37List.Length; n++)
            {
                if (DM37List[n].bInUse == false)
                {
                    DM37List[n] = sDM37;
                    Log.Logger.Information("Added new " + sDM37.eType + " packet on CAN" + sDM37.ucCANChannel + ". SRC: " + sDM37.ucSRC);
                    Array.Sort(DM37List);
                    UniqueMessages++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Source-only key, like the DM33 to DM37 methods.
        /// </summary>
        public bool AddDM38ToList(ProtectionStatus sDM38)
        {
            TotalMessages++;
            for (int n = 0; n < DM38List.Length; n++)
            {
                if (DM38List[n].bInUse && DM38List[n].ucSRC == sDM38.ucSRC)
                {
                    DM38List[n] = sDM38;
                    return true;
                }
            }

            for (int n = 0; n < DM38List.Length; n++)
            {
                if (DM38List[n].bInUse == false)
                {
                    DM38List[n] = sDM38;
                    Log.Logger.Information("Added new " + sDM38.eType + " packet on CAN" + sDM38.ucCANChannel + ". SRC: " + sDM38.ucSRC);
                    Array.Sort(DM38List);
                    UniqueMessages++;
                    return true;
                }
            }
            // Reached when DM38List is full and the source is new; the record is not stored.
            return false;
        }
        #endregion
    }
}
