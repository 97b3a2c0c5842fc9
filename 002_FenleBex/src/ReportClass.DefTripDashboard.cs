/*
 * Builds three report sections by appending text to a caller-supplied StringBuilder, and each
 * section is logged once through Serilog before it writes anything. The first two methods have the
 * same shape. Each writes a styled table, colored text and a plain line, then a second styled
 * table and a string-array table, then one line per engine parameter from Globals.cParams whose
 * J1939 PGN is in a chosen list. That whole block then repeats for J1587 PID parameters, and four
 * closing lines end the section. The aftertreatment method filters by the Aftertreatment lists and
 * the trip method by the TripData lists, while the dashboard method writes only fixed StringTable
 * entries.
 */
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FenleBex.Core.Brideren.ParametersNameSpace;
using static FenleBex.Core.Brideren.ParametersNameSpace.ParameterCategories;
using static FenleBex.Core.Brideren.ParametersNameSpace.ParametersClass;

using FenleBex.Core.Brideren.GlobalsNameSpace;

    public static partial class ReportClass
    {
        /// <summary>
        /// Appends to sbOut without clearing it, so text the caller wrote earlier stays ahead of
        /// this section, and calling it twice writes the section twice. Globals.cParams must expose
        /// both EngineParameters and PidParameters, since both loops read them.
        /// </summary>
        public static void PrintDEFAndSCR(GlobalsClass Globals, StringBuilder sbOut)
        {
            // The log entry is written before any text reaches sbOut, so it is recorded even if a
            // later formatting call throws partway through the section.
            Log.Logger.Information(StringTable.StringTable.tD2C4JniHI(1322648664 ^ 1325134162));
            // Six StringTable entries are passed positionally to CreateStyledTable, so the helper
            // sees them in this order and swapping two changes the output.
            sbOut.AppendLine(CreateStyledTable(
                StringTable.StringTable.tD2C4JniHI(-1254924998 ^ -1255321864),
                StringTable.StringTable.tD2C4JniHI(735446263 ^ 737922687),
                StringTable.StringTable.tD2C4JniHI(~-955090248 ^ 955487899),
                StringTable.StringTable.tD2C4JniHI(-210107851 ^ -211545639),
                StringTable.StringTable.tD2C4JniHI(-(-339266789) ^ 338091799),
                StringTable.StringTable.tD2C4JniHI(-1260693549 ^ -1262140373)));
            // The two entries are formatted by FormatColoredText and appended as their own line
            // directly after the styled table.
            sbOut.AppendLine(FormatColoredText(
                StringTable.StringTable.tD2C4JniHI((-271703349 - 1628223356) ^ -1897095671),
                StringTable.StringTable.tD2C4JniHI(413384438 >> 4 ^ 26486817)));
            // This entry is appended as-is, with no helper formatting, between the colored text
            // and the next styled table.
            sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI((-271703349 - 1628223356) ^ -1898139207));
            sbOut.AppendLine(CreateStyledTable(
                StringTable.StringTable.tD2C4JniHI(-(1854161716) ^ -1855607026),
                StringTable.StringTable.tD2C4JniHI(-1360701811 ^ 1804049985 ^ -984677820),
                StringTable.StringTable.tD2C4JniHI(-1418414445 ^ -1419074225),
                StringTable.StringTable.tD2C4JniHI(1095499047 ^ 1096150731),
                StringTable.StringTable.tD2C4JniHI(-414727053 + 1671530110 ^ 1257724163),
                StringTable.StringTable.tD2C4JniHI(1508050178 ^ -338507785 ^ -1305489139)));
            // Twelve entries are wrapped in an array for FormatStringArrayTable, and the result is
            // appended just before the filtered parameter rows.
            sbOut.AppendLine(FormatStringArrayTable(new string[]
            {
                StringTable.StringTable.tD2C4JniHI(-266993900 ^ -264761546),
                StringTable.StringTable.tD2C4JniHI(308339760 << 1 ^ 619460654),
                StringTable.StringTable.tD2C4JniHI(~-1326797561 ^ 1329111682),
                StringTable.StringTable.tD2C4JniHI(-1360701811 ^ 1804049985 ^ -984663958),
                StringTable.StringTable.tD2C4JniHI(24015030 << 3 ^ 190739810),
                StringTable.StringTable.tD2C4JniHI(1812236894 ^ -1244820580 ^ -639307460),
                StringTable.StringTable.tD2C4JniHI(663572950 ^ 664838396),
                StringTable.StringTable.tD2C4JniHI(~416429665 ^ -419415864),
                StringTable.StringTable.tD2C4JniHI(-1124445093 - -985481525 ^ -140876782),
                StringTable.StringTable.tD2C4JniHI(-493526461 - 824385604 ^ -1319129007),
                StringTable.StringTable.tD2C4JniHI(-1356780002 ^ -1072125663 ^ 1863612133),
                StringTable.StringTable.tD2C4JniHI(-233582415 ^ -230808905)
            }));

            // Each engine parameter is tested once, in the order the Values collection enumerates.
            // Output order therefore follows that collection rather than AftertreatmentPGNList,
            // and a PGN listed twice still yields one line per parameter.
            foreach (ParametersClass.EngineParameter c in Globals.cParams.EngineParameters.Values)
            {
                // Contains is a membership test on the parameter's J1939 parameter group number.
                // An empty list writes no engine rows here, and two parameters sharing a listed
                // PGN both appear.
                if (AftertreatmentPGNList
                    .Contains(c.J1939Metadata.PGN))
                {
                    // Each selected parameter becomes one line; the rows land right after the
                    // string-array table, so nothing separates them from it.
                    sbOut.AppendLine(FormatEngineParameter(c));
                }
            }

            // Starts the J1587 block with the same call sequence as the J1939 block above: styled
            // table, colored text, plain line, styled table, string-array table.
            sbOut.AppendLine(CreateStyledTable(
                StringTable.StringTable.tD2C4JniHI(159326620 >> 4 ^ 9036251),
                StringTable.StringTable.tD2C4JniHI(1007958743 ^ 1010430047),
                StringTable.StringTable.tD2C4JniHI(-47008565 - 268458601 ^ -315864642),
                StringTable.StringTable.tD2C4JniHI(-(-2106492808) ^ 2106627172),
                StringTable.StringTable.tD2C4JniHI(2095969440 + -1989237298 ^ 105023900),
                StringTable.StringTable.tD2C4JniHI(-1759922198 ^ -1761106926)));
            // Its second entry is the same one passed to the J1587 colored text call in
            // PrintJ1939J1587TripTotalsInformation, so changing that table entry affects both
            // sections.
            sbOut.AppendLine(FormatColoredText(
                StringTable.StringTable.tD2C4JniHI(~416429665 ^ -419415020),
                StringTable.StringTable.tD2C4JniHI(1140835669 ^ 1138874011)));
            sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-13563362 ^ -13840152));
            // Its second entry is also the second entry of the trip totals J1587 styled table, so
            // the two sections share that cell text.
            sbOut.AppendLine(CreateStyledTable(
                StringTable.StringTable.tD2C4JniHI(-110235741 ^ -109839263),
                StringTable.StringTable.tD2C4JniHI(-351547494 ^ -349829870),
                StringTable.StringTable.tD2C4JniHI(-(-2116426314) ^ 2117601686),
                StringTable.StringTable.tD2C4JniHI(-415164263 ^ -413201547),
                StringTable.StringTable.tD2C4JniHI(1555743568 << 4 ^ -877517070),
                StringTable.StringTable.tD2C4JniHI(1908042311 >> 6 ^ 30997073)));
            // Nine entries here, against twelve in the J1939 string-array table, so the two blocks
            // are built independently rather than from a shared array.
            sbOut.AppendLine(FormatStringArrayTable(new string[]
            {
                StringTable.StringTable.tD2C4JniHI(-(-339266789) ^ 336929787),
                StringTable.StringTable.tD2C4JniHI(1039349691 ^ 190670254 ^ 914603359),
                StringTable.StringTable.tD2C4JniHI(~818365973 ^ -820687970),
                StringTable.StringTable.tD2C4JniHI(-1382366829 ^ -1380502733),
                StringTable.StringTable.tD2C4JniHI(~-488941343 ^ 487151176),
                StringTable.StringTable.tD2C4JniHI(-305131020 ^ -302129034),
                StringTable.StringTable.tD2C4JniHI(-47008565 - 268458601 ^ -316691508),
                StringTable.StringTable.tD2C4JniHI(-350771311 - 1656212971 ^ -2005784452),
                StringTable.StringTable.tD2C4JniHI(-351547494 ^ -349815396)
            }));

            // Same filtering pattern as the engine parameters, but over PidParameters and keyed by
            // AftertreatmentPIDList. A record appears only if its key is in that list.
            foreach (ParametersClass.PidParameter e in Globals.cParams.PidParameters.Values)
            {
                // AftertreatmentPIDList is separate from AftertreatmentPGNList, so the J1587 rows
                // are chosen independently of the J1939 rows above.
                if (AftertreatmentPIDList
                    .Contains(e.J1587Metadata.PID))
                {
                    // PID records go through FormatFaultRecord, while engine parameters use
                    // FormatEngineParameter; each record kind has its own formatter.
                    sbOut.AppendLine(FormatFaultRecord(e));
                }
            }

            // The four closing entries are appended after the PID loop, so they follow the last
            // matching record, or the string-array table if nothing matched.
            sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-(-1030321845) ^ 1027651015));
            sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(1772474629 ^ 1773668871));
            sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI((733988161 + 623829324) ^ 1355245055));
            sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-665998336 ^ -664506478));
        }

        /// <summary>
        /// Uses the same layout as PrintDEFAndSCR but selects by TripDataPGNList and
        /// TripDataPIDList. The lists are checked independently, so a parameter present in both the
        /// Aftertreatment and TripData lists is printed in both sections.
        /// </summary>
        public static void PrintJ1939J1587TripTotalsInformation(GlobalsClass Globals, StringBuilder sbOut)
        {
            // Logged before any output, as in the other two methods, so the log shows which
            // section was being built if formatting fails.
            Log.Logger.Information(StringTable.StringTable.tD2C4JniHI(-1125075906 ^ 838783329 ^ -1927049071));
            // The six entries are passed in order to CreateStyledTable, opening the J1939 block of
            // the trip section.
            sbOut.AppendLine(CreateStyledTable(
                StringTable.StringTable.tD2C4JniHI(-(-1301968854) ^ 1300522004),
                StringTable.StringTable.tD2C4JniHI(412551130 ^ 414895442),
                StringTable.StringTable.tD2C4JniHI(-960487106 >> 4 ^ -59633201),
                StringTable.StringTable.tD2C4JniHI(-432391326 ^ -433837938),
                StringTable.StringTable.tD2C4JniHI(842072967 >> 1 ^ 419861041),
                StringTable.StringTable.tD2C4JniHI(747711586 ^ 1912444322 ^ 1567795768)));
            // The colored text line comes right after the opening table and before the plain line,
            // the same order as in the aftertreatment section.
            sbOut.AppendLine(FormatColoredText(
                StringTable.StringTable.tD2C4JniHI((733988161 + 623829324) ^ 1354977467),
                StringTable.StringTable.tD2C4JniHI(-1093863014 ^ -1093473708)));
            sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(656943968 << 2 ^ -1665304714));
            sbOut.AppendLine(CreateStyledTable(
                StringTable.StringTable.tD2C4JniHI(-233582415 ^ -233979021),
                StringTable.StringTable.tD2C4JniHI(-(1312081627) ^ -1310264403),
                StringTable.StringTable.tD2C4JniHI(-1120376250 + 756164963 ^ -363560843),
                StringTable.StringTable.tD2C4JniHI(2095969440 + -1989237298 ^ 105023874),
                StringTable.StringTable.tD2C4JniHI(663572950 ^ 663962148),
                StringTable.StringTable.tD2C4JniHI(-(-339266789) ^ 338091805)));
            // Twelve entries form the J1939 string-array table that precedes the trip engine rows.
            sbOut.AppendLine(FormatStringArrayTable(new string[]
            {
                StringTable.StringTable.tD2C4JniHI(-1475743305 ^ -1474035307),
                StringTable.StringTable.tD2C4JniHI(-1382366829 ^ -1380503075),
                StringTable.StringTable.tD2C4JniHI(28795936 ^ 26907738),
                StringTable.StringTable.tD2C4JniHI(-233582415 ^ -230809577),
                StringTable.StringTable.tD2C4JniHI(-1580362275 ^ -1579129585),
                StringTable.StringTable.tD2C4JniHI(-13563362 ^ -14877984),
                StringTable.StringTable.tD2C4JniHI(-1629602948 ^ -1628190122),
                StringTable.StringTable.tD2C4JniHI(656943968 << 2 ^ -1668457258),
                StringTable.StringTable.tD2C4JniHI(-1093863014 ^ -1092548584),
                StringTable.StringTable.tD2C4JniHI(-712968735 ^ -710081457),
                StringTable.StringTable.tD2C4JniHI(-110235741 ^ -113238407),
                StringTable.StringTable.tD2C4JniHI(-780380499 ^ -783178581)
            }));

            // Engine rows follow the enumeration order of EngineParameters.Values, with one line
            // per matching parameter.
            foreach (ParametersClass.EngineParameter c in Globals.cParams.EngineParameters.Values)
            {
                // Only parameters whose J1939 PGN is in TripDataPGNList are printed; an empty list
                // leaves this block with headers and no rows.
                if (TripDataPGNList
                    .Contains(c.J1939Metadata.PGN))
                {
                    sbOut.AppendLine(FormatEngineParameter(c));
                }
            }

            // Opens the J1587 block of the trip section with the same five-call sequence used for
            // the J1939 block.
            sbOut.AppendLine(CreateStyledTable(
                StringTable.StringTable.tD2C4JniHI(-432391326 ^ -433837920),
                StringTable.StringTable.tD2C4JniHI(-712968735 ^ -710066327),
                StringTable.StringTable.tD2C4JniHI(-(500025284) ^ -500421664),
                StringTable.StringTable.tD2C4JniHI(-305131020 ^ -305266152),
                StringTable.StringTable.tD2C4JniHI(-493526461 - 824385604 ^ -1318301171),
                StringTable.StringTable.tD2C4JniHI(unchecked(-1677204455 - 472047326) ^ 2147161795)));
            // Its second entry is shared with the aftertreatment section's J1587 colored text.
            sbOut.AppendLine(FormatColoredText(
                StringTable.StringTable.tD2C4JniHI(50384152 ^ 53296026),
                StringTable.StringTable.tD2C4JniHI(1140835669 ^ 1138874011)));
            sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-448953464 ^ -450864770));
            // Its second entry matches the aftertreatment J1587 styled table.
            sbOut.AppendLine(CreateStyledTable(
                StringTable.StringTable.tD2C4JniHI(1439180590 ^ 1440101612),
                StringTable.StringTable.tD2C4JniHI(-351547494 ^ -349829870),
                StringTable.StringTable.tD2C4JniHI(-(1312081627) ^ -1311429895),
                StringTable.StringTable.tD2C4JniHI(-221577907 + 615649510 ^ 392371679),
                StringTable.StringTable.tD2C4JniHI(28795936 ^ 27883474),
                StringTable.StringTable.tD2C4JniHI(159326620 >> 4 ^ 9036257)));
            // Nine entries, the same count as the aftertreatment J1587 string-array table.
            sbOut.AppendLine(FormatStringArrayTable(new string[]
            {
                StringTable.StringTable.tD2C4JniHI(-313154587 ^ -310883077),
                StringTable.StringTable.tD2C4JniHI(-1830908173 ^ -1829543495),
                StringTable.StringTable.tD2C4JniHI(-1629602948 ^ -1628190456),
                StringTable.StringTable.tD2C4JniHI(-(-1030321845) ^ 1027900437),
                StringTable.StringTable.tD2C4JniHI(1340344273 << 6 ^ -114555626),
                StringTable.StringTable.tD2C4JniHI(-415164263 ^ -412292837),
                StringTable.StringTable.tD2C4JniHI(~-202525080 ^ 205502521),
                StringTable.StringTable.tD2C4JniHI(-47008565 - 268458601 ^ -316691528),
                StringTable.StringTable.tD2C4JniHI(1085452294 - 112311010 ^ 976029474)
            }));

            foreach (ParametersClass.PidParameter e in Globals.cParams.PidParameters.Values)
            {
                // Tests the J1587 PID against TripDataPIDList; matches keep the enumeration order
                // of PidParameters.Values.
                if (TripDataPIDList
                    .Contains(e.J1587Metadata.PID))
                {
                    sbOut.AppendLine(FormatFaultRecord(e));
                }
            }

            // Four closing entries end the trip section after the last PID row.
            sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI((70450637 + -346194603) ^ -273041328));
            sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-1731242793 ^ -1731031083));
            sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-2074853009 ^ -2072149475));
            sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(159326620 >> 4 ^ 12464523));
        }

        /// <summary>
        /// Every row in this section is a fixed StringTable entry, and no collection from Globals
        /// is enumerated, so the output does not vary with parameter data.
        /// </summary>
        public static void PrintDashboardDataTBD(GlobalsClass Globals, StringBuilder sbOut)
        {
            Log.Logger.Information(StringTable.StringTable.tD2C4JniHI(-1294080879 ^ -1292889505));
            // Six entries go positionally to CreateStyledTable, as at the start of the other
            // sections.
            sbOut.AppendLine(CreateStyledTable(
                StringTable.StringTable.tD2C4JniHI(-266993900 ^ -267653930),
                StringTable.StringTable.tD2C4JniHI(1723408920 - -262931265 ^ 1984491473),
                StringTable.StringTable.tD2C4JniHI(886566425 << 6 ^ 904238492),
                StringTable.StringTable.tD2C4JniHI(-1088355498 - -1099503026 ^ 11799268),
                StringTable.StringTable.tD2C4JniHI(-1294080879 ^ -1295779997),
                StringTable.StringTable.tD2C4JniHI(-1731242793 ^ -1731115217)));
            // The colored text line sits between the opening table and the plain line, keeping the
            // order used by the other two sections.
            sbOut.AppendLine(FormatColoredText(
                StringTable.StringTable.tD2C4JniHI(unchecked(-611099126 - 1597847148) ^ 2088489094),
                StringTable.StringTable.tD2C4JniHI(-1482057545 ^ -1481143431)));
            sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-618107826 ^ -617236808));
            // The second styled table comes before the two row tables below.
            sbOut.AppendLine(CreateStyledTable(
                StringTable.StringTable.tD2C4JniHI(-210107851 ^ -211545609),
                StringTable.StringTable.tD2C4JniHI(~-488941343 ^ 487157142),
                StringTable.StringTable.tD2C4JniHI(unchecked(-1230331106 + -1416331406) ^ 1646342476),
                StringTable.StringTable.tD2C4JniHI(614301137 ^ -879063665 ^ -283515982),
                StringTable.StringTable.tD2C4JniHI(-1088355498 - -1099503026 ^ 11799290),
                StringTable.StringTable.tD2C4JniHI(1818790271 ^ 1819712135)));
            // Seven entries go through FormatStringArrayTable, taking the place that the
            // parameter-driven rows hold in the other sections.
            sbOut.AppendLine(FormatStringArrayTable(new string[]
            {
                StringTable.StringTable.tD2C4JniHI(-106782184 ^ -108047072),
                StringTable.StringTable.tD2C4JniHI(1713717933 ^ -1320664490 ^ -683608161),
                StringTable.StringTable.tD2C4JniHI(1218458960 - 1907377667 ^ -691922723),
                StringTable.StringTable.tD2C4JniHI(-(1854161716) ^ -1856615568),
                StringTable.StringTable.tD2C4JniHI(-(-1030321845) ^ 1027899857),
                StringTable.StringTable.tD2C4JniHI(-414727053 + 1671530110 ^ 1254407521),
                StringTable.StringTable.tD2C4JniHI(-493526461 - 824385604 ^ -1319127529)
            }));
            // The second row set goes through FormatStringListTable with a List<string> rather
            // than an array. It is a different helper, so a change to one table formatter does not
            // reach the other. It also has seven entries.
            sbOut.AppendLine(FormatStringListTable(new List<string>
            {
                StringTable.StringTable.tD2C4JniHI(-1260693549 ^ -1258901561),
                StringTable.StringTable.tD2C4JniHI(735446263 ^ 737922925),
                StringTable.StringTable.tD2C4JniHI(-146317553 ^ -144010091),
                StringTable.StringTable.tD2C4JniHI(-1254924998 ^ -1256282774),
                StringTable.StringTable.tD2C4JniHI(1439180590 ^ 1441131700),
                StringTable.StringTable.tD2C4JniHI(-1629602948 ^ -1628180250),
                StringTable.StringTable.tD2C4JniHI(1007958743 ^ 1010418311)
            }));
            // Four closing entries end the section, matching the four closing lines of the other
            // two methods.
            sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(656943968 << 2 ^ -1668714766));
            sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI((1085452294 - 112311010) ^ 974990886));
            sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-1356780002 ^ -1072125663 ^ 1863337037));
            sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI((-414727053 + 1671530110) ^ 1254132067));
        }
    }
