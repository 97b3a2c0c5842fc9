/*
 * Builds two report sections as markup and appends them to a caller-supplied StringBuilder: the
 * vehicle's VIN details and the current J1939/J2012 fault codes. Each method follows the same
 * frame. It appends an outer styled table, a colored heading and an opening row, then an inner
 * styled table with a header row and data rows read from GlobalsClass. It then appends a fixed
 * closing sequence. The methods share no state except the builder and the globals they read, so
 * the caller decides their order, but the order of appends inside each method sets how the tags
 * nest.
 */
using System;
using System.Collections.Generic;
using Serilog;
using FenleBex.Core.Resources;
using FenleBex.Core.Brideren;
using FenleBex.Core.Brideren.GlobalsNameSpace;

public static partial class ReportClass
{
    /// <summary>
    /// Writes a two-column Parameter/Value table, adding rows from up to four sources in a fixed
    /// order: the user-entered VIN, the wiki VIN sections, the NHTSA decode (only when
    /// bNHTSASuccess is set) and the DL Internet decode (only when bDLInternetSuccess is set).
    /// </summary>
    public static void PrintVehicleVINInformation(GlobalsClass Globals, System.Text.StringBuilder sbOut)
    {
        Log.Logger.Information("PrintVehicleVINInformation()");

        // The same six StringTable values are passed here and again for the inner table below, so
        // the outer and inner tables get identical styling arguments.
        sbOut.AppendLine(CreateStyledTable(
            StringTable.StringTable.tD2C4JniHI(1971138),
            StringTable.StringTable.tD2C4JniHI(3000968),
            StringTable.StringTable.tD2C4JniHI(1971164),
            StringTable.StringTable.tD2C4JniHI(1971180),
            StringTable.StringTable.tD2C4JniHI(1971186),
            StringTable.StringTable.tD2C4JniHI(1971192)));

        sbOut.AppendLine(FormatColoredText("# Vehicle VIN Information", StringTable.StringTable.tD2C4JniHI(1971150)));

        // This row holds the nested table and is closed by the "</tr>" appended near the end of
        // the method; moving either append breaks the nesting of the output.
        sbOut.AppendLine("    <tr>");

        sbOut.AppendLine(CreateStyledTable(
            StringTable.StringTable.tD2C4JniHI(1971138),
            StringTable.StringTable.tD2C4JniHI(3000968),
            StringTable.StringTable.tD2C4JniHI(1971164),
            StringTable.StringTable.tD2C4JniHI(1971180),
            StringTable.StringTable.tD2C4JniHI(1971186),
            StringTable.StringTable.tD2C4JniHI(1971192)));

        sbOut.AppendLine(FormatStringArrayTable(new string[] { "Parameter", "Value" }));

        // A VIN row is added only for a non-null value of exactly 17 characters, so a 16-character
        // entry or a null value adds no row.
        if (Globals.szUserEnteredVIN != null && Globals.szUserEnteredVIN.Length == 17)
        {
            sbOut.AppendLine(FormatStringListTable(new List<string>() { GlobalStrings.EnteredVIN, Globals.szUserEnteredVIN ?? "" }));
        }

        // Wiki entries are skipped only when the key is null or empty; a null value is still
        // written, as an empty cell.
        for (int i = 0; i < Globals.cVINReader.kvVINSectionsWiki.Length; i++)
        {
            if (Globals.cVINReader.kvVINSectionsWiki[i].szKey != null && Globals.cVINReader.kvVINSectionsWiki[i].szKey.Length > 0)
            {
                sbOut.AppendLine(FormatStringListTable(new List<string>() { Globals.cVINReader.kvVINSectionsWiki[i].szKey ?? "", Globals.cVINReader.kvVINSectionsWiki[i].szValue ?? "" }));
            }
        }

        // ## NHTSA VIN
        if (Globals.cVINReader.bNHTSASuccess)
        {
            // NHTSA entries need both a non-empty key and a non-empty value, which is a stricter
            // test than the wiki loop uses.
            for (int i = 0; i < Globals.cVINReader.kvNHTSAVINList.Length; i++)
            {
                if (Globals.cVINReader.kvNHTSAVINList[i].szKey != null &&
                    Globals.cVINReader.kvNHTSAVINList[i].szKey.Length > 0 &&
                    Globals.cVINReader.kvNHTSAVINList[i].szValue != null &&
                    Globals.cVINReader.kvNHTSAVINList[i].szValue.Length > 0)
                {
                    sbOut.AppendLine(FormatStringListTable(new List<string>() { Globals.cVINReader.kvNHTSAVINList[i].szKey ?? "", Globals.cVINReader.kvNHTSAVINList[i].szValue ?? "" }));
                }
            }
        }

        // ## DL Internet
        if (Globals.cVINReader.bDLInternetSuccess)
        {
            // Iterate through all fields in sDLInternetVIN
            for (int i = 0; i < 19; i++)
            {
                // Each of the 19 iterations (0 to 18) maps to exactly one field through the
                // switch, so the loop bound and the case list must change together. With a higher
                // bound, the extra iterations would keep these empty defaults and append blank
                // rows.
                string szLabel = "";
                string szValue = "";

                // The case numbers fix the row order in the report, for example Manufacturer first
                // and Source last.
                switch (i)
                {
                    case 0:
                        szLabel = GlobalStrings.Manufacturer;
                        szValue = Globals.cVINReader.sDLInternetVIN.szTruckManufacturer;
                        break;

                    case 1:
                        szLabel = GlobalStrings.Year;
                        szValue = Globals.cVINReader.sDLInternetVIN.szVehicleManufacturerYear;
                        break;

                    case 2:
                        szLabel = GlobalStrings.Model;
                        szValue = Globals.cVINReader.sDLInternetVIN.szVehicleModel;
                        break;

                    case 3:
                        szLabel = GlobalStrings.Type;
                        szValue = Globals.cVINReader.sDLInternetVIN.szVehicleType;
                        break;

                    case 4:
                        szLabel = GlobalStrings.Info;
                        szValue = Globals.cVINReader.sDLInternetVIN.szVehicleInfo;
                        break;

                    case 5:
                        szLabel = GlobalStrings.CabType;
                        szValue = Globals.cVINReader.sDLInternetVIN.szCabType;
                        break;

                    case 6:
                        szLabel = GlobalStrings.EngineManufacturer;
                        szValue = Globals.cVINReader.sDLInternetVIN.szEngineManufacturer;
                        break;

                    case 7:
                        szLabel = GlobalStrings.EngineModel;
                        szValue = Globals.cVINReader.sDLInternetVIN.szEngineModel;
                        break;

                    case 8:
                        szLabel = GlobalStrings.EngineCapacity;
                        szValue = Globals.cVINReader.sDLInternetVIN.szEngineCapacity;
                        break;

                    case 9:
                        szLabel = GlobalStrings.EngineInfo;
                        szValue = Globals.cVINReader.sDLInternetVIN.szEngineInfo;
                        break;

                    case 10:
                        szLabel = GlobalStrings.FuelType;
                        szValue = Globals.cVINReader.sDLInternetVIN.szFuelType;
                        break;

                    case 11:
                        szLabel = GlobalStrings.ChassisWheelBase;
                        szValue = Globals.cVINReader.sDLInternetVIN.szChassisWheelBase;
                        break;

                    case 12:
                        szLabel = GlobalStrings.DriveLineType;
                        szValue = Globals.cVINReader.sDLInternetVIN.szDriveLineType;
                        break;

                    case 13:
                        szLabel = GlobalStrings.FLWheelPosition;
                        szValue = Globals.cVINReader.sDLInternetVIN.szFrontAxlePosition;
                        break;

                    case 14:
                        szLabel = GlobalStrings.BrakeSystem;
                        szValue = Globals.cVINReader.sDLInternetVIN.szBrakeSystem;
                        break;

                    case 15:
                        szLabel = GlobalStrings.GVWR;
                        szValue = Globals.cVINReader.sDLInternetVIN.Gvwr;
                        break;

                    case 16:
                        szLabel = GlobalStrings.AssemblyPlant;
                        szValue = Globals.cVINReader.sDLInternetVIN.szAssemblyPlant;
                        break;

                    case 17:
                        szLabel = GlobalStrings.VIN;
                        szValue = Globals.cVINReader.sDLInternetVIN.Vin;
                        break;

                    case 18:
                        szLabel = GlobalStrings.Source;
                        szValue = Globals.cVINReader.sDLInternetVIN.szSource;
                        break;
                }

                // Unlike the NHTSA and wiki loops, this append is unconditional, so every DL
                // Internet field produces a row even when its value is null, which is written as
                // "".
                sbOut.AppendLine(FormatStringListTable(new List<string>() { szLabel ?? "", szValue ?? "" }));
            }
        }

        // Closes the nested structure in reverse of how it was opened: a StringTable string, the
        // "</tr>" for the row opened earlier, then two more StringTable strings.
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(2737010));
        sbOut.AppendLine("    </tr>");
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(2737010));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(2737042));
    }

    /// <summary>
    /// Writes one inner-table row per in-use J2012 fault. The column count depends on bPrintImages:
    /// eight columns with the image, seven without.
    /// </summary>
    public static void PrintJ1939J2012DTCs(GlobalsClass Globals, bool bPrintImages, System.Text.StringBuilder sbOut)
    {
        Log.Logger.Information("PrintJ1939J2012DTCs()");

        sbOut.AppendLine(CreateStyledTable(
            StringTable.StringTable.tD2C4JniHI(1971138),
            StringTable.StringTable.tD2C4JniHI(3000968),
            StringTable.StringTable.tD2C4JniHI(1971164),
            StringTable.StringTable.tD2C4JniHI(1971180),
            StringTable.StringTable.tD2C4JniHI(1971186),
            StringTable.StringTable.tD2C4JniHI(1971192)));

        sbOut.AppendLine(FormatColoredText("# Current J1939 and J2012 DTCs", StringTable.StringTable.tD2C4JniHI(1971150)));

        sbOut.AppendLine("    <tr>");

        sbOut.AppendLine(CreateStyledTable(
            StringTable.StringTable.tD2C4JniHI(1971138),
            StringTable.StringTable.tD2C4JniHI(3000968),
            StringTable.StringTable.tD2C4JniHI(1971164),
            StringTable.StringTable.tD2C4JniHI(1971180),
            StringTable.StringTable.tD2C4JniHI(1971186),
            StringTable.StringTable.tD2C4JniHI(1971192)));

        // The header columns must match, in order, the cells appended for each fault below; adding
        // a cell without its header would misalign the table.
        if (bPrintImages)
        {
            sbOut.AppendLine(FormatStringArrayTable(new string[] { "Image", "CAN Channel", "SRC", "Source", "Status", "DTC", "Description", "Occurrences" }));
        }
        else
        {
            sbOut.AppendLine(FormatStringArrayTable(new string[] { "CAN Channel", "SRC", "Source", "Status", "DTC", "Description", "Occurrences" }));
        }

        // DTC List
        for (int i = 0; i < Globals.cFaults.J2012FaultList.Length; i++)
        {
            // J2012FaultList is scanned in full, and only slots marked bInUse are written, so
            // unused slots add nothing.
            if (Globals.cFaults.J2012FaultList[i].bInUse)
            {
                // Get the SPN/PID/SID Name from the Repository
                string szName = FenleBex.Core.Repositories.Fault.FaultRepository.GetCommonSourceNameOfFault(Globals.cFaults.J2012FaultList[i], Globals);

                // When the repository returns null or an empty name for the fault's source, the
                // fault's own szSRCDescription is shown instead.
                if (String.IsNullOrEmpty(szName))
                {
                    szName = Globals.cFaults.J2012FaultList[i].szSRCDescription;
                }

                sbOut.AppendLine("    <tr>");

                // BASE64 DTC Image
                if (bPrintImages)
                {
                    // The last argument is true only when szActive equals "Active" exactly, in an
                    // ordinal case-sensitive comparison, so "active" gets the inactive image. The
                    // returned Base64 text is appended to a StringTable prefix before being
                    // wrapped as a cell.
                    sbOut.AppendLine(WrapFormattedValue(StringTable.StringTable.tD2C4JniHI(3001636) + GlobalsClass.GetDTCImageBase64(false, true, false, 0, Globals.cFaults.J2012FaultList[i].szActive == "Active")));
                }

                // The cells follow the header order: CAN channel, SRC, source name, status, code,
                // description and occurrences. Each is passed null as its second argument.
                sbOut.AppendLine(FormatByteCell(Globals.cFaults.J2012FaultList[i].ucCANChannel, null));

                sbOut.AppendLine(FormatByteCell(Globals.cFaults.J2012FaultList[i].ucSRC, null));

                sbOut.AppendLine(FormatTextCell(szName, null));

                sbOut.AppendLine(FormatTextCell(Globals.cFaults.J2012FaultList[i].szActive, null));

                sbOut.AppendLine(FormatTextCell(Globals.cFaults.J2012FaultList[i].szCode, null));

                sbOut.AppendLine(FormatTextCell(Globals.cFaults.J2012FaultList[i].szCodeDescription, null));

                // OccurrenceCounter is rendered through FormatByteCell, the same helper used for
                // the channel and SRC bytes.
                sbOut.AppendLine(FormatByteCell(Globals.cFaults.J2012FaultList[i].OccurrenceCounter, null));

                // Ends the per-fault row opened before the cells; every in-use fault yields
                // exactly one opening and one closing tag.
                sbOut.AppendLine("    </tr>");
            }
        }

        // The same closing sequence as the VIN section, which closes the inner table, its
        // enclosing row and the outer table's markup.
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(2737010));
        sbOut.AppendLine("    </tr>");
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(2737010));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(2737042));
    }
}
