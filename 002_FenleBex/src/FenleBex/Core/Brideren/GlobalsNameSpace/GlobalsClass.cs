/*
 * Central shared state for the scan tool. It holds connection, protocol and report settings, keeps
 * dealer details in a named Xamarin.Essentials preferences store, and builds the protocol,
 * database, parameter, fault and OBD-II helper objects that work from it. The constructor sets
 * defaults and then creates those helpers, passing itself to most of them.
 * LoadRegistrySetGlobalVariables and LoadDataOptSetting later copy saved preferences into fields,
 * and IsAppConnected reads the client IDs that the constructor sets to -1. Mileage, engine hours
 * and component lists are read through cParams and cComponent, while the static image helpers map
 * a DTC's protocol and PGN to an image string from Util.Core.Constant.
 */
using FenleBex.Core.Brideren.ComponentsNameSpace;
using FenleBex.Core.Brideren.BackOfficeNameSpace;
using FenleBex.Core.Brideren.DatabaseNameSpace;
using FenleBex.Core.Brideren.FaultsNameSpace;
using FenleBex.Core.Brideren.ParametersNameSpace;
using FenleBex.Core.Brideren.RawDataNameSpace;
using FenleBex.Core.Brideren.RP1210NameSpace;
using FenleBex.Core.Brideren.RP1210_OBDII_DTCsNameSpace;
using FenleBex.Core.Brideren.RP1210_OBDII_ECMsSupportedPIDsNameSpace;
using FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace;
using FenleBex.Core.Brideren.RP1210_OBDII_Mode6NameSpace;
using FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace;
using FenleBex.Core.Brideren.UDSNameSpace;
using FenleBex.Core.Brideren.VINReaderNameSpace;
using FenleBex.Core.Brideren.WWHNameSpace;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Xamarin.Essentials;

namespace FenleBex.Core.Brideren.GlobalsNameSpace
{
    public partial class GlobalsClass
    {
        /// <summary>
        /// Every dealer property passes this value as the preferences share name, so they all read
        /// and write one named store rather than the default one. The Base64 text is decoded again
        /// on each call; nothing is cached.
        /// </summary>
        private static string PreferencesSharedName()
        {
            return System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String("YXYtTHdE"));
        }

        /// <summary>
        /// The dealer properties have no backing field. Each get and set goes straight to
        /// Preferences, so a value that is set is seen by the next read at once. When the key is
        /// missing, Get returns the default given in the call.
        /// </summary>
        public string szDealerCode
        {
            get
            {
                // With an empty default, the dealer code reads back as "" until something sets it.
                string getRegValue = Preferences.Get("DealerCode", "", PreferencesSharedName());
                return getRegValue;
            }
            set
            {
                Preferences.Set("DealerCode", value, PreferencesSharedName());
            }
        }

        public string szDealerName
        {
            get
            {
                string getRegValue = Preferences.Get("DealerName", "GarbeVia", PreferencesSharedName());
                return getRegValue;
            }
            set
            {
                Preferences.Set("DealerName", value, PreferencesSharedName());
            }
        }

        public string szAddressLine1
        {
            get
            {
                string getRegValue = Preferences.Get("DealerAddressLine1", "3455 Delta Avenue", PreferencesSharedName());
                return getRegValue;
            }
            set
            {
                Preferences.Set("DealerAddressLine1", value, PreferencesSharedName());
            }
        }

        public string szAddressLine2
        {
            get
            {
                string getRegValue = Preferences.Get("DealerAddressLine2", "Suite F", PreferencesSharedName());
                return getRegValue;
            }
            set
            {
                Preferences.Set("DealerAddressLine2", value, PreferencesSharedName());
            }
        }

        public string szCity
        {
            get
            {
                string getRegValue = Preferences.Get("DealerCity", "Rohnert Park", PreferencesSharedName());
                return getRegValue;
            }
            set
            {
                Preferences.Set("DealerCity", value, PreferencesSharedName());
            }
        }

        public string szState
        {
            get
            {
                string getRegValue = Preferences.Get("DealerState", "CA", PreferencesSharedName());
                return getRegValue;
            }
            set
            {
                Preferences.Set("DealerState", value, PreferencesSharedName());
            }
        }

