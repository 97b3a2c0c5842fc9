/*
 * Holds the shared state of the diagnostic program. Static program identity, server settings and
 * display formats are set by the static constructor. Instance fields hold references to the
 * protocol handler objects, adapter and channel settings, per-protocol client IDs and addresses,
 * and connection flags. Two methods turn discovered modules into component records: OBD-II ones
 * are read from Mode 9 matrix rows for each active ECM, and UDS ones are mapped from the UDS
 * handler's list. cSuppPIDs and cMode9, or cUDSClass, must be assigned and filled before the
 * matching method is called.
 */
using FenleBex.Core.Models.Component;
using FenleBex.Core.Repositories.Component;
using FenleBex.Core.Brideren.ComponentsNameSpace;
using FenleBex.Core.Brideren.RP1210_OBDII_ECMsSupportedPIDsNameSpace;
using FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace;
using FenleBex.Core.Brideren.UDSNameSpace;
using FenleBex.Core.Brideren.BackOfficeNameSpace;
using FenleBex.Core.Brideren.DatabaseNameSpace;
using FenleBex.Core.Brideren.FaultsNameSpace;
using FenleBex.Core.Brideren.ParametersNameSpace;
using FenleBex.Core.Brideren.RawDataNameSpace;
using FenleBex.Core.Brideren.RP1210NameSpace;
using FenleBex.Core.Brideren.RP1210_OBDII_DTCsNameSpace;
using FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace;
using FenleBex.Core.Brideren.RP1210_OBDII_Mode6NameSpace;
using FenleBex.Core.Brideren.VINReaderNameSpace;
using FenleBex.Core.Brideren.WWHNameSpace;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;





namespace FenleBex.Core.Brideren.GlobalsNameSpace
{

    //***********************************GlobalsClass******************************************
    /***********************************GlobalsClass******************************************/
    /***********************************GlobalsClass******************************************/
    //***********************************GlobalsClass******************************************
    public partial class GlobalsClass
    {
        public enum eConnectType
        {
            /// <summary>
            /// Zero is the default of an unset enum field, so eConnectionType reads as eNormal
            /// until something assigns it.
            /// </summary>
            eNormal = 0,
            ePreScan = 1,
            ePostScan = 2
        }

        //Indicates status of pre or post scan
        public enum ePrePostStatus
        {
            /// <summary>
            /// Zero is the enum default, so ePrePostScanReportStatus starts as eUnused until it is
            /// assigned.
            /// </summary>
            eUnused = 0,
            eReady = 1,
            eSent = 2,
            eErrorSending = 3
        }



        /// <summary>
        /// These statics are shared by every instance and get their starting values in the static
        /// constructor below.
        /// </summary>
        public static string szCompanyName;
        public static string szProgramName;
        public static string szCopyrightShort;
        public static string szCopyrightLong;
        public static string szRegKey;
        /// <summary>
        /// The version parts are single characters, so each one holds one digit ('1', '1', '0' as
        /// set below).
        /// </summary>
        public static char cMajorVersionNumber;
        public static char cMinorVersionNumber;
        public static char cSubMinorVersionNumber;
        public static string szProgramCompilationDate;

        public static string szLicenseServerURL;
        public static string szServerUpdateURL;
        public static string szServerFilesURL;
        public static string szAdServerURL;
        public static string szAdServerAppID;
        public static string szAdServerAppToken;

        public static string szURLToOpen;
        /// <summary>
        /// This value is in milliseconds.
        /// </summary>
        public static int tMSToChangeAds;
        /// <summary>
        /// This part never assigns these handler references. GetAllOBDIIComponents dereferences
        /// cSuppPIDs and cMode9, and GetAllUDSComponents dereferences cUDSClass.
        /// </summary>
        public UDSClass cUDSClass;
        public RP1210_OBDII_ECMsSupportedPIDs cSuppPIDs;
        public RP1210_OBDII_Mode9 cMode9;
        public RP1210Class cRP1210;
        public ParametersClass cParams;
        public FaultsClass cFaults;
        public ComponentsClass cComponent;
        public VINReaderClass cVINReader;
        public RP1210_OBDII_DTCs cDTCs;
        public RP1210_OBDII_Mode1Mode2 cMode1Mode2;
        public RP1210_OBDII_Mode6 cMode6;
        public WWHClass cWWHClass;
        public BackOfficeClass cBackOffice;
        public RawDataClass cRawData;
        public DatabaseClass cDB;

        /// <summary>
        /// Instance fields below start at their type defaults (null, 0 or false) unless assigned
        /// elsewhere.
        /// </summary>
        public string szProgramNameAndVersionNumber;
        public string szVersionNumber;
        public string szSQLiteMessage;
        public string szSQLiteVersion;
        public string szUpdateFilename;
        public string szInstallFilename;
        public string szRP1210VehicleDataLogFile;
        public string szRP1210TraceFileName;
        public string szVDAVendorDLL;
        public string szJ1939Channel;
        public string szCANBaud;
        public string szCAN1Protocol;
        public string szCAN2Protocol;
        public string szCAN3Protocol;
        public string szCAN1Baud;
        public string szCAN2Baud;
        public string szCAN3Baud;
        public StringBuilder sbVDAAPIVersion;
        public StringBuilder sbVDADLLVersion;
        public StringBuilder sbVDAFWVersion;
        public StringBuilder sbDLLMajorVersion;
        public StringBuilder sbDLLMinorVersion;
        public StringBuilder sbAPIMajorVersion;
        public StringBuilder sbAPIMinorVersion;
        public string szReportHeaderImageFilename;
        public string szReportLatLon;
        public double dGPSLatitude;
        public double dGPSLongitude;

