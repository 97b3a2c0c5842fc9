/*
 * Writes three report sections into the caller's StringBuilder: J1939 freeze frames (DM4 and
 * DM25), J1939 component identification, and J1587 component identification. Each method logs its
 * name and appends a styled-table call and a colored title. It then adds a header row from
 * FormatStringArrayTable, one data row for every in-use slot of an array held in Globals, and
 * closing lines. Each row's values are listed in the same order as its header array, so the
 * columns line up. The methods share no state beyond Globals and sbOut, so the caller picks their
 * order.
 */
using FenleBex.Core.Brideren.GlobalsNameSpace;
using System;
using System.Collections.Generic;
using System.Text;

public static partial class ReportClass
{
    /// <summary>
    /// Emits two tables, one for DM4 entries and one for DM25 entries, from Globals.cFaults into
    /// sbOut.
    /// </summary>
    public static void PrintJ1939FreezeFramesDM4DM25(GlobalsClass Globals, StringBuilder sbOut)
    {
        // Logs only the method name through the static Serilog logger, marking where this section
        // starts in the log.
        Serilog.Log.Logger.Information("PrintJ1939FreezeFramesDM4DM25");

        //---------------------------------------------------------------------------------//
        //Diagnostic Trouble Codes.
        //---------------------------------------------------------------------------------//
        sbOut.AppendLine(CreateStyledTable("", "", "", "", "", ""));
        // The title covers both tables; the DM25 table below gets its own second title.
        sbOut.AppendLine(FormatColoredText("J1939 Freeze Frame (DM4) Messages and Burst Instances of J1939 Freeze Frame (DM25) Messages", ""));
        sbOut.AppendLine("");

        //---------------------------------------------------------------------------------//
        //Report header.
        //---------------------------------------------------------------------------------//
        sbOut.AppendLine(CreateStyledTable("", "", "", "", "", ""));
        sbOut.AppendLine(FormatStringArrayTable(new string[]
        {
            "CAN Channel", "SRC", "SRC Description",
            "SPN", "SPN Description",
            "FMI", "FMI Description",
            "Occurrence Cnt",
            "Engine Torque Mode",
            "Boost Psi(Met)",
            "Boost Psi(Eng)",
            "Engine Speed",
            "Engine Percent Load",
            "Engine Coolant Temp(Met)",
            "Engine Coolant Temp(Eng)",
            "Vehicle Speed(Met)",
            "Vehicle Speed(Eng)",
            "Manufacturer Specific Data"
        }));

        //---------------------------------------------------------------------------------//
        //Report data.
        //---------------------------------------------------------------------------------//
        for (int i = 0; i < Globals.cFaults.DM4List.Length; i++)
        {
            // The loop runs over every slot up to Length, so slots with bInUse false are skipped
            // and produce no row.
            if (Globals.cFaults.DM4List[i].bInUse == true)
            {
                // Holds the manufacturer-specific bytes as text for the last column of this row.
                StringBuilder sb = new StringBuilder();

                for (int j = 0; j < Globals.cFaults.DM4List[i].ucManufacturerSpecificInformation.Length; j++)
                {
                    // Each byte becomes two uppercase hex digits on its own line with a leading
                    // space, so {0x0A, 0xFF} gives " 0A" and " FF" on separate lines. An empty
                    // byte array leaves the cell empty.
                    sb.AppendLine($" {Globals.cFaults.DM4List[i].ucManufacturerSpecificInformation[j].ToString("X2")}");
                }

                // Passes raw values (bytes, doubles, strings) to FormatObjectListTable rather than
                // preformatted strings. The 18 values match the 18 header columns in order, with
                // metric and English readings in adjacent columns.
                sbOut.AppendLine(FormatObjectListTable(new List<object>
                {
                    Globals.cFaults.DM4List[i].ucCANChannel, Globals.cFaults.DM4List[i].ucSRC, Globals.cFaults.DM4List[i].szSRCDescription,
                    Globals.cFaults.DM4List[i].ulSPN, Globals.cFaults.DM4List[i].szSAESPNDescription,
                    Globals.cFaults.DM4List[i].ucFMI, Globals.cFaults.DM4List[i].szSAEFMIDescription,
                    Globals.cFaults.DM4List[i].ucOccurrenceCount,
                    Globals.cFaults.DM4List[i].szEngineTorqueMode,
                    Globals.cFaults.DM4List[i].dBoostPressureMetric,
                    Globals.cFaults.DM4List[i].dBoostPressureEnglish,
                    Globals.cFaults.DM4List[i].dEngineSpeed,
                    Globals.cFaults.DM4List[i].dEnginePercentLoadAtCurrentSpeed,
                    Globals.cFaults.DM4List[i].dEngineCoolantTemperatureMetric,
                    Globals.cFaults.DM4List[i].dEngineCoolantTemperatureEnglish,
                    Globals.cFaults.DM4List[i].dWheelBasedVehicleSpeedMetric,
                    Globals.cFaults.DM4List[i].dWheelBasedVehicleSpeedEnglish,
                    sb.ToString()
                }));
            }
        }

        // One line holding a single space and three empty lines separate the DM4 table from the
        // DM25 section.
        sbOut.AppendLine(" ");
        sbOut.AppendLine("");
        sbOut.AppendLine("");
        sbOut.AppendLine("");

        //---------------------------------------------------------------------------------//
        //J1939 DM25 Data.
        //---------------------------------------------------------------------------------//
        sbOut.AppendLine(CreateStyledTable("", "", "", "", "", ""));
        // Second title; the DM25 rows go in a separate table because they carry a length and raw
        // data instead of decoded engine values.
        sbOut.AppendLine(FormatColoredText("J1939 Expanded Freeze Frame (DM25) Instances:", ""));
        sbOut.AppendLine(" ");

        //---------------------------------------------------------------------------------//
        //Report header.
        //---------------------------------------------------------------------------------//
        sbOut.AppendLine(CreateStyledTable("", "", "", "", "", ""));
        // Ten columns, matched in order by the ten values in each DM25 row below.
        sbOut.AppendLine(FormatStringArrayTable(new string[]
        {
            "CAN Channel", "SRC", "SRC Description",
            "Length", "SPN",
            "SPN Description",
            "FMI", "FMI Description",
            "Occurrence Cnt",
            "Data"
        }));

        //---------------------------------------------------------------------------------//
        //Report data.
        //---------------------------------------------------------------------------------//
        for (int i = 0; i < Globals.cFaults.DM25List.Length; i++)
        {
            if (Globals.cFaults.DM25List[i].bInUse == true)
            {
                // Builds the Data cell from the expanded freeze frame bytes.
                string szData = "";

                for (int j = 0; j < Globals.cFaults.DM25List[i].ucData.Length; j++)
                {
                    // Unlike the DM4 cell, the bytes stay on one line, each preceded by a space,
                    // so {0x12, 0x34} gives " 12 34".
                    szData += $" {Globals.cFaults.DM25List[i].ucData[j].ToString("X2")}";
                }

                // Every numeric field goes through string.Format to become a string, and null
                // descriptions are replaced by "", because this table helper takes a list of
                // strings.
                sbOut.AppendLine(FormatStringListTable(new List<string>
                {
                    string.Format("{0}", Globals.cFaults.DM25List[i].ucCANChannel), string.Format("{0}", Globals.cFaults.DM25List[i].ucSRC), Globals.cFaults.DM25List[i].szSRCDescription ?? "",
                    string.Format("{0}", Globals.cFaults.DM25List[i].ucExpandedFreezeFrameLength), string.Format("{0}", Globals.cFaults.DM25List[i].Spn),
                    Globals.cFaults.DM25List[i].szSAESPNDescription ?? "",
                    string.Format("{0}", Globals.cFaults.DM25List[i].Fmi), Globals.cFaults.DM25List[i].szSAEFMIDescription ?? "",
                    string.Format("{0}", Globals.cFaults.DM25List[i].ucOccurrenceCount),
                    szData ?? ""
                }));
            }
        }

        // Three dash rules, each 252 characters wide, plus an empty line close the freeze frame
        // section.
        sbOut.AppendLine(new string('-', 252));
        sbOut.AppendLine(new string('-', 252));
        sbOut.AppendLine(new string('-', 252));
        sbOut.AppendLine("");
    }

