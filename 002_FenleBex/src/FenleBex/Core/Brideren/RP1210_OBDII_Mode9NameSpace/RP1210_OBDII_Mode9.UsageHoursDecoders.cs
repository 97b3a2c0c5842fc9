
/*
 * Turns a raw byte payload into named, readable values on a RP1210_OBDII_Mode9INFOTYPERecord
 * passed by reference. Every method first writes labels into szSubINFOTYPEName, then reads
 * unsigned fields at fixed offsets from b. It converts each field, either into a
 * day/hour/minute/second string or by multiplying it by a fixed scale. It writes the results with
 * a unit into szSubINFOTYPEValue and finally sets ucNumSubINFOTYPES. The methods share no state;
 * each depends only on its byte array and the record it fills.
 */
namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace
{
    public partial class RP1210_OBDII_Mode9
    {
        /// <summary>
        /// Reads four four-byte fields at offsets 0, 4, 8 and 12, so b must hold at least 16 bytes.
        /// Each raw value is treated as a count of seconds and turned into text by
        /// SecondsToDDHHMMSS. The name and value arrays need at least four slots.
        /// </summary>
        void ParseElapsedTimeInfo(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord info)
        {
            info.szSubINFOTYPEName[0] = "Total Idle Hours Total";
            info.szSubINFOTYPEName[1] = "Idle Hours After Idle Reset";
            info.szSubINFOTYPEName[2] = "Total Idle Fuel Total";
            info.szSubINFOTYPEName[3] = "Idle Fuel After Idle Reset";

            // Convert seconds to DDD:HH:MM:SS
            string tts = Utilities.SecondsToDDHHMMSS((long)Utilities.UnPackFourByteIntegerMSB( b, 0));
            // Each field is widened to long before conversion, so the seconds helper gets the full
            // four-byte value.
            string tats = Utilities.SecondsToDDHHMMSS((long)Utilities.UnPackFourByteIntegerMSB(b, 4));
            string tfs = Utilities.SecondsToDDHHMMSS((long)Utilities.UnPackFourByteIntegerMSB(b, 8));
            string tafs = Utilities.SecondsToDDHHMMSS((long)Utilities.UnPackFourByteIntegerMSB(b, 12));

            // Formatting a single string with "{0}" gives back the same text, so the values are
            // the converted strings unchanged.
            info.szSubINFOTYPEValue[0] = string.Format("{0}", tts);
            info.szSubINFOTYPEValue[1] = string.Format("{0}", tats);
            info.szSubINFOTYPEValue[2] = string.Format("{0}", tfs);
            info.szSubINFOTYPEValue[3] = string.Format("{0}", tafs);
            // The count records how many name/value slots this call filled. Slots past the fourth
            // keep whatever they held before.
            info.ucNumSubINFOTYPES = 4;
        }

        /// <summary>
        /// Uses the same layout, conversion and labels as ParseElapsedTimeInfo, so the same bytes
        /// give identical output. Changing one of these methods does not change the other.
        /// </summary>
        void ParseOperatingTimeInfo(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord info)
        {
            info.szSubINFOTYPEName[0] = "Total Idle Hours Total";
            info.szSubINFOTYPEName[1] = "Idle Hours After Idle Reset";
            info.szSubINFOTYPEName[2] = "Total Idle Fuel Total";
            info.szSubINFOTYPEName[3] = "Idle Fuel After Idle Reset";

            // Convert seconds to DDD:HH:MM:SS
            string tts = Utilities.SecondsToDDHHMMSS((long)Utilities.UnPackFourByteIntegerMSB(b, 0));
            string tats = Utilities.SecondsToDDHHMMSS((long)Utilities.UnPackFourByteIntegerMSB(b, 4));
            string tfs = Utilities.SecondsToDDHHMMSS((long)Utilities.UnPackFourByteIntegerMSB(b, 8));
            string tafs = Utilities.SecondsToDDHHMMSS((long)Utilities.UnPackFourByteIntegerMSB(b, 12));

            info.szSubINFOTYPEValue[0] = string.Format("{0}", tts);
            info.szSubINFOTYPEValue[1] = string.Format("{0}", tats);
            info.szSubINFOTYPEValue[2] = string.Format("{0}", tfs);
            info.szSubINFOTYPEValue[3] = string.Format("{0}", tafs);
            info.ucNumSubINFOTYPES = 4;
        }

        /// <summary>
        /// Again the same 16-byte, four-field seconds decoding as the two methods above, with the
        /// same labels and count.
        /// </summary>
        void ParseTimeSinceStartInfo(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord info)
        {
            info.szSubINFOTYPEName[0] = "Total Idle Hours Total";
            info.szSubINFOTYPEName[1] = "Idle Hours After Idle Reset";
            info.szSubINFOTYPEName[2] = "Total Idle Fuel Total";
            info.szSubINFOTYPEName[3] = "Idle Fuel After Idle Reset";

            // Convert seconds to DDD:HH:MM:SS
            string tts = Utilities.SecondsToDDHHMMSS((long)Utilities.UnPackFourByteIntegerMSB(b, 0));
            string tats = Utilities.SecondsToDDHHMMSS((long)Utilities.UnPackFourByteIntegerMSB(b, 4));
            string tfs = Utilities.SecondsToDDHHMMSS((long)Utilities.UnPackFourByteIntegerMSB(b, 8));
            string tafs = Utilities.SecondsToDDHHMMSS((long)Utilities.UnPackFourByteIntegerMSB(b, 12));

            info.szSubINFOTYPEValue[0] = string.Format("{0}", tts);
            info.szSubINFOTYPEValue[1] = string.Format("{0}", tats);
            info.szSubINFOTYPEValue[2] = string.Format("{0}", tfs);
            info.szSubINFOTYPEValue[3] = string.Format("{0}", tafs);
            info.ucNumSubINFOTYPES = 4;
        }

        /// <summary>
        /// Reads four two-byte fields at offsets 0, 2, 4 and 6, so b must hold at least 8 bytes.
        /// Each field has its own scale factor. For example, a raw 150 at offset 0 becomes 1500
        /// Miles, while a raw 150 at offset 2 becomes 37.5 Miles.
        /// </summary>
        void ParseScaledTwoByteInfo(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord info)
        {
            info.szSubINFOTYPEName[0] = "Total Vehicle Distance Total";
            info.szSubINFOTYPEName[1] = "Distance After Reset";
            info.szSubINFOTYPEName[2] = "Total Fuel Used Total";
            info.szSubINFOTYPEName[3] = "Fuel Used After Reset";

            // The products are doubles so that the fractional scales of 0.25 and 0.5 keep their
            // halves and quarters. string.Format with no format provider uses the current culture,
            // so the decimal separator in the output can vary.
            double tvd = Utilities.UnPackTwoByteIntegerMSB(b, 0) * 10;
            double adar = Utilities.UnPackTwoByteIntegerMSB(b, 2) * 0.25;
            // A scale of 1 leaves the raw value unchanged; the field is only converted to double.
            double tfu = Utilities.UnPackTwoByteIntegerMSB(b, 4) * 1;
            double afu = Utilities.UnPackTwoByteIntegerMSB(b, 6) * 0.5;

            info.szSubINFOTYPEValue[0] = string.Format("{0} {1}", tvd, "Miles");
            info.szSubINFOTYPEValue[1] = string.Format("{0} {1}", adar, "Miles");
            info.szSubINFOTYPEValue[2] = string.Format("{0} {1}", tfu, "Gallons");
            info.szSubINFOTYPEValue[3] = string.Format("{0} {1}", afu, "Gallons");
            info.ucNumSubINFOTYPES = 4;
        }

        /// <summary>
        /// Mixes field widths: two-byte fields at offsets 0, 2, 4 and 6, one four-byte field at
        /// offset 8, and two-byte fields at 12 and 14. The last read ends at byte 16, so b must
        /// hold at least 16 bytes, and both arrays need seven slots.
        /// </summary>
        void ParseMixedScaledSevenFieldInfo(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord info)
        {
            info.szSubINFOTYPEName[0] = "Vehicle Hours Total";
            info.szSubINFOTYPEName[1] = "Vehicle Running Hours After Run Reset";
            info.szSubINFOTYPEName[2] = "Total Engine Fuel Used";
            info.szSubINFOTYPEName[3] = "Ignition Cycle Fuel Used";
            info.szSubINFOTYPEName[4] = "Total Average Fuel Rate";
            info.szSubINFOTYPEName[5] = "Ignition Cycle Average Fuel Rate";
            info.szSubINFOTYPEName[6] = "Ignition Cycle Counter";

            double vh = Utilities.UnPackTwoByteIntegerMSB(b, 0) * 0.5;
            double arh = Utilities.UnPackTwoByteIntegerMSB(b, 2) * 10;
            double tf = Utilities.UnPackTwoByteIntegerMSB(b, 4) * 0.5;
            double f = Utilities.UnPackTwoByteIntegerMSB(b, 6) * 10;
            // This is the only four-byte field in the method, so it takes offsets 8 through 11 and
            // the next field starts at 12.
            double tfr = Utilities.UnPackFourByteIntegerMSB(b, 8) * 1;
            double atr = Utilities.UnPackTwoByteIntegerMSB(b, 12) * 10;
            // With a scale of 0.5, a raw 7 at offset 14 becomes 3.5 Cycles.
            double ic = Utilities.UnPackTwoByteIntegerMSB(b, 14) * 0.5;

            info.szSubINFOTYPEValue[0] = string.Format("{0} {1}", vh, "Hours");
            info.szSubINFOTYPEValue[1] = string.Format("{0} {1}", arh, "Hours");
            info.szSubINFOTYPEValue[2] = string.Format("{0} {1}", tf, "Gallons");
            info.szSubINFOTYPEValue[3] = string.Format("{0} {1}", f, "Gallons");
            info.szSubINFOTYPEValue[4] = string.Format("{0} {1}", tfr, "Gallons per Hour");
            info.szSubINFOTYPEValue[5] = string.Format("{0} {1}", atr, "Gallons per Hour");
            info.szSubINFOTYPEValue[6] = string.Format("{0} {1}", ic, "Cycles");
            // Seven slots are filled here, so callers that read by ucNumSubINFOTYPES see all seven
            // pairs.
            info.ucNumSubINFOTYPES = 7;
        }

        /// <summary>
        /// Uses the same offsets and scale factors as ParseScaledTwoByteInfo, so b again needs at
        /// least 8 bytes. Only the labels and unit strings differ. For example, a raw 40 at offset
        /// 2 becomes 10 Hour.
        /// </summary>
        void ParseTwoByteRatioInfo(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord info)
        {
            info.szSubINFOTYPEName[0] = "Total Idle Hours Total";
            info.szSubINFOTYPEName[1] = "Idle Hours After Idle Reset";
            info.szSubINFOTYPEName[2] = "Total Idle Fuel Total";
            info.szSubINFOTYPEName[3] = "Idle Fuel After Idle Reset";

            double tth = Utilities.UnPackTwoByteIntegerMSB(b, 0) * 10;
            double aaht = Utilities.UnPackTwoByteIntegerMSB(b, 2) * 0.25;
            double tfu = Utilities.UnPackTwoByteIntegerMSB(b, 4) * 1;
            double afu = Utilities.UnPackTwoByteIntegerMSB(b, 6) * 0.5;

            info.szSubINFOTYPEValue[0] = string.Format("{0} {1}", tth, "Hour");
            info.szSubINFOTYPEValue[1] = string.Format("{0} {1}", aaht, "Hour");
            info.szSubINFOTYPEValue[2] = string.Format("{0} {1}", tfu, "Gallons");
            info.szSubINFOTYPEValue[3] = string.Format("{0} {1}", afu, "Gallons");
            info.ucNumSubINFOTYPES = 4;
        }

        /// <summary>
        /// Decodes fields exactly as ParseMixedScaledSevenFieldInfo does: the same offsets, widths,
        /// scales, labels and units. The two methods give identical output for the same bytes but
        /// are separate code, so an edit to one does not carry over to the other.
        /// </summary>
        void ParseMixedScaledSevenFieldAltInfo(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord info)
        {
            info.szSubINFOTYPEName[0] = "Vehicle Hours Total";
            info.szSubINFOTYPEName[1] = "Vehicle Running Hours After Run Reset";
            info.szSubINFOTYPEName[2] = "Total Engine Fuel Used";
            info.szSubINFOTYPEName[3] = "Ignition Cycle Fuel Used";
            info.szSubINFOTYPEName[4] = "Total Average Fuel Rate";
            info.szSubINFOTYPEName[5] = "Ignition Cycle Average Fuel Rate";
            info.szSubINFOTYPEName[6] = "Ignition Cycle Counter";

            double vh = Utilities.UnPackTwoByteIntegerMSB(b, 0) * 0.5;
            double arh = Utilities.UnPackTwoByteIntegerMSB(b, 2) * 10;
            double tf = Utilities.UnPackTwoByteIntegerMSB(b, 4) * 0.5;
            double f = Utilities.UnPackTwoByteIntegerMSB(b, 6) * 10;
            double tfr = Utilities.UnPackFourByteIntegerMSB(b, 8) * 1;
            double atr = Utilities.UnPackTwoByteIntegerMSB(b, 12) * 10;
            double ic = Utilities.UnPackTwoByteIntegerMSB(b, 14) * 0.5;

            info.szSubINFOTYPEValue[0] = string.Format("{0} {1}", vh, "Hours");
            info.szSubINFOTYPEValue[1] = string.Format("{0} {1}", arh, "Hours");
            info.szSubINFOTYPEValue[2] = string.Format("{0} {1}", tf, "Gallons");
            info.szSubINFOTYPEValue[3] = string.Format("{0} {1}", f, "Gallons");
            info.szSubINFOTYPEValue[4] = string.Format("{0} {1}", tfr, "Gallons per Hour");
            info.szSubINFOTYPEValue[5] = string.Format("{0} {1}", atr, "Gallons per Hour");
            info.szSubINFOTYPEValue[6] = string.Format("{0} {1}", ic, "Cycles");
            info.ucNumSubINFOTYPES = 7;
        }

        /// <summary>
        /// Reads four four-byte fields at offsets 0, 4, 8 and 12, so b must hold at least 16 bytes.
        /// The fields are scaled by 1, 5, 1 and 0.5 in that order.
        /// </summary>
        void ParseFourByteScaledInfo(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord info)
        {
            info.szSubINFOTYPEName[0] = "Engine Hours Total";
            info.szSubINFOTYPEName[1] = "Engine Hours After Run Reset";
            info.szSubINFOTYPEName[2] = "Total Engine Fuel Used";
            info.szSubINFOTYPEName[3] = "Engine Fuel After Run Reset";

            double eht = Utilities.UnPackFourByteIntegerMSB(b, 0) * 1;
            // A scale of 5 turns a raw 3 at offset 4 into 15 Hour.
            double aaht = Utilities.UnPackFourByteIntegerMSB(b, 4) * 5;
            double tefu = Utilities.UnPackFourByteIntegerMSB(b, 8) * 1;
            // A scale of 0.5 turns a raw 9 at offset 12 into 4.5 Gallons.
            double aaefu = Utilities.UnPackFourByteIntegerMSB(b, 12) * 0.5;

            info.szSubINFOTYPEValue[0] = string.Format("{0} {1}", eht, "Hour");
            info.szSubINFOTYPEValue[1] = string.Format("{0} {1}", aaht, "Hour");
            info.szSubINFOTYPEValue[2] = string.Format("{0} {1}", tefu, "Gallons");
            info.szSubINFOTYPEValue[3] = string.Format("{0} {1}", aaefu, "Gallons");
            info.ucNumSubINFOTYPES = 4;
        }

        /// <summary>
        /// Decodes seven four-byte fields with scales that alternate 0.5 and 1, except for a factor
        /// of 5 at offset 16. Both arrays need seven slots.
        /// </summary>
        void ParseFourByteSevenFieldInfo(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord info)
        {
            info.szSubINFOTYPEName[0] = "Vehicle Hours Total";
            info.szSubINFOTYPEName[1] = "Vehicle Running Hours After Run Reset";
            info.szSubINFOTYPEName[2] = "Total Engine Fuel Used";
            info.szSubINFOTYPEName[3] = "Ignition Cycle Fuel Used";
            info.szSubINFOTYPEName[4] = "Total Average Fuel Rate";
            info.szSubINFOTYPEName[5] = "Ignition Cycle Average Fuel Rate";
            info.szSubINFOTYPEName[6] = "Ignition Cycle Counter";

            // Fields here are read at offsets 0, 4, 8, 12, 16, 20 and 24, one four-byte field
            // after another. The highest read, at offset 24, needs b to hold at least 28 bytes.
            double vh = Utilities.UnPackFourByteIntegerMSB(b, 0) * 0.5;
            double arh = Utilities.UnPackFourByteIntegerMSB(b, 4) * 1;
            double tf = Utilities.UnPackFourByteIntegerMSB(b, 8) * 0.5;
            double f = Utilities.UnPackFourByteIntegerMSB(b, 12) * 1;
            // A raw 10 at offset 16 becomes 50 Gallons per Hour.
            double tfr = Utilities.UnPackFourByteIntegerMSB(b, 16) * 5;
            double atr = Utilities.UnPackFourByteIntegerMSB(b, 20) * 1;
            // A raw 9 at offset 24 becomes 4.5 Cycles.
            double ic = Utilities.UnPackFourByteIntegerMSB(b, 24) * 0.5;

            info.szSubINFOTYPEValue[0] = string.Format("{0} {1}", vh, "Hours");
            info.szSubINFOTYPEValue[1] = string.Format("{0} {1}", arh, "Hours");
            info.szSubINFOTYPEValue[2] = string.Format("{0} {1}", tf, "Gallons");
            info.szSubINFOTYPEValue[3] = string.Format("{0} {1}", f, "Gallons");
            info.szSubINFOTYPEValue[4] = string.Format("{0} {1}", tfr, "Gallons per Hour");
            info.szSubINFOTYPEValue[5] = string.Format("{0} {1}", atr, "Gallons per Hour");
            info.szSubINFOTYPEValue[6] = string.Format("{0} {1}", ic, "Cycles");
            info.ucNumSubINFOTYPES = 7;
        }
    }
}
