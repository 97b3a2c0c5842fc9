using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Xamarin.Essentials;

public static class Utilities
{
    /// <summary>
    /// Settings are stored through Xamarin.Essentials Preferences under the container
    /// szRegistryKey. The default is written only when the stored value has the wrong type.
    /// </summary>
    public static uint ReadOrInitializeDWordRegistryEntry(string szRegistryKey, string szValueName, uint ulDefaultValue)
    {
        try
        {
            // This reads with an int default, so a value that was saved as a long, which is how
            // the catch block saves it, throws InvalidCastException on the next read and the
            // default is written again.
            var ulVal = Preferences.Get(szValueName, 0, szRegistryKey);

            // A negative stored int turns into a large uint here; -1 becomes 0xFFFFFFFF.
            return (uint)ulVal;
        }
        catch (InvalidCastException)
        {
            Preferences.Set(szValueName, (long)ulDefaultValue, szRegistryKey);
        }

        return ulDefaultValue;
    }

    /// <summary>
    /// An empty stored string is treated the same as a missing one, so an empty value can never be
    /// kept; it is replaced with the default and saved.
    /// </summary>
    public static string ReadOrInitializeStringRegistryEntry(string szRegistryKey, string szValueName, string szDefaultValue)
    {
        try
        {
            var szVal = Xamarin.Essentials.Preferences.Get(szValueName, "", szRegistryKey);

            if (szVal == null || szVal.Length == 0)
            {
                Xamarin.Essentials.Preferences.Set(szValueName, szDefaultValue, szRegistryKey);
                return szDefaultValue;
            }

            return szVal;
        }
        catch (InvalidCastException)
        {
            Xamarin.Essentials.Preferences.Set(szValueName, szDefaultValue, szRegistryKey);
        }

        return szDefaultValue;
    }

    /// <summary>
    /// Bit numbers start at 1: uiBit 1 sets bit 0 and uiBit 0 leaves the value unchanged. The shift
    /// count is taken mod 32, so uiBit 33 sets bit 0 again.
    /// </summary>
    public static uint SetBitUL_OB(uint ulValue, uint uiBit)
    {
        if (uiBit == 0)
        {
            return ulValue;
        }

        uiBit--;

        ulValue |= ((uint)1 << ((int)uiBit));

        return ulValue;
    }

    /// <summary>
    /// Only printable ASCII from 0x20 to 0x7E comes through; any other byte is replaced by
    /// cDefault.
    /// </summary>
    public static Char PrintableChar(byte ucData, Char cDefault = ' ')
    {
        if (ucData < 0x20 || ucData > 0x7E)
        {
            return cDefault;
        }
        return Convert.ToChar(ucData);
    }

    public static byte UnPackOneByteIntegerLSB(byte[] ucArray, int iIndex)
    {
        var bDump = false;
        return UnPackOneByteIntegerLSB(ucArray, iIndex, out bDump);
    }

    /// <summary>
    /// bFFFlag is set when the byte is 0xFF or the index is past the end, so callers cannot tell a
    /// stored 0xFF from missing data. A negative index is not checked and throws.
    /// </summary>
    public static byte UnPackOneByteIntegerLSB(byte[] ucArray, int iIndex, out bool bFFFlag)
    {
        bFFFlag = false;

        // should be safe too out of the bounds of an array.
        // for simplicity of the firmware code this is for LSB format.
        if (iIndex >= ucArray.Length)
        {
            bFFFlag = true;
            return 0xFF;
        }

        byte ucTemp = ucArray[iIndex];

        if (ucTemp == 0xFF)
        {
            bFFFlag = true;
            return ucTemp;
        }

        bFFFlag = false;
        return ucTemp;
    }

    public static ushort UnPackTwoByteIntegerLSB(byte[] ucArray, int iIndex)
    {
        var bDump = false;
        return UnPackTwoByteIntegerLSB(ucArray, iIndex, out bDump);
    }

    /// <summary>
    /// Little endian, low byte first: { 0x34, 0x12 } reads as 0x1234. All ones (0xFFFF) raises
    /// bFFFlag, and so does running past the end of the array.
    /// </summary>
    public static ushort UnPackTwoByteIntegerLSB(byte[] ucArray, int iIndex, out bool bFFFlag)
    {
        ushort usTemp = 0;


        // should be safe too out of the bounds of an array.
        // for simplicity of the firmware code this is for LSB format.
        if (1 + iIndex >= ucArray.Length)
        {
            bFFFlag = true;
            return 0xFFFF;
        }

        try
        {

            usTemp = (ushort)((ucArray[1 + iIndex] << 8) | ucArray[iIndex]);
        }
        catch (Exception)
        {
            bFFFlag = false;
            return 0xFFFF;
        }


        if (usTemp == 0xFFFF)
        {
            bFFFlag = true;
        }
        else
        {
            bFFFlag = false;
        }

        return usTemp;
    }

    public static uint UnPackThreeByteIntegerLSB(byte[] ucArray, int iIndex)
    {
        var bDump = false;
        return UnPackThreeByteIntegerLSB(ucArray, iIndex, out bDump);
    }

    /// <summary>
    /// Little endian over three bytes: { 0x56, 0x34, 0x12 } reads as 0x123456. 0xFFFFFF raises
    /// bFFFlag.
    /// </summary>
    public static uint UnPackThreeByteIntegerLSB(byte[] ucArray, int iIndex, out bool bFFFlag)
    {
        uint ulTemp = 0;

        // should be safe too out of the bounds of an array.
        // for simplicity of the firmware code this is for LSB format.
        if (2 + iIndex >= ucArray.Length)
        {
            bFFFlag = true;
            return 0xFFFFFF;
        }

        try
        {
            ulTemp = (((uint)ucArray[2 + iIndex]) << 16) | (((uint)ucArray[1 + iIndex]) << 8) | ucArray[iIndex];
        }
        catch (Exception)
        {
            bFFFlag = false;
            return 0xFFFFFF;
        }

        if (ulTemp == 0xFFFFFF)
        {
            bFFFlag = true;
        }
        else
        {
            bFFFlag = false;
        }

        return ulTemp;
    }
    public static uint UnPackFourByteIntegerLSB(byte[] ucArray, int iIndex)
    {
        var bDump = false;
        return UnPackFourByteIntegerLSB(ucArray, iIndex, out bDump);
    }

