/*
 * Turns diagnostic data held in a GlobalsClass instance into HTML and appends it to a
 * StringBuilder that the caller owns, so output from successive calls builds up in call order.
 * AppendFaultReport writes three four-column tables, one each from cDTCs.Mode3DTCArray,
 * Mode7DTCArray and ModeADTCArray, and lists only the slots whose bInUse flag is set.
 * AppendMode6MonitorReport writes one fourteen-column table from the two-dimensional
 * cMode6.Mode6OBDMIDValuesISO15765 array, walking each active ECM row across 512 slots. Both use
 * the class's shared formatting helpers (CreateStyledTable, FormatColoredText, FormatObjectTable
 * and the cell and row formatters) and close their markup with literal tags.
 */
using FenleBex.Core.Repositories.Fault;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using Serilog;
using System;
using System.Collections.Generic;
using System.Text;

public static partial class ReportClass
{
    #region OBDActiveHistoryFaultHTMLReport

    /// <summary>
    /// Appends three tables in a fixed order: Active/History, Pending and Perminant. Each has the
    /// same header and row layout. An array with no in-use slots still produces its title and
    /// header, with no data rows.
    /// </summary>
    private static void AppendFaultReport(GlobalsClass globals, StringBuilder HTMLReportHeader)
    {
        Log.Logger.Information("ActiveHistoryFaultReport");
        HTMLReportHeader.AppendLine(CreateStyledTable("", "", "", "", "", ""));
        HTMLReportHeader.AppendLine(FormatColoredText("Active/History Fault Report Table", ""));
        HTMLReportHeader.AppendLine("");
        HTMLReportHeader.AppendLine(CreateStyledTable("", "", "", "", "", ""));
        // The header column order ECM, Name, Code, Description must match the order of the four
        // FormatTextCell calls in each row below.
        HTMLReportHeader.AppendLine(FormatObjectTable(new HTMLObject[]
        {
            new HTMLObject("ECM", new HTMLFormatContainer { Width = "" }),
            new HTMLObject("Name", null),
            new HTMLObject("Code", new HTMLFormatContainer { Width = "" }),
            new HTMLObject("Description", null)
        }));
        // Declared outside the loops so that all three for statements share it. Each loop resets
        // it to zero, so no count carries over between tables.
        int i;
        for (i = 0; i < globals.cDTCs.Mode3DTCArray.Length; i++)
        {
            // Unused slots are skipped, so the table shows only entries flagged as in use,
            // whatever the array length.
            if (globals.cDTCs.Mode3DTCArray[i].bInUse)
            {
                string Device = FaultRepository.GetCommonSourceNameOfFault(
                    globals.cDTCs.Mode3DTCArray[i], globals);
                // A null or empty source name from FaultRepository becomes "Unknown", so the Name
                // cell is never blank.
                if (string.IsNullOrEmpty(Device))
                {
                    Device = "Unknown";
                }
                // Rows here are built by hand, with tr tags around four cells, unlike the monitor
                // table, which passes each row to FormatStringListTable.
                HTMLReportHeader.AppendLine("<tr>");

                // The ECM value gets a 0x prefix and is formatted with the instance-level
                // szOBDIIECMFormat. The monitor table uses the same format, so ECM cells match
                // across tables.
                HTMLReportHeader.AppendLine(FormatTextCell("0x" +
                    globals.cDTCs.Mode3DTCArray[i].ulECM.ToString(globals.szOBDIIECMFormat), null));

                HTMLReportHeader.AppendLine(FormatTextCell(Device, null));

                HTMLReportHeader.AppendLine(FormatTextCell(globals.cDTCs.Mode3DTCArray[i].szCode, null));
                HTMLReportHeader.AppendLine(
                    FormatTextCell(globals.cDTCs.Mode3DTCArray[i].szDescription, null));

                HTMLReportHeader.AppendLine("</tr>");
            }
        }
        // Each table is closed with table and body tags before the next title is written.
        HTMLReportHeader.AppendLine("</table>");
        HTMLReportHeader.AppendLine("</body>");

        HTMLReportHeader.AppendLine(FormatColoredText("Pending Fault Report Table", ""));
        HTMLReportHeader.AppendLine("");
        HTMLReportHeader.AppendLine(CreateStyledTable("", "", "", "", "", ""));
        HTMLReportHeader.AppendLine(FormatObjectTable(new HTMLObject[]
        {
            new HTMLObject("ECM", new HTMLFormatContainer { Width = "" }),
            new HTMLObject("Name", null),
            new HTMLObject("Code", new HTMLFormatContainer { Width = "" }),
            new HTMLObject("Description", null)
        }));
        // Same row logic as the first table, reading Mode7DTCArray instead.
        for (i = 0; i < globals.cDTCs.Mode7DTCArray.Length; i++)
        {
            if (globals.cDTCs.Mode7DTCArray[i].bInUse)
            {
                string Device = FaultRepository.GetCommonSourceNameOfFault(
                    globals.cDTCs.Mode7DTCArray[i], globals);
                if (string.IsNullOrEmpty(Device))
                {
                    Device = "Unknown";
                }

                HTMLReportHeader.AppendLine("<tr>");

                HTMLReportHeader.AppendLine(FormatTextCell("0x" +
                    globals.cDTCs.Mode7DTCArray[i].ulECM.ToString(globals.szOBDIIECMFormat), null));

                HTMLReportHeader.AppendLine(FormatTextCell(Device, null));

                HTMLReportHeader.AppendLine(FormatTextCell(globals.cDTCs.Mode7DTCArray[i].szCode, null));
                HTMLReportHeader.AppendLine(
                    FormatTextCell(globals.cDTCs.Mode7DTCArray[i].szDescription, null));

                HTMLReportHeader.AppendLine("</tr>");
            }
        }
        HTMLReportHeader.AppendLine("</table>");
        HTMLReportHeader.AppendLine("</body>");

        HTMLReportHeader.AppendLine(FormatColoredText("Perminant Fault Report Table", ""));
        HTMLReportHeader.AppendLine("");
        HTMLReportHeader.AppendLine(CreateStyledTable("", "", "", "", "", ""));
        HTMLReportHeader.AppendLine(FormatObjectTable(new HTMLObject[]
        {
            new HTMLObject("ECM", new HTMLFormatContainer { Width = "" }),
            new HTMLObject("Name", null),
            new HTMLObject("Code", new HTMLFormatContainer { Width = "" }),
            new HTMLObject("Description", null)
        }));
        // Same row logic again, reading ModeADTCArray.
        for (i = 0; i < globals.cDTCs.ModeADTCArray.Length; i++)
        {
            if (globals.cDTCs.ModeADTCArray[i].bInUse)
            {
                string Device = FaultRepository.GetCommonSourceNameOfFault(
                    globals.cDTCs.ModeADTCArray[i], globals);
                if (string.IsNullOrEmpty(Device))
                {
                    Device = "Unknown";
                }
                HTMLReportHeader.AppendLine("<tr>");

                HTMLReportHeader.AppendLine(FormatTextCell("0x" +
                    globals.cDTCs.ModeADTCArray[i].ulECM.ToString(globals.szOBDIIECMFormat), null));

                HTMLReportHeader.AppendLine(FormatTextCell(Device, null));

                HTMLReportHeader.AppendLine(FormatTextCell(globals.cDTCs.ModeADTCArray[i].szCode, null));
                HTMLReportHeader.AppendLine(
                    FormatTextCell(globals.cDTCs.ModeADTCArray[i].szDescription, null));

                HTMLReportHeader.AppendLine("</tr>");
            }
        }
        HTMLReportHeader.AppendLine("</table>");
        HTMLReportHeader.AppendLine("</body>");
        // An extra closing table tag and three blank lines end the section. The blank lines only
        // space out the generated markup text.
        HTMLReportHeader.AppendLine("</table>");
        HTMLReportHeader.AppendLine("");
        HTMLReportHeader.AppendLine("");
        HTMLReportHeader.AppendLine("");
    }
    #endregion

