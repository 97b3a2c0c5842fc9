/*
 * Builds two report sections into a caller-supplied StringBuilder: a dealer section with address,
 * contact and optional scan details, and a vehicle section with identification rows. Every fixed
 * piece of text comes from StringTable.StringTable.GetString by integer key. Each piece is written
 * with AppendLine, so the order of calls is the order of the output. Both methods take their data
 * from the GlobalsClass instance passed in. The vehicle section draws its rows from one of three
 * VIN sources on cVINReader, and ReportFilters pulls named values out of the NHTSA key-value list.
 */
using FenleBex.Core.Brideren.GlobalsNameSpace;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Serilog;

public static partial class ReportClass
{
    /// <summary>
    /// Logs an information entry, then appends the dealer section to sbFile. szPhoneNumber and
    /// szContactEmail are inserted as given between table strings. bAddEmail decides only whether
    /// the scan-type and scan-tool rows appear. No field is checked for null, because C# string
    /// concatenation treats a null operand as empty text, so a null dealer field just leaves its
    /// row empty.
    /// </summary>
    private static void AppendDealerReport(FenleBex.Core.Brideren.GlobalsNameSpace.GlobalsClass global, bool bAddEmail, string szContactEmail, string szPhoneNumber, StringBuilder sbFile)
    {
        Serilog.Log.Logger.Information(StringTable.StringTable.GetString(-567534860 << 4 ^ -488084338));

        // Starts empty but is always replaced by one of the three branches below, so it is never
        // blank when used below.
        string szScanType = "";
        // eConnectionType selects one of three table strings: one for pre-scan, one for post-scan,
        // and a third for any other connection type.
        if (global.eConnectionType == FenleBex.Core.Brideren.GlobalsNameSpace.GlobalsClass.eConnectType.ePreScan)
        {
            szScanType = StringTable.StringTable.GetString(-1356780002 ^ -1072125663 ^ 1863336745);
        }
        else if (global.eConnectionType == FenleBex.Core.Brideren.GlobalsNameSpace.GlobalsClass.eConnectType.ePostScan)
        {
            szScanType = StringTable.StringTable.GetString(-531689506 ^ -346150831 ^ 188479427);
        }
        else
        {
            szScanType = StringTable.StringTable.GetString(1107021407 ^ 1104208071);
        }

        // This is fixed text that does not depend on global. It is read only by the scan-tool row,
        // which is written only when bAddEmail is true.
        string szScanToolType = StringTable.StringTable.GetString(1508050178 ^ -338507785 ^ -1306686855);
        
        // The six table strings passed to CreateStyledTable open the section, and its result comes
        // ahead of everything appended below.
        sbFile.AppendLine(CreateStyledTable(StringTable.StringTable.GetString(-53207467 ^ -53867113), StringTable.StringTable.GetString(~-202525080 ^ 205488927), StringTable.StringTable.GetString(-(1312081627) ^ -1311429895), StringTable.StringTable.GetString(1908042311 >> 6 ^ 30997061), StringTable.StringTable.GetString(70450637 + -346194603 ^ -275879728), StringTable.StringTable.GetString(-1093863014 ^ -1093473694)));

        // This heading uses its own pre/post choice and falls back to an empty string, not to the
        // third scan-type text picked above, for any other connection type.
        sbFile.AppendLine(FormatColoredText(string.Format(StringTable.StringTable.GetString(unchecked(-350771311 - 1656212971) ^ -2005789904), global.eConnectionType == FenleBex.Core.Brideren.GlobalsNameSpace.GlobalsClass.eConnectType.ePreScan ? StringTable.StringTable.GetString(50384152 ^ 53282752) : global.eConnectionType == FenleBex.Core.Brideren.GlobalsNameSpace.GlobalsClass.eConnectType.ePostScan ? StringTable.StringTable.GetString(28795936 ^ 26914528) : ""), StringTable.StringTable.GetString(886566425 << 6 ^ 904238478)));


        sbFile.AppendLine(StringTable.StringTable.GetString(unchecked(-(-189567719)) ^ 189876241));

        sbFile.AppendLine(CreateStyledTable(StringTable.StringTable.GetString(412551130 ^ 411636760), StringTable.StringTable.GetString(886566425 << 6 ^ 903236808), StringTable.StringTable.GetString(1772474629 ^ 1773912793), StringTable.StringTable.GetString(-531689506 ^ -346150831 ^ 185545827), StringTable.StringTable.GetString(unchecked(-611099126 - 1597847148) ^ 2085106796), StringTable.StringTable.GetString(1508050178 ^ -338507785 ^ -1305489139)));


        sbFile.AppendLine(StringTable.StringTable.GetString(unchecked(1723408920 - -262931265) ^ 1987641263));

        sbFile.AppendLine(StringTable.StringTable.GetString(-233582415 ^ -230811041));

        // Each dealer field is followed by its own table string, so data and fixed text alternate
        // line by line in the output.
        sbFile.AppendLine(global.szDealerName + StringTable.StringTable.GetString(1039349691 ^ 190670254 ^ 914854291));

        sbFile.AppendLine(StringTable.StringTable.GetString(unchecked(-(-562349962)) ^ 564986892));

        sbFile.AppendLine(global.szAddressLine1 + StringTable.StringTable.GetString(-1418414445 ^ -1419938539));
        // The second address line is written only when it differs from the table string it is
        // compared against. Otherwise that line is left out and city, state and zip follow the
        // first address line directly.
        if (global.szAddressLine2 != StringTable.StringTable.GetString(-1356780002 ^ -1072125663 ^ 1863601317))
        {
            sbFile.AppendLine(global.szAddressLine2 + StringTable.StringTable.GetString(unchecked(-221577907 + 615649510) ^ 391169431));
        }
        // City, state and zip share one line, with a table string after each of the three values.
        sbFile.AppendLine(global.szCity + StringTable.StringTable.GetString(-1254924998 ^ -1256286578) + global.szState + StringTable.StringTable.GetString(1513565060 ^ 1511710776) + global.szZipcode + StringTable.StringTable.GetString(-1491138297 << 5 ^ -473373850));

        sbFile.AppendLine(StringTable.StringTable.GetString(unchecked(-1230331106 + -1416331406) ^ 1645666582));

        sbFile.AppendLine(global.szEmailAddress + StringTable.StringTable.GetString(unchecked(-1120376250 + 756164963) ^ -362590161));

        sbFile.AppendLine(global.szTelephone + StringTable.StringTable.GetString(-1360701811 ^ 1804049985 ^ -984937654));

        sbFile.AppendLine(StringTable.StringTable.GetString(491068406 ^ 493672560));

        // The phone number and contact email come from the method's parameters, not from global
        // fields, so the caller decides what these two rows show.
        sbFile.AppendLine(StringTable.StringTable.GetString(1818790271 ^ 1816478395) + szPhoneNumber + StringTable.StringTable.GetString(~448566081 ^ -445993160));

        sbFile.AppendLine(StringTable.StringTable.GetString(1555743568 << 4 ^ -880673054) + szContactEmail + StringTable.StringTable.GetString(413384438 >> 4 ^ 27523177));



        sbFile.AppendLine(StringTable.StringTable.GetString(-266993900 ^ -264752364));

        sbFile.AppendLine(StringTable.StringTable.GetString(-1125075906 ^ 838783329 ^ -1927042611));

        // Only the two scan rows depend on bAddEmail. The table strings between and after them are
        // written in both cases, so the text around the optional rows does not change.
        if (bAddEmail)
        {
            // FormatTemplate receives the label and the scan type joined into one string, for
            // example a label plus the pre-scan text chosen above.
            sbFile.AppendLine(FormatTemplate(StringTable.StringTable.GetString(308339760 << 1 ^ 619447620) + szScanType));
        }
        sbFile.AppendLine(StringTable.StringTable.GetString(1104016209 ^ 1105214981));

        if (bAddEmail)
        {
            sbFile.AppendLine(FormatTemplate(StringTable.StringTable.GetString(~-202525080 ^ 205489331) + szScanToolType));
        }

        // These closing strings end the dealer section and are written whatever the connection
        // type or bAddEmail.
        sbFile.AppendLine(StringTable.StringTable.GetString(1595943347 >> 5 ^ 47500487));
        sbFile.AppendLine(StringTable.StringTable.GetString(unchecked(-271703349 - 1628223356) ^ -1897093435));
        sbFile.AppendLine(StringTable.StringTable.GetString(663572950 ^ 663784148));
        sbFile.AppendLine(StringTable.StringTable.GetString(unchecked(-(-1137331419)) ^ 1138986921));
        sbFile.AppendLine(StringTable.StringTable.GetString(~1028742209 ^ -1031315400));
        sbFile.AppendLine(StringTable.StringTable.GetString(unchecked(1099566354 - 722655880) ^ 376105352));
        sbFile.AppendLine(StringTable.StringTable.GetString(412551130 ^ 415155368));
        sbFile.AppendLine(StringTable.StringTable.GetString(-1753410293 ^ 872837940 ^ -1554864723));
    }