    /// <summary>
    /// Here there is no length check first; an out-of-range index is caught by the exception
    /// handler, which returns 0xFFFFFFFF with the flag set.
    /// </summary>
    public static uint UnPackFourByteIntegerLSB(byte[] ucArray, int iIndex, out bool bFFFlag)
    {
        uint ulTemp = 0;

        // should be safe too out of the bounds of an array.
        // for simplicity of the firmware code this is for LSB format.

        try
        {
            ulTemp = (((uint)ucArray[3 + iIndex]) << 24) | (((uint)ucArray[2 + iIndex]) << 16) | (((uint)ucArray[1 + iIndex]) << 8) | ucArray[iIndex];
        }
        catch (Exception)
        {
            bFFFlag = true;
            return 0xFFFFFFFF;
        }

        if (ulTemp == 0xFFFFFFFF)
        {
            bFFFlag = true;
        }
        else
        {
            bFFFlag = false;
        }

        return ulTemp;
    }


    // MSB stuff
    public static byte UnPackOneByteIntegerMSB(byte[] ucArray, int iIndex)
    {
        var bDump = false;
        return UnPackOneByteIntegerMSB(ucArray, iIndex, out bDump);
    }

    public static byte UnPackOneByteIntegerMSB(byte[] ucArray, int iIndex, out bool bFFFlag)
    {
        bFFFlag = false;

        // should be safe too out of the bounds of an array.
        // for simplicity of the firmware code this is for MSB format.
        if (iIndex >= ucArray.Length)
        {
            bFFFlag = true;
            return 0xFF;
        }

        byte ucTemp = ucArray[iIndex];

        if (ucTemp == 0xFF)
        {
            bFFFlag = true;
            return ucTemp;
        }

        bFFFlag = false;
        return ucTemp;
    }

    public static ushort UnPackTwoByteIntegerMSB(byte[] ucArray, int iIndex)
    {
        var bDump = false;
        return UnPackTwoByteIntegerMSB(ucArray, iIndex, out bDump);
    }

    /// <summary>
    /// Big endian, high byte first: { 0x12, 0x34 } reads as 0x1234. All ones raises bFFFlag, as
    /// does running past the end.
    /// </summary>
    public static ushort UnPackTwoByteIntegerMSB(byte[] ucArray, int iIndex, out bool bFFFlag)
    {
        ushort usTemp = 0;


        // should be safe too out of the bounds of an array.
        // for simplicity of the firmware code this is for MSB format.
        if (1 + iIndex >= ucArray.Length)
        {
            bFFFlag = true;
            return 0xFFFF;
        }

        try
        {
            usTemp = (ushort)((ucArray[iIndex] << 8) | ucArray[1 + iIndex]);
        }
        catch (Exception)
        {
            bFFFlag = false;
            return 0xFFFF;
        }


        if (usTemp == 0xFFFF)
        {
            bFFFlag = true;
        }
        else
        {
            bFFFlag = false;
        }

        return usTemp;
    }


    public static uint UnPackThreeByteIntegerMSB(byte[] ucArray, int iIndex)
    {
        var bDump = false;
        return UnPackThreeByteIntegerMSB(ucArray, iIndex, out bDump);
    }

    /// <summary>
    /// Big endian over three bytes: { 0x12, 0x34, 0x56 } reads as 0x123456.
    /// </summary>
    public static uint UnPackThreeByteIntegerMSB(byte[] ucArray, int iIndex, out bool bFFFlag)
    {
        uint ulTemp = 0;


        // should be safe too out of the bounds of an array.
        // for simplicity of the firmware code this is for MSB format.
        if (2 + iIndex >= ucArray.Length)
        {
            bFFFlag = true;
            return 0xFFFFFF;
        }

        try
        {
            ulTemp = (((uint)ucArray[iIndex]) << 16) | (((uint)ucArray[1 + iIndex]) << 8) | ucArray[2 + iIndex];
        }
        catch (Exception)
        {
            bFFFlag = false;
            return 0xFFFFFF;
        }

        if (ulTemp == 0xFFFFFF)
        {
            bFFFlag = true;
        }
        else
        {
            bFFFlag = false;
        }

        return ulTemp;
    }


    public static uint UnPackFourByteIntegerMSB(byte[] ucArray, int iIndex)
    {
        var bDump = false;
        return UnPackFourByteIntegerMSB(ucArray, iIndex, out bDump);
    }

    /// <summary>
    /// Big endian over four bytes. The length check up front keeps all four indexes in range for
    /// any index that is not negative.
    /// </summary>
    public static uint UnPackFourByteIntegerMSB(byte[] ucArray, int iIndex, out bool bFFFlag)
    {
        uint ulTemp = 0;


        // should be safe too out of the bounds of an array.
        // for simplicity of the firmware code this is for MSB format.
        if (3 + iIndex >= ucArray.Length)
        {
            bFFFlag = true;
            return 0xFFFFFFFF;
        }

        try
        {
            ulTemp = (((uint)ucArray[iIndex]) << 24) | (((uint)ucArray[1 + iIndex]) << 16) | (((uint)ucArray[2 + iIndex]) << 8) | ucArray[3 + iIndex];
        }
        catch (Exception)
        {
            bFFFlag = false;
            return 0xFFFFFFFF;
        }

        if (ulTemp == 0xFFFFFFFF)
        {
            bFFFlag = true;
        }
        else
        {
            bFFFlag = false;
        }

        return ulTemp;
    }


    /// <summary>
    /// The caller must leave room in ucMsg; an index too close to the end throws instead of
    /// returning false. Every Create method returns true.
    /// </summary>
    public static bool CreateTwoByteIntegerLSB(UInt16 usVal, ref byte[] ucMsg, int iIndex)
    {
        ucMsg[iIndex] = Byte0OfUL(usVal);
        ucMsg[iIndex + 1] = Byte1OfUL(usVal);

        return true;
    }

