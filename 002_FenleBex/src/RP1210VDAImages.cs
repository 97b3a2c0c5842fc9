/*
 * Finds the picture file for an adapter from its vendor and device strings, trying a
 * vendor-and-device image, then a vendor-generic image, then the generic Adapter.png. Returning
 * false with an empty name means only that Adapter.png is missing.
 */
using System;
using System.IO;

public static class RP1210VDAImages
{
	public static String GetAdapterImagesDirectory()
    {
        return Utilities.GetModuleDirectory()+"\\Adapter Images\\";
    }

    public static Boolean VDAImageLookup(String szVendorString, String szDeviceString, out String szImageFileName)
    {
        szImageFileName = GetAdapterImagesDirectory()+"Adapter.png";
        if (!File.Exists(szImageFileName))
        {
            szImageFileName = "";
            return false;
        }

        String szVendor = szVendorString;
        // Only names longer than eight characters are cut and trimmed; "ABCDEFGHIJ" becomes
        // "ABCDEFGH", while shorter names keep any padding.
        if (szVendor.Length>8)
        {
            szVendor = szVendor.Substring(0, 8);
            szVendor = szVendor.Trim();
        }

        // Falls back to the generic image if the device string is shorter than 4 characters or
        // its first 4 are not an integer.
        int nDeviceID = 0;
        Boolean bHaveDeviceID = szDeviceString.Length>=4 && Int32.TryParse(szDeviceString.Substring(0, 4).Trim(), out nDeviceID);

        // Parsing drops leading zeros, so vendor "ABC" with device "0123" looks for ABC_123.png.
        szImageFileName = GetAdapterImagesDirectory()+"\\"+szVendor+"_"+nDeviceID.ToString()+".png";
        if (!bHaveDeviceID || !File.Exists(szImageFileName))
        {
            szImageFileName = GetAdapterImagesDirectory()+"\\"+szVendor+"-Generic.png";
            if (!File.Exists(szImageFileName))
            {
                szImageFileName = GetAdapterImagesDirectory()+"\\Adapter.png";
            }
        }

        return true;
    }
}