    /// <summary>
    /// Logs an information entry, then appends the vehicle section. The rows in the middle come
    /// from the first VIN source that succeeded, in this order: the internet lookup, then NHTSA,
    /// then the sWikiVIN fallback. Miles, engine hours and the VIN follow in every case.
    /// </summary>
    private static void AppendVehicleReport(FenleBex.Core.Brideren.GlobalsNameSpace.GlobalsClass global, StringBuilder sbFile)
    {
        Serilog.Log.Logger.Information(StringTable.StringTable.GetString(663572950 ^ 664837136));

        sbFile.AppendLine(CreateStyledTable(StringTable.StringTable.GetString(-(-2106492808) ^ 2106627146), StringTable.StringTable.GetString(28795936 ^ 26914472), StringTable.StringTable.GetString(-1482057545 ^ -1481143445), StringTable.StringTable.GetString(-(500025284) ^ -500421680), StringTable.StringTable.GetString(-1260693549 ^ -1262140383), StringTable.StringTable.GetString(842072967 >> 1 ^ 419861051)));

        sbFile.AppendLine(FormatColoredText(StringTable.StringTable.GetString(unchecked(2095969440 + -1989237298) ^ 108090490), StringTable.StringTable.GetString(412551130 ^ 411636756)));

        sbFile.AppendLine(StringTable.StringTable.GetString(1322648664 ^ 1321983662));

        sbFile.AppendLine(CreateStyledTable(StringTable.StringTable.GetString(-53207467 ^ -53867113), StringTable.StringTable.GetString(unchecked(-1230331106 + -1416331406) ^ 1645406232), StringTable.StringTable.GetString(1225709236 >> 3 ^ 155175178), StringTable.StringTable.GetString(-1482057545 ^ -1481143461), StringTable.StringTable.GetString(-2074853009 ^ -2075503971), StringTable.StringTable.GetString(-531689506 ^ -346150831 ^ 185545847)));

        // bDLInternetSuccess is checked first, so when both flags are true, the NHTSA data is not
        // used.
        if (global.cVINReader.bDLInternetSuccess)
        {
            // Each row is a two-item list: a label, then a value. A null value becomes an empty
            // string, so the row is still written with an empty value cell.
            sbFile.AppendLine(FormatStringListTable(new List<string>() { StringTable.StringTable.GetString(unchecked(-785430507 - 804719258) ^ -1592396987), global.cVINReader.sDLInternetVIN.szVehicleManufacturerYear != null ? global.cVINReader.sDLInternetVIN.szVehicleManufacturerYear : "" }));
            sbFile.AppendLine(FormatStringListTable(new List<string>() { StringTable.StringTable.GetString(~-1842583266 ^ 1845385387), global.cVINReader.sDLInternetVIN.szTruckManufacturer != null ? global.cVINReader.sDLInternetVIN.szTruckManufacturer : "" }));
            sbFile.AppendLine(FormatStringListTable(new List<string>() { StringTable.StringTable.GetString(unchecked(-1124445093 - -985481525) ^ -140878874), global.cVINReader.sDLInternetVIN.szVehicleModel != null ? global.cVINReader.sDLInternetVIN.szVehicleModel : "" }));
            sbFile.AppendLine(FormatStringListTable(new List<string>() { StringTable.StringTable.GetString(1266341042 ^ 1263999526), global.cVINReader.sDLInternetVIN.szEngineManufacturer != null ? global.cVINReader.sDLInternetVIN.szEngineManufacturer : "" }));
            sbFile.AppendLine(FormatStringListTable(new List<string>() { StringTable.StringTable.GetString(unchecked(-(-1030321845)) ^ 1027913739), global.cVINReader.sDLInternetVIN.szEngineModel != null ? global.cVINReader.sDLInternetVIN.szEngineModel : "" }));
        }
        else if (global.cVINReader.bNHTSASuccess)
        {
            // Where takes the entries whose key matches, and FirstOrDefault gives the first of
            // them or null if none match. The ?? "" turns a missing key, or a matched entry with a
            // null value, into an empty cell. For example, entries ("Value Make","A") then ("Value
            // Make","B") produce A.
            sbFile.AppendLine(FormatStringListTable(new List<string>() { StringTable.StringTable.GetString(-210107851 ^ -212349941), global.cVINReader.kvNHTSAVINList.Where(ReportFilters.MatchKeyOne).Select(ReportFilters.GetValueOne).FirstOrDefault() ?? "" }));
            sbFile.AppendLine(FormatStringListTable(new List<string>() { StringTable.StringTable.GetString(~416429665 ^ -419428396), global.cVINReader.kvNHTSAVINList.Where(ReportFilters.MatchKeyTwo).Select(ReportFilters.GetValueTwo).FirstOrDefault() ?? "" }));
            sbFile.AppendLine(FormatStringListTable(new List<string>() { StringTable.StringTable.GetString(-1482057545 ^ -1484499263), global.cVINReader.kvNHTSAVINList.Where(ReportFilters.MatchKeyThree).Select(ReportFilters.GetValueThree).FirstOrDefault() ?? "" }));
            sbFile.AppendLine(FormatStringListTable(new List<string>() { StringTable.StringTable.GetString(unchecked(199446227 + 1654963264) ^ 1856357767), global.cVINReader.kvNHTSAVINList.Where(ReportFilters.MatchKeyFour).Select(ReportFilters.GetValueFour).FirstOrDefault() ?? "" }));
            sbFile.AppendLine(FormatStringListTable(new List<string>() { StringTable.StringTable.GetString(1806471448 ^ 1803640742), global.cVINReader.kvNHTSAVINList.Where(ReportFilters.MatchKeyFive).Select(ReportFilters.GetValueFive).FirstOrDefault() ?? "" }));
        }
        else
        {
            // The fallback writes only two rows, a year and a WMI description, instead of the five
            // written by the other branches.
            sbFile.AppendLine(FormatStringListTable(new List<string>() { StringTable.StringTable.GetString(~-1842583266 ^ 1845385439), global.cVINReader.sWikiVIN.szYear != null ? global.cVINReader.sWikiVIN.szYear : "" }));
            sbFile.AppendLine(FormatStringListTable(new List<string>() { StringTable.StringTable.GetString(-1475743305 ^ -1474019331), global.cVINReader.sWikiVIN.szWMIDesc != null ? global.cVINReader.sWikiVIN.szWMIDesc : "" }));
        }

        // GetVehicleMiles and GetEngineHours are each called twice, once for the null test and
        // once for the value. A null result gives an empty cell.
        sbFile.AppendLine(FormatStringListTable(new List<string>() { StringTable.StringTable.GetString(unchecked(1085452294 - 112311010) ^ 973202366), global.GetVehicleMiles() != null ? global.GetVehicleMiles() : "" }));
        sbFile.AppendLine(FormatStringListTable(new List<string>() { StringTable.StringTable.GetString(unchecked(2095969440 + -1989237298) ^ 106794138), global.GetEngineHours() != null ? global.GetEngineHours() : "" }));
        // The VIN row always reads sWikiVIN.Vin, whichever branch supplied the rows above.
        sbFile.AppendLine(FormatStringListTable(new List<string>() { StringTable.StringTable.GetString(502637293 ^ 500722743), global.cVINReader.sWikiVIN.Vin != null ? global.cVINReader.sWikiVIN.Vin : "" }));

        // These closing strings end the vehicle section and are written whichever VIN source was
        // used.
        sbFile.AppendLine(StringTable.StringTable.GetString(unchecked(-493526461 - 824385604) ^ -1319402867));
        sbFile.AppendLine(StringTable.StringTable.GetString(-287804104 ^ -286148930));
        sbFile.AppendLine(StringTable.StringTable.GetString(unchecked(-(500025284)) ^ -500178114));
        sbFile.AppendLine(StringTable.StringTable.GetString(~-1326797561 ^ 1329369482));
        sbFile.AppendLine(StringTable.StringTable.GetString(-1604609307 ^ -1603118729));
    }

