using FenleBex.Core.Models.Component;
using FenleBex.Core.Repositories.Component;
using FenleBex.Core.Brideren.ComponentsNameSpace;
using FenleBex.Core.Brideren.RP1210_OBDII_ECMsSupportedPIDsNameSpace;
using FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace;
using FenleBex.Core.Brideren.UDSNameSpace;
using System.Collections.Generic;
using System.Linq;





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
            eNormal = 0,
            ePreScan = 1,
            ePostScan = 2
        }

        //Indicates status of pre or post scan
        public enum ePrePostStatus
        {
            eUnused = 0,
            eReady = 1,
            eSent = 2,
            eErrorSending = 3
        }



        public static string szCompanyName;
        public static string szProgramName;
        public static string szCopyrightShort;
        public static string szCopyrightLong;
        public static string szRegKey;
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
        public static int tMSToChangeAds;
        public UDSClass cUDSClass;
        public RP1210_OBDII_ECMsSupportedPIDs cSuppPIDs;
        public RP1210_OBDII_Mode9 cMode9;

        public static string szOBDIIDoubleNumberFormat;

        static GlobalsClass()
        {
            szCompanyName = ""; //Name of the development company
            szProgramName = ""; //Name of the program
            szCopyrightShort = ""; //Short version of copyright statement
            szCopyrightLong = ""; //Long version of copyright statement
            szRegKey = ""; //Registry key name
            // Version parts are single characters, so each part is limited to one digit.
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
            // Milliseconds between ad changes; 20000 ms is 20 seconds.
            tMSToChangeAds = 20000; //Ads change every 20 seconds

            // Six optional decimals with a two-digit signed exponent, so 12345.6789 prints as
            // 1.234568E+04.
            szOBDIIDoubleNumberFormat = "0.######E+00";

        }

        public IEnumerable<OBDIIComponent> GetAllOBDIIComponents()
        {

            List<OBDIIComponent> result = new List<OBDIIComponent>();
            // Builds one component per active ECM; row p of the Mode 9 matrix is taken to belong
            // to the same ECM as index p here, so both tables must be filled in the same ECM
            // order.
            for (int p = 0; p < cSuppPIDs.ucNumActiveECMs; p++)
            {
                // The source address comes from column 10, the same column as the name, so address
                // and name always describe the same row entry.
                uint ulSA = cMode9.Mode9ParameterMatrix[p, 10].ulECM;
                string szName = cMode9.Mode9ParameterMatrix[p, 10].szSubINFOTYPEValue[0];
                // Only the first sub-value of each parameter is read; the matrix must hold at
                // least one entry there or indexing throws.
                string szVIN = cMode9.Mode9ParameterMatrix[p, 2].szSubINFOTYPEValue[0];
                string szSerialNumber = cMode9.Mode9ParameterMatrix[p, 11].szSubINFOTYPEValue[0];


                // SRC keeps only the low byte of ulSA; a source address above 255 would be
                // truncated, for example 0x118 becomes 0x18.
                OBDIIComponent component = new OBDIIComponent
                {
                    SRC = (byte)ulSA,
                    SRCName = szName,
                    VIN = szVIN,
                    SerialNumber = szSerialNumber
                };
                result.Add(component);
            }

            return result;
        }

        public IEnumerable<UDSComponent> GetAllUDSComponents()
        {
                // The query is deferred, so mapping runs each time the result is enumerated and
                // sees the list as it is then.
                return cUDSClass.UDSComponentList.Select(c => ComponentRepository.MapUdsComponent(c));
            
        }
    }
}
