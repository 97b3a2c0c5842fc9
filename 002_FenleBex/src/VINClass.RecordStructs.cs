public static partial class VINClass
{
    /// <summary>
    /// Holds one VIN together with its parts and their text descriptions; the byte fields hold
    /// codes and the sz fields hold readable text, all filled in by other code.
    /// </summary>
    public struct StaticVIN
    {
        /// <summary>
        /// The int parameter is never read and exists only so the struct can have a constructor
        /// that sets defaults. It runs only when an argument is passed, as in new StaticVIN(0); a
        /// plain new StaticVIN() leaves every string null and every number zero.
        /// </summary>
        public StaticVIN(int iUnused = 0)
        {
            Vin = "";
            Wmi = "";
            VehicleDescriptor = "";
            VehicleIndicator = "";
            ucCheckDigit = 0;
            ucCountry = 0;
            ucRegionMaker = 0;
            ucVehicle = 0;
            ucYear = 0;
            ucPlantCode = 0;
            szSeqNumber = "";
            // Unlike the other strings, these four start as label text rather than empty, so a
            // field that is never filled still shows that label.
            szWMIDesc = "Manufacturer’s Name/Make Name";
            szRegion = "Country Code";
            szCountry = "Unknown Region";
            szYear = "Year";
            ulYear = 0;
        }

        public string Vin;     // Make this part of the structure, which is all filled in 
        public string Wmi;     // World Manufacturer’s Identifier, characters 1-3
        public string VehicleDescriptor;     // The Vehicle Descriptor Section, characters 4-9, entities 4-8
        public string VehicleIndicator;     // The Vehicle Identifier Section Year, PlantCode and Sequence
        public byte ucCountry;        // Coutry code, characters 1 and 2, entities 1-2
        public byte ucRegionMaker;    // Region and Maker Code
        public byte ucVehicle;        // Vehicle Type Code
        public byte ucCheckDigit;     // Check Digit Code
        public byte ucYear;           // Year Code
        public byte ucPlantCode;      // Plant Code
        public string szSeqNumber; // Sequence Number of Vehicle built in a plant

        /// <summary>
        /// Readable descriptions that go with the WMI, region, country and year codes above.
        /// </summary>
        public string szWMIDesc;
        public string szRegion;
        public string szCountry;
        public string szYear;
        /// <summary>
        /// Unsigned year value, separate from the byte ucYear code.
        /// </summary>
        public uint ulYear;
    }

    /// <summary>
    /// Holds decoded vehicle, engine and chassis details for one VIN as text, along with the VIN, a
    /// source and a status string.
    /// </summary>
    public struct DLInternetVIN
    {
        /// <summary>
        /// As with StaticVIN, the unused argument must be passed for every field to start as an
        /// empty string instead of null.
        /// </summary>
        public DLInternetVIN(int iUnused = 0)
        {
            szTruckManufacturer = "";
            szVehicleManufacturerYear = "";
            szVehicleModel = "";
            szVehicleType = "";
            szVehicleInfo = "";
            szCabType = "";
            szEngineManufacturer = "";
            szEngineModel = "";
            szEngineCapacity = "";
            szEngineInfo = "";
            szFuelType = "";
            szChassisWheelBase = "";
            szDriveLineType = "";
            szFrontAxlePosition = "";
            szBrakeSystem = "";
            Gvwr = "";
            szAssemblyPlant = "";
            Vin = "";
            szSource = "";
            szstatus = "";
        }

        public string szTruckManufacturer;
        public string szVehicleManufacturerYear;
        public string szVehicleModel;
        public string szVehicleType;
        public string szVehicleInfo;
        public string szCabType;
        public string szEngineManufacturer;   // Fuel System and Air Supply/EngineManufacturer
        public string szEngineModel;  // Fuel System and Air Supply/EngineModel
        public string szEngineCapacity;   // Fuel System and Air Supply/EngineCapacity
        public string szEngineInfo;   // Fuel System and Air Supply/EngineInfo
        public string szFuelType;
        public string szChassisWheelBase;
        public string szDriveLineType;
        public string szFrontAxlePosition;
        public string szBrakeSystem;
        public string Gvwr;
        public string szAssemblyPlant;
        public string Vin;
        public string szSource;
        public string szstatus;
    }

    /// <summary>
    /// Holds manufacturer-level truck, engine and brake details as text, all starting empty when
    /// built through the constructor.
    /// </summary>
    public struct OEMVINInfo
    {
        public OEMVINInfo(int iUnused = 0)
        {
            szTruckMake = "";
            szTruckModel = "";
            szCabType = "";
            szChassis = "";
            szAxleConfiguration = "";
            szGVWROrClass = "";
            szBuildLocation = "";
            szEngineModel = "";
            szFuelType = "";
            szDisplacement = "";
            szEngineConfiguration = "";
            szEngineHPRange = "";
            szBrakesType = "";
        }

        public string szTruckMake;
        public string szTruckModel;
        public string szCabType;
        public string szChassis;
        public string szAxleConfiguration;
        public string szGVWROrClass;
        public string szBuildLocation;
        public string szEngineModel;
        public string szFuelType;
        public string szDisplacement;
        public string szEngineConfiguration;
        public string szEngineHPRange;
        public string szBrakesType;
    }

    /// <summary>
    /// A key and value pair that can be sorted, for example with Array.Sort, through IComparable.
    /// </summary>
    public struct KeyValue : System.IComparable
    {
        public KeyValue(int iUnused = 0)
        {
            szKey = "";
            szValue = "";
        }

        /// <summary>
        /// Orders pairs by szKey first and by szValue only when the keys compare equal. For
        /// example, ("A","z") against ("B","a") returns -1 because the keys alone decide. The
        /// result is always -1, 0 or 1, whatever magnitude string.Compare returns.
        /// </summary>
        public int CompareTo(object obj)
        {
            // Any object that is not a KeyValue, null included, compares as equal and gets 0.
            if (obj is KeyValue)
            {
                KeyValue TempMe = (KeyValue)this;
                KeyValue TempOther = (KeyValue)obj;
                int iCompBuf;

                // string.Compare is culture-sensitive and places a null string before any non-null
                // one, so pairs built without the constructor still sort.
                iCompBuf = string.Compare(TempMe.szKey, TempOther.szKey);
                if (iCompBuf < 0)
                    return (-1);
                else if (iCompBuf > 0)
                    return (1);

                // Reached only when both keys compare equal.
                iCompBuf = string.Compare(TempMe.szValue, TempOther.szValue);
                if (iCompBuf < 0)
                    return (-1);
                else if (iCompBuf > 0)
                    return (1);

                return (0); // they are the same
            }

            return (0);
        }

        public string szKey;
        public string szValue;
    }

    /// <summary>
    /// One row of the WMI table: the WMI code (2 to 8 characters) and its manufacturer.
    /// </summary>
    public struct WmiEntry
    {
        /// <summary>
        /// Stores both strings exactly as given, without checking the code's length or content.
        /// </summary>
        public WmiEntry(string szWmiCode, string szManufacturerName)
        {
            WmiCode = szWmiCode;
            szManufacturer = szManufacturerName;
        }

        public string WmiCode;
        public string szManufacturer;
    }
}