    /// <summary>
    /// Emits one row for each in-use J1939 component slot from Globals.cComponent, covering vehicle
    /// and ECU identification strings.
    /// </summary>
    public static void PrintJ1939ComponentInformation(GlobalsClass Globals, StringBuilder sbOut)
    {
        Serilog.Log.Logger.Information("PrintJ1939ComponentInformation");

        sbOut.AppendLine(CreateStyledTable("", "", "", "", "", ""));
        sbOut.AppendLine(FormatColoredText("J1939 Component Information Messages (PGN 65259, 65260, 64965 64966)", ""));
        sbOut.AppendLine("");

        //---------------------------------------------------------------------------------//
        //Report header.
        //---------------------------------------------------------------------------------//
        sbOut.AppendLine(CreateStyledTable("", "", "", "", "", ""));
        // Thirteen columns; the row list below gives the same thirteen values in the same order.
        sbOut.AppendLine(FormatStringArrayTable(new string[]
        {
            "CAN Channel", "SRC", "SRC Description",
            "VIN Number",
            "Make",
            "Model",
            "Serial Number",
            "Unit Number",
            "Software ID",
            "ECU PN",
            "ECU SN",
            "ECU Location",
            "ECU Type"
        }));

        //---------------------------------------------------------------------------------//
        //Report data.
        //---------------------------------------------------------------------------------//
        for (int i = 0; i < Globals.cComponent.J1939ComponentList.Length; i++)
        {
            // Unused slots are skipped, the same as in the fault tables.
            if (Globals.cComponent.J1939ComponentList[i].bInUse == true)
            {
                // CAN channel and source address are formatted as strings, and every text field is
                // replaced by "" when null, so no cell is null.
                sbOut.AppendLine(FormatStringListTable(new List<string>
                {
                    string.Format("{0}", Globals.cComponent.J1939ComponentList[i].ucCANChannel), string.Format("{0}", Globals.cComponent.J1939ComponentList[i].ucSRC), Globals.cComponent.J1939ComponentList[i].szSRCDescription ?? "",
                    Globals.cComponent.J1939ComponentList[i].szVIN ?? "",
                    Globals.cComponent.J1939ComponentList[i].szMake ?? "",
                    Globals.cComponent.J1939ComponentList[i].szModel ?? "",
                    Globals.cComponent.J1939ComponentList[i].szSerialNumber ?? "",
                    Globals.cComponent.J1939ComponentList[i].szUnitNumber ?? "",
                    Globals.cComponent.J1939ComponentList[i].szSoftwareID ?? "",
                    Globals.cComponent.J1939ComponentList[i].szECUPartNumber ?? "",
                    Globals.cComponent.J1939ComponentList[i].szECUSerialNumber ?? "",
                    Globals.cComponent.J1939ComponentList[i].szECULocation ?? "",
                    Globals.cComponent.J1939ComponentList[i].szECUType ?? ""
                }));
            }
        }

        // This section closes with four dash rules, each 333 characters wide, and with no trailing
        // empty line, unlike the other two sections.
        sbOut.AppendLine(new string('-', 333));
        sbOut.AppendLine(new string('-', 333));
        sbOut.AppendLine(new string('-', 333));
        sbOut.AppendLine(new string('-', 333));
    }

