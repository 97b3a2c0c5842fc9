/*
 * Decodes 17-character vehicle identification numbers in two ways: offline, by slicing the VIN
 * into fixed positions and resolving the pieces through lookup tables, and online, by querying two
 * web services and copying their JSON or XML answers into result structures. Every entry point
 * first validates the VIN through CheckVINCheckDigit and reports failure through a bool return
 * plus an out error string, never through the result structure.
 * LookupStaticVINInformationFromWikiLookupTables fills a StaticVIN that PrintStaticVIN then
 * formats as text, and LookupWMI resolves manufacturers from VINWMILIST for it. The online lookups
 * also require a successful ping to a fixed host before any request is sent.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml;

public static partial class VINClass
{
    /// <summary>
    /// Only GetDLInternetAPIInformationForVIN and GetNHTSAInformationForVIN reject other lengths,
    /// and both compare against a literal 17 rather than this field.
    /// </summary>
    public static int ValidVINLength = 17;
    /// <summary>
    /// Zero-based character positions inside the VIN, so CheckDigitIndex 8 is the ninth character
    /// and PlantCodeIndex 10 the eleventh; the static decoder reads single characters at these
    /// positions.
    /// </summary>
    public static int CountryIndex = 0;
    public static int RegionMakerIndex = 1;
    public static int VehicleIndex = 2;
    public static int CheckDigitIndex = 8;
    public static int YearByteIndex = 9;
    public static int PlantCodeIndex = 10;
    public static readonly int DefaultYear = 2025;
    public static readonly int NextYear = 2026;

    /// <summary>
    /// Manufacturer table searched in order by LookupWMI, so where a code appears twice the earlier
    /// entry wins: "1FT" resolves to "Ford", not "Ford F-650 F-750". LookupWMI only consults codes
    /// of exactly three or two characters.
    /// </summary>
    public static readonly WmiEntry[] VINWMILIST = new WmiEntry[]
    {
       new WmiEntry("1B3", "Dodge"),
       new WmiEntry("1F9", "Workhorse"),
       new WmiEntry("1FT", "Ford"),
       new WmiEntry("1FV", "Freightliner, Thomas Built Busses / Mercedes"),
       new WmiEntry("1FD", "Ford"),
       new WmiEntry("1BA", "Blue Bird"),
       new WmiEntry("3AK", "Freightliner"),
       new WmiEntry("1M1", "Mack Truck"),
       new WmiEntry("1M2", "Mack Truck"),
       new WmiEntry("MNB", "Macks in Mexico"),
       new WmiEntry("1GR", "Peterbilt"),
       new WmiEntry("SAH", "Peterbilt"),
       new WmiEntry("1XK", "Kenworth"),
       new WmiEntry("5KJ", "Kenworth"),
       new WmiEntry("2FP", "Western Star Truck"),
       new WmiEntry("2FZ", "Western Star Truck"),
       new WmiEntry("2WV", "Western Star Truck"),
       new WmiEntry("4V4", "Volvo"),
       new WmiEntry("4VD", "Freightliner, Volvo Heavy-Duty"),
       new WmiEntry("4VL", "Volvo"),
       new WmiEntry("1GB", "GMC Truck"),
       new WmiEntry("1GC", "Chevrolet Truck"),
       new WmiEntry("1GD", "GMC Truck"),
       new WmiEntry("1EFM", "Dodge"),
       new WmiEntry("1HVBBAAN", "International Truck"),
       new WmiEntry("1HVBBAAP", "International Truck"),
       new WmiEntry("3BPB", "International"),
       new WmiEntry("3BPD", "International"),
       new WmiEntry("3HA", "International Truck"),
       new WmiEntry("3HT", "International Truck"),
       new WmiEntry("1WF", "Spartan Chassis"),
       new WmiEntry("1WX", "Spartan Chassis"),
       new WmiEntry("1XU", "Road Ranger Transmission"),
       new WmiEntry("5KY", "Spartan Chassis"),
       new WmiEntry("5SJT", "Switiches Engines by Johnson Controls"),
       new WmiEntry("2B4", "Ram Professional"),
       new WmiEntry("3C6", "Ram Professional"),
       new WmiEntry("5RJ", "Ram Professional"),
       new WmiEntry("4KJ", "Volvo Autocar"),
       new WmiEntry("4LH", "Freightliner"),
       new WmiEntry("4UZ", "Freightliner"),
       new WmiEntry("AN9", "Ford F650/F750"),
       new WmiEntry("1FBA", "Ford Super Duty E-Series Conversion Van"),
       new WmiEntry("1FBB", "Ford Super Duty E-Series Conversion Van"),
       new WmiEntry("1FBC", "Ford Super Duty E-Series Conversion Van"),
       new WmiEntry("1FBD", "Ford Super Duty E-Series Conversion Van"),
       new WmiEntry("1FBE", "Ford Super Duty E-Series Conversion Van"),
       new WmiEntry("1FDA", "Ford Super Duty F-150 Pickup Truck"),
       new WmiEntry("1FDB", "Ford Super Duty F-150 Pickup Truck"),
       new WmiEntry("1FT", "Ford F-650 F-750"),
       new WmiEntry("1F", "ContinentalCorp"),
       new WmiEntry("3", "ContinentalCorp")
    };

    /// <summary>
    /// Maps each VIN character to a numeric weight: digits keep their own value and letters run
    /// through 1 to 9 in groups, with I, O and Q having no key, so any lookup of those characters
    /// finds no entry.
    /// </summary>
    private static readonly Dictionary<char, int> charValues = new Dictionary<char, int>
    {
        { '0', 0 }, { '1', 1 }, { '2', 2 }, { '3', 3 }, { '4', 4 },
        { '5', 5 }, { '6', 6 }, { '7', 7 }, { '8', 8 }, { '9', 9 },
        { 'A', 1 }, { 'B', 2 }, { 'C', 3 }, { 'D', 4 }, { 'E', 5 }, { 'F', 6 }, { 'G', 7 }, { 'H', 8 },
        { 'J', 1 }, { 'K', 2 }, { 'L', 3 }, { 'M', 4 }, { 'N', 5 }, { 'P', 7 }, { 'R', 9 },
        { 'S', 2 }, { 'T', 3 }, { 'U', 4 }, { 'V', 5 }, { 'W', 6 }, { 'X', 7 }, { 'Y', 8 }, { 'Z', 9 }
    };

    public static bool LookupStaticVINInformationFromWikiLookupTables(string szVIN, out StaticVIN sVIN, out string szError)
    {
        szError = "";

        // The out structure is created before validation so a caller gets an initialised value
        // even when the method returns false.
        sVIN = new VINClass.StaticVIN(0);

        if (CheckVINCheckDigit(szVIN) != true)
        {
            szError = "VIN Invalid Checksum Do Not Use";
            return false;
        }

        sVIN.Vin = szVIN;
        // Splits the VIN into its three sections: characters 1-3, characters 4-8, and a
        // nine-character tail starting at index 8.
        sVIN.Wmi = szVIN.Substring(0, 3);
        sVIN.VehicleDescriptor = szVIN.Substring(3, 5);
        sVIN.VehicleIndicator = szVIN.Substring(8, 9);
        // Convert.ToByte on a char stores its character code, which PrintStaticVIN turns back into
        // a character with Convert.ToChar.
        sVIN.ucCountry = Convert.ToByte(szVIN[CountryIndex]);
        sVIN.ucRegionMaker = Convert.ToByte(szVIN[RegionMakerIndex]);
        sVIN.ucVehicle = Convert.ToByte(szVIN[VehicleIndex]);
        sVIN.ucCheckDigit = Convert.ToByte(szVIN[CheckDigitIndex]);
        sVIN.ucYear = Convert.ToByte(szVIN[YearByteIndex]);
        sVIN.ucPlantCode = Convert.ToByte(szVIN[PlantCodeIndex]);
        // Characters 12 through 17 form the six-character sequence number.
        sVIN.szSeqNumber = szVIN.Substring(11, 6);

        // These lookups read the fields filled just above, so they must stay after the slicing;
        // each writes its text straight into the structure through an out field.
        LookupWMI(sVIN.Wmi, out sVIN.szWMIDesc);
        LookupRegion(sVIN.ucCountry, out sVIN.szRegion);
        LookupCountry(sVIN.ucCountry, sVIN.ucRegionMaker, out sVIN.szCountry);
        // The year character is recovered from its stored byte before the lookup.
        LookupModelYear(Convert.ToChar(sVIN.ucYear), out sVIN.szYear, 0);

        // Requires szYear to hold digits only; a non-numeric year text makes Convert.ToUInt32
        // throw, and nothing here catches it.
        sVIN.ulYear = Convert.ToUInt32(sVIN.szYear);
       
        return true;
    }

    /// <summary>
    /// Builds a fixed text report, first a static legend of VIN positions and then the decoded
    /// values, and always returns true. szVIN is printed as given, separately from the VIN stored
    /// in sVIN.
    /// </summary>
    public static bool PrintStaticVIN(string szVIN, VINClass.StaticVIN sVIN, out string szOut)
    {
        szOut = "";
        /* Display the results */
        szOut = szOut + string.Format("VIN Layout\n");
        szOut = szOut + string.Format("-----------------------------------------\n");
        szOut = szOut + string.Format("Pos  1    : Country\n");
        szOut = szOut + string.Format("Pos  2-3  : Region / Maker\n");
        szOut = szOut + string.Format("Pos  4-8  : Vehicle Descriptor\n");
        szOut = szOut + string.Format("Pos  9    : Check Digit\n");
        szOut = szOut + string.Format("Pos 10    : Model Year\n");
        szOut = szOut + string.Format("Pos 11    : Plant Code\n");
        szOut = szOut + string.Format("Pos 12-17 : Sequence Number\n");
        szOut = szOut + string.Format("-----------------------------------------\n");
        szOut = szOut + string.Format("\n");
        szOut = szOut + string.Format("WMI-VDS-VIS\n");
        szOut = szOut + string.Format("VIN: {0}\n", szVIN);
        szOut = szOut + string.Format("\n");
        szOut = szOut + string.Format("WMI: {0}\n", sVIN.Wmi);
        szOut = szOut + string.Format("VDS: {0}\n", sVIN.VehicleDescriptor);
        szOut = szOut + string.Format("VIS: {0}\n", sVIN.VehicleIndicator);
        // Single-character fields were stored as character codes, so each is converted back to its
        // character for display.
        szOut = szOut + string.Format("Check Digit: {0}\n", Convert.ToChar(sVIN.ucCheckDigit));
        szOut = szOut + string.Format("\n");
        szOut = szOut + string.Format("Country: {0}\n", Convert.ToChar(sVIN.ucCountry));
        szOut = szOut + string.Format("Region: {0}\n", Convert.ToChar(sVIN.ucRegionMaker));
        szOut = szOut + string.Format("Maker: {0}\n", Convert.ToChar(sVIN.ucVehicle));
        szOut = szOut + string.Format("Year: {0}\n", Convert.ToChar(sVIN.ucYear));
        szOut = szOut + string.Format("PlantCode: {0}\n", Convert.ToChar(sVIN.ucPlantCode));
        szOut = szOut + string.Format("SequenceNum: {0}\n", sVIN.szSeqNumber);
        szOut = szOut + string.Format("\n");
        // The -50 alignment left-justifies each description in a 50-character column.
        szOut = szOut + string.Format("WMI: {0,-50}\n", sVIN.szWMIDesc);
        szOut = szOut + string.Format("Region: {0,-50}\n", sVIN.szRegion);
        szOut = szOut + string.Format("Country: {0,-50}\n", sVIN.szCountry);
        szOut = szOut + string.Format("Manufactured Year: {0,-50}\n", sVIN.szYear);

        return true;
    }

    /* Shows or pulls the full VIN Text for the vehicle */
    public static bool GetDLInternetAPIInformationForVIN(string szVIN, out DLInternetVIN sVINDLInternet, out string szError)
    {
        Stream ObjStream = null;
        string responseBody = "";
        string szSite1 = "";
        string szSite2 = "";
        string szURL = "";

        WebClient objWebService = new WebClient();

        /* Initialize variables */
        sVINDLInternet = new DLInternetVIN(0);
        szError = "";

        // Length is checked before the check digit so the checksum routine only sees 17-character
        // input.
        if(szVIN.Length != 17)
        {
            szError = "VIN invalid";
            return false;
        }

        if (CheckVINCheckDigit(szVIN) != true)
        {
            szError = "VIN Invalid Checksum Do Not Use";
            return false;
        }

        szSite1 = FenleBex.Core.EnvironmentVariables.VIN_SITE1_URL;
        szSite2 = "/";
        // The request address is the configured base followed by "/free_info/", the VIN and
        // "/json/".
        szURL = szSite1 + "/free_info/" + szVIN + "/json" + szSite2;
        
        // Reachability is tested by pinging a fixed host name; if the ping fails, no request is
        // attempted.
        if(!Utilities.IsHostOrIPOnlineUsingPing(@"cdn.vehicle-info.com"))
        {
            szError = "Internet Down";
            return false;
        }
        
        try
        {
            // The stream is kept in an outer variable so each exit path, including the catch
            // block, can close it.
            ObjStream = objWebService.OpenRead(szURL);

            using (StreamReader objReader = new StreamReader(ObjStream))
            {
                responseBody = objReader.ReadToEnd();
            }

            // Any field missing from the response makes the indexer return null, and calling
            // ToString on that throws; the catch below then turns the whole call into a failure
            // with the exception message.
            JObject jsonResponse = JObject.Parse(responseBody);
            sVINDLInternet.szstatus = ((object)jsonResponse["status"]).ToString();
            // A reply whose status text contains "false" means no record; the stream is released
            // here because this early return bypasses the closing code at the end.
            if(sVINDLInternet.szstatus.Contains("false"))
            {
                szError = "No Records Exist for " + szVIN + " from Internet";
            
                if (ObjStream != null)
                {
                    ObjStream.Close();
                    ObjStream.Dispose();
                    ObjStream = null;
                }
            
                return false;
            }
            // For a string token, ToString yields the bare text, which is copied into the matching
            // field.
            sVINDLInternet.szTruckManufacturer = ((object)jsonResponse["manufacturer"]).ToString();
            sVINDLInternet.szVehicleManufacturerYear = ((object)jsonResponse["emission_year"]).ToString();
            sVINDLInternet.szVehicleModel = ((object)jsonResponse["make_model"]).ToString();
            sVINDLInternet.szVehicleType = ((object)jsonResponse["body_type"]).ToString();
            sVINDLInternet.szVehicleInfo = ((object)jsonResponse["make"]).ToString();
            sVINDLInternet.szCabType = ((object)jsonResponse["cab_type"]).ToString();
            sVINDLInternet.szEngineManufacturer = ((object)jsonResponse["engine_brand"]).ToString();
            sVINDLInternet.szEngineModel = ((object)jsonResponse["engine_model"]).ToString();
            sVINDLInternet.szEngineCapacity = ((object)jsonResponse["engine_capacity"]).ToString();
            sVINDLInternet.szEngineInfo = ((object)jsonResponse["engine_information"]).ToString();
            sVINDLInternet.szFuelType = ((object)jsonResponse["fuel_type"]).ToString();
            sVINDLInternet.szChassisWheelBase = ((object)jsonResponse["chasis_wheelbase"]).ToString();
            sVINDLInternet.szDriveLineType = ((object)jsonResponse["driveline_type"]).ToString();
            sVINDLInternet.szFrontAxlePosition = ((object)jsonResponse["assembly_fron_axle_position"]).ToString();
            sVINDLInternet.szBrakeSystem = ((object)jsonResponse["drum_or_disc_brake_system"]).ToString();
            sVINDLInternet.Gvwr = ((object)jsonResponse["gvwr"]).ToString();
            sVINDLInternet.szAssemblyPlant = ((object)jsonResponse["assembly_plant_name"]).ToString();
            sVINDLInternet.Vin = ((object)jsonResponse["vin"]).ToString();
            sVINDLInternet.szSource = ((object)jsonResponse["source"]).ToString();

            // Each empty field is replaced by "NA", so after success no copied field is an empty
            // string.
            if(sVINDLInternet.szTruckManufacturer.Length == 0)
            {
                sVINDLInternet.szTruckManufacturer = "NA";
            }
            if (sVINDLInternet.szVehicleManufacturerYear.Length == 0)
            {
                sVINDLInternet.szVehicleManufacturerYear = "NA";
            }
            if (sVINDLInternet.szVehicleModel.Length == 0)
            {
                sVINDLInternet.szVehicleModel = "NA";
            }
            if (sVINDLInternet.szVehicleType.Length == 0)
            {
                sVINDLInternet.szVehicleType = "NA";
            }
            if (sVINDLInternet.szVehicleInfo.Length == 0)
            {
                sVINDLInternet.szVehicleInfo = "NA";
            }
            if (sVINDLInternet.szCabType.Length == 0)
            {
                sVINDLInternet.szCabType = "NA";
            }
            if (sVINDLInternet.szEngineManufacturer.Length == 0)
            {
                sVINDLInternet.szEngineManufacturer = "NA";
            }
            if (sVINDLInternet.szEngineModel.Length == 0)
            {
                sVINDLInternet.szEngineModel = "NA";
            }
            if (sVINDLInternet.szEngineCapacity.Length == 0)
            {
                sVINDLInternet.szEngineCapacity = "NA";
            }
            if (sVINDLInternet.szEngineInfo.Length == 0)
            {
                sVINDLInternet.szEngineInfo = "NA";
            }
            if (sVINDLInternet.szFuelType.Length == 0)
            {
                sVINDLInternet.szFuelType = "NA";
            }
            if (sVINDLInternet.szChassisWheelBase.Length == 0)
            {
                sVINDLInternet.szChassisWheelBase = "NA";
            }
            if (sVINDLInternet.szDriveLineType.Length == 0)
            {
                sVINDLInternet.szDriveLineType = "NA";
            }
            if (sVINDLInternet.szFrontAxlePosition.Length == 0)
            {
                sVINDLInternet.szFrontAxlePosition = "NA";
            }
            if (sVINDLInternet.szBrakeSystem.Length == 0)
            {
                sVINDLInternet.szBrakeSystem = "NA";
            }
            if (sVINDLInternet.Gvwr.Length == 0)
            {
                sVINDLInternet.Gvwr = "NA";
            }
            if (sVINDLInternet.szAssemblyPlant.Length == 0)
            {
                sVINDLInternet.szAssemblyPlant = "NA";
            }
            if (sVINDLInternet.Vin.Length == 0)
            {
                sVINDLInternet.Vin = "NA";
            }
            if (sVINDLInternet.szSource.Length == 0)
            {
                sVINDLInternet.szSource = "NA";
            }
        }
        catch (Exception ex)
        {
            // Network errors, JSON parse errors and missing fields all land here and produce a
            // false return with the exception text.
            szError = "Error Retrieveing VIN Information From Server: " + ex.Message + @"";
            if (ObjStream != null)
            {
                ObjStream.Close();
            }
            return false;
        }

        if (ObjStream != null)
        {
            ObjStream.Close();
        }
        return true;
    }

    /// <summary>
    /// Asks the online decoder for one VIN and model year, and returns every XML element as a
    /// "Value &lt;name&gt;" key with its text, trimmed to the number found and sorted.
    /// </summary>
    public static bool GetNHTSAInformationForVIN(string szVIN, int iYear, out KeyValue[] KeyValueList, out string szError, out string szURLForDebug)
    {
        WebClient objWebService = new WebClient();
        string responseBody = "";

        szError = "";
        szURLForDebug = "";

        // Results go into a fixed pool of 300 slots; a response with more elements raises
        // IndexOutOfRangeException, which the WebException handler below does not catch, so it
        // reaches the caller.
        KeyValueList = new KeyValue[300];
        for (int iCnt = 0; iCnt < KeyValueList.Length; iCnt++)
        {
            KeyValueList[iCnt] = new KeyValue(0);
        }

        string szYear = iYear.ToString();
        int iKeyValIndex = 0;
        bool bStart = false;

        if (szVIN == null)
        {
            szError = "VIN Invalid NULL";
            return false;
        }
        if (szVIN.Length != 17)
        {
            szError = "VIN Invalid Length";
            return false;
        }
        if (CheckVINCheckDigit(szVIN) != true)
        {
            szError = "VIN Invalid Checksum Do Not Use";
            return false;
        }

        if (!Utilities.IsHostOrIPOnlineUsingPing(@"vpic.nhtsa.dot.gov"))
        {
            szError = "Internet Down";
            return false;
        }

        // The model year is passed as a query parameter, for example iYear 2020 ends the address
        // with "?format=xml&modelyear=2020".
        string szURL = FenleBex.Core.EnvironmentVariables.VIN_NHTSA_URL + @"/api/vehicles/decodevinvalues/" + szVIN + @"?format=xml&modelyear=" + szYear;
        // The address is handed out before the request so the caller can see it even when the
        // request fails.
        szURLForDebug = szURL;

        try
        {
            using (StreamReader objReader = new StreamReader(objWebService.OpenRead(szURL)))
            {
                responseBody = objReader.ReadToEnd();
            }

            XmlTextReader textReader = new XmlTextReader(new StringReader(responseBody));
            // A null resolver stops the reader from fetching any external resource the XML refers
            // to.
            textReader.XmlResolver = null;
            // With bStart already true, every element start is recorded, not only those after a
            // "Text" element.
            bStart = true;
            while (textReader.Read())
            {
                switch (textReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (textReader.Name == "Text")
                        {
                            bStart = true;
                        }
                        if (bStart)
                        {
                            // ReadString moves the reader onto the end tag of a text-only element,
                            // so Name still gives that element's name: <Make>FORD</Make> becomes
                            // key "Value Make" with value "FORD".
                            string szValueFromXML = textReader.ReadString();
                            KeyValueList[iKeyValIndex].szKey = "Value " + textReader.Name;
                            KeyValueList[iKeyValIndex].szValue = szValueFromXML;
                            iKeyValIndex++;
                        }
                        break;
                    case XmlNodeType.Text:
                        break;
                    case XmlNodeType.EndElement:
                        break;
                }
            }
        }
        catch (WebException ex)
        {
            szError = "Attempt to Retrieve NHTSA Blocked " + ex.Message + "";
            return false;
        }

        // Unused slots are dropped before sorting so only filled entries are compared; Array.Sort
        // relies on KeyValue's own comparison.
        Array.Resize(ref KeyValueList, iKeyValIndex);
        Array.Sort(KeyValueList);
        return true;
    }

    /// <summary>
    /// Trims surrounding whitespace from eleven text fields in place through the ref parameter and
    /// always returns true; each of those fields must be non-null or Trim throws, and other fields
    /// are left unchanged.
    /// </summary>
    public static bool TrimOEMVINInfo(ref OEMVINInfo sVINInfo)
    {
        sVINInfo.szTruckModel = sVINInfo.szTruckModel.Trim();
        sVINInfo.szCabType = sVINInfo.szCabType.Trim();
        sVINInfo.szChassis = sVINInfo.szChassis.Trim();
        sVINInfo.szAxleConfiguration = sVINInfo.szAxleConfiguration.Trim();
        sVINInfo.szGVWROrClass = sVINInfo.szGVWROrClass.Trim();
        sVINInfo.szBuildLocation = sVINInfo.szBuildLocation.Trim();
        sVINInfo.szEngineModel = sVINInfo.szEngineModel.Trim();
        sVINInfo.szFuelType = sVINInfo.szFuelType.Trim();
        sVINInfo.szDisplacement = sVINInfo.szDisplacement.Trim();
        sVINInfo.szEngineConfiguration = sVINInfo.szEngineConfiguration.Trim();
        sVINInfo.szEngineHPRange = sVINInfo.szEngineHPRange.Trim();
        return true;
    }

    /* Lookup the manufacturer based on the WMI */
    public static bool LookupWMI(string szWMI, out string szManufacturer)
    {
        // The default text is set first so the out value is meaningful even when no entry matches
        // and false is returned.
        szManufacturer = szWMI + " Unknown Manufacturer\n";

        /* First Search for 3 Char WMI */
        for (int iCnt = 0; iCnt < VINWMILIST.Length; iCnt++)
        {
            int ir3Chars = 0;
            // string.Compare over three characters is case-sensitive, so a lowercase WMI finds no
            // match.
            if (3 == VINWMILIST[iCnt].WmiCode.Length &&
                (ir3Chars = string.Compare(VINWMILIST[iCnt].WmiCode, 0, szWMI, 0, 3)) == 0)
            {
                szManufacturer = VINWMILIST[iCnt].szManufacturer;
                return true;
            }
        }
        /* Second Search for 2 Char WMI */
        for (int iCnt = 0; iCnt < VINWMILIST.Length; iCnt++)
        {
            int ir2Chars = 0;
            if (2 == VINWMILIST[iCnt].WmiCode.Length &&
                (ir2Chars = string.Compare(VINWMILIST[iCnt].WmiCode, 0, szWMI, 0, 2)) == 0)
            {
                szManufacturer = VINWMILIST[iCnt].szManufacturer;
                return true;
            }
        }

        return false;
    }
}
