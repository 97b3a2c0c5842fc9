/*
 * Validates a 17-character VIN by recomputing its weighted modulo-11 check digit, and maps a
 * single character byte to a region name read from the string table. The two static methods share
 * no state and can be called in any order. CheckVINCheckDigit returns only a bool. LookupRegion
 * always assigns its out parameter, keeping a default entry when the byte matches no group.
 */
using System;

/// <summary>
/// VIN Class
/// </summary>
public static partial class VINClass
{
	/// <summary>
	/// Checks the vin check digit.
	/// </summary>
	/// <param name="szVIN">The vin.</param>
	/// <returns><c>true</c> if the check digit of the specified vin is valid; otherwise, <c>false</c>.</returns>
	public static bool CheckVINCheckDigit(string szVIN)
	{
		// Weights per position. Index 8, the check-digit position, has weight 0, so the digit
		// being checked never feeds its own sum. The weights add up to 89.
		double[] nWeight = new double[17] { 8, 7, 6, 5, 4, 3, 2, 10, 0, 9, 8, 7, 6, 5, 4, 3, 2 };		// Weighting Values
		double nSum = 0;
		double nTemp = 0;
		int i;

		if (szVIN == null)
			return false;

		// Any length other than 17, including an empty string, fails before any indexing.
		if (szVIN.Length != 17)
			return false;

		for (i = 0; i < 17; i++)
		{
			nTemp = 0;

			// Transliterates each character to a value. The letters I, O and Q have no case, and
			// any unlisted character, such as a lowercase letter, counts as 0 rather than failing.
			switch (szVIN[i])
			{
				case 'A':
					nTemp = 1;
					break;
				case 'B':
					nTemp = 2;
					break;
				case 'C':
					nTemp = 3;
					break;
				case 'D':
					nTemp = 4;
					break;
				case 'E':
					nTemp = 5;
					break;
				case 'F':
					nTemp = 6;
					break;
				case 'G':
					nTemp = 7;
					break;
				case 'H':
					nTemp = 8;
					break;
				case 'J':
					nTemp = 1;
					break;
				case 'K':
					nTemp = 2;
					break;
				case 'L':
					nTemp = 3;
					break;
				case 'M':
					nTemp = 4;
					break;
				case 'N':
					nTemp = 5;
					break;
				case 'P':
					nTemp = 7;
					break;
				case 'R':
					nTemp = 9;
					break;
				case 'S':
					nTemp = 2;
					break;
				case 'T':
					nTemp = 3;
					break;
				case 'U':
					nTemp = 4;
					break;
				case 'V':
					nTemp = 5;
					break;
				case 'W':
					nTemp = 6;
					break;
				case 'X':
					nTemp = 7;
					break;
				case 'Y':
					nTemp = 8;
					break;
				case 'Z':
					nTemp = 9;
					break;
				case '0':
					nTemp = 0;
					break;
				case '1':
					nTemp = 1;
					break;
				case '2':
					nTemp = 2;
					break;
				case '3':
					nTemp = 3;
					break;
				case '4':
					nTemp = 4;
					break;
				case '5':
					nTemp = 5;
					break;
				case '6':
					nTemp = 6;
					break;
				case '7':
					nTemp = 7;
					break;
				case '8':
					nTemp = 8;
					break;
				case '9':
					nTemp = 9;
					break;
				default:
					nTemp = 0;
					break;
			}

			nSum = nSum + (nTemp * nWeight[i]);
		}

		// A remainder of 0 to 9 must match that digit at index 8, and 10 must match 'X'. Example:
		// "11111111111111111" gives 1 times each weight, a sum of 89, and 89 % 11 = 1, so index 8
		// must be '1' and the VIN passes.
		switch (nSum % 11)
		{
			case 0: // Check Digit 0
				if ('0' != szVIN[8])
					return (false);
				break;
			case 1:	// Check Digit 1
				if ('1' != szVIN[8])
					return (false);
				break;
			case 2: // Check Digit 2
				if ('2' != szVIN[8])
					return (false);
				break;
			case 3: // Check Digit 3
				if ('3' != szVIN[8])
					return (false);
				break;
			case 4: // Check Digit 4
				if ('4' != szVIN[8])
					return (false);
				break;
			case 5: // Check Digit 5
				if ('5' != szVIN[8])
					return (false);
				break;
			case 6: // Check Digit 6
				if ('6' != szVIN[8])
					return (false);
				break;
			case 7: // Check Digit 7
				if ('7' != szVIN[8])
					return (false);
				break;
			case 8: // Check Digit 8
				if ('8' != szVIN[8])
					return (false);
				break;
			case 9: // Check Digit 9
				if ('9' != szVIN[8])
					return (false);
				break;
			case 10: // Check Digit X
				if ('X' != szVIN[8])
					return (false);
				break;
			default:
				return (false);

		}
		return true;
	}

	/// <summary>
	/// Looks up the region of manufacture
	/// </summary>
	public static void LookupRegion(byte ucRegion, out string szRegion)
	{
		// Default entry, kept when the byte falls in none of the groups below or in the explicit
		// empty group.
		szRegion = StringTable.StringTable.Get(~-1326797561 ^ 1327851482);
        // Convert.ToChar takes the byte as a character code, so the groups match ASCII letters and
        // digits by their byte values.
        switch (Convert.ToChar(ucRegion))
        {
            case 'A':
            case 'B':
            case 'C':
            case 'D':
            case 'E':
            case 'F':
            case 'G':
            case 'H':
                szRegion = StringTable.StringTable.Get(-1604609307 ^ -1608910861);
                break;
            case 'J':
            case 'K':
            case 'L':
            case 'M':
            case 'N':
            case 'O':
            case 'P':
            case 'Q':
            case 'R':
                szRegion = StringTable.StringTable.Get(733988161 + 623829324 ^ 1353501611);
                break;
            case 'S':
            case 'T':
            case 'U':
            case 'V':
            case 'W':
            case 'X':
            case 'Y':
            case 'Z':
                szRegion = StringTable.StringTable.Get(-1604609307 ^ -1608910889);
                break;
            case '1':
            case '2':
            case '3':
            case '4':
            case '5':
                szRegion = StringTable.StringTable.Get(735446263 ^ 731146677);
                break;
            case '6':
            case '7':
                szRegion = StringTable.StringTable.Get(~-955090248 ^ 951052327);
                break;
            case '8':
            case '9':
                szRegion = StringTable.StringTable.Get(-1830908173 ^ -1835211947);
                break;
            // These characters, which lie between '9' and 'A' in ASCII, and 'I' are listed only to
            // leave the default entry in place.
            case ':':
            case ';':
            case '<':
            case '=':
            case '>':
            case '?':
            case '@':
            case 'I':
                break;
        }
    }

}