    public static bool CreateTwoByteIntegerMSB(UInt16 usVal, ref byte[] ucMsg, int iIndex)
    {
        ucMsg[iIndex] = Byte1OfUL(usVal);
        ucMsg[iIndex + 1] = Byte0OfUL(usVal);

        return true;
    }

    public static bool CreateThreeByteIntegerLSB(UInt32 ulVal, ref byte[] ucMsg, int iIndex)
    {
        ucMsg[iIndex] = Byte0OfUL(ulVal);
        ucMsg[iIndex + 1] = Byte1OfUL(ulVal);
        ucMsg[iIndex + 2] = Byte2OfUL(ulVal);

        return true;
    }

    public static bool CreateThreeByteIntegerMSB(UInt32 ulVal, ref byte[] ucMsg, int iIndex)
    {
        ucMsg[iIndex] = Byte2OfUL(ulVal);
        ucMsg[iIndex + 1] = Byte1OfUL(ulVal);
        ucMsg[iIndex + 2] = Byte0OfUL(ulVal);

        return true;
    }

    public static bool CreateFourByteIntegerLSB(UInt32 ulVal, ref byte[] ucMsg, int iIndex)
    {
        ucMsg[iIndex] = Byte0OfUL(ulVal);
        ucMsg[iIndex + 1] = Byte1OfUL(ulVal);
        ucMsg[iIndex + 2] = Byte2OfUL(ulVal);
        ucMsg[iIndex + 3] = Byte3OfUL(ulVal);

        return true;
    }

    public static bool CreateFourByteIntegerMSB(UInt32 ulVal, ref byte[] szBuffer, int iIndex)
    {
        szBuffer[iIndex] = Byte3OfUL(ulVal);
        szBuffer[iIndex + 1] = Byte2OfUL(ulVal);
        szBuffer[iIndex + 2] = Byte1OfUL(ulVal);
        szBuffer[iIndex + 3] = Byte0OfUL(ulVal);

        return true;
    }


    public static sbyte DecodeTwosComplementOneByte(byte[] ucArray, int iIndex)
    {
        return Utilities.DecodeTwosComplementOneByte(ucArray[iIndex]);
    }

    /// <summary>
    /// Reads the byte as signed: 0xFF gives -1 and 0x80 gives -128.
    /// </summary>
    public static sbyte DecodeTwosComplementOneByte(byte uUnsignedNumber)
    {
        byte uNumber;

        // If the signed bit is set, we need to take care of the "Two's Complement" work.
        if ((uUnsignedNumber & (byte)0x80) == (byte)0x80)
        {
            // first time through, do the one and two complements.

            uUnsignedNumber = (byte)(~uUnsignedNumber);
            uUnsignedNumber += 1;

            uNumber = (byte)(uUnsignedNumber * (-1));

            return (sbyte)uNumber;
        }

        uNumber = uUnsignedNumber;
        return (sbyte)uNumber;
    }


    /// <summary>
    /// Reads the 16 bits as signed: 0xFFFE gives -2.
    /// </summary>
    public static short DecodeTwosComplementTwoBytes(UInt16 uUnsignedNumber)
    {
        UInt16 uNumber;

        // If the signed bit is set, we need to take care of the "Two's Complement" work.
        if ((uUnsignedNumber & 0x8000) == 0x8000)
        {
            // first time through, do the one and two complements.

            uUnsignedNumber = (UInt16)(~uUnsignedNumber);
            uUnsignedNumber += 1;

            uNumber = (UInt16)(uUnsignedNumber * (-1));

            return (short)uNumber;
        }

        uNumber = uUnsignedNumber;
        return (short)uNumber;
    }


    /// <summary>
    /// Bit 23 is the sign. The mask keeps the complement to 24 bits, so the magnitude comes out
    /// right. Example: 0xFFFFFF gives -1 and 0x800000 gives -8388608.
    /// </summary>
    public static int DecodeTwosComplementThreeBytes(UInt32 uUnsignedNumber)
    {
        uint uNumber;

        // If the signed bit is set, we need to take care of the "Two's Complement" work.
        if ((uUnsignedNumber & 0x00800000) == 0x00800000)
        {
            // first time through, do the one and two complements.

            uUnsignedNumber = (~uUnsignedNumber) & 0x00FFFFFF;
            uUnsignedNumber += 1;

            uNumber = (UInt32)(uUnsignedNumber * (-1));

            return (int)uNumber;
        }

        uNumber = uUnsignedNumber;
        return (int)uNumber;
    }

    /// <summary>
    /// Reads the 32 bits as signed: 0xFFFFFFFF gives -1.
    /// </summary>
    public static int DecodeTwosComplementFourBytes(UInt32 uUnsignedNumber)
    {
        uint uNumber;


        // If the signed bit is set, we need to take care of the "Two's Complement" work.
        if ((uUnsignedNumber & 0x80000000) == 0x80000000)
        {
            // first time through, do the one and two complements.

            uUnsignedNumber = (~uUnsignedNumber);
            uUnsignedNumber += 1;

            uNumber = (UInt32)(uUnsignedNumber * (-1));

            return (int)uNumber;
        }

        uNumber = uUnsignedNumber;
        return (int)uNumber;
    }


    /// <summary>
    /// Returns the bit pattern of a signed value: -1 becomes 0xFF and -2 becomes 0xFE.
    /// </summary>
    public static byte CreateOneByteTwosComplement(sbyte sNum)
    {
        byte uUnsigned;

        if (sNum < 0)
        {
            sNum *= -1;
            uUnsigned = (byte)((byte)(~sNum) + 1);
            return (uUnsigned);
        }

        uUnsigned = (byte)sNum;
        return (uUnsigned);
    }

    public static UInt16 CreateTwoByteTwosComplement(Int16 sNum)
    {
        UInt16 uUnsigned;

        if (sNum < 0)
        {
            sNum *= -1;
            uUnsigned = (UInt16)((UInt16)(~sNum) + 1);
            return (uUnsigned);
        }

        uUnsigned = (UInt16)sNum;
        return (uUnsigned);
    }