    /// <summary>
    /// Picks the NHTSA rows of the vehicle section. VINClass.GetNHTSAInformationForVIN keys each
    /// vPIC element as "Value " + element name; the five rows follow the internet-lookup branch:
    /// model year, make, model, engine manufacturer, engine model.
    /// </summary>
    private static class ReportFilters
    {
        /// <summary>
        /// The == operator on strings compares them exactly, including case. A key that differs in
        /// case or spacing does not match, and its row is written empty.
        /// </summary>
        public static bool MatchKeyOne(VINClass.KeyValue kv) { return kv.szKey == "Value ModelYear"; }
        public static bool MatchKeyTwo(VINClass.KeyValue kv) { return kv.szKey == "Value Make"; }
        public static bool MatchKeyThree(VINClass.KeyValue kv) { return kv.szKey == "Value Model"; }
        public static bool MatchKeyFour(VINClass.KeyValue kv) { return kv.szKey == "Value EngineManufacturer"; }
        public static bool MatchKeyFive(VINClass.KeyValue kv) { return kv.szKey == "Value EngineModel"; }
        /// <summary>
        /// The five value getters have the same body. Each one returns szValue unchanged, and they
        /// are paired one to one with the five key matchers above.
        /// </summary>
        public static string GetValueOne(VINClass.KeyValue kv) { return kv.szValue; }
        public static string GetValueTwo(VINClass.KeyValue kv) { return kv.szValue; }
        public static string GetValueThree(VINClass.KeyValue kv) { return kv.szValue; }
        public static string GetValueFour(VINClass.KeyValue kv) { return kv.szValue; }
        public static string GetValueFive(VINClass.KeyValue kv) { return kv.szValue; }
    }
}