        public string szZipcode
        {
            get
            {
                string getRegValue = Preferences.Get("DealerZipcode", "CA", PreferencesSharedName());
                return getRegValue;
            }
            set
            {
                Preferences.Set("DealerZipcode", value, PreferencesSharedName());
            }
        }

        public string szEmailAddress
        {
            get
            {
                string getRegValue = Preferences.Get("DealerEmailAddress", "info@dieseldecode.com", PreferencesSharedName());
                return getRegValue;
            }
            set
            {
                Preferences.Set("DealerEmailAddress", value, PreferencesSharedName());
            }
        }

        public string szTelephone
        {
            get
            {
                string getRegValue = Preferences.Get("DealerTelephone", "707-588-3000", PreferencesSharedName());
                return getRegValue;
            }
            set
            {
                Preferences.Set("DealerTelephone", value, PreferencesSharedName());
            }
        }

        /// <summary>
        /// This one is stored as a bool under its own key and reads false until it is set.
        /// </summary>
        public bool szDealerIsPreScanPostScan
        {
            get
            {
                bool getRegValue = Preferences.Get("DealerIsPreScanPostScan", false, PreferencesSharedName());
                return getRegValue;
            }
            set
            {
                Preferences.Set("DealerIsPreScanPostScan", value, PreferencesSharedName());
            }
        }

        /// <summary>
        /// The constructor does not read iUnused.
        /// </summary>
        public GlobalsClass(int iUnused = 0)
        {
            // Strings start as "" rather than null. LoadRegistrySetGlobalVariables later
            // overwrites the log, trace, DLL, channel and CAN fields.
            szProgramNameAndVersionNumber = "";
            szVersionNumber = "";
            szSQLiteMessage = "";
            szSQLiteVersion = "";
            szUpdateFilename = "";
            szInstallFilename = "";
            szRP1210VehicleDataLogFile = "";
            szRP1210TraceFileName = "";
            szVDAVendorDLL = "";
            szJ1939Channel = "";
            szCANBaud = "";
            szCAN1Protocol = "";
            szCAN2Protocol = "";
            szCAN3Protocol = "";
            szCAN1Baud = "";
            szCAN2Baud = "";
            szCAN3Baud = "";

            // A capacity of 100 only pre-sizes each builder; a StringBuilder grows past it when
            // more text is appended.
            sbVDAAPIVersion = new StringBuilder(100);
            sbVDADLLVersion = new StringBuilder(100);
            sbVDAFWVersion = new StringBuilder(100);
            sbDLLMajorVersion = new StringBuilder(100);
            sbDLLMinorVersion = new StringBuilder(100);
            sbAPIMajorVersion = new StringBuilder(100);
            sbAPIMinorVersion = new StringBuilder(100);

            // This empty value is replaced at the end of the constructor by the combined image
            // path, and that later assignment is the one that remains.
            szReportHeaderImageFilename = "";
            szReportLatLon = @"34.509269,-118.149363";

            // A value of -1 marks a client ID with no open connection. IsAppConnected treats any
            // other value as connected, so these must stay -1 until a connection is actually
            // opened.
            nClientID_J1587 = -1;
            nClientID_J1939_1 = -1;
            nClientID_J1939_2 = -1;
            nClientID_J1939_3 = -1;
            nClientID_UDS_1 = -1;
            nClientID_UDS_2 = -1;
            nClientID_UDS_3 = -1;
            nClientID_OBDII = -1;

            // Each of the three J1939 channels has its own address, NAME array and NAME string.
            // The arrays are separate instances, so changing one channel's bytes does not affect
            // the others.
            ucJ1939Address_1 = 249;
            ucJ1939Address_2 = 249;
            ucJ1939Address_3 = 249;
            ucJ1587Address = 172;
            ucNAME_1 = new byte[] { 0x00, 0x00, 0xE0, 0x89, 0x00, 0x3E, 0x00, 0x80 };
            // The byte array and the hex string are assigned separately, and nothing here keeps
            // them in step. Changing one means changing the other as well.
            szNAME_1 = "8900E0000000003E";

            ucNAME_2 = new byte[] { 0x00, 0x00, 0xE0, 0x89, 0x00, 0x3E, 0x00, 0x80 };
            szNAME_2 = "8900E0000000003E";

            ucNAME_3 = new byte[] { 0x00, 0x00, 0xE0, 0x89, 0x00, 0x3E, 0x00, 0x80 };
            szNAME_3 = "8900E0000000003E";

            ulTesterAddress = 2015u;
            szOBDIIECMFormat = "1,0,0,0,0,0,0,0,0,0";

            szOBDIIVIN = "";
            // The array is allocated with 128 slots up front and keeps that fixed length.
            kvVINKeyValues = new VINClass.KeyValue[128];
            // The semaphore starts with a count of 0, so the first WaitOne blocks until some code
            // calls Release. A Release that would push the count above 5 throws
            // SemaphoreFullException.
            sOBDIISemaphore = new Semaphore(0, 5);
            szUserEnteredVIN = "";

            // The OBD-II and UDS read timings both start at 2.
            iNumSecsForOBDIIRead = 2;
            iNumSecsForUDSRead = 2;

            // This joins the module directory, "ScanTool" and "ipad.png" using the platform's path
            // separator.
            szReportHeaderImageFilename = System.IO.Path.Combine(Utilities.GetModuleDirectory(), "ScanTool", "ipad.png");

            // The Brideren objects each keep a reference to this object.
            GlobalsClass G = this;
            // The five helpers that take no arguments are created before any helper that receives
            // G. They therefore already exist if a later constructor reaches them through G.
            cRP1210 = new RP1210Class();
            cDB = new DatabaseClass();
            cRawData = new RawDataClass();
            cComponent = new ComponentsClass();
            cWWHClass = new WWHClass();
            cParams = new ParametersClass(ref G);
            cFaults = new FaultsClass(ref G);
            cVINReader = new VINReaderClass(ref G);
            cUDSClass = new UDSClass(ref G);
            cSuppPIDs = new RP1210_OBDII_ECMsSupportedPIDs(ref G);
            cDTCs = new RP1210_OBDII_DTCs(ref G);
            cMode1Mode2 = new RP1210_OBDII_Mode1Mode2(ref G);
            cMode6 = new RP1210_OBDII_Mode6(ref G);
            cMode9 = new RP1210_OBDII_Mode9(ref G);
            cBackOffice = new BackOfficeClass(ref G);
        }