    #region OBDMID6HTMLReport

    /// <summary>
    /// Writes one row for each stored monitor result that is not marked "Not Reported", covering
    /// ucNumActiveECMs ECM rows of 512 slots each.
    /// </summary>
    private static void AppendMode6MonitorReport(GlobalsClass globals, StringBuilder HTMLReportHeader)
    {
        Log.Logger.Information("ActiveHistoryFaultReport");
        {
            HTMLReportHeader.AppendLine(CreateStyledTable("", "", "", "", "", ""));
            HTMLReportHeader.AppendLine(FormatColoredText("OBD MID Report Table", ""));
            HTMLReportHeader.AppendLine("");
            HTMLReportHeader.AppendLine(CreateStyledTable("", "", "", "", "", ""));
            HTMLReportHeader.AppendLine(FormatObjectTable(new HTMLObject[]
            {
                new HTMLObject("ECM", new HTMLFormatContainer { Width = "" }),
                new HTMLObject("MID", new HTMLFormatContainer { Width = "" }),
                new HTMLObject("MID Desc", null),
                new HTMLObject("TID", null),
                new HTMLObject("TID Desc", null),
                new HTMLObject("Pass Status", null),
                new HTMLObject("Min Limit (Metric)", null),
                new HTMLObject("Last Test Value (Metric)", null),
                new HTMLObject("Max Limit (Metric)", null),
                new HTMLObject("Units Metric", null),
                new HTMLObject("Min Limit (English)", null),
                new HTMLObject("Last Test Value (English)", null),
                new HTMLObject("Max Limit (English)", null),
                new HTMLObject("Units English", null)
            }));

            // Only the first ucNumActiveECMs rows of the array are read. The array must have at
            // least that many rows and 512 columns, or indexing throws IndexOutOfRangeException.
            for (int i = 0; i < globals.cSuppPIDs.ucNumActiveECMs; i++)
            {
                // k is compared against a long literal, so it is widened for the test. All 512
                // slots are visited whether or not they were filled, and the pass-status filter
                // below decides which ones are printed.
                for (int k = 0; k < 512L; k++)
                {
                    string szECM = "0x" + globals.cMode6.Mode6OBDMIDValuesISO15765[i, k].ulECM
                                   .ToString(globals.szOBDIIECMFormat);
                    // X02 gives at least two uppercase hex digits, so an ID of 10 becomes "0x0A"
                    // and an ID of 1 becomes "0x01". The test ID below uses the same format.
                    string szMonitorID = "0x" + globals.cMode6.Mode6OBDMIDValuesISO15765[i, k].ucMonitorID
                                             .ToString("X02");
                    string szMonitorDesc = globals.cMode6.Mode6OBDMIDValuesISO15765[i, k].szMonitorDesc.Trim();
                    string szTestID = "0x" + globals.cMode6.Mode6OBDMIDValuesISO15765[i, k].ucTestID
                                          .ToString("X02");
                    string szTIDDesc = globals.cMode6.Mode6OBDMIDValuesISO15765[i, k].szTIDDesc.Trim();
                    // All six limit and value cells use the static
                    // GlobalsClass.szOBDIIDoubleNumberFormat as a composite format string, so
                    // metric and English numbers share one layout.
                    string szMinLimMet = string.Format(GlobalsClass.szOBDIIDoubleNumberFormat,
                        globals.cMode6.Mode6OBDMIDValuesISO15765[i, k].dMinTestLimMet);
                    string szTestValMet = string.Format(GlobalsClass.szOBDIIDoubleNumberFormat,
                        globals.cMode6.Mode6OBDMIDValuesISO15765[i, k].dTestValMet);
                    string szMaxLimMet = string.Format(GlobalsClass.szOBDIIDoubleNumberFormat,
                        globals.cMode6.Mode6OBDMIDValuesISO15765[i, k].dMaxTestLimMet);
                    string szUnitsMet = globals.cMode6.Mode6OBDMIDValuesISO15765[i, k].szUnitsMet;

                    string szMinLimEng = string.Format(GlobalsClass.szOBDIIDoubleNumberFormat,
                        globals.cMode6.Mode6OBDMIDValuesISO15765[i, k].dMinTestLimEng);
                    string szTestValEng = string.Format(GlobalsClass.szOBDIIDoubleNumberFormat,
                        globals.cMode6.Mode6OBDMIDValuesISO15765[i, k].dTestValEng);
                    string szMaxLimEng = string.Format(GlobalsClass.szOBDIIDoubleNumberFormat,
                        globals.cMode6.Mode6OBDMIDValuesISO15765[i, k].dMaxTestLimEng);
                    string szUnitsEng = globals.cMode6.Mode6OBDMIDValuesISO15765[i, k].szUnitsEng;

                    // Read last but placed sixth in the row, after TID Desc, to line up with the
                    // Pass Status header column.
                    string szTestPassStatus = globals.cMode6.Mode6OBDMIDValuesISO15765[i, k].szTestPassStatus;


                    // The check is exact and case-sensitive. A null or empty status is kept, as is
                    // any text other than exactly "Not Reported", so slots with an empty status
                    // still produce a row.
                    if (string.IsNullOrEmpty(szTestPassStatus) ||
                        !szTestPassStatus.Equals("Not Reported"))
                    {
                        // The fourteen values are passed in the same order as the fourteen header
                        // columns above. Changing one list without the other shifts cells under
                        // the wrong headings.
                        HTMLReportHeader.AppendLine(FormatStringListTable(new List<string>
                        {
                            szECM,
                            szMonitorID,
                            szMonitorDesc,
                            szTestID,
                            szTIDDesc,
                            szTestPassStatus,
                            szMinLimMet,
                            szTestValMet,
                            szMaxLimMet,
                            szUnitsMet,
                            szMinLimEng,
                            szTestValEng,
                            szMaxLimEng,
                            szUnitsEng
                        }));
                    }

                }
            }

            // Closes the table and body, then adds an extra table tag and three blank lines, the
            // same ending as the fault tables.
            HTMLReportHeader.AppendLine("</table>");
            HTMLReportHeader.AppendLine("</body>");
            HTMLReportHeader.AppendLine("</table>");
            HTMLReportHeader.AppendLine("");
            HTMLReportHeader.AppendLine("");
            HTMLReportHeader.AppendLine("");
        }
    }
    #endregion
}
