/*
 * Decodes INFOTYPE payload bytes into labelled sub-item strings on a
 * RP1210_OBDII_Mode9INFOTYPERecord. Each decoder writes a fixed list of labels into
 * szSubINFOTYPEName. It then unpacks two-byte and four-byte fields from b at fixed offsets,
 * multiplies each raw integer by a per-field factor and formats it with a unit suffix into
 * szSubINFOTYPEValue. Last, it sets ucNumSubINFOTYPES to the number of slots it filled. The fields
 * come in repeated 8-byte groups: two-byte fields at group offsets 0 and 2 and a four-byte field
 * at 4, used once, twice or three times. The decoders share no state, and each writes only to the
 * record passed by ref.
 */
namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace
{
    public partial class RP1210_OBDII_Mode9
    {
        /// <summary>
        /// Fills nine duration readings from three 8-byte groups at offsets 0, 8 and 16, so the
        /// reads span bytes 0 through 23. In each group the two two-byte fields count 10-second
        /// steps and the four-byte field counts single seconds. Every result goes through
        /// SecondsToDDHHMMSS and gets a "(sec)" suffix. Both d arrays need at least nine slots.
        /// </summary>
        private void DecodeDurationInfoSet(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord d)
        {
            d.szSubINFOTYPEName[0] = "Engine 1 Total Hours";
            d.szSubINFOTYPEName[1] = "Engine 1 Total Revolutions";
            d.szSubINFOTYPEName[2] = "Vehicle Total Hours";
            d.szSubINFOTYPEName[3] = "Vehicle Total Revolutions";
            d.szSubINFOTYPEName[4] = "Engine 2 Total Hours";
            d.szSubINFOTYPEName[5] = "Engine 2 Total Revolutions";
            d.szSubINFOTYPEName[6] = "Engine 3 Total Hours";
            d.szSubINFOTYPEName[7] = "Engine 3 Total Revolutions";
            d.szSubINFOTYPEName[8] = "Engine 4 Total Hours";

            // Worked example: a raw two-byte value of 360 becomes 3600 seconds before conversion.
            // The cast to double applies before the multiply, so the product cannot overflow an
            // integer type.
            string sE1_THOURS_Value = Utilities.SecondsToDDHHMMSS((double)Utilities.UnPackTwoByteIntegerMSB(b, 0) * 10);
            string sE1_TREV_Value = Utilities.SecondsToDDHHMMSS((double)Utilities.UnPackTwoByteIntegerMSB(b, 2) * 10);
            // Four-byte fields use a factor of 1, so a raw 3600 here also gives 3600 seconds; only
            // the two-byte fields are stretched by 10.
            string sVEH_THOURS_Value = Utilities.SecondsToDDHHMMSS((double)Utilities.UnPackFourByteIntegerMSB(b, 4) * 1);
            string sE2_THOURS_Value = Utilities.SecondsToDDHHMMSS((double)Utilities.UnPackTwoByteIntegerMSB(b, 8) * 10);
            string sE2_TREV_Value = Utilities.SecondsToDDHHMMSS((double)Utilities.UnPackTwoByteIntegerMSB(b, 10) * 10);
            string sVEH_TREV_Value = Utilities.SecondsToDDHHMMSS((double)Utilities.UnPackFourByteIntegerMSB(b, 12) * 1);
            string sE3_THOURS_Value = Utilities.SecondsToDDHHMMSS((double)Utilities.UnPackTwoByteIntegerMSB(b, 16) * 10);
            string sE3_TREV_Value = Utilities.SecondsToDDHHMMSS((double)Utilities.UnPackTwoByteIntegerMSB(b, 18) * 10);
            string sE4_THOURS_Value = Utilities.SecondsToDDHHMMSS((double)Utilities.UnPackFourByteIntegerMSB(b, 20) * 1);

            // Value slots follow name order, not byte order: slot 3 ("Vehicle Total Revolutions")
            // takes the four-byte field at offset 12, and Engine 2 follows in slots 4 and 5.
            // Reordering either list changes which label a reading appears under.
            d.szSubINFOTYPEValue[0] = string.Format("{0} (sec)", sE1_THOURS_Value);
            d.szSubINFOTYPEValue[1] = string.Format("{0} (sec)", sE1_TREV_Value);
            d.szSubINFOTYPEValue[2] = string.Format("{0} (sec)", sVEH_THOURS_Value);
            d.szSubINFOTYPEValue[3] = string.Format("{0} (sec)", sVEH_TREV_Value);
            d.szSubINFOTYPEValue[4] = string.Format("{0} (sec)", sE2_THOURS_Value);
            d.szSubINFOTYPEValue[5] = string.Format("{0} (sec)", sE2_TREV_Value);
            d.szSubINFOTYPEValue[6] = string.Format("{0} (sec)", sE3_THOURS_Value);
            d.szSubINFOTYPEValue[7] = string.Format("{0} (sec)", sE3_TREV_Value);
            d.szSubINFOTYPEValue[8] = string.Format("{0} (sec)", sE4_THOURS_Value);
            // Records that nine slots are filled; slots past index 8 are not written by this
            // method.
            d.ucNumSubINFOTYPES = 9;
        }
        #region INFOTYPE=0x05 - 5.49 Average Trip Time
        /// <summary>
        /// 5.49 - F1.5 Average Trip Time
        /// </summary>
        private void Process_OBDR2_INFOTYPE_MODE9_ITEM48(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord d)
        {
            // Labels go in slots 0 to 8 in the order listed, and a label is paired with its value
            // only through the shared index.
            d.szSubINFOTYPEName[0] = "Federal Testprocedure Lifetime";
            d.szSubINFOTYPEName[1] = "California Testprocedure Lifetime";
            d.szSubINFOTYPEName[2] = "Federal Testprocedure Count";
            d.szSubINFOTYPEName[3] = "California Testprocedure Count";
            d.szSubINFOTYPEName[4] = "Federal Testprocedure Active";
            d.szSubINFOTYPEName[5] = "California Testprocedure Active";
            d.szSubINFOTYPEName[6] = "Federal Testprocedure Last";
            d.szSubINFOTYPEName[7] = "California Testprocedure Last";
            d.szSubINFOTYPEName[8] = "Testprocedure Last";

            // Two-byte fields step by 0.25, so a raw 10 gives 2.5. Since 0.25 is exact in binary,
            // quarter steps print without stray rounding digits. string.Format uses the current
            // culture, so the decimal separator may print as a comma.
            double dF_THOURSLIFE_Value = Utilities.UnPackTwoByteIntegerMSB(b, 0) * 0.25;
            double dC_THOURSLIFE_Value = Utilities.UnPackTwoByteIntegerMSB(b, 2) * 0.25;
            // Four-byte fields step by 5 instead: a raw 7 gives 35, which is written with a
            // "(counts)" suffix.
            double dLIFECOUNT_Value = Utilities.UnPackFourByteIntegerMSB(b, 4) * 5;
            double dF_THOURS_Value = Utilities.UnPackTwoByteIntegerMSB(b, 8) * 0.25;
            double dC_THOURS_Value = Utilities.UnPackTwoByteIntegerMSB(b, 10) * 0.25;
            double dTP_COUNT_Value = Utilities.UnPackFourByteIntegerMSB(b, 12) * 5;
            double dF_THOURSLAST_Value = Utilities.UnPackTwoByteIntegerMSB(b, 16) * 0.25;
            double dC_THOURSLAST_Value = Utilities.UnPackTwoByteIntegerMSB(b, 18) * 0.25;
            double dTPLAST_Value = Utilities.UnPackFourByteIntegerMSB(b, 20) * 5;

            // Values are written in byte order. Slot 2 holds the four-byte field at offset 4 and
            // slot 3 the two-byte field at offset 8, so each 8-byte group fills three consecutive
            // slots.
            d.szSubINFOTYPEValue[0] = string.Format("{0} {1}", dF_THOURSLIFE_Value, "(hours)");
            d.szSubINFOTYPEValue[1] = string.Format("{0} {1}", dC_THOURSLIFE_Value, "(hours)");
            d.szSubINFOTYPEValue[2] = unchecked(string.Format("{0} {1}", dLIFECOUNT_Value, "(counts)"));
            d.szSubINFOTYPEValue[3] = string.Format("{0} {1}", dF_THOURS_Value, "(hours)");
            d.szSubINFOTYPEValue[4] = string.Format("{0} {1}", dC_THOURS_Value, "(hours)");
            d.szSubINFOTYPEValue[5] = string.Format("{0} {1}", dTP_COUNT_Value, "(counts)");
            d.szSubINFOTYPEValue[6] = string.Format("{0} {1}", dF_THOURSLAST_Value, "(hours)");
            d.szSubINFOTYPEValue[7] = string.Format("{0} {1}", dC_THOURSLAST_Value, "(hours)");
            d.szSubINFOTYPEValue[8] = string.Format("{0} {1}", dTPLAST_Value, "(counts)");
            d.ucNumSubINFOTYPES = 9;
        }
        #endregion
        #region INFOTYPE=0x06 - 5.50 Specific Parameters For a Test Sys
        /// <summary>
        /// Fills six readings from the first two 8-byte groups, offsets 0 through 15. Every field,
        /// two-byte or four-byte, is scaled by 0.5 and suffixed "(seconds)", so a raw 7 becomes
        /// 3.5. Bytes from offset 16 on are not read.
        /// </summary>
        private void DecodeHalfScaleInfoSet(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord d)
        {
            d.szSubINFOTYPEName[0] = "Federal Testprocedure Min";
            d.szSubINFOTYPEName[1] = "California Testprocedure Min";
            d.szSubINFOTYPEName[2] = "Federal Testprocedure Max";
            d.szSubINFOTYPEName[3] = "California Testprocedure Max";
            d.szSubINFOTYPEName[4] = "Federal Testprocedure Sum";
            d.szSubINFOTYPEName[5] = "California Testprocedure Sum";

            double dF_THMIN_Value = Utilities.UnPackTwoByteIntegerMSB(b, 0) * 0.5;
            double dC_THMIN_Value = Utilities.UnPackTwoByteIntegerMSB(b, 2) * 0.5;
            double dTHTOTAL_Value = Utilities.UnPackFourByteIntegerMSB(b, 4) * 0.5;
            double dF_THMAX_Value = Utilities.UnPackTwoByteIntegerMSB(b, 8) * 0.5;
            double dC_THMAX_Value = Utilities.UnPackTwoByteIntegerMSB(b, 10) * 0.5;
            double dEX_THOURSTOT_Value = Utilities.UnPackFourByteIntegerMSB(b, 12) * 0.5;

            // Values follow byte order. Slot 2 gets the four-byte field at offset 4, slots 3 and 4
            // the two-byte fields at offsets 8 and 10, and slot 5 the four-byte field at offset
            // 12.
            d.szSubINFOTYPEValue[0] = string.Format("{0} {1}", dF_THMIN_Value, "(seconds)");
            d.szSubINFOTYPEValue[1] = string.Format("{0} {1}", dC_THMIN_Value, "(seconds)");
            d.szSubINFOTYPEValue[2] = unchecked(string.Format("{0} {1}", dTHTOTAL_Value, "(seconds)"));
            d.szSubINFOTYPEValue[3] = string.Format("{0} {1}", dF_THMAX_Value, "(seconds)");
            d.szSubINFOTYPEValue[4] = string.Format("{0} {1}", dC_THMAX_Value, "(seconds)");
            d.szSubINFOTYPEValue[5] = string.Format("{0} {1}", dEX_THOURSTOT_Value, "(seconds)");
            // Only six slots are filled, so the count is 6 rather than the 9 used by the
            // three-group decoders.
            d.ucNumSubINFOTYPES = 6;
        }
        #endregion
        #region INFOTYPE=0x0B - 5.55 Average Distance Travelled With MIL -  F3.5
        /// <summary>
        /// Uses the same nine-slot, three-group layout as the 0.25-step decoder above, but every
        /// field is taken at a factor of 1, so the raw integer prints unchanged: a raw 1500 shows
        /// as 1500. Two-byte fields get a kilometre suffix and four-byte fields a counts suffix.
        /// </summary>
        private void DecodeUnitScaleInfoSet(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord d)
        {
            d.szSubINFOTYPEName[0] = "Federal Testprocedure Lifetime";
            d.szSubINFOTYPEName[1] = "California Testprocedure Lifetime";
            d.szSubINFOTYPEName[2] = "Federal Testprocedure Count";
            d.szSubINFOTYPEName[3] = "California Testprocedure Count";
            d.szSubINFOTYPEName[4] = "Federal Testprocedure Active";
            d.szSubINFOTYPEName[5] = "California Testprocedure Active";
            d.szSubINFOTYPEName[6] = "Federal Testprocedure Last";
            d.szSubINFOTYPEName[7] = "California Testprocedure Last";
            d.szSubINFOTYPEName[8] = "Testprocedure Last";

            // The multiply by 1 still goes through double, so the printed form is the default
            // double formatting of a whole number, with no decimal part.
            double dF_DISTLIFE_Value = (double)Utilities.UnPackTwoByteIntegerMSB(b, 0) * 1;
            double dC_DISTLIFE_Value = (double)Utilities.UnPackTwoByteIntegerMSB(b, 2) * 1;
            double dLIFECOUNT_Value = (double)Utilities.UnPackFourByteIntegerMSB(b, 4) * 1;
            double dF_DIST_V0ALUE = (double)Utilities.UnPackTwoByteIntegerMSB(b, 8) * 1;
            double dC_DIST_Value = (double)Utilities.UnPackTwoByteIntegerMSB(b, 10) * 1;
            double dTP_COUNT_Value = (double)Utilities.UnPackFourByteIntegerMSB(b, 12) * 1;
            double dF_DISTLAST_Value = (double)Utilities.UnPackTwoByteIntegerMSB(b, 16) * 1;
            double dC_DISTLAST_Value = (double)Utilities.UnPackTwoByteIntegerMSB(b, 18) * 1;
            double dTPLAST_Value = (double)Utilities.UnPackFourByteIntegerMSB(b, 20) * 1;

            // The value index follows byte order, as in the other nine-slot decoders, so index 2
            // is the four-byte field at offset 4 and index 3 the two-byte field at offset 8.
            d.szSubINFOTYPEValue[0] = string.Format("{0} {1}", dF_DISTLIFE_Value, "(kilometers");
            d.szSubINFOTYPEValue[1] = string.Format("{0} {1}", dC_DISTLIFE_Value, "(kilometers");
            d.szSubINFOTYPEValue[2] = unchecked(string.Format("{0} {1}", dLIFECOUNT_Value, "(counts)"));
            d.szSubINFOTYPEValue[3] = string.Format("{0} {1}", dF_DIST_V0ALUE, "(kilometers");
            d.szSubINFOTYPEValue[4] = string.Format("{0} {1}", dC_DIST_Value, "(kilometers");
            d.szSubINFOTYPEValue[5] = string.Format("{0} {1}", dTP_COUNT_Value, "(counts)");
            d.szSubINFOTYPEValue[6] = string.Format("{0} {1}", dF_DISTLAST_Value, "(kilometers");
            d.szSubINFOTYPEValue[7] = string.Format("{0} {1}", dC_DISTLAST_Value, "(kilometers");
            d.szSubINFOTYPEValue[8] = string.Format("{0} {1}", dTPLAST_Value, "(counts)");
            d.ucNumSubINFOTYPES = 9;
        }
        #endregion
        #region INFOTYPE=0x0C - 5.56 Num DPF Regenerations - F3.6
        /// <summary>
        /// Reads only the first 8 bytes: two 10-second-step fields and one four-byte field taken as
        /// a count.
        /// </summary>
        private void DecodeShortDurationInfoSet(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord d)
        {
            // Only three labels are set; slots 3 and up are not written by this method.
            d.szSubINFOTYPEName[0] = "DPF Regeneration Lifetime";
            d.szSubINFOTYPEName[1] = "DPF Regeneration Time";
            d.szSubINFOTYPEName[2] = "DPF Regeneration Cycle Count";

            // Both two-byte fields are in 10-second steps: a raw 6 gives 60 seconds before it is
            // passed to SecondsToDDHHMMSS.
            string sDPF_THOURS_LIFE_Value = Utilities.SecondsToDDHHMMSS((double)Utilities.UnPackTwoByteIntegerMSB(b, 0) * 10);
            string sDPF_THOURS_Value = Utilities.SecondsToDDHHMMSS((double)Utilities.UnPackTwoByteIntegerMSB(b, 2) * 10);
            // The cycle-count field is shown as a plain number, so a raw count of 90 displays as 90.
            string sDPF_REGENS_NUM_Value = string.Format("{0}", (double)Utilities.UnPackFourByteIntegerMSB(b, 4) * 1);

            d.szSubINFOTYPEValue[0] = string.Format("{0} (sec)", sDPF_THOURS_LIFE_Value);
            d.szSubINFOTYPEValue[1] = string.Format("{0} (sec)", sDPF_THOURS_Value);
            d.szSubINFOTYPEValue[2] = string.Format("{0} (counts)", sDPF_REGENS_NUM_Value);
            d.ucNumSubINFOTYPES = 3;
        }
        #endregion
        #region INFOTYPE=0x0D - 5.57 Num DPF Regeneration Starts  - F3.7
        /// <summary>
        /// Reads one 8-byte group as three counts at a factor of 1: two-byte fields at offsets 0
        /// and 2 and a four-byte field at offset 4. A raw 12 prints as 12.
        /// </summary>
        private void DecodeShortUnitInfoSet(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord d)
        {
            d.szSubINFOTYPEName[0] = "DPF Lifetime Successful";
            d.szSubINFOTYPEName[1] = "DPF Lifetime Not Successful";
            d.szSubINFOTYPEName[2] = "DPF Regeneration Starts";

            double dDPF_STARTS_LIFE_OK_Value = (double)Utilities.UnPackTwoByteIntegerMSB(b, 0) * 1;
            double dDPF_STARTS_LIFE_NOT_OK_Value = (double)Utilities.UnPackTwoByteIntegerMSB(b, 2) * 1;
            // The four-byte field converts to double without loss, because any 32-bit integer fits
            // in a double's 53-bit mantissa.
            double dDPF_STARTS_Value = (double)Utilities.UnPackFourByteIntegerMSB(b, 4) * 1;

            d.szSubINFOTYPEValue[0] = string.Format("{0} {1}", dDPF_STARTS_LIFE_OK_Value, "(counts");
            d.szSubINFOTYPEValue[1] = string.Format("{0} {1}", dDPF_STARTS_LIFE_NOT_OK_Value, "(counts)");
            d.szSubINFOTYPEValue[2] = unchecked(string.Format("{0} {1}", dDPF_STARTS_Value, "(counts)"));
            d.ucNumSubINFOTYPES = 3;
        }
        #endregion

        #region INFOTYPE=0x0E - 5.58 Other DPF Parameters - F3.8
        /// <summary>
        /// f-MAX_DP_MIN - Max Differential Pressure At Minimum Flow
        /// f-MIN_DP_MAG - Min Delta Differential Pressure @ Minimum Flow
        /// f-MAX_DP_MAX - Max Differential Pressure @ Maximum Flow
        /// f-MIN_DP_MAG - Min Delta Differential Pressure @ Maximum Flow
        /// f-MAX_DP_SUM - Max Sum Of Differential Pressure Delta
        /// f-MAX_IFP - Maximum Inlet Flow Pressure
        /// </summary>
        private void DecodeMixedScaleInfoSet(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord d)
        {
            // Six pressure readings come from the first 16 bytes, each with its own factor; labels
            // and values are paired only by index.
            d.szSubINFOTYPEName[0] = "Max Differential Pressure At Minimum Flow";
            d.szSubINFOTYPEName[1] = "Min Delta Differential Pressure @ Minimum Flow";
            d.szSubINFOTYPEName[2] = "Max Differential Pressure @ Maximum Flow";
            d.szSubINFOTYPEName[3] = "Min Delta Differential Pressure @ Maximum Flow";
            d.szSubINFOTYPEName[4] = "Max Sum Of Differential Pressure Delta";
            d.szSubINFOTYPEName[5] = "Maximum Inlet Flow Pressure";

            // Factors by slot are 10, 10, 1, 0.25, 0.25 and 5. A raw 12 gives 120 at offset 0, 3
            // at offset 8 and 60 at offset 12.
            double dDP_MIN_MAX_VALUE = (double)Utilities.UnPackTwoByteIntegerMSB(b, 0) * 10;
            double dMIN_MIN_DP_VALUE = (double)Utilities.UnPackTwoByteIntegerMSB(b, 2) * 10;
            double dDP_MAX_MAX_VALUE = (double)Utilities.UnPackFourByteIntegerMSB(b, 4) * 1;
            double dMIN_MAX_DP_MAG_VALUE = (double)Utilities.UnPackTwoByteIntegerMSB(b, 8) * 0.25;
            double dDP_SUM_MAX_VALUE = (double)Utilities.UnPackTwoByteIntegerMSB(b, 10) * 0.25;
            double dMAX_P_MAG_VALUE = (double)Utilities.UnPackFourByteIntegerMSB(b, 12) * 5;

            // Slots 0 to 4 are suffixed hPa. The formatted number is the already scaled double, so
            // the suffix applies to the value after the factor.
            d.szSubINFOTYPEValue[0] = unchecked(string.Format("{0} {1}", dDP_MIN_MAX_VALUE, "(hPa)"));
            d.szSubINFOTYPEValue[1] = string.Format("{0} {1}", dMIN_MIN_DP_VALUE, "(hPa)");
            d.szSubINFOTYPEValue[2] = unchecked(string.Format("{0} {1}", dDP_MAX_MAX_VALUE, "(hPa)"));
            d.szSubINFOTYPEValue[3] = string.Format("{0} {1}", dMIN_MAX_DP_MAG_VALUE, "(hPa)");
            d.szSubINFOTYPEValue[4] = string.Format("{0} {1}", dDP_SUM_MAX_VALUE, "(hPa)");
            // Only this last slot, from the four-byte field at offset 12, is suffixed kPa.
            d.szSubINFOTYPEValue[5] = string.Format("{0} {1}", dMAX_P_MAG_VALUE, "(kPa)");
            d.ucNumSubINFOTYPES = 6;
        }
        #endregion
    }
}
