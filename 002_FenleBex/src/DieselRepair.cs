/*
 * Checks a 17-character VIN and builds a query URL to an external web service for one of four
 * modules, then opens it with the Xamarin.Essentials launcher. The module picks the URL shape; for
 * truck fault codes, the bus type, source address or MID, and DTC choose between a code-specific
 * URL and a generic page. The method returns true only when the launcher reports the URL opened.
 * If the launch fails, it shows a dialog and logs an error.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Serilog;
using Xamarin.Essentials;

public static class DieselRepair
{
    /// <summary>
    /// Base of every URL this class builds; each module appends its query string to it.
    /// </summary>
    public static readonly string szURLString = "https://punchout.example";
    public static readonly string szAppID = "YOUR_PUNCHOUT_APP_ID";
    /// <summary>
    /// Checked with Contains after casting the ushort argument to byte, so a J1939 source address
    /// outside this list gets no code-specific URL.
    /// </summary>
    public static readonly List<byte> ucJ1939SRCAddressesList = new List<byte>() { 0, 1 }; // 00 - Engine #1 , 01 = Engine #2 - only engines currently supported.
    public static readonly List<byte> ucJ1587MIDAddressesList = new List<byte>() { 128 }; // 128 = Motor 1 ECM

    public enum ePunchOutType
    {
        eUnused,
        eTruckFaultCodes,
        eDieselDocs,
        eDieselWiring,
        eLaborTimeGuide
    }
    public enum ePunchOutDatabusDTCType  // setting this to enforce which type of databus DTC they are passing in so that ambigiuity on the SRC/MID order is avoided at call site.
    {
        eUnused,
        eJ1939,
        eJ1587,
        eOBDII
    }
    public enum eJ1587DTCType
    {
        eUnused,
        ePID,
        eSID
    }
    /// <summary>
    /// Returns false, without opening anything, on a VIN that fails any check, on an unrecognized
    /// module, or on a DTC with a bus type of eUnused. The return value is otherwise the launcher's
    /// result.
    /// </summary>
    public static async Task<bool> RallaTroPunchout(ePunchOutType eModule, ePunchOutDatabusDTCType eDatabusType, ushort usSRCMID, eJ1587DTCType eJ1587DTCType, string szVIN /* 17 digit VIN required for any module */, string szDTC, string szFMI, string szMake)
    {
        string szUrl = String.Empty;
        string szWarningMessage = String.Empty;

        // The null test must come before Length, which would throw on a null reference.
        if (szVIN == null)
            return false;

        if (szVIN.Length != 17)
            return false;

        // make sure VIN string only has letters and digits
        for (int i = 0; i < 17; i++)
        {
            // Only 17 characters are checked, which the length test above guarantees exist; for
            // example, a VIN containing '-' is rejected here before the check-digit test runs.
            if (!char.IsLetterOrDigit(szVIN[i]))
                return false;
        }

        // make sure VIN passes VIN checksum for validity
        if (!VINClass.CheckVINCheckDigit(szVIN))
            return false;

        // Each module chain below assigns szUrl or returns false, so szUrl is never empty when it
        // reaches the Uri constructor.
        if (eModule == ePunchOutType.eTruckFaultCodes)
        {
            // build the URL based upon DTC and bus type (J1939/J1587/OBD-II)
            string szDatabusType = "3";

            // With a null or empty DTC the switch is skipped and the generic fault-code page below
            // is used instead.
            if (!String.IsNullOrEmpty(szDTC))
            {
                switch (eDatabusType)
                {
                    case ePunchOutDatabusDTCType.eJ1939:
                        {
                            // Example: usSRCMID 1 is in the list, so the URL carries sa=1 plus the
                            // DTC and FMI; with usSRCMID 3, szUrl stays empty and falls back to
                            // the generic page.
                            if (ucJ1939SRCAddressesList.Contains((byte)usSRCMID))
                            {
                                szUrl = String.Format("{0}/?l=1&nitro=1&cmd=p&module={1}&databus=1&databustype={2}&s={3}&sa={4}&m={5}&dt={6}&fmi={7}",
                                        szURLString,
                                        szDatabusType,
                                        szAppID,
                                        szVIN,
                                        usSRCMID.ToString(),
                                        szMake,
                                        szDTC,
                                        szFMI);
                            }
                        } 
                        break;
                    case ePunchOutDatabusDTCType.eJ1587:
                        {
                            if (ucJ1587MIDAddressesList.Contains((byte)usSRCMID))
                            {
                                // Any value other than ePID, including eUnused, produces the sid=
                                // form.
                                if (eJ1587DTCType == eJ1587DTCType.ePID)
                                {
                                    szUrl = String.Format("{0}/?l=1&nitro=1&cmd=p&module={1}&databus=1&databustype={2}&s={3}&pid={4}&m={5}&d={6}&fmi={7}",
                                        szURLString,
                                        szDatabusType,
                                        szAppID,
                                        szVIN,
                                        usSRCMID.ToString(),
                                        szMake,
                                        szDTC,
                                        szFMI);
                                }
                                else
                                {
                                    szUrl = String.Format("{0}/?l=1&nitro=1&cmd=p&module={1}&databus=1&databustype={2}&s={3}&sid={4}&m={5}&d={6}&fmi={7}",
                                        szURLString,
                                        szDatabusType,
                                        szAppID,
                                        szVIN,
                                        usSRCMID.ToString(),
                                        szMake,
                                        szDTC,
                                        szFMI);
                                }
                            }
                        }
                        break;
                    // Unlike the other two buses, OBD-II does no address check, and its URL
                    // carries no FMI.
                    case ePunchOutDatabusDTCType.eOBDII:
                        {
                            szUrl = String.Format("{0}/?l=1&nitro=1&cmd=p&module={1}&databus=1&databustype={2}&s={3}&sid={4}&m={5}&d={6}",
                                            szURLString,
                                            szDatabusType,
                                            szAppID,
                                            szVIN,
                                            usSRCMID.ToString(),
                                            szMake,
                                            szDTC);
                        }

                        break;
                    // This case is reached only with a non-empty DTC; eUnused here fails the call
                    // instead of falling back to the generic page.
                    default:
                        return false;

                }
            }

            // if there is a specific URL based upon DTC and Bus Type then try to access it, otherwise, punchout to default page
            if (String.IsNullOrEmpty(szUrl))
                szUrl = String.Format("{0}/?l=1&nitro=1&cmd=p&module={1}&databustype={2}&s={3}", szURLString, szDatabusType, szAppID, szVIN);
        }
        else
            if (eModule == ePunchOutType.eDieselDocs)
        {
            // The Docs and Wiring branches differ only in this code value.
            string szDatabusType = "4";

            szUrl = String.Format("{0}/?l=1&nitro=1&cmd=p&module={1}&databus=1&databustype={2}&s={3}", szURLString, szDatabusType, szAppID, szVIN);
        }
        else
            if (eModule == ePunchOutType.eDieselWiring)
        {
            string szDatabusType = "5";

            szUrl = String.Format("{0}/?l=1&nitro=1&cmd=p&module={1}&databus=1&databustype={2}&s={3}", szURLString, szDatabusType, szAppID, szVIN);
        }
        else
            if (eModule == ePunchOutType.eLaborTimeGuide)
        {
            string szDatabusType = "9";

            // This format has no {1} placeholder, so szDatabusType is passed but does not appear
            // in the URL.
            szUrl = String.Format("{0}/?login&cloud/store-link&nitro=1&app={2}&s={3}", szURLString, szDatabusType, szAppID, szVIN);
        }
        else
        {
            // eUnused, or any value outside the enum, ends here.
            return false;
        }



        // TryOpenAsync returns false when no handler accepts the URI. The alert is awaited before
        // logging, so the error is written only after the dialog is dismissed.
        if (!await Launcher.TryOpenAsync(new Uri(szUrl)).ConfigureAwait(false))
        {
            await UserDialogs.Instance.AlertAsync(szWarningMessage + szUrl).ConfigureAwait(false);
            Log.Logger.Error(String.Format("Cannot launch rallatro url: {0}", szUrl));
            return false;
        }

        // Success means only that the launcher accepted the URL, not that the remote page loaded.
        return true;
    }

}