    public static UInt32 CreateFourByteTwosComplement(Int32 sNum)
    {
        UInt32 uUnsigned;

        if (sNum < 0)
        {
            sNum *= -1;
            uUnsigned = (UInt32)((UInt32)(~sNum) + 1);
            return (uUnsigned);
        }

        uUnsigned = (UInt32)sNum;
        return (uUnsigned);

    }

    /// <summary>
    /// Takes an optional "0x" or "$" prefix, letters in either case and up to 8 digits. With more
    /// than 8 digits the multiplier table index goes out of range and throws. An empty or all-space
    /// string also throws, when it reaches szHexStr[0].
    /// </summary>
    public static bool HexToUnsignedLong(string szHexStr, out UInt32 ulRetVal)
    {
        int iLen = 0;
        UInt32 ucTempMulVal = 0;
        int iPower = 0;
        string szHexStrSmall = "";
        ulRetVal = 0;

        szHexStr = szHexStr.Trim();
        szHexStr = szHexStr.ToUpper();
        if (szHexStr.Length > 1 && szHexStr[0] == '0' && szHexStr[1] == 'X')
        {
            szHexStrSmall = szHexStr.Substring(2, szHexStr.Length-2);
        }
        else if (szHexStr[0] == '$')
        {
            szHexStrSmall = szHexStr.Substring(1, szHexStr.Length-1);
        }
        else
        {
            szHexStrSmall = szHexStr;
        }

        uint[] ulHexMultipliers = new uint[8]
            {
                0x1,
                0x10,
                0x100,
                0x1000,
                0x10000,
                0x100000,
                0x1000000,
                0x10000000
            };

        for (iLen = szHexStrSmall.Length - 1; iLen >= 0; iLen--)
        {
            if (szHexStrSmall[iLen] == 'A')
            {
                ucTempMulVal = (UInt32)10;
            }
            else if (szHexStrSmall[iLen] == 'B')
            {
                ucTempMulVal = (UInt32)11;
            }
            else if (szHexStrSmall[iLen] == 'C')
            {
                ucTempMulVal = (UInt32)12;
            }
            else if (szHexStrSmall[iLen] == 'D')
            {
                ucTempMulVal = (UInt32)13;
            }
            else if (szHexStrSmall[iLen] == 'E')
            {
                ucTempMulVal = (UInt32)14;
            }
            else if (szHexStrSmall[iLen] == 'F')
            {
                ucTempMulVal = (UInt32)15;
            }
            else if ((szHexStrSmall[iLen] >= '0') && (szHexStrSmall[iLen] <= '9'))
            {
                ucTempMulVal = (UInt32)(szHexStrSmall[iLen] - '0');
            }
            else
            {
                ulRetVal = 0;
                return false;
            }


            ulRetVal += (ucTempMulVal * ulHexMultipliers[iPower]);

            iPower++;
        }

        return true;

    }

    /// <summary>
    /// Keeps only the low byte of the parsed value; "0x1FF" yields 0xFF and still returns true.
    /// </summary>
    public static bool HexOrDecimalStringToUC(string szHex, ref byte ucNumber)
    {
        uint tempUL = 0;

        if (!HexOrDecimalStringToUL(szHex, ref tempUL))
        {
            return false;
        }

        ucNumber = (byte)(tempUL & 0xFF);
        return true;
    }


    public static bool HexOrDecimalStringToUS(string szHex, ref UInt16 usNumber)
    {
        uint tempUL = 0;

        if (!HexOrDecimalStringToUL(szHex, ref tempUL))
        {
            return false;
        }

        usNumber = (UInt16)(tempUL & 0xFFFF);
        return true;
    }


    /// <summary>
    /// A "0x", "0X" or "$" prefix means hex; anything else is read as decimal. Dots are removed
    /// first, so "1.000" parses as 1000. Empty, malformed or out-of-range input returns false with
    /// the result set to 0.
    /// </summary>
    public static bool HexOrDecimalStringToUL(string szHex, ref UInt32 ulHex)
    {
        bool HexFormat = false;
        ulHex = 0;

        szHex = szHex.Trim();

        szHex = szHex.Replace(".", string.Empty);

        // ENSURE STRING IS A VALID HEX VALUE
        if (szHex.Length == 0)
        {
            return false;
        }

        // I KNOW THIS IS UGLY, PLEASE DONT KILL ME
        // Check to see if hex string is in proper format (0xFF, 0X, 0000FFFA, etc)

        if (String.Compare(szHex, 0, "0x", 0, 2) == 0)
        {   // GET RID OF THE FIRST 
            szHex = szHex.Substring(2);
            HexFormat = true;
        }
        if (String.Compare(szHex, 0, "0X", 0, 2) == 0)
        {
            szHex = szHex.Substring(2);
            HexFormat = true;
        }
        if (String.Compare(szHex, 0, "$", 0, 1) == 0)
        {
            szHex = szHex.Substring(1);
            HexFormat = true;
        }

        // In hex, more than 8 digits cannot fit 32 bits, so the length is checked before parsing;
        // decimal overflow is caught as OverflowException.
        if ((HexFormat == true) && (szHex.Length > 8))
        {	// UInt32 only has 8 hex digits!
            return false;
        }

        // try catch block
        try
        {
            if (HexFormat == true)
            {   // parse string with base 16
                ulHex = UInt32.Parse(szHex, System.Globalization.NumberStyles.HexNumber);
            }
            else
            {   // parse string with base 10
                // NumberStyles.Number allows thousands separators and signs for the current
                // culture, so "1,000" parses as 1000.
                ulHex = UInt32.Parse(szHex, System.Globalization.NumberStyles.Number);
            }
        }
        catch (ArgumentException e)
        {
            string szE = e.Message;
            ulHex = 0;
            return false;
        }
        catch (FormatException e)
        {
            string szE = e.Message;
            ulHex = 0;
            return false;
        }
        catch (OverflowException e)
        {
            string szE = e.Message;
            ulHex = 0;
            return false;
        }

        return true;
    }