        /// <summary>
        /// The protocol flags are tested in the order J1939, then J2012, then everything else, so a
        /// call with both bJ1939 and bJ2012 true takes the J1939 path. bJ1587 is not read, so J1587
        /// and the case with no flag set both reach the final branch. Outside J1939, bActive does
        /// not change the result.
        /// </summary>
        public static string GetDTCImageBase64(bool bJ1939, bool bJ2012, bool bJ1587, uint ulPGN, bool bActive)
        {
            if (true == bJ1939)
            {
                // For J1939 the image depends on the PGN alone; for example, ulPGN 65227 returns
                // CONST_stopEngine.
                if ((uint)65226 == ulPGN)
                {
                    return Util.Core.Constant.CONST_malfunctionlamp;
                }
                else if ((uint)65227 == ulPGN)
                {
                    return Util.Core.Constant.CONST_stopEngine;
                }
                else if ((uint)65231 == ulPGN)
                {
                    return Util.Core.Constant.CONST_WarningAbort;
                }
                else if ((uint)65236 == ulPGN)
                {
                    return Util.Core.Constant.CONST_stopEngine;
                }
                else if ((uint)64949 == ulPGN)
                {
                    return Util.Core.Constant.CONST_stopEngine;
                }
                else if ((uint)64898 == ulPGN)
                {
                    return Util.Core.Constant.CONST_stopEngine;
                }
                else if ((uint)64896 == ulPGN)
                {
                    // PGN 64896 returns an empty string, while an unlisted PGN returns null.
                    // Callers that treat both as "no image" must check for both.
                    return "";
                }
                else if ((uint)40704 == ulPGN)
                {
                    return Util.Core.Constant.CONST_WarningAbort;
                }
                else if ((uint)64863 == ulPGN)
                {
                    // Every PGN from 64852 to 64863, plus 64721 and 64722, maps to CONST_Emr2.
                    return Util.Core.Constant.CONST_Emr2;
                }
                else if ((uint)64862 == ulPGN)
                {
                    return Util.Core.Constant.CONST_Emr2;
                }
                else if ((uint)64861 == ulPGN)
                {
                    return Util.Core.Constant.CONST_Emr2;
                }
                else if ((uint)64860 == ulPGN)
                {
                    return Util.Core.Constant.CONST_Emr2;
                }
                else if ((uint)64859 == ulPGN)
                {
                    return Util.Core.Constant.CONST_Emr2;
                }
                else if ((uint)64858 == ulPGN)
                {
                    return Util.Core.Constant.CONST_Emr2;
                }
                else if ((uint)64857 == ulPGN)
                {
                    return Util.Core.Constant.CONST_Emr2;
                }
                else if ((uint)64856 == ulPGN)
                {
                    return Util.Core.Constant.CONST_Emr2;
                }
                else if ((uint)64855 == ulPGN)
                {
                    return Util.Core.Constant.CONST_Emr2;
                }
                else if ((uint)64854 == ulPGN)
                {
                    return Util.Core.Constant.CONST_Emr2;
                }
                else if ((uint)64853 == ulPGN)
                {
                    return Util.Core.Constant.CONST_Emr2;
                }
                else if ((uint)64852 == ulPGN)
                {
                    return Util.Core.Constant.CONST_Emr2;
                }
                else if ((uint)64721 == ulPGN)
                {
                    return Util.Core.Constant.CONST_Emr2;
                }
                else if ((uint)64722 == ulPGN)
                {
                    return Util.Core.Constant.CONST_Emr2;
                }
                else
                {
                    // A PGN not listed above, such as 65228, ends here.
                    return null;
                }
            }
            else if (true == bJ2012)
            {
                // Both branches return CONST_checkEngine.
                if (bActive == true)
                {
                    return Util.Core.Constant.CONST_checkEngine;
                }
                else
                {
                    return Util.Core.Constant.CONST_checkEngine;
                }
            }
            else
            {
                if (bActive == true)
                {
                    return Util.Core.Constant.CONST_stopEngine;
                }
                else
                {
                    return Util.Core.Constant.CONST_stopEngine;
                }
            }
        }

