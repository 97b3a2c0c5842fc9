/*
 * Appends two report sections, truck totals and cruise-control settings, to a StringBuilder owned
 * by the caller, and returns nothing. Each method logs one message, then writes a J1939 block and
 * a J1587 block, then four closing lines. A block has styled tables, a colored caption, a
 * column-heading row and one row per parameter whose PGN or PID is in a ParameterCategories list.
 * Every fixed piece of text comes from StringTable.tD2C4JniHI by integer key. The two methods
 * differ only in the lists they filter by and the keys they use, so the append order alone sets
 * the layout.
 */
using System;
using System.Linq;
using System.Text;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using FenleBex.Core.Brideren.ParametersNameSpace;
using Serilog;

public static partial class ReportClass
{
    /// <summary>
    /// Writes the totals section in a fixed order. Globals.cParams, its EngineParameters and
    /// PidParameters collections, and each parameter's J1939Metadata or J1587Metadata must be
    /// non-null, since all are dereferenced without checks. When no parameter matches a list, the
    /// headings are still written and the block has no data rows.
    /// </summary>
    public static void PrintJ1939J1587TruckTotalsInformation(GlobalsClass Globals, StringBuilder sbOut)
    {
        // The log entry comes before any output, so it is recorded even if building the section
        // throws partway through.
        Log.Logger.Information(StringTable.StringTable.tD2C4JniHI(1595943347 >> 5 ^ 47509051));

        // Each key is a constant expression that the compiler folds. The unchecked wrapper is
        // needed because -611099126 - 1597847148 is -2208946274, below int.MinValue. Without it,
        // that constant overflow is a compile-time error.
        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(903778993 ^ 901808499), StringTable.StringTable.tD2C4JniHI(unchecked(-611099126 - 1597847148) ^ 2088496406), StringTable.StringTable.tD2C4JniHI(-(-1030321845) ^ 1031234921), StringTable.StringTable.tD2C4JniHI(~818365973 ^ -819549690), StringTable.StringTable.tD2C4JniHI(-493526461 - 824385604 ^ -1318301171), StringTable.StringTable.tD2C4JniHI(~416429665 ^ -416032154)));
        sbOut.AppendLine(FormatColoredText(StringTable.StringTable.tD2C4JniHI(-415164263 ^ -412289159), StringTable.StringTable.tD2C4JniHI(761248295 ^ 759278057)));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(1818790271 ^ 1819628425));
        // A second styled table follows the caption and the single line. It sets the framing for
        // the column-heading row that comes next.
        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(1508050178 ^ -338507785 ^ -1305489097), StringTable.StringTable.tD2C4JniHI(-1124445093 - -985481525 ^ -140878056), StringTable.StringTable.tD2C4JniHI(-350771311 - 1656212971 ^ -2008954246), StringTable.StringTable.tD2C4JniHI(-1475743305 ^ -1474829733), StringTable.StringTable.tD2C4JniHI(-665998336 ^ -665600014), StringTable.StringTable.tD2C4JniHI(1595943347 >> 5 ^ 48698037)));
        // This heading row has twelve entries, and the J1939 rows from FormatEngineParameter
        // follow it. The J1587 heading row further down has nine entries.
        sbOut.AppendLine(FormatStringArrayTable(new[] { StringTable.StringTable.tD2C4JniHI(-(500025284) ^ -501233634), StringTable.StringTable.tD2C4JniHI(-531689506 ^ -346150831 ^ 188536769), StringTable.StringTable.tD2C4JniHI(~-955090248 ^ 952137021), StringTable.StringTable.tD2C4JniHI(-(-189567719) ^ 190931521), StringTable.StringTable.tD2C4JniHI(909289292 ^ 908023710), StringTable.StringTable.tD2C4JniHI(-415164263 ^ -412293017), StringTable.StringTable.tD2C4JniHI(-712968735 ^ -710081333), StringTable.StringTable.tD2C4JniHI(-415164263 ^ -412292657), StringTable.StringTable.tD2C4JniHI(-221577907 + 615649510 ^ 391184305), StringTable.StringTable.tD2C4JniHI(1225709236 >> 3 ^ 151792504), StringTable.StringTable.tD2C4JniHI(1322648664 ^ 1325135234), StringTable.StringTable.tD2C4JniHI(747711586 ^ 1912444322 ^ 1564560326) }));
        // Rows come out in the order the Values collection enumerates. They are not sorted by PGN
        // or name.
        foreach (ParametersClass.EngineParameter cParam in Globals.cParams.EngineParameters.Values)
        {
            // Each parameter is tested once, so it yields at most one row even if its PGN appears
            // in TotalsDataPGNList more than once. Several parameters that share a listed PGN each
            // get their own row.
            if (ParameterCategories.TotalsDataPGNList.Contains(cParam.J1939Metadata.PGN))
            {
                sbOut.AppendLine(FormatEngineParameter(cParam));
            }
        }

        // The J1587 block starts here with the same layout of table, caption, line, table and
        // heading row.
        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(-210107851 ^ -211545609), StringTable.StringTable.tD2C4JniHI(747711586 ^ 1912444322 ^ 1564570440), StringTable.StringTable.tD2C4JniHI(-2087296681 ^ -1535440644 ^ 670268023), StringTable.StringTable.tD2C4JniHI(70450637 + -346194603 ^ -275879730), StringTable.StringTable.tD2C4JniHI(-(-339266789) ^ 338091799), StringTable.StringTable.tD2C4JniHI(-2087296681 ^ -1535440644 ^ 670267987)));
        sbOut.AppendLine(FormatColoredText(StringTable.StringTable.tD2C4JniHI(-1753410293 ^ 872837940 ^ -1554607091), StringTable.StringTable.tD2C4JniHI(~448566081 ^ -446857360)));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(~-955090248 ^ 955277233));
        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(903778993 ^ 901808499), StringTable.StringTable.tD2C4JniHI(-(-1030321845) ^ 1027914813), StringTable.StringTable.tD2C4JniHI(-53207467 ^ -53867127), StringTable.StringTable.tD2C4JniHI(1713717933 ^ -1320664490 ^ -680324329), StringTable.StringTable.tD2C4JniHI(-(-339266789) ^ 338091799), StringTable.StringTable.tD2C4JniHI(583027329 ^ 584997241)));
        sbOut.AppendLine(FormatStringArrayTable(new[] { StringTable.StringTable.tD2C4JniHI(1266341042 ^ 1264008108), StringTable.StringTable.tD2C4JniHI(502637293 ^ 500714919), StringTable.StringTable.tD2C4JniHI(1740094601 ^ 1738166013), StringTable.StringTable.tD2C4JniHI(93466450 ^ 96460274), StringTable.StringTable.tD2C4JniHI(1812236894 ^ -1244820580 ^ -639307628), StringTable.StringTable.tD2C4JniHI(1818790271 ^ 1816492285), StringTable.StringTable.tD2C4JniHI(1508050178 ^ -338507785 ^ -1306774693), StringTable.StringTable.tD2C4JniHI(1595943347 >> 5 ^ 47509655), StringTable.StringTable.tD2C4JniHI(1654177007 ^ 1656049385) }));
        // This block walks PidParameters and filters on J1587Metadata.PID rather than the J1939
        // PGN.
        foreach (ParametersClass.PidParameter cParam in Globals.cParams.PidParameters.Values)
        {
            if (ParameterCategories.TotalsDataPIDList.Contains(cParam.J1587Metadata.PID))
            {
                // PID rows are formatted by FormatFaultRecord rather than FormatEngineParameter,
                // so the two blocks can lay out their rows differently.
                sbOut.AppendLine(FormatFaultRecord(cParam));
            }
        }

        // Four fixed lines close the section after both blocks, whether or not any rows were
        // written.
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(308339760 << 1 ^ 619186962));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(761248295 ^ 759324965));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-1943499911 << 3 ^ 1634572474));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-221577907 + 615649510 ^ 391433633));
    }

    /// <summary>
    /// Writes the cruise-control section with the same structure as the totals section. The engine
    /// rows are filtered by CruiseControlPGNList and the PID rows by CruiseControlPIDList. The same
    /// non-null preconditions on Globals.cParams and the metadata objects apply.
    /// </summary>
    public static void PrintCruiseVehicleSettings(GlobalsClass Globals, StringBuilder sbOut)
    {
        // This log entry is written before the first append, as in the totals method.
        Log.Logger.Information(StringTable.StringTable.tD2C4JniHI(-1475743305 ^ -1474034821));
        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(-2087296681 ^ -1535440644 ^ 670268009), StringTable.StringTable.tD2C4JniHI(-(-189567719) ^ 190929007), StringTable.StringTable.tD2C4JniHI(-1830908173 ^ -1832870609), StringTable.StringTable.tD2C4JniHI(-313154587 ^ -313806839), StringTable.StringTable.tD2C4JniHI(761248295 ^ 759278037), StringTable.StringTable.tD2C4JniHI(1723408920 - -262931265 ^ 1987786401)));
        sbOut.AppendLine(FormatColoredText(StringTable.StringTable.tD2C4JniHI(670524094 ^ 668635550), StringTable.StringTable.tD2C4JniHI(-350771311 - 1656212971 ^ -2008954264)));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(1713717933 ^ -1320664490 ^ -680470003));
        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(-305131020 ^ -305266122), StringTable.StringTable.tD2C4JniHI(-(-1137331419) ^ 1139246675), StringTable.StringTable.tD2C4JniHI(-1475743305 ^ -1474829717), StringTable.StringTable.tD2C4JniHI(-177468740 ^ -177071792), StringTable.StringTable.tD2C4JniHI(491068406 ^ 492505092), StringTable.StringTable.tD2C4JniHI(1555743568 << 4 ^ -877517064)));
        // The J1939 heading row has twelve entries here too, matching the totals section's engine
        // block.
        sbOut.AppendLine(FormatStringArrayTable(new[] { StringTable.StringTable.tD2C4JniHI(70450637 + -346194603 ^ -272789378), StringTable.StringTable.tD2C4JniHI(-1830908173 ^ -1829542501), StringTable.StringTable.tD2C4JniHI(1513565060 ^ 1511702774), StringTable.StringTable.tD2C4JniHI(-1093863014 ^ -1092548068), StringTable.StringTable.tD2C4JniHI(70450637 + -346194603 ^ -272791370), StringTable.StringTable.tD2C4JniHI(-1759922198 ^ -1758176186), StringTable.StringTable.tD2C4JniHI(-960487106 >> 4 ^ -62789211), StringTable.StringTable.tD2C4JniHI(1140835669 ^ 1137850083), StringTable.StringTable.tD2C4JniHI(735446263 ^ 737933093), StringTable.StringTable.tD2C4JniHI(1039349691 ^ 190670254 ^ 914596347), StringTable.StringTable.tD2C4JniHI(-146317553 ^ -144004349), StringTable.StringTable.tD2C4JniHI(1595943347 >> 5 ^ 47510887) }));
        // Engine rows appear in the enumeration order of EngineParameters.Values.
        foreach (ParametersClass.EngineParameter cParam in Globals.cParams.EngineParameters.Values)
        {
            // A parameter whose PGN is missing from CruiseControlPGNList is skipped silently.
            if (ParameterCategories.CruiseControlPGNList.Contains(cParam.J1939Metadata.PGN))
            {
                sbOut.AppendLine(FormatEngineParameter(cParam));
            }
        }

        // The J1587 block of this section begins, with the same table, caption, line and heading
        // sequence as before.
        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(-1294080879 ^ -1295780013), StringTable.StringTable.tD2C4JniHI(-567534860 << 4 ^ -487823928), StringTable.StringTable.tD2C4JniHI(-(-1137331419) ^ 1137991431), StringTable.StringTable.tD2C4JniHI(1266341042 ^ 1264895838), StringTable.StringTable.tD2C4JniHI(-(500025284) ^ -500421682), StringTable.StringTable.tD2C4JniHI(1007958743 ^ 1007298863)));
        sbOut.AppendLine(FormatColoredText(StringTable.StringTable.tD2C4JniHI(-1475743305 ^ -1474034203), StringTable.StringTable.tD2C4JniHI(-1294080879 ^ -1295780001)));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-(-189567719) ^ 189876241));
        sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(-(-2116426314) ^ 2117601672), StringTable.StringTable.tD2C4JniHI(583027329 ^ 585990153), StringTable.StringTable.tD2C4JniHI(-2075553602 ^ -2074639518), StringTable.StringTable.tD2C4JniHI(-(-562349962) ^ 563795046), StringTable.StringTable.tD2C4JniHI(-681802337 - -1188397058 ^ 506205779), StringTable.StringTable.tD2C4JniHI(-47008565 - 268458601 ^ -315864678)));
        // The nine-entry heading row sits above the FormatFaultRecord rows, as in the totals
        // section's PID block.
        sbOut.AppendLine(FormatStringArrayTable(new[] { StringTable.StringTable.tD2C4JniHI(-271703349 - 1628223356 ^ -1897102255), StringTable.StringTable.tD2C4JniHI(-1382366829 ^ -1380502229), StringTable.StringTable.tD2C4JniHI(-(-1301968854) ^ 1303872268), StringTable.StringTable.tD2C4JniHI(-1482057545 ^ -1484493729), StringTable.StringTable.tD2C4JniHI(-404725321 ^ -405958143), StringTable.StringTable.tD2C4JniHI(199446227 + 1654963264 ^ 1856370881), StringTable.StringTable.tD2C4JniHI(~-1326797561 ^ 1329111318), StringTable.StringTable.tD2C4JniHI(-1418414445 ^ -1420213601), StringTable.StringTable.tD2C4JniHI(502637293 ^ 500717255) }));
        foreach (ParametersClass.PidParameter cParam in Globals.cParams.PidParameters.Values)
        {
            // Filtering is by PID against CruiseControlPIDList. A repeated PID in the list still
            // gives one row per parameter.
            if (ParameterCategories.CruiseControlPIDList.Contains(cParam.J1587Metadata.PID))
            {
                sbOut.AppendLine(FormatFaultRecord(cParam));
            }
        }

        // The four closing lines are appended unconditionally, after the last PID row or directly
        // after the heading row if none matched.
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-350771311 - 1656212971 ^ -2005525804));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(1140835669 ^ 1138892375));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(70450637 + -346194603 ^ -273041328));
        sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(1085452294 - 112311010 ^ 975779510));
    }
}
