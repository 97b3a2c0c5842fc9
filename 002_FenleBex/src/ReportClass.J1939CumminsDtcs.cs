/*
 * Builds HTML report fragments of diagnostic trouble codes and appends them to a StringBuilder
 * supplied by the caller. PrintJ1939DTCs writes a title, then a per-source summary from the DM29
 * entries in use, then a lamp-count row from GetFaultLightCounts, then one fault row per DMList
 * entry in use. PrintCumminsDTCs writes a table from CMMNS_DTCList only when that list has
 * entries. Both methods read fault state from Globals.cFaults and get each row's source label from
 * FaultRepository, falling back to the entry's own name when that label is null or empty. Neither
 * method clears sbOut, so calling both in turn stacks one report after the other.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Xamarin.Essentials;
using FenleBex.Core.Repositories.Fault;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using FenleBex.Core.Brideren.FaultsNameSpace;

public static partial class ReportClass
{
    /// <summary>
    /// Appends its sections in a fixed order, and each header array must list exactly as many
    /// columns as each row writes cells, or the HTML table columns fall out of line.
    /// </summary>
    public static void PrintJ1939DTCs(GlobalsClass Globals, bool bPrintImages, StringBuilder sbOut)
    {
        Serilog.Log.Logger.Information("DState: [1] --- ENTER ReportClass:PrintJ1939DTCs ---");

        // The title sits in its own borderless table, which is closed right away so that the
        // bordered tables below start fresh.
        sbOut.AppendLine(CreateStyledTable("0", "100%", "2", "2", "#FFFFFF", "center"));
        sbOut.AppendLine(FormatColoredText("DM1 J1939-73 Report", "#000080"));
        sbOut.AppendLine("</table>");

        // Fault Retrieval Packets
        sbOut.AppendLine(CreateStyledTable("1", "100%", "2", "2", "#FFFFFF", "center"));
        sbOut.AppendLine(FormatStringArrayTable(new string[] { "CAN Channel", "SA", "Source", "Emission Pending", "All Pending", "MIL-On", "Previously MIL-On", "Permanent" }));

        // Slots whose bInUse is false are skipped, so if no slot is in use this table shows only
        // its header row.
        for (int iDM29 = 0; iDM29 < Globals.cFaults.DM29List.Length; iDM29++)
        {
            var dm29 = Globals.cFaults.DM29List[iDM29];
            if (dm29.bInUse)
            {
                // The eight values are in the same order as the eight header names above, starting
                // with channel, then SA, then source.
                sbOut.AppendLine(FormatStringListTable(new List<string>()
                {
                    dm29.ucCANChannel.ToString(),
                    dm29.ucSRC.ToString(),
                    dm29.szSRCDescription,
                    dm29.ucEmissionRelatedPendingDTCCount.ToString(),
                    dm29.ucAllPendingDTCCount.ToString(),
                    dm29.ucEmissionRelatedMILOnDTCCount.ToString(),
                    dm29.ucEmissionRelatedPreviouslyMILOnDTCCount.ToString(),
                    dm29.ucEmissionRelatedPermanentDTCCount.ToString()
                }));
            }
        }

        sbOut.AppendLine("</table>");
        sbOut.AppendLine("<br>");

        // GetFaultLightCounts assigns all nine values through out parameters, so these starting
        // zeros are never read.
        byte ucMILIlluminationCount = 0;
        byte ucAWLIlluminationCount = 0;
        byte ucPLIlluminationCount = 0;
        byte ucRSLIlluminationCount = 0;
        byte ucMILBlinkCount = 0;
        byte ucAWLBlinkCount = 0;
        byte ucPLBlinkCount = 0;
        byte ucRSLBlinkCount = 0;
        bool bAnyBlinking = false;
        Globals.cFaults.GetFaultLightCounts(out ucMILIlluminationCount, out ucAWLIlluminationCount, out ucPLIlluminationCount, out ucRSLIlluminationCount, out ucMILBlinkCount, out ucAWLBlinkCount, out ucPLBlinkCount, out ucRSLBlinkCount, out bAnyBlinking);
        sbOut.AppendLine("LAMP COUNTS:");
        sbOut.AppendLine(CreateStyledTable("1", "100%", "2", "2", "#FFFFFF", "center"));
        sbOut.AppendLine(FormatStringArrayTable(new string[] { "Continuous MIL", "Continuous AWL", "Continuous PL", "Continuous RSL", "Blinking MIL", "Blinking AWL", "Blinking PL", "Blinking RSL", "Any of the lamps blinking?" }));
        // A single data row of nine cells, matching the nine lamp headers: four continuous counts,
        // four blink counts, then the YES/NO flag.
        sbOut.AppendLine("<tr>");
        sbOut.AppendLine(FormatByteCell(ucMILIlluminationCount, null));
        sbOut.AppendLine(FormatByteCell(ucAWLIlluminationCount, null));
        sbOut.AppendLine(FormatByteCell(ucPLIlluminationCount, null));
        sbOut.AppendLine(FormatByteCell(ucRSLIlluminationCount, null));
        sbOut.AppendLine(FormatByteCell(ucMILBlinkCount, null));
        sbOut.AppendLine(FormatByteCell(ucAWLBlinkCount, null));
        sbOut.AppendLine(FormatByteCell(ucPLBlinkCount, null));
        sbOut.AppendLine(FormatByteCell(ucRSLBlinkCount, null));
        sbOut.AppendLine(FormatTextCell(bAnyBlinking ? "YES" : "NO", null));
        sbOut.AppendLine("</tr>");
        sbOut.AppendLine("</table>");
        sbOut.AppendLine("<br>");
        sbOut.AppendLine("Faults: ");
        sbOut.AppendLine("<tr>");

        sbOut.AppendLine(CreateStyledTable("1", "100%", "2", "2", "#FFFFFF", "center"));
        // With images the header has 17 columns, with "Image" first, and without them it has 16.
        // The per-row image cell below is written under the same bPrintImages test, so the two
        // stay aligned.
        if (bPrintImages)
        {
            sbOut.AppendLine(FormatStringArrayTable(new string[] { "Image", "Type", "CAN Channel", "SA", "Source", "SPN", "FMI", "OC", "Description", "MIL", "RSL", "AWL", "PL", "FMI-MIL", "FMI-RSL", "FMI-AWL", "FMI-PL" }));
        }
        else
        {
            sbOut.AppendLine(FormatStringArrayTable(new string[] { "Type", "CAN Channel", "SA", "Source", "SPN", "FMI", "OC", "Description", "MIL", "RSL", "AWL", "PL", "FMI-MIL", "FMI-RSL", "FMI-AWL", "FMI-PL" }));
        }

        for (int iDM = 0; iDM < Globals.cFaults.DMList.Length; iDM++)
        {
            var DM = Globals.cFaults.DMList[iDM];
            if (DM.bInUse)
            {
                // Uses the shared source name when one exists. A null or empty result falls back
                // to the DM entry's own szSRCDescription.
                string szFinalDescription = FaultRepository.GetCommonSourceNameOfFault((object)DM, Globals);
                if (string.IsNullOrEmpty(szFinalDescription)) { szFinalDescription = DM.szSRCDescription; }

                sbOut.AppendLine("<tr>");

                // Print DTC image data stream if bPrintImages is true
                if (bPrintImages)
                {
                    // The image is chosen from the PGN that GetDTCTypePGN returns for this entry's
                    // eType. The "JPEG:" prefix in front of the base64 text marks the cell as
                    // image data for WrapFormattedValue's output.
                    sbOut.AppendLine(WrapFormattedValue("JPEG:" + GlobalsClass.GetDTCImageBase64(true, false, false, Globals.cFaults.GetDTCTypePGN(DM.eType), false)));
                }

                sbOut.AppendLine(FormatTextCell(DM.szType, null));
                sbOut.AppendLine(FormatByteCell(DM.ucCANChannel, null));
                sbOut.AppendLine(FormatByteCell(DM.ucSRC, null));

                // Use the common source description for this Fault/DTC
                sbOut.AppendLine(FormatTextCell(szFinalDescription, null));

                sbOut.AppendLine(FormatUintCell(DM.ulSPN, null));
                sbOut.AppendLine(FormatByteCell(DM.ucFMI, null));
                sbOut.AppendLine(FormatByteCell(DM.ucOC, null));
                // Joins the SPN text and the FMI text with a colon. For example, "Coolant Temp"
                // and "High" become "Coolant Temp:High", and two empty strings still print ":".
                sbOut.AppendLine(FormatTextCell(DM.szSAESPNDescription + ":" + DM.szSAEFMIDescription, null));
                // Lamp cells follow the header order MIL, RSL, AWL, PL, and then the FMI-specific
                // lamps in that same order.
                sbOut.AppendLine(FormatTextCell(DM.szMIL, null));
                sbOut.AppendLine(FormatTextCell(DM.szRSL, null));
                sbOut.AppendLine(FormatTextCell(DM.szAWL, null));
                sbOut.AppendLine(FormatTextCell(DM.szPL, null));
                sbOut.AppendLine(FormatTextCell(DM.szFMIL, null));
                sbOut.AppendLine(FormatTextCell(DM.szFRSL, null));
                sbOut.AppendLine(FormatTextCell(DM.szFAWL, null));
                sbOut.AppendLine(FormatTextCell(DM.szFPL, null));
                sbOut.AppendLine("</tr>");
            }
        }

        // Closes the fault table and ends the J1939 section with a completion line and a
        // horizontal rule.
        sbOut.AppendLine("</table>");
        sbOut.AppendLine("<br>");
        sbOut.AppendLine("Report completed");
        sbOut.AppendLine("<hr>");
    }

    /// <summary>
    /// Writes nothing at all, not even the title, when CMMNS_DTCList is empty. The title table
    /// opened here is not closed before the data table starts.
    /// </summary>
    public static void PrintCumminsDTCs(GlobalsClass Globals, bool bPrintImages, StringBuilder sbOut)
    {
        Serilog.Log.Logger.Information("DState: [1] --- ENTER ReportClass:PrintCumminsDTCs ---");

        if (Globals.cFaults.CMMNS_DTCList.Count > 0)
        {
            sbOut.AppendLine(CreateStyledTable("0", "100%", "2", "2", "#FFFFFF", "center"));
            sbOut.AppendLine(FormatColoredText("Cummins SPN/FMI Report", "#000080"));

            if (bPrintImages)
            {
                // A plain text line before the table records which column layout follows. With
                // images there are 8 columns, with "Image" first, and without them there are 7.
                sbOut.AppendLine("Printing DTC Images");
                sbOut.AppendLine(CreateStyledTable("1", "100%", "2", "2", "#FFFFFF", "center"));
                sbOut.AppendLine(FormatStringArrayTable(new string[] { "Image", "DTC Status", "CAN Channel", "SA", "Source", "Raw Code", "Count", "Description" }));
            }
            else
            {
                sbOut.AppendLine("No Images (No Lamps On, No SPN/FMI DTCs)");
                sbOut.AppendLine(CreateStyledTable("1", "100%", "2", "2", "#FFFFFF", "center"));
                sbOut.AppendLine(FormatStringArrayTable(new string[] { "DTC Status", "CAN Channel", "SA", "Source", "Raw Code", "Count", "Description" }));
            }

            foreach (FaultsClass.CMMNS_DTC DTC in Globals.cFaults.CMMNS_DTCList)
            {
                // Same fallback as the J1939 table, but here the entry's ECMName is used when the
                // shared source name is null or empty.
                string szFinalDescription = FaultRepository.GetCommonSourceNameOfFault((object)DTC, Globals);
                if (string.IsNullOrEmpty(szFinalDescription)) { szFinalDescription = DTC.ECMName; }

                sbOut.AppendLine("<tr>");

                // Print DTC image data stream if bPrintImages is true
                if (bPrintImages)
                {
                    // Only the status picks the image: true is passed for Active entries and false
                    // for any other status.
                    string szGenericDTCImageBase64 = GlobalsClass.GetGenericDTCImageBase64(DTC.eStatus == FaultsClass.CMMNSDTCStatus.Active);
                    sbOut.AppendLine(WrapFormattedValue("JPEG:" + szGenericDTCImageBase64));
                }

                // Formatting the boxed enum through string.Format prints the name of the status
                // member as text.
                sbOut.AppendLine(FormatTextCell(string.Format("{0}", (object)DTC.eStatus), null));
                sbOut.AppendLine(FormatByteCell(DTC.ucCANChannel, null));
                sbOut.AppendLine(FormatByteCell(DTC.ucSRC, null));

                // Use the common source description for this DTC
                sbOut.AppendLine(FormatTextCell(szFinalDescription, null));

                // The raw code goes through FormatDoubleCell and the count through FormatUintCell,
                // in the same order as the "Raw Code" and "Count" headers.
                sbOut.AppendLine(FormatDoubleCell(DTC.iRawCode, null));
                sbOut.AppendLine(FormatUintCell(DTC.iCount, null));
                sbOut.AppendLine(FormatTextCell(DTC.sDescription, null));
                sbOut.AppendLine("</tr>");
            }

            // These closing lines sit inside the non-empty branch, so an empty list leaves no
            // "Report completed" marker.
            sbOut.AppendLine("</table>");
            sbOut.AppendLine("<br>");
            sbOut.AppendLine("Report completed");
            sbOut.AppendLine("<hr>");
        }
    }
}
