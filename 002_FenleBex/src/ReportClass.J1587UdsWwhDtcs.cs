/*
 * Renders three fault-code sections (J1587, UDS and WWH) as styled tables, appended to a
 * StringBuilder the caller supplies. Each method writes a caption table and then a second table
 * with a header row built from string-table entries. It follows with one row per in-use fault slot
 * and ends with the same four-entry closing sequence. All data comes from the GlobalsClass passed
 * in, and FaultRepository resolves source names for UDS and WWH entries. The methods share no
 * state and only append to sbOut, so the order in which they are called decides the order of
 * sections in the output.
 */
using FenleBex.Core.Repositories.Fault;
using FenleBex.Core.Brideren.FaultsNameSpace;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using FenleBex.Core.Brideren.UDSNameSpace;
using FenleBex.Core.Brideren.WWHNameSpace;

using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using static SRCMID;
using static FenleBex.Core.Brideren.UDSNameSpace.UDSClass;
using FenleBex.Core.Repositories;

public static partial class ReportClass
{
    #region J1587

    /// <summary>
    /// Writes the J1587 section from Globals.cFaults.J1587FaultList, adding a leading icon column
    /// when bPrintImages is true.
    /// </summary>
    public static void PrintJ1587DTCs(GlobalsClass Globals, bool bPrintImages, StringBuilder sbOut)
    {
        Log.Logger.Information("PrintJ1587DTCs() Entered");
        // The caption is a styled table opened with the six string-table arguments that every
        // section in this file uses, followed by colored caption text.
        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(1971138), StringTable.StringTable.tD2C4JniHI(3000968), StringTable.StringTable.tD2C4JniHI(1971164), StringTable.StringTable.tD2C4JniHI(1971180), StringTable.StringTable.tD2C4JniHI(1971186), StringTable.StringTable.tD2C4JniHI(1971192)));
        sbOut.AppendLine(FormatColoredText(StringTable.StringTable.tD2C4JniHI(3005074), StringTable.StringTable.tD2C4JniHI(1971150)));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(1956598));

        // A second styled table, opened with the same arguments, holds the header row and the data
        // rows.
        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(1971138), StringTable.StringTable.tD2C4JniHI(3000968), StringTable.StringTable.tD2C4JniHI(1971164), StringTable.StringTable.tD2C4JniHI(1971180), StringTable.StringTable.tD2C4JniHI(1971186), StringTable.StringTable.tD2C4JniHI(1971192)));
        // The image header has nine entries and the plain header has eight. The extra leading
        // entry lines up with the icon cell added at the start of each row, so this switch and the
        // one inside the loop must stay in step.
        if (bPrintImages)
        {
            sbOut.AppendLine(FormatStringArrayTable(new string[] { StringTable.StringTable.tD2C4JniHI(3005112), StringTable.StringTable.tD2C4JniHI(3005166), StringTable.StringTable.tD2C4JniHI(3005220), StringTable.StringTable.tD2C4JniHI(3005274), StringTable.StringTable.tD2C4JniHI(3005166), StringTable.StringTable.tD2C4JniHI(3005328), StringTable.StringTable.tD2C4JniHI(3005382), StringTable.StringTable.tD2C4JniHI(3005436), StringTable.StringTable.tD2C4JniHI(3005490) }));
        }
        else
        {
            sbOut.AppendLine(FormatStringArrayTable(new string[] { StringTable.StringTable.tD2C4JniHI(3005166), StringTable.StringTable.tD2C4JniHI(3005220), StringTable.StringTable.tD2C4JniHI(3005274), StringTable.StringTable.tD2C4JniHI(3005166), StringTable.StringTable.tD2C4JniHI(3005328), StringTable.StringTable.tD2C4JniHI(3005382), StringTable.StringTable.tD2C4JniHI(3005436), StringTable.StringTable.tD2C4JniHI(3005490) }));
        }

        // Walks the whole array and skips slots whose bInUse is false. If no slot is in use, only
        // the header row is written.
        for (int i = 0; i < Globals.cFaults.J1587FaultList.Length; i++)
        {
            if (Globals.cFaults.J1587FaultList[i].bInUse)
            {
                // Entry 1956598 is appended before each row's cells and entry 1956610 after them,
                // so every row is bracketed the same way.
                sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(1956598));

                //Add DTC icon image if it is to be printed
                if (bPrintImages)
                {
                    // The last argument is true only when szFaultStatus equals "Active" exactly.
                    // The comparison is ordinal and case-sensitive, so a status of "active" gets
                    // the other icon.
                    sbOut.AppendLine(WrapFormattedValue(StringTable.StringTable.tD2C4JniHI(3001636) + GlobalsClass.GetDTCImageBase64(false, false, true, 0, Globals.cFaults.J1587FaultList[i].szFaultStatus == "Active")));
                }

                //Status
                sbOut.AppendLine(FormatTextCell(Globals.cFaults.J1587FaultList[i].szFaultStatus, null));
                //Source
                sbOut.AppendLine(FormatByteCell(Globals.cFaults.J1587FaultList[i].ucMID, null));
                sbOut.AppendLine(FormatTextCell(Globals.cFaults.J1587FaultList[i].szMIDDescription, null));
                sbOut.AppendLine(FormatTextCell(Globals.cFaults.J1587FaultList[i].PidOrSidDescription, null));
                sbOut.AppendLine(FormatDoubleCell(Globals.cFaults.J1587FaultList[i].iSPID, null));
                sbOut.AppendLine(FormatByteCell(Globals.cFaults.J1587FaultList[i].Fmi, null));
                sbOut.AppendLine(FormatUintCell(Globals.cFaults.J1587FaultList[i].ulOccurenceCount, null));
                // Joins the SPID and FMI descriptions with a comma and a space. If both are empty,
                // the cell still shows ", ".
                sbOut.AppendLine(FormatTextCell(Globals.cFaults.J1587FaultList[i].szSAESPIDDescription + ", " + Globals.cFaults.J1587FaultList[i].szSAEFMIDescription, null));

                sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(1956610));
            }
        }
        // All three methods end with this same four-entry sequence, after the loop, whether or not
        // any row was written.
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(2737010));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(1956610));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(2737010));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(2737042));
    }

    #endregion J1587

    #region UDS DTCs

    /// <summary>
    /// Writes the UDS section from Globals.cUDSClass.UDSDTCList. It uses ten columns per row and
    /// derives a type label and a combined status text for each entry.
    /// </summary>
    public static void PrintUDSDTCs(GlobalsClass Globals, StringBuilder sbOut)
    {
        Log.Logger.Information("PrintUDSDTCs() Entered");

        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(1971138), StringTable.StringTable.tD2C4JniHI(3000968), StringTable.StringTable.tD2C4JniHI(1971164), StringTable.StringTable.tD2C4JniHI(1971180), StringTable.StringTable.tD2C4JniHI(1971186), StringTable.StringTable.tD2C4JniHI(1971192)));
        sbOut.AppendLine(FormatColoredText(StringTable.StringTable.tD2C4JniHI(3005616), StringTable.StringTable.tD2C4JniHI(1971150)));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(1956598));

        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(1971138), StringTable.StringTable.tD2C4JniHI(3000968), StringTable.StringTable.tD2C4JniHI(1971164), StringTable.StringTable.tD2C4JniHI(1971180), StringTable.StringTable.tD2C4JniHI(1971186), StringTable.StringTable.tD2C4JniHI(1971192)));
        // There are ten header entries, in the same order as the ten cells appended for each row
        // below.
        sbOut.AppendLine(FormatStringArrayTable(new string[] { StringTable.StringTable.tD2C4JniHI(3005696), StringTable.StringTable.tD2C4JniHI(3005732), StringTable.StringTable.tD2C4JniHI(3005768), StringTable.StringTable.tD2C4JniHI(3005804), StringTable.StringTable.tD2C4JniHI(3005840), StringTable.StringTable.tD2C4JniHI(3005876), StringTable.StringTable.tD2C4JniHI(3005912), StringTable.StringTable.tD2C4JniHI(3005948), StringTable.StringTable.tD2C4JniHI(3005984), StringTable.StringTable.tD2C4JniHI(3006020) }));

        for (int i = 0; i < Globals.cUDSClass.UDSDTCList.Length; i++)
        {
            if (Globals.cUDSClass.UDSDTCList[i].bInUse)
            {
                // Tries the repository's common source name first. If that returns null or an
                // empty string, it falls back to LookupSRCDescription on the raw ucSRC byte.
                var tmpSRCDescription = FaultRepository.GetCommonSourceNameOfFault(Globals.cUDSClass.UDSDTCList[i], Globals);
                if (string.IsNullOrEmpty(tmpSRCDescription))
                {
                    tmpSRCDescription = LookupSRCDescription(Globals.cUDSClass.UDSDTCList[i].ucSRC);
                }

                // Any eDTCType that none of the branches below matches keeps the "J2012 SPN"
                // label.
                string strDTCType = "J2012 SPN";
                if (Globals.cUDSClass.UDSDTCList[i].eDTCType == eUDSDTCType.J1939)
                {
                    strDTCType = "J1939 SPN";                    
                }
                else if (Globals.cUDSClass.UDSDTCList[i].eDTCType == eUDSDTCType.Iso14229)
                {
                    strDTCType = "DTC";                    
                }
                else if (Globals.cUDSClass.UDSDTCList[i].eDTCType == eUDSDTCType.J2012WwhObd)
                {
                    strDTCType = "WWH-OBD DTC";                      
                }

                // Builds the status cell by formatting each non-empty entry of szDTCStatusArray,
                // trimmed, through entry 3006128 and concatenating the results in array order. An
                // array whose entries are all empty gives an empty cell. The length test runs
                // before Trim, so an entry made only of whitespace still adds a formatted empty
                // value.
                string strFaultStatus = "";
                for (int j = 0; j < Globals.cUDSClass.UDSDTCList[i].szDTCStatusArray.Length; j++)
                {
                    if (Globals.cUDSClass.UDSDTCList[i].szDTCStatusArray[j].Length > 0)
                    {
                        strFaultStatus += string.Format(StringTable.StringTable.tD2C4JniHI(3006128), Globals.cUDSClass.UDSDTCList[i].szDTCStatusArray[j].Trim());
                    }
                }

                // Replaces the HTML entity "&#248;" with the literal ø before the category is
                // written. Any other entity is left as it is.
                string formattedCategory = Globals.cUDSClass.UDSDTCList[i].szCategory.Replace("&#248;", "ø");

                // The cell order here must match the header array above. Moving a cell without
                // moving its header shifts every later column.
                sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(1956598));
                sbOut.AppendLine(FormatTextCell(formattedCategory, null));
                sbOut.AppendLine(FormatTextCell(strDTCType, null));
                sbOut.AppendLine(FormatByteCell(Globals.cUDSClass.UDSDTCList[i].ucCANChannel, null));
                // Shows the source byte as two uppercase hex digits. For example, ucSRC = 11 gives
                // "Src.0B" and 255 gives "Src.FF".
                sbOut.AppendLine(FormatTextCell("Src." + Globals.cUDSClass.UDSDTCList[i].ucSRC.ToString("X2"), null));
                sbOut.AppendLine(FormatTextCell(tmpSRCDescription, null));
                sbOut.AppendLine(FormatTextCell(Globals.cUDSClass.UDSDTCList[i].DtcCode, null));
                sbOut.AppendLine(FormatTextCell(Globals.cUDSClass.UDSDTCList[i].szDTCDescription, null));
                sbOut.AppendLine(FormatTextCell(Globals.cUDSClass.UDSDTCList[i].FailureTypeByte, null));
                sbOut.AppendLine(FormatTextCell(Globals.cUDSClass.UDSDTCList[i].szFTBDescription, null));
                sbOut.AppendLine(FormatTextCell(strFaultStatus, null));
                sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(1956610));
            }
        }
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(2737010));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(1956610));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(2737010));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(2737042));
    }
    #endregion UDS DTCs

    #region WWH DTCs


    /// <summary>
    /// Writes the WWH section, with J1939 entries first and then J2012 entries, all in one table
    /// under a single nine-entry header.
    /// </summary>
    public static void PrintWWHDTCs(GlobalsClass Globals, StringBuilder sbOut)
    {
        Log.Logger.Information("PrintWHHDTCs() Entered");

        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(1971138), StringTable.StringTable.tD2C4JniHI(3000968), StringTable.StringTable.tD2C4JniHI(1971164), StringTable.StringTable.tD2C4JniHI(1971180), StringTable.StringTable.tD2C4JniHI(1971186), StringTable.StringTable.tD2C4JniHI(1971192)));
        sbOut.AppendLine(FormatColoredText(StringTable.StringTable.tD2C4JniHI(3006224), StringTable.StringTable.tD2C4JniHI(1971150)));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(1956598));

        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(1971138), StringTable.StringTable.tD2C4JniHI(3000968), StringTable.StringTable.tD2C4JniHI(1971164), StringTable.StringTable.tD2C4JniHI(1971180), StringTable.StringTable.tD2C4JniHI(1971186), StringTable.StringTable.tD2C4JniHI(1971192)));
        sbOut.AppendLine(FormatStringArrayTable(new string[] { StringTable.StringTable.tD2C4JniHI(3005732), StringTable.StringTable.tD2C4JniHI(3006244), StringTable.StringTable.tD2C4JniHI(3005768), StringTable.StringTable.tD2C4JniHI(3005804), StringTable.StringTable.tD2C4JniHI(3005840), StringTable.StringTable.tD2C4JniHI(3005876), StringTable.StringTable.tD2C4JniHI(3005912), StringTable.StringTable.tD2C4JniHI(3005948), StringTable.StringTable.tD2C4JniHI(3005984) }));

        // The LINQ filter keeps only in-use entries. Each J1939 row is a list of nine strings that
        // lines up with the header, with null descriptions replaced by empty strings.
        foreach (var item in Globals.cWWHClass.J1939_DTCs.Where(Obj => Obj.bInUse))
        {
            // Unlike PrintUDSDTCs, there is no LookupSRCDescription fallback here. A null name
            // prints as an empty cell.
            var tmpSRCDescription = FaultRepository.GetCommonSourceNameOfFault(item, Globals);

            sbOut.AppendLine(FormatStringListTable(new List<string>
            {
                "J1939 SPN",
                string.Format(StringTable.StringTable.tD2C4JniHI(3004996), item.eStatus),
                string.Format(StringTable.StringTable.tD2C4JniHI(3004996), item.ucChannel),
                "Src." + item.ucSRC.ToString("X2"),
                tmpSRCDescription ?? "",
                string.Format(StringTable.StringTable.tD2C4JniHI(3004996), item.ulSPN),
                item.szSPNDescription ?? "",
                string.Format(StringTable.StringTable.tD2C4JniHI(3004996), item.ucFMI),
                item.szFMIDescription ?? ""
            }));
        }


        // J2012 rows are appended after every J1939 row, so they are not interleaved with them.
        // Here the source byte goes through format entry 3006280 rather than "Src." plus hex.
        foreach (var item in Globals.cWWHClass.J2012_DTCs.Where(Obj => Obj.bInUse))
        {
            var tmpSRCDescription = FaultRepository.GetCommonSourceNameOfFault(item, Globals);
            sbOut.AppendLine(FormatStringListTable(new List<string>
            {
                "DTC",
                string.Format(StringTable.StringTable.tD2C4JniHI(3004996), item.eStatus),
                string.Format(StringTable.StringTable.tD2C4JniHI(3004996), item.ucChannel),
                string.Format(StringTable.StringTable.tD2C4JniHI(3006280), item.ucSRC),
                tmpSRCDescription ?? "",
                item.FormattedCode ?? "",
                item.szDTCDescription ?? "",
                item.szFTB ?? "",
                item.szFTBDescription ?? ""
            }));
        }
        // This is the same closing sequence as in the other two methods. It is written even when
        // both lists have no entries in use, leaving a header-only table.
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(2737010));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(1956610));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(2737010));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(2737042));
    }
    #endregion WWH DTCs

}