    /// <summary>
    /// Emits J1587 identification rows keyed by MID rather than by CAN channel and source address,
    /// from Globals.cComponent.J1587ComponentList.
    /// </summary>
    public static void PrintJ1587ComponentInformation(GlobalsClass Globals, StringBuilder sbOut)
    {
        Serilog.Log.Logger.Information("PrintJ1587ComponentInformation");

        sbOut.AppendLine(CreateStyledTable("", "", "", "", "", ""));
        sbOut.AppendLine(FormatColoredText("J1587 Component Identification Messages (MID 128)", ""));
        sbOut.AppendLine("");

        //---------------------------------------------------------------------------------//
        //Report header.
        //---------------------------------------------------------------------------------//
        sbOut.AppendLine(CreateStyledTable("", "", "", "", "", ""));
        // Eight columns, in pairs; each row below lists its eight values in the same order.
        sbOut.AppendLine(FormatStringArrayTable(new string[]
        {
            "MID", "MID Description",
            "VIN Number", "Veh Make",
            "Veh Model", "Serial Number",
            "Unit Number", "Software ID"
        }));

        //---------------------------------------------------------------------------------//
        //Report data.
        //---------------------------------------------------------------------------------//
        for (int i = 0; i < Globals.cComponent.J1587ComponentList.Length; i++)
        {
            // Only slots marked in use produce a row.
            if (Globals.cComponent.J1587ComponentList[i].bInUse == true)
            {
                // The MID is formatted with string.Format, and null strings become "" before they
                // reach FormatStringListTable.
                sbOut.AppendLine(FormatStringListTable(new List<string>
                {
                    string.Format("{0}", Globals.cComponent.J1587ComponentList[i].ucMID), Globals.cComponent.J1587ComponentList[i].szMIDDescription ?? "",
                    Globals.cComponent.J1587ComponentList[i].szVIN ?? "", Globals.cComponent.J1587ComponentList[i].szMake ?? "",
                    Globals.cComponent.J1587ComponentList[i].szModel ?? "", Globals.cComponent.J1587ComponentList[i].szSerialNumber ?? "",
                    Globals.cComponent.J1587ComponentList[i].szUnitNumber ?? "", Globals.cComponent.J1587ComponentList[i].szSoftwareID ?? ""
                }));
            }
        }

        // Three dash rules, each 216 characters wide, followed by an empty line end the J1587
        // section.
        sbOut.AppendLine(new string('-', 216));
        sbOut.AppendLine(new string('-', 216));
        sbOut.AppendLine(new string('-', 216));
        sbOut.AppendLine("");
    }
}