        public short nClientID_J1587;
        public short nClientID_J1939_1;
        public short nClientID_J1939_2;
        public short nClientID_J1939_3;
        public short nClientID_UDS_1;
        public short nClientID_UDS_2;
        public short nClientID_UDS_3;
        public short nClientID_OBDII;

        public byte ucJ1939Address_1;
        public byte ucJ1939Address_2;
        public byte ucJ1939Address_3;
        public byte ucJ1587Address;
        public byte[] ucNAME_1;
        public byte[] ucNAME_2;
        public byte[] ucNAME_3;
        public string szNAME_1;
        public string szNAME_2;
        public string szNAME_3;

        public uint ulTesterAddress;
        public byte ucCANType;
        public string szOBDIIECMFormat;
        public string szOBDIIPIDFormat;
        public string szOBDIIVIN;
        public VINClass.KeyValue[] kvVINKeyValues;
        public Semaphore sOBDIISemaphore;
        public string szUserEnteredVIN;
        public int iNumSecsForOBDIIRead;
        public int iNumSecsForUDSRead;
        public bool bMILStatus;

        public bool bRP1210LoggingOn;
        public bool bRP1210TracingOn;
        public short nDeviceID;
        public uint ulVDATimestampWeight;
        public bool bJ1939Supported;
        public bool bJ1587Supported;
        public bool bISO15765Supported;
        public bool bDataOpt;

        public bool bIsConnectedToDevice;
        public bool m_bSaveParms;
        public bool wLQItPaLsK;
        public eConnectType eConnectionType;
        public ePrePostStatus ePrePostScanReportStatus;

        /// <summary>
        /// The name of the calling method, for trace lines.
        /// </summary>
        public string RoutineInfo([CallerMemberName] string szCaller = "")
        {
            // When no argument is passed, the compiler supplies the calling member's name. For
            // example, a call made inside GetAllUDSComponents returns "GetAllUDSComponents". An
            // explicit argument is returned unchanged.
            return szCaller;
        }

        public static string szOBDIIDoubleNumberFormat;

        // Trace lines of the OBD-II Mode 1/2 decoder: ECM, mode, PID, type, length, representation, bytes.
        public const string cRP1210_OBDII_Mode1Mode2_ProcessIncomingOBDIIMessage1 = "ECM 0x{0} Mode 0x{1} PID 0x{2}: {3}, {4} bytes, {5}, [{6}]";

        // ECM, mode, PID, then the row and column of the parameter matrix it was stored in.
        public const string cMode1Mode2_CookIncomingMessageRange3Success = "ECM 0x{0} Mode 0x{1} PID 0x{2} stored at [{3}, {4}]";

        /// <summary>
        /// Runs once, before the first static member is used or the first instance is created, so
        /// the statics above are never read before these values are set.
        /// </summary>
        static GlobalsClass()
        {
            szCompanyName = ""; //Name of the development company
            szProgramName = ""; //Name of the program
            szCopyrightShort = ""; //Short version of copyright statement
            szCopyrightLong = ""; //Long version of copyright statement
            szRegKey = ""; //Registry key name
            cMajorVersionNumber = '1'; //Major version number
            cMinorVersionNumber = '1'; //Minor version number
            cSubMinorVersionNumber = '0'; //Sub minor version
            szProgramCompilationDate = ""; //Date the program was compiled

            szLicenseServerURL = "";
            szServerUpdateURL = "";
            szServerFilesURL = "";  
            szAdServerURL = "";
            szAdServerAppID = "";
            szAdServerAppToken = "";
            szURLToOpen = "";
            tMSToChangeAds = 20000; //Ads change every 20 seconds

            // Scientific notation with up to six decimals and at least a two-digit exponent. For
            // example, 12345.678 formats as "1.234568E+04".
            szOBDIIDoubleNumberFormat = "{0:0.######E+00}";

        }

        public IEnumerable<OBDIIComponent> GetAllOBDIIComponents()
        {

            List<OBDIIComponent> result = new List<OBDIIComponent>();
            // Row p of the Mode 9 matrix is read for each of the first ucNumActiveECMs ECMs. If
            // the count is zero, the result is an empty list.
            for (int p = 0; p < cSuppPIDs.ucNumActiveECMs; p++)
            {
                // Column 10 supplies both the ECM address and the name, column 2 the VIN, and
                // column 11 the serial number. Only the first sub-value of each is taken.
                uint ulSA = cMode9.Mode9ParameterMatrix[p, 10].ulECM;
                string szName = cMode9.Mode9ParameterMatrix[p, 10].szSubINFOTYPEValue[0];
                string szVIN = cMode9.Mode9ParameterMatrix[p, 2].szSubINFOTYPEValue[0];
                string szSerialNumber = cMode9.Mode9ParameterMatrix[p, 11].szSubINFOTYPEValue[0];


                // The cast keeps only the low 8 bits of the address. For example, 0x7E8 becomes
                // 0xE8.
                OBDIIComponent component = new OBDIIComponent
                {
                    SRC = (byte)ulSA,
                    SRCName = szName,
                    VIN = szVIN,
                    SerialNumber = szSerialNumber
                };
                result.Add(component);
            }

            // The list is built at once, so later changes to the Mode 9 matrix do not affect a
            // result already returned.
            return result;
        }

        public IEnumerable<UDSComponent> GetAllUDSComponents()
        {
                // Select is deferred, so MapUdsComponent runs each time the result is enumerated,
                // against the list as it stands at that moment. This differs from the OBD-II
                // method, which builds its list at once.
                return cUDSClass.UDSComponentList.Select(c => ComponentRepository.MapUdsComponent(c));
            
        }
    }
}
