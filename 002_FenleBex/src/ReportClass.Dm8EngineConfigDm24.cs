/*
 * Writes three report sections into a caller-supplied StringBuilder: J1939 commanded test results
 * from DM8 and DM30 records, engine configuration parameters for three fixed PGNs, and DM24 SPN
 * support records. Each public Print method follows one pattern: log a looked-up message, emit two
 * styled tables and a coloured title around a looked-up line, write a header row, append one row
 * per qualifying record through FormatObjectListTable, then append four closing lines. Records are
 * read from the GlobalsClass cFaults and cParams collections, and all output goes to the builder;
 * nothing is returned. The two private helpers build single rows with the same value cleanup the
 * engine configuration loop uses.
 */
using System.Collections.Generic;
using System.Text;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using Serilog;

using static FenleBex.Core.Brideren.GlobalsNameSpace.GlobalsClass;
using static FenleBex.Core.Brideren.ParametersNameSpace.ParametersClass;

public static partial class ReportClass
{
    /// <summary>
    /// DM8 rows are written before DM30 rows under one shared header. The table lists all in-use
    /// DM8 slots in array order, followed by all in-use DM30 slots. When both arrays are empty or
    /// have no slot in use, only the header and framing lines appear.
    /// </summary>
    public static void PrintJ1939CommandedTestResultsDM8DM30(GlobalsClass Globals, StringBuilder sbOut)
    {
        Log.Logger.Information(StringTable.StringTable.tD2C4JniHI(unchecked(2095969440 + -1989237298) ^ 108184606));

        // Define Column Widths and Headers
        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(unchecked(-1230331106 + -1416331406) ^ 1646342482), StringTable.StringTable.tD2C4JniHI(-1688053159 ^ -1689284399), StringTable.StringTable.tD2C4JniHI(-(-1301968854) ^ 1300521994), StringTable.StringTable.tD2C4JniHI(-313154587 ^ -313806839), StringTable.StringTable.tD2C4JniHI(unchecked(-1677204455 - 472047326) ^ 2147161801), StringTable.StringTable.tD2C4JniHI(-(-483822786) ^ 482910010)));
        sbOut.AppendLine(FormatColoredText(StringTable.StringTable.tD2C4JniHI(-1753410293 ^ 872837940 ^ -1554695963), StringTable.StringTable.tD2C4JniHI(-266993900 ^ -267653926)));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(1140835669 ^ 1138892707));
        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(-1580362275 ^ -1579973089), StringTable.StringTable.tD2C4JniHI(-960487106 >> 4 ^ -62797669), StringTable.StringTable.tD2C4JniHI(unchecked(1613936475 + 1715353290) ^ -965804551), StringTable.StringTable.tD2C4JniHI(-1731242793 ^ -1731115205), StringTable.StringTable.tD2C4JniHI(-404725321 ^ -402755003), StringTable.StringTable.tD2C4JniHI(735446263 ^ 734533391)));

        // Twelve header cells. Each DM8 and DM30 row below supplies twelve values in the same
        // column order, so a new column means changing this header and both row builders together.
        sbOut.AppendLine(FormatStringArrayTable(new string[]    { StringTable.StringTable.tD2C4JniHI(761248295 ^ 762466639), StringTable.StringTable.tD2C4JniHI(1812236894 ^ -1244820580 ^ -639309136), StringTable.StringTable.tD2C4JniHI(886566425 << 6 ^ 903207178), StringTable.StringTable.tD2C4JniHI(1772474629 ^ 1770753627), StringTable.StringTable.tD2C4JniHI(~-202525080 ^ 205264615), StringTable.StringTable.tD2C4JniHI(~-1842583266 ^ 1845394765), StringTable.StringTable.tD2C4JniHI(656943968 << 2 ^ -1668463016), StringTable.StringTable.tD2C4JniHI(-1277334799 ^ -1275906697), StringTable.StringTable.tD2C4JniHI(1723408920 - -262931265 ^ 1984658113), StringTable.StringTable.tD2C4JniHI(-1120376250 + 756164963 ^ -362492903), StringTable.StringTable.tD2C4JniHI(-2018105352 + 1043019177 ^ -976289171), StringTable.StringTable.tD2C4JniHI(1340344273 << 6 ^ -114316376), }));

        for (int i = 0; i < Globals.cFaults.DM8List.Length; i++)
        {
            // Slots whose bInUse flag is false are skipped rather than printed as blanks, so the
            // row count equals the number of in-use slots, not the array length.
            if (Globals.cFaults.DM8List[i].bInUse)
            {
                // DM8 rows carry fixed text "8" in the third column and "0", "False" and "31" in
                // the sixth to eighth columns. The test value and limits here are the unsigned ul
                // fields, whereas DM30 rows use the double fields.
                sbOut.AppendLine(FormatObjectListTable(new List<object>    { Globals.cFaults.DM8List[i].ucSRC, Globals.cFaults.DM8List[i].szSRCDescription, "8", Globals.cFaults.DM8List[i].ulTestIdentifier, Globals.cFaults.DM8List[i].ulTestTypeComponentIdentifier, "0", "False", "31", Globals.cFaults.DM8List[i].ulTestValue, Globals.cFaults.DM8List[i].ulTestLimitMaximum, Globals.cFaults.DM8List[i].ulTestLimitMinimum, Globals.cFaults.DM8List[i].szTestInterpretation, }));
            }
        }

        for (int i = 0; i < Globals.cFaults.DM30List.Length; i++)
        {
            if (Globals.cFaults.DM30List[i].bInUse)
            {
                // The literals "30" and "128" are written as fixed values in place of fields read
                // from the record. The values are numbers and doubles that FormatObjectListTable
                // renders, not pre-escaped text. The row has the header's twelve cells, as the DM8
                // row does: the SPN, FMI and SLOT fill the three columns that DM8 leaves at "0",
                // "False" and "31", and the table has no description columns.
                sbOut.AppendLine(FormatObjectListTable(new List<object>    { Globals.cFaults.DM30List[i].ucSRC, Globals.cFaults.DM30List[i].szSRCDescription, "30", Globals.cFaults.DM30List[i].ulTestIdentifier, "128", Globals.cFaults.DM30List[i].Spn, Globals.cFaults.DM30List[i].Fmi, Globals.cFaults.DM30List[i].ulSLOTIdentifier, Globals.cFaults.DM30List[i].dTestValue, Globals.cFaults.DM30List[i].dTestLimitMaximum, Globals.cFaults.DM30List[i].dTestLimitMinimum, Globals.cFaults.DM30List[i].szTestInterpretation, }));
            }
        }

        // Four looked-up lines follow the data rows, as at the end of the other two sections.
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(unchecked(-(-483822786)) ^ 486494128));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(909289292 ^ 909081678));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-313154587 ^ -310615913));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-1356780002 ^ -1072125663 ^ 1863337133));
    }

    /// <summary>
    /// Builds one nine-cell row from a J1587 parameter: MID and PID with their names, the escaped
    /// description, then the metric value and unit, then the English value and unit. The result
    /// ends with the line break added by AppendLine.
    /// </summary>
    private static string FormatFaultRecord(PidParameter b)
    {
        StringBuilder sb = new StringBuilder();

        string xLoValResult = b.MetricValueString;
        string xHiValResult = b.EnglishValueString;

        // Only the metric string is checked. When it is exactly "N/A", both values are overwritten
        // with "-2125" and "8031.875", discarding whatever the English string held. With the
        // literal on the left, == is string equality and tolerates a null metric string, but the
        // Contains call below would not.
        if ("N/A" == xLoValResult)
        {
            xLoValResult = "-2125";
            xHiValResult = "8031.875";
        }

        // Replace removes every occurrence of "(off) ", trailing space included, so "(off) 12.5"
        // becomes "12.5". The Contains check only skips the call when no marker is present.
        if (xLoValResult.Contains("(off) "))
        {
            xLoValResult = xLoValResult.Replace("(off) ", "");
        }

        if (xHiValResult.Contains("(off) "))
        {
            xHiValResult = xHiValResult.Replace("(off) ", "");
        }

        // Only the description and the two unit strings pass through EscapeHtmlText. Names,
        // identifiers and the cleaned value strings reach FormatObjectListTable as they are.
        sb.AppendLine(FormatObjectListTable(new List<object>    { b.J1587Metadata.MID, b.MIDName, b.J1587Metadata.PID, b.PIDName, EscapeHtmlText(b.PIDDescription), xLoValResult, EscapeHtmlText(b.MetricUnit), xHiValResult, EscapeHtmlText(b.EnglishUnit), }));

        return sb.ToString();
    }

    /// <summary>
    /// Applies the same cleanup as FormatFaultRecord, but to a J1939 parameter. It yields a
    /// twelve-cell row that includes the PGN, its label and the PGN description, unlike the
    /// eleven-cell rows written by PrintJ1939EngineConfiguration.
    /// </summary>
    private static string FormatEngineParameter(EngineParameter b)
    {
        StringBuilder sb = new StringBuilder();

        string xEngLoValResult = b.MetricValueString;
        string xEngHiValResult = b.EnglishValueString;

        // As in FormatFaultRecord, "N/A" in the metric string alone triggers replacement of both
        // values.
        if ("N/A" == xEngLoValResult)
        {
            xEngLoValResult = "-2125";
            xEngHiValResult = "8031.875";
        }

        if (xEngLoValResult.Contains("(off) "))
        {
            xEngLoValResult = xEngLoValResult.Replace("(off) ", "");
        }

        if (xEngHiValResult.Contains("(off) "))
        {
            xEngHiValResult = xEngHiValResult.Replace("(off) ", "");
        }

        sb.AppendLine(FormatObjectListTable(new List<object>    { b.J1939Metadata.SRC, b.J1939Metadata.ParameterId, b.SRCName, b.J1939Metadata.PGN, b.PGNLabel, b.J1939Metadata.SPN, b.SPNName, EscapeHtmlText(b.PGNDescription), xEngLoValResult, EscapeHtmlText(b.MetricUnit), xEngHiValResult, EscapeHtmlText(b.EnglishUnit), }));

        return sb.ToString();
    }

    public static void PrintJ1939EngineConfiguration(GlobalsClass Globals, StringBuilder sbOut)
    {
        Log.Logger.Information(StringTable.StringTable.tD2C4JniHI(1508050178 ^ -338507785 ^ -1306549607));

        // Define Column Widths and Headers
        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(663572950 ^ 663962132), StringTable.StringTable.tD2C4JniHI(-780380499 ^ -783180763), StringTable.StringTable.tD2C4JniHI(unchecked(-350771311 - 1656212971) ^ -2008954246), StringTable.StringTable.tD2C4JniHI(~-1326797561 ^ 1326137620), StringTable.StringTable.tD2C4JniHI(-618107826 ^ -617185348), StringTable.StringTable.tD2C4JniHI(1513565060 ^ 1512650876)));
        sbOut.AppendLine(FormatColoredText(StringTable.StringTable.tD2C4JniHI(1806471448 ^ 1803743710), StringTable.StringTable.tD2C4JniHI(909289292 ^ 908899458)));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-53207467 ^ -53885789));
        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(1555743568 << 4 ^ -877517118), StringTable.StringTable.tD2C4JniHI(~-955090248 ^ 952127439), StringTable.StringTable.tD2C4JniHI(-(-1301968854) ^ 1300521994), StringTable.StringTable.tD2C4JniHI(~-202525080 ^ 202136187), StringTable.StringTable.tD2C4JniHI(-(-1137331419) ^ 1137991465), StringTable.StringTable.tD2C4JniHI(~-488941343 ^ 490386662)));

        // Eleven header cells, matching the eleven values written per parameter inside the loop
        // below.
        sbOut.AppendLine(FormatStringArrayTable(new string[]    { StringTable.StringTable.tD2C4JniHI(-1604609307 ^ -1602880513), StringTable.StringTable.tD2C4JniHI(-(1854161716) ^ -1856612464), StringTable.StringTable.tD2C4JniHI(-1260693549 ^ -1258898245), StringTable.StringTable.tD2C4JniHI(~-955090248 ^ 952135221), StringTable.StringTable.tD2C4JniHI(-1093863014 ^ -1092545994), StringTable.StringTable.tD2C4JniHI(-1277334799 ^ -1276083897), StringTable.StringTable.tD2C4JniHI(~448566081 ^ -445735160), StringTable.StringTable.tD2C4JniHI(-2097163582 << 2 ^ 198359258), StringTable.StringTable.tD2C4JniHI(-1482057545 ^ -1484493991), StringTable.StringTable.tD2C4JniHI(-1482057545 ^ -1484493637), StringTable.StringTable.tD2C4JniHI(-350771311 - 1656212971 ^ -2005783156), }));

        // The outer index selects one of three PGNs, so rows are grouped as 65251, then 64895,
        // then 64743. Within each group, rows follow the enumeration order of
        // EngineParameters.Values. Every parameter is scanned three times, and a parameter whose
        // PGN is none of the three is never printed.
        for (int i = 0; i < 3; i++)
        {
            foreach (EngineParameter b in Globals.cParams.EngineParameters.Values)
            {
                // Each index from 0 to 2 hits a case, so the initial 0 is always overwritten
                // before the comparison.
                uint pgn = 0;
                switch (i)
                {
                    case 0:
                        pgn = 65_251;
                        break;
                    case 1:
                        pgn = 64_895;
                        break;
                    case 2:
                        pgn = 64_743;
                        break;
                }

                if (b.J1939Metadata.PGN == pgn)
                {
                    string xEngLoValResult = b.MetricValueString;
                    string xEngHiValResult = b.EnglishValueString;

                    // This is the same cleanup as in FormatEngineParameter. The row written below
                    // differs from that helper's row: it leads with PGNAcronym and leaves out the
                    // PGN number and label.
                    if ("N/A" == xEngLoValResult)
                    {
                        xEngLoValResult = "-2125";
                        xEngHiValResult = "8031.875";
                    }

                    if (xEngLoValResult.Contains("(off) "))
                    {
                        xEngLoValResult = xEngLoValResult.Replace("(off) ", "");
                    }

                    if (xEngHiValResult.Contains("(off) "))
                    {
                        xEngHiValResult = xEngHiValResult.Replace("(off) ", "");
                    }

                    // Description and unit strings are escaped, while the acronym, names and
                    // values are not, matching the other row builders.
                    sbOut.AppendLine(FormatObjectListTable(new List<object>    { b.PGNAcronym, b.J1939Metadata.SRC, b.J1939Metadata.ParameterId, b.SRCName, b.J1939Metadata.SPN, b.SPNName, EscapeHtmlText(b.PGNDescription), xEngLoValResult, EscapeHtmlText(b.MetricUnit), xEngHiValResult, EscapeHtmlText(b.EnglishUnit), }));
                }
            }
        }

        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(unchecked(-(-189567719)) ^ 191189397));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(unchecked(-(-1030321845)) ^ 1031056823));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(614301137 ^ -879063665 ^ -282184916));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(unchecked(-47008565 - 268458601) ^ -316958224));
    }

    /// <summary>
    /// Lists DM24 records, one row per in-use slot in array order. An array with no slot in use
    /// yields only the header and framing lines.
    /// </summary>
    public static void PrintJ1939SPNSupportDM24(GlobalsClass Globals, StringBuilder sbOut)
    {
        Log.Logger.Information(StringTable.StringTable.tD2C4JniHI(909289292 ^ 907855470));

        //Define Column Widths and Headers
        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(73991606 ^ 74913396), StringTable.StringTable.tD2C4JniHI(1654177007 ^ 1656059495), StringTable.StringTable.tD2C4JniHI(-1356780002 ^ -1072125663 ^ 1864864995), StringTable.StringTable.tD2C4JniHI(unchecked(1723408920 - -262931265) ^ 1987786421), StringTable.StringTable.tD2C4JniHI(-432391326 ^ -433837936), StringTable.StringTable.tD2C4JniHI(-305131020 ^ -305266164)));
        sbOut.AppendLine(FormatColoredText(StringTable.StringTable.tD2C4JniHI(1140835669 ^ 1137812519), StringTable.StringTable.tD2C4JniHI(-1260693549 ^ -1262140387)));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(unchecked(-271703349 - 1628223356) ^ -1898139207));
        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(308339760 << 1 ^ 618650530), StringTable.StringTable.tD2C4JniHI(-177468740 ^ -180240332), StringTable.StringTable.tD2C4JniHI(1266341042 ^ 1264895854), StringTable.StringTable.tD2C4JniHI(unchecked(-(-339266789)) ^ 338091785), StringTable.StringTable.tD2C4JniHI(-1482057545 ^ -1481143483), StringTable.StringTable.tD2C4JniHI(-1093863014 ^ -1093473694)));

        // Unlike the other sections, these ten header texts are literals. Each one names the
        // DM24List field placed at the same position in the row below, so header and row must
        // change together.
        sbOut.AppendLine(FormatStringArrayTable(new string[]    { "SRC", "SRC Description", "SPN", "SPN Description", "Byte 3 Bit 5 Reserved", "Reserved for Data Value in DM58", "Supported in Scaled Test Results (DM30)", "Supported in Data Stream", "Supported in DM25 and Expanded Freeze Frame", "SPN Data Length", }));

        for (int i = 0; i < Globals.cFaults.DM24List.Length; i++)
        {
            if (Globals.cFaults.DM24List[i].bInUse)
            {
                // ulSPN and ulSPNDataLength are numbers. The support columns are the record's own
                // text fields, written without EscapeHtmlText.
                sbOut.AppendLine(FormatObjectListTable(new List<object>    { Globals.cFaults.DM24List[i].ucSRC, Globals.cFaults.DM24List[i].szSRCDescription, Globals.cFaults.DM24List[i].ulSPN, Globals.cFaults.DM24List[i].szSAESPNDescription, Globals.cFaults.DM24List[i].szByte3Bit5Reserved, Globals.cFaults.DM24List[i].szReservedForSupportedInDataValueDM58, Globals.cFaults.DM24List[i].szSupportedinScaledTestResults, Globals.cFaults.DM24List[i].szSupportedinDataStream, Globals.cFaults.DM24List[i].szSupportedinDM25ExpandedFreezeFrame, Globals.cFaults.DM24List[i].ulSPNDataLength, }));
            }
        }

        // Four looked-up lines follow the data rows, matching the other two sections.
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-38340279 ^ -39896517));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(unchecked(-414727053 + 1671530110) ^ 1257542131));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-1475743305 ^ -1474284859));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-2074853009 ^ -2072149251));
    }
}