        /// <summary>
        /// The method returns CONST_stopEngine whether bActive is true or false.
        /// </summary>
        public static string GetGenericDTCImageBase64(bool bActive)
        {
            if (bActive == true)
            {
                return Util.Core.Constant.CONST_stopEngine;
            }
            else
            {
                return Util.Core.Constant.CONST_stopEngine;
            }
        }

        /// <summary>
        /// It looks up FIRSTDTC_RX_SWITCH in the container named by the argument. A missing key
        /// yields "", which gives false; any non-empty stored string gives true.
        /// </summary>
        public bool IsRegistrySet(string szRegKey)
        {
            if (Preferences.Get("FIRSTDTC_RX_SWITCH", "", szRegKey).Length > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Every setting is read before any field is assigned. A throw while reading leaves the
        /// fields untouched, but a throw from the conversions after the first assignments leaves
        /// the log, trace and logging fields already updated. The container name comes from the
        /// szRegKey field, not from a parameter. When the method completes it returns true;
        /// failures show up only as exceptions.
        /// </summary>
        public bool LoadRegistrySetGlobalVariables()
        {
            // These default paths are built by string concatenation with backslash separators, so
            // they are Windows-style paths.
            string szDeviceConfigLocation = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + @"\Documents\";
            string szRP1210Location = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + @"\.CalneTor\";

            string getRegValue_szRP1210VehicleDataLogFile = Preferences.Get("FIRSTDTC_SZRP1210VEHICLEDATALOGFILE_SWITCH", szDeviceConfigLocation, szRegKey);
            string getRegValue_szRP1210TraceFileName = Preferences.Get("FIRSTDTC_SZRP1210TRACEFILENAME_SWITCH", szRP1210Location, szRegKey);
            // The logging and tracing flags are stored as ints and default to 1, so both start on.
            // Only exactly 1 gives true; a stored 2, for example, gives false.
            int getRegValue_bRP1210LoggingOn = Preferences.Get("FIRSTDTC_BRP1210LOGGINGON_SWITCH", 1, szRegKey);
            int getRegValue_bRP1210TracingOn = Preferences.Get("FIRSTDTC_BRP1210TRACINGON_SWITCH", 1, szRegKey);
            string getRegValue_szVDAVendorDLL = Preferences.Get("FIRSTDTC_SZVDAVENDORDLL_SWITCH", "", szRegKey);
            string getRegValue_szDeviceID = Preferences.Get("FIRSTDTC_SZDEVICEID_SWITCH", "", szRegKey);
            string getRegValue_szTimestampWeight = Preferences.Get("FIRSTDTC_SZTIMESTAMPWEIGHT_SWITCH", "404070", szRegKey);
            string getRegValue_szJ1939Channel = Preferences.Get("FIRSTDTC_SZJ1939CHANNEL_SWITCH", "", szRegKey);
            string getRegValue_szJ1939Supported = Preferences.Get("FIRSTDTC_SZJ1939SUPPORTED_SWITCH", "", szRegKey);
            string getRegValue_sz15765Channel = Preferences.Get("FIRSTDTC_SZ15765CHANNEL_SWITCH", "", szRegKey);
            string getRegValue_szJ1587Channel = Preferences.Get("FIRSTDTC_SZJ1587CHANNEL_SWITCH", "", szRegKey);
            string getRegValue_szCANBaud = Preferences.Get("FIRSTDTC_SZCANBAUD_SWITCH", "", szRegKey);
            string getRegValue_szCAN1Protocol = Preferences.Get("FIRSTDTC_SZCAN1PROTOCOL_SWITCH", "", szRegKey);
            string getRegValue_szCAN2Protocol = Preferences.Get("FIRSTDTC_SZCAN2PROTOCOL_SWITCH", "", szRegKey);
            string getRegValue_szCAN3Protocol = Preferences.Get("FIRSTDTC_SZCAN3PROTOCOL_SWITCH", "", szRegKey);
            string getRegValue_szCAN1Baud = Preferences.Get("FIRSTDTC_SZCAN1BAUD_SWITCH", "", szRegKey);
            string getRegValue_szCAN2Baud = Preferences.Get("FIRSTDTC_SZCAN2BAUD_SWITCH", "", szRegKey);
            string getRegValue_szCAN3Baud = Preferences.Get("FIRSTDTC_SZCAN3BAUD_SWITCH", "", szRegKey);

            szRP1210VehicleDataLogFile = getRegValue_szRP1210VehicleDataLogFile;
            szRP1210TraceFileName = getRegValue_szRP1210TraceFileName;
            bRP1210LoggingOn = getRegValue_bRP1210LoggingOn == 1 ? true : false;
            bRP1210TracingOn = getRegValue_bRP1210TracingOn == 1 ? true : false;

            // The stored value must be at least 8 characters long, or Substring throws
            // ArgumentOutOfRangeException. For example, "ABCD    X" becomes "ABCD.DLL".
            szVDAVendorDLL = getRegValue_szVDAVendorDLL.Substring(0, 8).Trim() + ".DLL";
            // The first three characters are trimmed and parsed as Int16, so "12 " gives 12. Fewer
            // than three characters throws, and non-numeric text throws FormatException.
            nDeviceID = Convert.ToInt16(getRegValue_szDeviceID.Substring(0, 3).Trim());
            // The default "404070" parses to 404070. Text that is not a valid unsigned number
            // throws.
            ulVDATimestampWeight = Convert.ToUInt32(getRegValue_szTimestampWeight);
            szJ1939Channel = getRegValue_szJ1939Channel;
            // Only the first character is checked, so a value starting with "1" gives true. An
            // empty string throws IndexOutOfRangeException. The J1587 and ISO 15765 flags come
            // from their channel keys, not from separate supported keys.
            bJ1939Supported = getRegValue_szJ1939Supported[0] == '1' ? true : false;
            bJ1587Supported = getRegValue_szJ1587Channel[0] == '1' ? true : false;
            bISO15765Supported = getRegValue_sz15765Channel[0] == '1' ? true : false;
            szCANBaud = getRegValue_szCANBaud;
            szCAN1Protocol = getRegValue_szCAN1Protocol;
            szCAN2Protocol = getRegValue_szCAN2Protocol;
            szCAN3Protocol = getRegValue_szCAN3Protocol;
            szCAN1Baud = getRegValue_szCAN1Baud;
            szCAN2Baud = getRegValue_szCAN2Baud;
            szCAN3Baud = getRegValue_szCAN3Baud;

            return true;
        }

        public void LoadDataOptSetting()
        {
            // The setting defaults to true when it has never been stored.
            bool getRegValue_Opt = Preferences.Get("DataOpt", true, "DDxSettings"); // the Settings page's switch (SettingsService.DataOpt)
            bDataOpt = getRegValue_Opt;
        }

        /// <summary>
        /// The result is true when any of the eight client IDs differs from -1. The order of the
        /// checks does not change the result.
        /// </summary>
        public bool IsAppConnected()
        {
            if (-1 != nClientID_J1587)
            {
                return true;
            }
            else if (-1 != nClientID_J1939_1)
            {
                return true;
            }
            else if (-1 != nClientID_J1939_2)
            {
                return true;
            }
            else if (-1 != nClientID_J1939_3)
            {
                return true;
            }
            else if (-1 != nClientID_UDS_1)
            {
                return true;
            }
            else if (-1 != nClientID_UDS_2)
            {
                return true;
            }
            else if (-1 != nClientID_UDS_3)
            {
                return true;
            }
            else if (-1 != nClientID_OBDII)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public string GetVehicleMiles()
        {
            // SPN 917 is divided by 1609.344, the number of metres in a mile, so 160934.4 gives
            // 100. The uint cast truncates, so 3000 gives 1. The fallback, PGN 65248 SPN 245, is
            // divided by 1.609344, so 160.9344 gives 100.
            if (true == cParams.TryGetEngineParameter(65217, 917, out ParametersClass.EngineParameter engineParameter))
            {
                return ((uint)(engineParameter.MetricValue / 1609.344)).ToString("F0");
            }
            else if (true == cParams.TryGetEngineParameter(65248, 245, out engineParameter))
            {
                return ((uint)(engineParameter.MetricValue / 1.609344)).ToString("F0");
            }
            else if (true == cParams.TryGetPidParameter(245, out ParametersClass.PidParameter pidParameter))
            {
                return ((uint)pidParameter.Value).ToString("F0");
            }
            else
            {
                return "";
            }
        }

        public string GetEngineHours()
        {
            // EnglishValue is truncated by the cast, so 1234.9 hours gives "1234". PID 247 is the
            // fallback, and "" is returned when neither is found.
            if (true == cParams.TryGetEngineParameter(65253, 247, out ParametersClass.EngineParameter engineParameter))
            {
                return ((uint)engineParameter.EnglishValue).ToString("F0");
            }
            else if (true == cParams.TryGetPidParameter(247, out ParametersClass.PidParameter pidParameter))
            {
                return ((uint)pidParameter.Value).ToString("F0");
            }
            else
            {
                return "";
            }
        }

        public IEnumerable<FenleBex.Core.Models.Component.J1939Component> GetAllJ1939Components()
        {
            // Only entries whose bInUse is true are mapped. The query is lazy, so it reflects
            // the list as it is when enumerated.
            return cComponent.J1939ComponentList.Where(component => component.bInUse == true).Select(FenleBex.Core.Repositories.Component.ComponentRepository.MapJ1939Component);
        }

        /// <summary>
        /// Like the J1939 list, only entries with bInUse true are mapped, and the lazy query
        /// reflects the list as it is when enumerated.
        /// </summary>
        public IEnumerable<FenleBex.Core.Models.Component.J1587Component> GetAllJ1587Components()
        {
            return cComponent.J1587ComponentList.Where(component => component.bInUse == true).Select(FenleBex.Core.Repositories.Component.ComponentRepository.MapJ1587Component);
        }
    }
}