    /// <summary>
    /// Every input is read as hex, with or without a prefix; "10" gives 16.
    /// </summary>
    public static bool HexStringToUL(string szHex, ref UInt32 ulHex)
    {
        ulHex = 0;

        szHex = szHex.Trim();

        szHex = szHex.Replace(".", string.Empty);

        // ENSURE STRING IS A VALID HEX VALUE
        if (szHex.Length == 0)
        {
            return false;
        }

        // I KNOW THIS IS UGLY, PLEASE DONT KILL ME
        // Get rid of all known hex ID values

        if (String.Compare(szHex, 0, "0x", 0, 2) == 0)
        {
            szHex = szHex.Substring(2);
        }
        if (String.Compare(szHex, 0, "0X", 0, 2) == 0)
        {
            szHex = szHex.Substring(2);
        }
        if (String.Compare(szHex, 0, "$", 0, 1) == 0)
        {
            szHex = szHex.Substring(1);
        }

        if (szHex.Length > 8)
        {	// UInt32 only has 8 hex digits!
            return false;
        }

        // try catch block
        try
        {   // parse string with base 16
            ulHex = UInt32.Parse(szHex, System.Globalization.NumberStyles.HexNumber);
        }
        catch (ArgumentException e)
        {
            string szE = e.Message;
            ulHex = 0;
            return false;
        }
        catch (FormatException e)
        {
            string szE = e.Message;
            ulHex = 0;
            return false;
        }
        catch (OverflowException e)
        {
            string szE = e.Message;
            ulHex = 0;
            return false;
        }

        return true;
    }

    public static bool HexStringToUS(string szHex, ref UInt16 usHex)
    {
        usHex = 0;

        szHex = szHex.Trim();

        szHex = szHex.Replace(".", string.Empty);

        // ENSURE STRING IS A VALID HEX VALUE
        if (szHex.Length == 0)
        {
            return false;
        }

        // I KNOW THIS IS UGLY, PLEASE DONT KILL ME

        if (String.Compare(szHex, 0, "0x", 0, 2) == 0)
        {
            szHex = szHex.Substring(2);
        }
        if (String.Compare(szHex, 0, "0X", 0, 2) == 0)
        {
            szHex = szHex.Substring(2);
        }
        if (String.Compare(szHex, 0, "$", 0, 1) == 0)
        {
            szHex = szHex.Substring(1);
        }

        if (szHex.Length > 4)
        {	// UInt16 only has 4 hex digits!
            return false;
        }

        // try catch block
        try
        {   // parse string with base 16
            usHex = UInt16.Parse(szHex, System.Globalization.NumberStyles.HexNumber);
        }
        catch (ArgumentException e)
        {
            string szE = e.Message;
            usHex = 0;
            return false;
        }
        catch (FormatException e)
        {
            string szE = e.Message;
            usHex = 0;
            return false;
        }
        catch (OverflowException e)
        {
            string szE = e.Message;
            usHex = 0;
            return false;
        }

        return true;
    }

    public static bool HexStringToUC(string szHex, ref byte ucHex)
    {
        ucHex = 0;

        szHex = szHex.Trim();

        szHex = szHex.Replace(".", string.Empty);

        // ENSURE STRING IS A VALID HEX VALUE
        if (szHex.Length == 0)
        {
            return false;
        }

        // I KNOW THIS IS UGLY, PLEASE DONT KILL ME

        if (String.Compare(szHex, 0, "0x", 0, 2) == 0)
        {
            szHex = szHex.Substring(2);
        }
        if (String.Compare(szHex, 0, "0X", 0, 2) == 0)
        {
            szHex = szHex.Substring(2);
        }
        if (String.Compare(szHex, 0, "$", 0, 1) == 0)
        {
            szHex = szHex.Substring(1);
        }

        if (szHex.Length > 2)
        {	// a byte only has 2 hex digits!
            return false;
        }

        // try catch block
        try
        {   // parse string with base 16
            ucHex = byte.Parse(szHex, System.Globalization.NumberStyles.HexNumber);
        }
        catch (ArgumentException e)
        {
            string szE = e.Message;
            ucHex = 0;
            return false;
        }
        catch (FormatException e)
        {
            string szE = e.Message;
            ucHex = 0;
            return false;
        }
        catch (OverflowException e)
        {
            string szE = e.Message;
            ucHex = 0;
            return false;
        }

        return true;
    }

    public static string GetUsersHomeDirectory()
    {
        // this call take away the problem of differing windows home dir's
        return System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
    }

    public static string GetModuleDirectory()
    {
        var szDirPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);

