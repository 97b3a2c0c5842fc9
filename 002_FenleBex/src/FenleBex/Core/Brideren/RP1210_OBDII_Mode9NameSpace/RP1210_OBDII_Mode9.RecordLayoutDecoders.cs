/*
 * Decodes a fixed 32-byte block into twelve labelled, unit-suffixed text values and writes them
 * into a Mode 9 INFOTYPE record. Three layout variants share identical decoding at identical
 * offsets and scales, and differ only in the literal strings placed in the name slots. Each
 * variant writes twelve name and value slots and then sets the count of sub-items, so callers
 * should read only that many entries. The record's two string arrays must already exist with at
 * least twelve elements, or the first assignment out of range throws.
 */
using System;
using System.Diagnostics;
using MvvmCross;
using SQLite;
using Xamarin.Forms;
using FenleBex.Core;
using FenleBex.Core.Brideren;
using Console = System.Diagnostics.Debug;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace
{
    public partial class RP1210_OBDII_Mode9
    {
        /// <summary>
        /// Fills slots 0 to 11 of d; offsets into b are absolute from index 0, so b must hold at
        /// least 32 bytes.
        /// </summary>
        private void FillInfoTypeRecordLayoutA(byte[] b, int c, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord d)
        {
            // Name slots take fixed string literals in the same order as the value slots below, so
            // index i of the names labels index i of the values.
            d.szSubINFOTYPEName[0] = "\0";
            d.szSubINFOTYPEName[1] = "\u0001";
            d.szSubINFOTYPEName[2] = "\u0002";
            d.szSubINFOTYPEName[3] = "\u0003";
            d.szSubINFOTYPEName[4] = "\u0004";
            d.szSubINFOTYPEName[5] = "\u0005";
            d.szSubINFOTYPEName[6] = "\u0003";
            d.szSubINFOTYPEName[7] = "\a";
            d.szSubINFOTYPEName[8] = "\b";
            d.szSubINFOTYPEName[9] = "\t";
            d.szSubINFOTYPEName[10] = "\n";
            d.szSubINFOTYPEName[11] = "\v";
            // The 32 bytes form two identical 16-byte groups, at 0 and at 16, each laid out as:
            // 2-byte ×10, 2-byte ×10, 4-byte ×1, 2-byte ×0.25, 2-byte ×0.25, 4-byte ×5. Example: a
            // raw value of 300 at offset 0 gives 3000.
            double num1 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 0) * 10.0;
            double num2 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 2) * 10.0;
            // Four-byte fields span offsets 4–7, 12–15, 20–23 and 28–31; the last one ends exactly
            // at byte 31.
            double num3 = (double)Utilities.UnPackFourByteIntegerMSB(b, 4) * 1.0;
            // A quarter-unit scale turns raw 7 into 1.75, so these values can carry fractional
            // parts.
            double num4 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 8) * 0.25;
            double num5 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 10) * 0.25;
            // Raw 12 here gives 60, formatted below as "60degreeF".
            double num6 = (double)Utilities.UnPackFourByteIntegerMSB(b, 12) * 5.0;
            // Second group repeats the first group's scales at offset +16, filling value slots 6
            // to 11.
            double num7 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 16) * 10.0;
            double num8 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 18) * 10.0;
            double num9 = (double)Utilities.UnPackFourByteIntegerMSB(b, 20) * 1.0;
            double num10 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 24) * 0.25;
            double num11 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 26) * 0.25;
            double num12 = (double)Utilities.UnPackFourByteIntegerMSB(b, 28) * 5.0;
            // Number and unit are joined with no space, and the double is formatted with the
            // current culture, so a fractional value may show a comma separator, for example
            // "1,75mL".
            d.szSubINFOTYPEValue[0] = string.Format("{0}{1}", num1, "rpm");
            d.szSubINFOTYPEValue[1] = string.Format("{0}{1}", num2, "rpm");
            d.szSubINFOTYPEValue[2] = string.Format("{0}{1}", num3, "mL/hub");
            d.szSubINFOTYPEValue[3] = string.Format("{0}{1}", num4, "mL");
            d.szSubINFOTYPEValue[4] = string.Format("{0}{1}", num5, "mL");
            d.szSubINFOTYPEValue[5] = string.Format("{0}{1}", num6, "degreeF");
            d.szSubINFOTYPEValue[6] = string.Format("{0}{1}", num7, "rpm");
            d.szSubINFOTYPEValue[7] = string.Format("{0}{1}", num8, "rpm");
            d.szSubINFOTYPEValue[8] = string.Format("{0}{1}", num9, "mL/hub");
            d.szSubINFOTYPEValue[9] = string.Format("{0}{1}", num10, "mL");
            d.szSubINFOTYPEValue[10] = string.Format("{0}{1}", num11, "mL");
            d.szSubINFOTYPEValue[11] = string.Format("{0}{1}", num12, "degreeF");
            // Set last, after all twelve slots are written; consumers use it to bound how many
            // name and value entries they read.
            d.ucNumSubINFOTYPES = (byte)12;
        }

        /// <summary>
        /// Same 32-byte decoding as layout A; only the name literals assigned first are different.
        /// </summary>
        private void FillInfoTypeRecordLayoutB(byte[] b, int c, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord d)
        {
            // These name literals replace A's; the value slots they label keep the same meaning
            // and units.
            d.szSubINFOTYPEName[0] = "\t";
            d.szSubINFOTYPEName[1] = "\n";
            d.szSubINFOTYPEName[2] = "\v";
            d.szSubINFOTYPEName[3] = "\f";
            d.szSubINFOTYPEName[4] = "\r";
            d.szSubINFOTYPEName[5] = "\u0005";
            d.szSubINFOTYPEName[6] = "\u000e";
            d.szSubINFOTYPEName[7] = "\u000f";
            d.szSubINFOTYPEName[8] = "\b";
            d.szSubINFOTYPEName[9] = ";";
            d.szSubINFOTYPEName[10] = "-";
            d.szSubINFOTYPEName[11] = "=";
            // Offsets and scale factors match layout A exactly, so a change to the byte layout has
            // to be made in all three methods.
            double num1 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 0) * 10.0;
            double num2 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 2) * 10.0;
            double num3 = (double)Utilities.UnPackFourByteIntegerMSB(b, 4) * 1.0;
            double num4 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 8) * 0.25;
            double num5 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 10) * 0.25;
            double num6 = (double)Utilities.UnPackFourByteIntegerMSB(b, 12) * 5.0;
            double num7 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 16) * 10.0;
            double num8 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 18) * 10.0;
            double num9 = (double)Utilities.UnPackFourByteIntegerMSB(b, 20) * 1.0;
            double num10 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 24) * 0.25;
            double num11 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 26) * 0.25;
            double num12 = (double)Utilities.UnPackFourByteIntegerMSB(b, 28) * 5.0;
            // The unit suffixes repeat A's sequence, two rpm, mL/hub, two mL, degreeF, once per
            // group.
            d.szSubINFOTYPEValue[0] = string.Format("{0}{1}", num1, "rpm");
            d.szSubINFOTYPEValue[1] = string.Format("{0}{1}", num2, "rpm");
            d.szSubINFOTYPEValue[2] = string.Format("{0}{1}", num3, "mL/hub");
            d.szSubINFOTYPEValue[3] = string.Format("{0}{1}", num4, "mL");
            d.szSubINFOTYPEValue[4] = string.Format("{0}{1}", num5, "mL");
            d.szSubINFOTYPEValue[5] = string.Format("{0}{1}", num6, "degreeF");
            d.szSubINFOTYPEValue[6] = string.Format("{0}{1}", num7, "rpm");
            d.szSubINFOTYPEValue[7] = string.Format("{0}{1}", num8, "rpm");
            d.szSubINFOTYPEValue[8] = string.Format("{0}{1}", num9, "mL/hub");
            d.szSubINFOTYPEValue[9] = string.Format("{0}{1}", num10, "mL");
            d.szSubINFOTYPEValue[10] = string.Format("{0}{1}", num11, "mL");
            d.szSubINFOTYPEValue[11] = string.Format("{0}{1}", num12, "degreeF");
            // Count stays at twelve because both 16-byte groups are always decoded.
            d.ucNumSubINFOTYPES = (byte)12;
        }

        /// <summary>
        /// Third variant with the same decoding; only its name literals differ from A and B.
        /// </summary>
        private void FillInfoTypeRecordLayoutC(byte[] b, int c, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord d)
        {
            // Some literals repeat within this set, as slots 7 and 10 do, so names alone may not
            // tell slots apart.
            d.szSubINFOTYPEName[0] = "3";
            d.szSubINFOTYPEName[1] = "\u000f";
            d.szSubINFOTYPEName[2] = "7";
            d.szSubINFOTYPEName[3] = "8";
            d.szSubINFOTYPEName[4] = "9";
            d.szSubINFOTYPEName[5] = ":";
            d.szSubINFOTYPEName[6] = "\u000e";
            d.szSubINFOTYPEName[7] = "*";
            d.szSubINFOTYPEName[8] = "\n";
            d.szSubINFOTYPEName[9] = "\u0004";
            d.szSubINFOTYPEName[10] = "*";
            d.szSubINFOTYPEName[11] = "/";
            // Same reads as A and B: twelve fields from bytes 0–31.
            double num1 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 0) * 10.0;
            double num2 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 2) * 10.0;
            double num3 = (double)Utilities.UnPackFourByteIntegerMSB(b, 4) * 1.0;
            double num4 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 8) * 0.25;
            double num5 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 10) * 0.25;
            double num6 = (double)Utilities.UnPackFourByteIntegerMSB(b, 12) * 5.0;
            double num7 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 16) * 10.0;
            double num8 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 18) * 10.0;
            double num9 = (double)Utilities.UnPackFourByteIntegerMSB(b, 20) * 1.0;
            double num10 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 24) * 0.25;
            double num11 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 26) * 0.25;
            double num12 = (double)Utilities.UnPackFourByteIntegerMSB(b, 28) * 5.0;
            // Value slot order mirrors the read order, so slot k is always num(k+1).
            d.szSubINFOTYPEValue[0] = string.Format("{0}{1}", num1, "rpm");
            d.szSubINFOTYPEValue[1] = string.Format("{0}{1}", num2, "rpm");
            d.szSubINFOTYPEValue[2] = string.Format("{0}{1}", num3, "mL/hub");
            d.szSubINFOTYPEValue[3] = string.Format("{0}{1}", num4, "mL");
            d.szSubINFOTYPEValue[4] = string.Format("{0}{1}", num5, "mL");
            d.szSubINFOTYPEValue[5] = string.Format("{0}{1}", num6, "degreeF");
            d.szSubINFOTYPEValue[6] = string.Format("{0}{1}", num7, "rpm");
            d.szSubINFOTYPEValue[7] = string.Format("{0}{1}", num8, "rpm");
            d.szSubINFOTYPEValue[8] = string.Format("{0}{1}", num9, "mL/hub");
            d.szSubINFOTYPEValue[9] = string.Format("{0}{1}", num10, "mL");
            d.szSubINFOTYPEValue[10] = string.Format("{0}{1}", num11, "mL");
            d.szSubINFOTYPEValue[11] = string.Format("{0}{1}", num12, "degreeF");
            // Marks twelve filled slots, as in the other two layouts.
            d.ucNumSubINFOTYPES = (byte)12;
        }
    }
}
