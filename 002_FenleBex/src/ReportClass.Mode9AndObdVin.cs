/*
 * Builds two HTML report sections by appending to a shared StringBuilder, reading all data from
 * GlobalsClass. BuildParameterReport walks Mode9ParameterMatrix for each active ECM and writes one
 * table row per sub-INFOTYPE entry. PrintVehicleVINInformationOBDII writes either a notice that
 * the VIN is unknown or the VIN followed by its key/value rows. Both methods open tables with the
 * same six StringTable arguments to CreateStyledTable and end with the same closing markup. Each
 * section lands wherever the caller's call order places it in the StringBuilder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Serilog;
using FenleBex;
using FenleBex.Core.Brideren.GlobalsNameSpace;

public static partial class ReportClass
{
    /// <summary>
    /// Writes the ECM list: a styled table, a white caption, a second styled table with a
    /// five-column header, the matrix rows, then fixed closing markup.
    /// </summary>
    private static void BuildParameterReport(GlobalsClass Globals, StringBuilder sb)
    {
        Log.Logger.Information("Creating ECM List");
        sb.AppendLine(CreateStyledTable(
            StringTable.StringTable.tD2C4JniHI(1971138),
            StringTable.StringTable.tD2C4JniHI(3000968),
            StringTable.StringTable.tD2C4JniHI(1971164),
            StringTable.StringTable.tD2C4JniHI(1971180),
            StringTable.StringTable.tD2C4JniHI(1971186),
            StringTable.StringTable.tD2C4JniHI(1971192)
        ));
        sb.AppendLine(FormatColoredText(StringTable.StringTable.tD2C4JniHI(3158062), "white"));
        sb.AppendLine("<br>");
        sb.AppendLine(CreateStyledTable(
            StringTable.StringTable.tD2C4JniHI(1971138),
            StringTable.StringTable.tD2C4JniHI(3000968),
            StringTable.StringTable.tD2C4JniHI(1971164),
            StringTable.StringTable.tD2C4JniHI(1971180),
            StringTable.StringTable.tD2C4JniHI(1971186),
            StringTable.StringTable.tD2C4JniHI(1971192)
        ));
        // Header row with five columns, matching the five values written per row at the
        // FormatStringListTable call below; the first two columns are fixed at width 250 and the
        // rest get a null format container.
        sb.AppendLine(FormatObjectTable(new HTMLObject[]
        {
            new HTMLObject(StringTable.StringTable.tD2C4JniHI(3156674), new HTMLFormatContainer { Width = "250" }),
            new HTMLObject(StringTable.StringTable.tD2C4JniHI(3156692), new HTMLFormatContainer { Width = "250" }),
            new HTMLObject(StringTable.StringTable.tD2C4JniHI(3158158), (HTMLFormatContainer)null),
            new HTMLObject(StringTable.StringTable.tD2C4JniHI(3158184), (HTMLFormatContainer)null),
            new HTMLObject(StringTable.StringTable.tD2C4JniHI(3006468), (HTMLFormatContainer)null)
        }));

        // Row order is ECM index, then INFOTYPE slot 0 to 255, then sub-entry index. A slot whose
        // ucNumSubINFOTYPES is 0 writes no row.
        for (int i = 0; i < Globals.cSuppPIDs.ucNumActiveECMs; i++)
        {
            for (int j = 0; j < 256; j++)
            {
                for (int k = 0; k < Globals.cMode9.Mode9ParameterMatrix[i, j].ucNumSubINFOTYPES; k++)
                {
                    // The ECM ID is formatted with szOBDIIECMFormat and the INFOTYPE with two hex
                    // digits, both prefixed with "0x", so INFOTYPE 2 becomes "0x02".
                    var CAN_ID = "0x" + Globals.cMode9.Mode9ParameterMatrix[i, j].ulECM.ToString(Globals.szOBDIIECMFormat);
                    var mode6xid = "0x" + Globals.cMode9.Mode9ParameterMatrix[i, j].ucINFOTYPE.ToString("X2");
                    var name = Globals.cMode9.Mode9ParameterMatrix[i, j].szINFOTYPEName;
                    var protocol = Globals.cMode9.Mode9ParameterMatrix[i, j].szSubINFOTYPEName[k].Trim();
                    var available = Globals.cMode9.Mode9ParameterMatrix[i, j].szSubINFOTYPEValue[k].Trim();

                    // A sub-entry whose trimmed value is exactly "0x55" is skipped. Blanking below
                    // depends on k rather than on rows already written, so if k = 0 is skipped,
                    // the following rows of that slot also show no ID or name.
                    if(!string.IsNullOrEmpty(available) && available.Equals("0x55"))
                        continue;

                    // Only the k = 0 row of a slot carries the ECM ID, INFOTYPE and name. Later
                    // sub-entries leave those cells empty so they read as one group.
                    if (k > 0)
                    {
                        CAN_ID = "";
                        mode6xid = "";
                        name = "";
                    }

                    sb.AppendLine(FormatStringListTable(new List<string> { CAN_ID, mode6xid, name, protocol, available }));
                }
            }
        }
        // Closing markup is appended after all rows, even when no row was written.
        sb.AppendLine("</table>");
        sb.AppendLine("<br><br>");
        sb.AppendLine("</table>");
        sb.AppendLine(StringTable.StringTable.tD2C4JniHI(2737030));
        sb.AppendLine(StringTable.StringTable.tD2C4JniHI(2737042));
        sb.AppendLine(StringTable.StringTable.tD2C4JniHI(2737030));
    }

    /// <summary>
    /// Writes the VIN section. The branch chosen depends only on whether szOBDIIVIN has text.
    /// </summary>
    private static void PrintVehicleVINInformationOBDII(GlobalsClass Globals, StringBuilder sb)
    {
        Log.Logger.Information("Creating VI Name");
        sb.AppendLine(CreateStyledTable(
            StringTable.StringTable.tD2C4JniHI(1971138),
            StringTable.StringTable.tD2C4JniHI(3000968),
            StringTable.StringTable.tD2C4JniHI(1971164),
            StringTable.StringTable.tD2C4JniHI(1971180),
            StringTable.StringTable.tD2C4JniHI(1971186),
            StringTable.StringTable.tD2C4JniHI(1971192)
        ));
        sb.AppendLine("<br>");
        // A null or empty VIN gives a two-line notice and no key/value table. Both branches then
        // end with the same closing markup.
        if (string.IsNullOrEmpty(Globals.szOBDIIVIN))
        {
            sb.AppendLine(FormatParagraphCell("VI Name is not known!", new HTMLFormatContainer { BackgroundColor = "white" }));
            sb.AppendLine("<br>");
            sb.AppendLine(FormatTextCell("VI Name cannot be decoded.", new HTMLFormatContainer { ColumnSpan = "2" }));
            sb.AppendLine("<br><br>");
            sb.AppendLine("</table>");
            sb.AppendLine("<br><br>");
            sb.AppendLine("</table>");
            sb.AppendLine(StringTable.StringTable.tD2C4JniHI(2737030));
            sb.AppendLine(StringTable.StringTable.tD2C4JniHI(2737042));
            sb.AppendLine(StringTable.StringTable.tD2C4JniHI(2737030));
        }
        else
        {
            sb.AppendLine(FormatParagraphCell(StringTable.StringTable.tD2C4JniHI(3158472) + Globals.szOBDIIVIN, new HTMLFormatContainer { BackgroundColor = "white" }));
            sb.AppendLine(StringTable.StringTable.tD2C4JniHI(1954818));
            sb.AppendLine("<br>");
            sb.AppendLine(CreateStyledTable(
                StringTable.StringTable.tD2C4JniHI(1971138),
                StringTable.StringTable.tD2C4JniHI(3000968),
                StringTable.StringTable.tD2C4JniHI(1971164),
                StringTable.StringTable.tD2C4JniHI(1971180),
                StringTable.StringTable.tD2C4JniHI(1971186),
                StringTable.StringTable.tD2C4JniHI(1971192)
            ));
            // Two-column header for the decoded VIN rows.
            sb.AppendLine(FormatObjectTable(new HTMLObject[]
            {
                new HTMLObject("VI Data", new HTMLFormatContainer { Width = "250" }),
                new HTMLObject("Key Value", (HTMLFormatContainer)null)
            }));
            // A null or empty kvVINKeyValues array writes the header with no rows but still closes
            // the tables.
            if(Globals.kvVINKeyValues != null && Globals.kvVINKeyValues.Length > 0)
            {
                for (int i = 0; i < Globals.kvVINKeyValues.Length; i++)
                {
                    // Entries with an empty szValue are left out, so only populated fields appear.
                    if (Globals.kvVINKeyValues[i].szValue.Length > 0)
                    {
                        // Every ": " in the key is removed, wherever it occurs, so "Model Year: "
                        // becomes "Model Year".
                        var key = Globals.kvVINKeyValues[i].szKey.Replace(": ", "");
                        var val = Globals.kvVINKeyValues[i].szValue;
                        // Keys containing "VI Name" are dropped because the VIN is already printed
                        // in the paragraph above.
                        if(!key.Contains("VI Name"))
                            sb.AppendLine(FormatStringListTable(new List<string> { key, val }));
                    }
                }
            }
            sb.AppendLine("</table>");
            sb.AppendLine("<br><br>");
            sb.AppendLine("</table>");
            sb.AppendLine(StringTable.StringTable.tD2C4JniHI(2737030));
            sb.AppendLine(StringTable.StringTable.tD2C4JniHI(2737042));
            sb.AppendLine(StringTable.StringTable.tD2C4JniHI(2737030));
        }
    }
}