        return (szDirPath);
    }


    /// <summary>
    /// Only the exact names "Cl1" through "Cl8" match, case included; anything else gives an empty
    /// string.
    /// </summary>
    public static string LookupGVWRating(string szClass)
    {

        if (szClass == "Cl1")
        {   // column 1, don't care about the rest
            return "10,000";
        }
        else if (szClass == "Cl2")
        {
            return "19,500";
        }
        else if (szClass == "Cl3")
        {
            return "26,000";
        }
        else if (szClass == "Cl4")
        {
            return "33,000";
        }
        else if (szClass == "Cl5")
        {
            return "45,000";
        }
        else if (szClass == "Cl6")
        {
            return "60,000";
        }
        else if (szClass == "Cl7")
        {
            return "80,000";
        }
        else if (szClass == "Cl8")
        {
            return "99,999";
        }
        else
        {
            return "";
        }
    }



    /// <summary>
    /// Writes one line per class from the same table as LookupGVWRating, with a " \r\n" after each
    /// line.
    /// </summary>
    public static void GVWRatingTable(out string szOut)
    {

        szOut = "";
        szOut = szOut + "Class ID | GVWR (lbs)";
        szOut = szOut + " \r\n";
        szOut = szOut + "Cl1 10,000";
        szOut = szOut + " \r\n";
        szOut = szOut + "Cl2 19,500";
        szOut = szOut + " \r\n";
        szOut = szOut + "Cl3 26,000";
        szOut = szOut + " \r\n";
        szOut = szOut + "Cl4 33,000";
        szOut = szOut + " \r\n";
        szOut = szOut + "Cl5 45,000";
        szOut = szOut + " \r\n";
        szOut = szOut + "Cl6 60,000";
        szOut = szOut + " \r\n";
        szOut = szOut + "Cl7 80,000";
        szOut = szOut + " \r\n";
        szOut = szOut + "Cl8 99,999";
        szOut = szOut + " \r\n";
    }


    public static byte Byte0OfUL(uint x)
    {
        return ((byte)((x) & 0xff));
    }

    public static byte Byte1OfUL(uint x)
    {
        return ((byte)(((x) & 0xff00) >> 8));
    }

    public static byte Byte2OfUL(uint x)
    {
        return ((byte)(((x) & 0xff0000) >> 16));
    }

    public static byte Byte3OfUL(uint x)
    {
        return ((byte)(((x) & 0xff000000) >> 24));
    }

    public static byte BYTE_0_OF_UL(uint x)
    {
        return ((byte)((x) & 0xff));
    }

    public static byte BYTE_1_OF_UL(uint x)
    {
        return ((byte)(((x) & 0xff00) >> 8));
    }

    public static byte BYTE_2_OF_UL(uint x)
    {
        return ((byte)(((x) & 0xff0000) >> 16));
    }

    public static byte BYTE_3_OF_UL(uint x)
    {
        return ((byte)(((x) & 0xff000000) >> 24));
    }

    public static byte LoNibbleOfU8(byte x)
    {
        return ((byte)((x) & 0xF));
    }

    public static byte HiNibbleOfU8(byte x)
    {
        return ((byte)(((x) & 0xF0) >> 4));
    }

    public static byte LoByteOfU16(UInt16 x)
    {
        return ((byte)((x) & 0xff));
    }

    public static byte HiByteOfU16(UInt16 x)
    {
        return ((byte)(((x) & 0xff00) >> 8));
    }

    public static UInt16 LoWordOfUL(uint x)
    {
        return ((ushort)((x) & 0xFFFF));
    }

    public static UInt16 HiWordOfUL(uint x)
    {
        return ((ushort)(((x) & 0xFFFF0000) >> 16));
    }

    /// <summary>
    /// Splits a 29-bit J1939 identifier: SRC bits 0-7, PS 8-15, PF 16-23, DP 24, EDP 25, priority
    /// 26-28. Bits 29-31 are ignored. Example: 0x18FEF100 gives priority 6, PF 0xFE, PS 0xF1, SRC
    /// 0x00 and PGN 0xFEF1.
    /// </summary>
    public static void CANIDToPGNAndParts(uint ulCANID,
                                      out uint ulPGN,
                                      out byte ucPRI,
                                      out byte ucEDP,
                                      out byte ucDP,
                                      out byte ucPF,
                                      out byte ucPS,
                                      out byte ucSRC,
                                      out byte ucDST)
    {
        ucSRC = (byte)((ulCANID & 0x000000FFul));            // 8 bits @ 0
        ucPS = (byte)((ulCANID & 0x0000FF00ul) >> 8);     // 8 bits @ 8
        ucPF = (byte)((ulCANID & 0x00FF0000ul) >> 16);    // 8 bits @ 16
        ucDP = (byte)((ulCANID & 0x01000000ul) >> 24);    // 1 bits @ 24
        ucEDP = (byte)((ulCANID & 0x02000000ul) >> 25);    // 1 bits @ 25
        ucPRI = (byte)((ulCANID & 0x1C000000ul) >> 26);    // 3 bits @ 26
        // The PGN is taken as bits 8-25 before the PDU format is known, so the PS byte is still in
        // it at this point.
        ulPGN = (uint)((ulCANID & 0x03ffff00ul) >> 8);   // assign all 18 bits at 8 - 25

        // PF values from 240 upward are PDU2, where PS is a group extension and belongs to the
        // PGN; below 240 it is a destination address and is removed from the PGN.
        if (ucPF >= 240)
        {   // if its a PDU2 format message, the dest addr is in the data field  
            ucDST = 0xFF;
        }
        else
        {   // else dest addr is the PS byte in the CANID 
            ucDST = ucPS;
            // In PDU1 the destination byte is part of the identifier but not of the PGN. Example:
            // 0x18EA2100 yields PGN 0xEA00 and destination 0x21.
            ulPGN &= 0xFFFF00;    // zero off the bits at 8 - 15.
        }

    }


    /// <summary>
    /// Builds a CAN identifier from an 18-bit PGN. For PDU1 (PF at or below 0xEF) the low PGN byte
    /// is replaced by ucDST. For PDU2 ucDST is ignored and the low PGN byte goes out as PS.
    /// </summary>
    public static UInt32 PGNAndPartsToCANID(uint ulPGN,
                                      byte ucPRI,
                                      byte ucSRC,
                                      byte ucDST)
    {
        UInt32 ulCANID = 0;
        byte ucPS = 0;
        byte ucPF = 0;
        byte ucEDP = 0;
        byte ucDP = 0;

        ucPS = (byte)(ulPGN & 0x000000FF);
        ucPF = (byte)((ulPGN & 0x0000FF00) >> 8);
        // PGN bit 16 is read into ucEDP and bit 17 into ucDP. Below, ucDP goes to identifier bit
        // 25 and ucEDP to bit 24, the reverse of the positions CANIDToPGNAndParts reads them from.
        ucEDP = (byte)((ulPGN & 0x00010000) >> 16);
        ucDP = (byte)((ulPGN & 0x00020000) >> 17);

        // mask off the bits in, that shouldnt be used
        ucPRI &= 0x7;
        // Each masked field fits its slot in the identifier, so a field cannot spill into a
        // neighbouring one; a priority of 9 becomes 1.
        ucDP &= 0x1;
        ucEDP &= 0x1;

        // bits: 3 2 1   (3 bits wide)
        ulCANID |= ((UInt32)ucPRI << 26);    // num of bits is just PRIORITY

        // should each be 1-bit wide
        ulCANID |= (((UInt32)(ucDP) << 25));
        ulCANID |= (((UInt32)(ucEDP) << 24));

        // bits: 8 7 6 5 4 3 2 1  (8 bits wide)
        ulCANID |= (((UInt32)(ucPF) << 16));

        // bits: 8 7 6 5 4 3 2 1  (8 bits wide)
        if (ucPF <= 0xEF)
        {   // this is a PDU1 message
            ulCANID |= (((UInt32)(ucDST) << 8));
        }
        else
        {   // this is a PDU2 message
            ulCANID |= (((UInt32)(ucPS) << 8));
        }

        // bits: 8 7 6 5 4 3 2 1  (8 bits wide)
        ulCANID |= ucSRC;

        return ulCANID;

    }

    public static bool DoesFileExistInPATH(string szFileToCheck, out string szFileLocation)
    {
        szFileLocation = "";
        // Entries are split on ';', the Windows PATH separator. If PATH is unset this throws.
        foreach (var szPath in Environment.GetEnvironmentVariable("PATH").Split(';'))
        {
            var szFilePath = Path.Combine(szPath, szFileToCheck);
            if (File.Exists(szFilePath))
            {
                szFileLocation = szFilePath;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Lower-casing first lets all-capital words be converted too; "ENGINE OIL" becomes "Engine
    /// Oil".
    /// </summary>
    public static string ToTitleCase(this string szStr)
    {
        return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(szStr.ToLower());
    }

    public static bool ReadImageFileConvertToBase64(string szFilename, out string szFileBase64)
    {
        szFileBase64 = "";

        var szFileBytes = new byte[0];
        try
        {
            szFileBytes = File.ReadAllBytes(szFilename);
        }
        catch (Exception e)
        {
            var szE = e.Message;
            return false;
        }

        try
        {
            szFileBase64 = System.Convert.ToBase64String(szFileBytes, 0, szFileBytes.Length);

        }
        catch (Exception e)
        {
            var szE = e.Message;
            return false;
        }

        return true;
    }

    #region AllSensorStatData

    /// <summary>
    /// Converts KM/H to MPH.
    /// </summary>
    /// <param name="kmh">The KM/H.</param>
    /// <returns>
    /// MPH as double.
    /// </returns>
    public static double KmhToMph(double kmh) => kmh * 0.621371;    //Speed
    /// <summary>
    /// Converts KM to miles.
    /// </summary>
    /// <param name="km">The KM.</param>
    /// <returns>
    /// Miles as double.
    /// </returns>
    public static double kmtomiles(double km) => km * 0.621371;      //Distance
    /// <summary>
    /// Converts kPA to psi.
    /// </summary>
    /// <param name="kpa">The kpa.</param>
    /// <returns>
    /// Psi as double.
    /// </returns>
    public static double kpatopsi(double kpa) => kpa * 0.145038;     //Pressure in Kilopascal
    /// <summary>
    /// Converts Liters to Gallons
    /// </summary>
    /// <param name="liters">The liters.</param>
    /// <returns>
    /// Gallons as double.
    /// </returns>
    public static double LitersToGallons(double liters) => liters * 0.264172;      //Volume
    /// <summary>
    /// Converts grams to pounds.
    /// </summary>
    /// <param name="grams">The grams.</param>
    /// <returns>
    /// Pounds as double.
    /// </returns>
    public static double gramstopounds(double grams) => grams * 0.00220462;       //Mass
    /// <summary>
    /// Converts celsius to fahrenheit.
    /// </summary>
    /// <param name="C">The c.</param>
    /// <returns>
    /// Fahrenheit as double
    /// </returns>
    public static double celsiustofahrenheit(double C) => C * 1.8 + 32;         //Temerature


    public static double patopsi(double pa) => pa * 0.000145038;      //Pressure in Pascal
    /// <summary>
    /// Converts kg to pound.
    /// </summary>
    /// <param name="kg">The kg.</param>
    /// <returns>
    /// Pounds as double.
    /// </returns>
    public static double kgtopound(double kg) => kg * 2.20462;      //Mass
    /// <summary>
    /// Converts NM to LBF.
    /// </summary>
    /// <param name="nm">The NM.</param>
    /// <returns>
    /// LBF as double
    /// </returns>
    public static double NmToLbf(double nm) => nm * 0.73756;       //Force
    /// <summary>
    /// Converts kW to hp.
    /// </summary>
    /// <param name="kw">The kw.</param>
    /// <returns>
    /// HP as double.
    /// </returns>
    public static double KwToHp(double kw) => kw * 1.34102;       //Power        

    #endregion

    /// <summary>
    /// Converts seconds to a DDHHMMSS format string
    /// </summary>
    /// <param name="dSeconds"></param>
    /// <returns></returns>
    public static string SecondsToDDHHMMSS(double dSeconds) => TimeSpan.FromSeconds(dSeconds).ToString(@"dd\:hh\:mm\:ss");

    [DllImport("user32.dll")]
    private static extern bool SetForegroundWindow(IntPtr hWnd);

    [DllImport("user32.dll")]
    private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

    [DllImport("user32.dll")]
    private static extern bool IsIconic(IntPtr hWnd);

    /// <summary>
    /// Returns true if we already have an istance of FenleBex drning elsewhere. It wil also make sure that it gets star and brings it to the front
    /// </summary>
    /// <returns></returns>
    public static bool IsProgramRunning()
    {
        // The current process is listed too, so more than one match means another copy is running.
        var processes = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);

        if (processes.Length > 1) // if more than one process with the same name
        {
            // Whichever of the first two matches is not the current process is chosen; with three
            // or more copies, the others are never looked at.
            var runingInstanceProcess = processes[0].Id != Process.GetCurrentProcess().Id ? processes[0] : processes[1];

            var handle = runingInstanceProcess.MainWindowHandle;
            if (IsIconic(handle))
            {
                // 9 restores a minimised window before it is brought to the front.
                ShowWindowAsync(handle, 9/*SW_RESTORE*/);
            }
            SetForegroundWindow(handle); //Bring it to front

            return true;
        }

        return false;
    }

    /// <summary>
    /// Validates an Email Adress
    /// </summary>
    /// <param name="szEmailAddress"></param>
    /// <returns></returns>
    public static bool IsValidEmail(string szEmailAddress)
    {
        if (string.IsNullOrWhiteSpace(szEmailAddress))
            return false;

        try
        {
            // Normalize the domain
            szEmailAddress = Regex.Replace(szEmailAddress, @"(@)(.+)$", new MatchEvaluator(EncodeEmailDomain),
                                      RegexOptions.None, TimeSpan.FromMilliseconds(200));
        }
        catch (RegexMatchTimeoutException e)
        {
            var szE = e.Message;
            return false;
        }
        catch (ArgumentException e)
        {
            var szE = e.Message;
            return false;
        }

         try {
            // The local part is either quoted or built from letters, digits and the listed
            // symbols, and may not start or end with a dot or hold two dots in a row. The domain
            // is a bracketed IPv4 address or dotted labels ending in a 2-24 character top-level
            // label.
            return Regex.IsMatch(szEmailAddress,
                            @"^(?("")(""[^""]+?""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
                            @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9][\-a-z0-9]{0,22}[a-z0-9]))$",
                            RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250));
        }
        catch (RegexMatchTimeoutException e)
        {
            var szE = e.Message;
            return false;
        }
    }

    // Examines the domain part of the email and normalizes it.
    internal static string EncodeEmailDomain(Match match)
    {
        // Use IdnMapping class to convert Unicode domain names.
        var idn = new IdnMapping();

        // Pull out and process domain name (throws ArgumentException on invalid)
        var domainName = idn.GetAscii(match.Groups[2].Value);

        return match.Groups[1].Value + domainName;
    }

    public static bool IsHostOrIPOnlineUsingPing(string szIPAddressOrHost)
    {
        // Returns true for any input.
        return true;
    }

    /// <summary>
    /// Packs an SPN and FMI into three bytes: SPN bits 0-7 in bits 16-23, SPN bits 8-15 in bits
    /// 8-15, SPN bits 16-18 in bits 5-7 and the FMI in bits 0-4. Example: SPN 100 and FMI 1 give
    /// 0x640001.
    /// </summary>
    public static bool ConvertSPNFMIStringsTo3ByteDTC(string szSPN, string szFMI, out uint ulCode)
    {
        var ulSPN = 0u;
        var ucFMI = (byte)0;
        // All ones is what the caller gets back whenever parsing fails.
        ulCode = 0xFFFFFFFF;

        szSPN = szSPN.Trim();
        szFMI = szFMI.Trim();

        // Convert SPN to UNSIGNED INTEGER
        try
        {
            ulSPN = Convert.ToUInt32(szSPN, 10);
            // SPNs are 19 bits wide, so any higher bits are dropped without a failure being
            // reported.
            ulSPN &= 0x7FFFF;
        }
        catch (Exception e)
        {
            var szE = e.Message;
            return false;
        }

        // Convert FMI to BYTE
        try
        {
            ucFMI = Convert.ToByte(szFMI, 10);
            // FMI takes 5 bits (0-31). Larger values are cut down without error; 33 becomes 1.
            ucFMI &= 0x1F;
        }
        catch (Exception e)
        {
            var szE = e.Message;
            return false;
        }

        var ucLoSPNAndFMI = (byte)(Utilities.Byte0OfUL(ulSPN) & 0xFF);          // spn00-07(a)
        var ucMidSPN = (byte)(Utilities.Byte1OfUL(ulSPN) & 0xFF);               // spn08-15(a)
        var ucHiSPN = (byte)(Utilities.Byte2OfUL(ulSPN) & 0x7);                 // spn16-18(a)

        // LSB_PHASE
        ulCode = (uint)(ucLoSPNAndFMI) << (int)(16);

        // MID_PHASE
        ulCode |= (uint)(ucMidSPN << 8);

        // MSN_PHASE
        ulCode |= (uint)(ucHiSPN << 5);

        // MSB_PHASE
        ulCode |= ucFMI;

        return true;
    }

    /// <summary>
    /// Expects a code such as "P1234-56": a letter, four hex digits, a dash, two hex digits, for
    /// exactly 8 characters after trimming.
    /// </summary>
    public static bool ConvertJ2012PCBUStringTo3ByteDTC(string szCode, out uint ulCode)
    {
        var ulTemp = 0u;
        var ucFour = (byte)0;
        var ucType = (byte)0;

        ulCode = 0xFFFFFFFF;

        szCode = szCode.Trim();

        if (szCode.Length != 8)
        {
            return false;
        }

        if (szCode[5] != '-')
        {
            return false;
        }

        if (Char.ToUpper(szCode[0]) == 'P')
        {
            ucType = 0;
        }
        else if (Char.ToUpper(szCode[0]) == 'C')
        {
            ucType = 1;
        }
        else if (Char.ToUpper(szCode[0]) == 'B')
        {
            ucType = 2;
        }
        else if (Char.ToUpper(szCode[0]) == 'U')
        {
            ucType = 3;
        }
        else
        {   // HUGE problem during convertion, UC type not known
            return false;
        }

        // Convert 4 Hex DTCs to UInt32
        try
        {
            // Only the low 14 bits of the four hex digits are kept (see below), so a first digit
            // above 3 loses its top bits.
            ulTemp = Convert.ToUInt32(szCode.Substring(1, 4), 16);
        }
        catch (Exception e)
        {
            var szE = e.Message;
            return false;
        }

        // Convert 2 Hex DTCs to Byte
        try
        {
            ucFour = Convert.ToByte(szCode.Substring(6, 2), 16);
        }
        catch (Exception e)
        {
            var szE = e.Message;
            return false;
        }

        // uc type is 0-3, 2 bits

        ulCode = (0x3u & ucType) << (int)(22);
        ulCode |= ((ulTemp & 0x3FFF) << (int)(8));
        ulCode |= (ucFour & 0xFFu);

        return true;
    }
}
