/*
 * Turns a VIN model-year character into years and prints decoded VIN fields as a text table.
 * LookupModelYears returns a fixed text line for each code, listing its candidate years. The
 * LookupModelYear overloads compute a single year instead: the string overload checks the VIN and
 * passes its year character to the char overload. The char overload adds that character's value
 * from charValues to the start of a 30-year cycle. PrintVINInformationToString only reads the
 * KeyValue array it is given and builds its whole output in one string.
 */
using System;

/// <summary>
/// Code to decipher a VIN
/// </summary>
public static partial class VINClass
{
    public static void LookupModelYears(byte ucYear, out string szYears)
    {
        // The template has no placeholder, so the Format call returns it unchanged. Codes O, Q, U
        // and any unmatched byte return with this header text as szYears.
        string szTemp = "Year code (08) (Equipment year) (Year on VIN) =>";
        char ucYearChar = Convert.ToChar(ucYear);
        szYears = string.Format(szTemp, ucYearChar.ToString());
        ucYearChar = Convert.ToChar(ucYear);
        // Each letter code lists three years 30 years apart: the 2010s-cycle year, the one 30
        // years later and the one 30 years earlier.
        switch (ucYearChar)
        {
            case 'A':
                szYears = "A (2010) (2040) (1980)";
                return;
            case 'B':
                szYears = "B (2011) (2041) (1981)";
                return;
            case 'C':
                szYears = "C (2012) (2042) (1982)";
                return;
            case 'D':
                szYears = "D (2013) (2043) (1983)";
                return;
            case 'E':
                szYears = "E (2014) (2044) (1984)";
                return;
            case 'F':
                szYears = "F (2015) (2045) (1985)";
                return;
            case 'G':
                szYears = "G (2016) (2046) (1986)";
                return;
            case 'H':
                szYears = "H (2017) (2047) (1987)";
                return;
            case 'J':
                szYears = "J (2018) (2048) (1988)";
                return;
            case 'K':
                szYears = "K (2019) (2049) (1989)";
                return;
            case 'L':
                szYears = "L (2020) (2050) (1990)";
                return;
            case 'M':
                szYears = "M (2021) (2051) (1991)";
                return;
            case 'N':
                szYears = "N (2022) (2052) (1992)";
                return;
            case 'O':
            case 'Q':
            case 'U':
                return;
            case 'P':
                szYears = "P (2023) (2053) (1993)";
                return;
            case 'R':
                szYears = "R (2024) (2054) (1994)";
                return;
            case 'S':
                szYears = "S (2025) (2055) (1995)";
                return;
            case 'T':
                szYears = "T (2026) (2056) (1996)";
                return;
            case 'V':
                szYears = "V (2027) (2057) (1997)";
                return;
            case 'W':
                szYears = "W (2028) (2058) (1998)";
                return;
            case 'X':
                szYears = "X (2029) (2059) (1999)";
                return;
            case 'Y':
                szYears = "Y (2030) (2060) (2000)";
                return;
            default:
                // Digit codes list only two years, one in the 2030s and one in the 2000s.
                switch (ucYearChar)
                {
                    case '1':
                        szYears = "1 (2031) (2001)";
                        return;
                    case '2':
                        szYears = "2 (2032) (2002)";
                        return;
                    case '3':
                        szYears = "3 (2033) (2003)";
                        return;
                    case '4':
                        szYears = "4 (2034) (2004)";
                        return;
                    case '5':
                        szYears = "5 (2035) (2005)";
                        return;
                    case '6':
                        szYears = "6 (2036) (2006)";
                        return;
                    case '7':
                        szYears = "7 (2037) (2007)";
                        return;
                    case '8':
                        szYears = "8 (2038) (2008)";
                        return;
                    case '9':
                        szYears = "9 (2039) (2009)";
                        return;
                    default:
                        return;
                }
        }
    }

    public static int LookupModelYear(char ucYearByte, out string szYear, int iStartingYear = 0)
    {
        szYear = "";

        // Zero means no start was given, so the current year is rounded down to a multiple of 30.
        // For a current year of 2024, 2024 / 30 = 67 and 67 * 30 = 2010.
        if (iStartingYear == 0)
        {
            iStartingYear = (DateTime.Now.Year / 30) * 30;
        }

        if (charValues.ContainsKey(ucYearByte))
        {
            int iYear;
            iYear = iStartingYear + charValues[ucYearByte];
            // A result more than one year past the current year is taken to belong to the previous
            // cycle. With start 2010, an offset of 20 gives 2030; in 2024 that exceeds 2025, so
            // 2000 is returned.
            if (iYear > DateTime.Now.Year + 1)
            {
                iYear = iYear - 30; // go back one cycle
            }
            szYear = string.Format("{0}", iYear);
            return iYear;
        }
        else
        {
            // Characters absent from charValues yield 0 and leave szYear empty.
            return 0;
        }
    }
    public static int LookupModelYear(string szVIN, out string szYear, int iStartingYear = 0)
    {
        szYear = "";

        // A null, empty or wrongly sized VIN returns 0 with szYear empty before any character is
        // indexed, so YearByteIndex is only read on a full-length VIN.
        if (string.IsNullOrEmpty(szVIN))
        {
            return 0;
        }

        if (szVIN.Length != VINClass.ValidVINLength)
        {
            return 0;
        }

        return LookupModelYear(szVIN[VINClass.YearByteIndex], out szYear, iStartingYear);
    }

    public static void PrintVINInformationToString(VINClass.KeyValue[] VINKeyValues, out string szOut, bool bPrintToConsole = false)
    {
        szOut = "";

        szOut += string.Format("+-----+-----------------------------------------\n");
        szOut += string.Format("| Pos | Value\n");
        szOut += string.Format("+-----+-----------------------------------------\n");
        // Rows whose key contains "Reserved" or whose value is empty are skipped, and the "Pos: "
        // prefix is stripped from keys. The table gets no closing border line.
        for (int i = 0; i < VINKeyValues.Length; i++)
        {
            if (!VINKeyValues[i].szKey.Contains("Reserved") && VINKeyValues[i].szValue.Length > 0)
            {
                szOut += string.Format("| {0} | {1}\n", VINKeyValues[i].szKey.Replace("Pos: ", ""), VINKeyValues[i].szValue);
            }
        }

        // szOut is filled either way; the console copy is optional and adds a trailing blank line,
        // since szOut already ends with a newline.
        if (bPrintToConsole)
        {
            Console.WriteLine(szOut);
        }
    }
}
