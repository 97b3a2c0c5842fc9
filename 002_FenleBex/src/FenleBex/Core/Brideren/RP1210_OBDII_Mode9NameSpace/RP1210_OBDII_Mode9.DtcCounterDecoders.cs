/*
 * Decodes fixed-layout blocks of four-byte integers into named display entries on an INFOTYPE
 * record. Each decoder writes its labels into szSubINFOTYPEName, reads consecutive values from
 * data starting at index 0 with field i at offset 4*i, turns each value into text, and stores it
 * at the same index in szSubINFOTYPEValue. Each decoder finishes by setting ucNumSubINFOTYPES to
 * the number of entries it wrote. Six of the decoders render every value through
 * Utilities.SecondsToDDHHMMSS, while DecodeTwelveCounters prints plain numbers with a unit suffix.
 * The decoders share no state beyond the record they are handed.
 */
namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace
{
    public partial class RP1210_OBDII_Mode9
    {
        /// <summary>
        /// Fills eight name/value pairs from a 32-byte block. The caller must supply at least 32
        /// bytes in data, since the last read starts at offset 28, and the record's name and value
        /// arrays must each have at least eight slots.
        /// </summary>
        private void DecodeEightDurations(byte[] data, int length, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            // Labels are assigned by index before any data is read, so name slot i always pairs
            // with value slot i, which is filled from offset 4*i below.
            record.szSubINFOTYPEName[0] = "ECU Time";
            record.szSubINFOTYPEName[1] = "DTC Generation Count";
            record.szSubINFOTYPEName[2] = "Active Engine Faults";
            record.szSubINFOTYPEName[3] = "Inactive Engine Faults";
            record.szSubINFOTYPEName[4] = "Engine Seconds";
            record.szSubINFOTYPEName[5] = "Override Seconds";
            record.szSubINFOTYPEName[6] = "Derated Seconds";
            record.szSubINFOTYPEName[7] = "Average Load Factor";
            // Every field, including the ones labelled as counts or a load factor, goes through
            // the same seconds-to-days/hours/minutes/seconds conversion, so all eight values
            // appear in one duration format.
            string text = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 0));
            string text2 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 4));
            string text3 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 8));
            string text4 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 12));
            string text5 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 16));
            string text6 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 20));
            string text7 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 24));
            string text8 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 28));
            // Wrapping each string in the "{0}" format does not change its text; the value slot
            // receives exactly what SecondsToDDHHMMSS returned.
            record.szSubINFOTYPEValue[0] = string.Format("{0}", text);
            record.szSubINFOTYPEValue[1] = string.Format("{0}", text2);
            record.szSubINFOTYPEValue[2] = string.Format("{0}", text3);
            record.szSubINFOTYPEValue[3] = string.Format("{0}", text4);
            record.szSubINFOTYPEValue[4] = string.Format("{0}", text5);
            record.szSubINFOTYPEValue[5] = string.Format("{0}", text6);
            record.szSubINFOTYPEValue[6] = string.Format("{0}", text7);
            record.szSubINFOTYPEValue[7] = string.Format("{0}", text8);
            // The count is set last and tells readers of the record how many leading slots are
            // valid. Slots past index 7 are not touched, so they keep whatever an earlier decode
            // left in them.
            record.ucNumSubINFOTYPES = 8;
        }

        /// <summary>
        /// Extends the eight-field layout with two more duration fields, for ten fields in a
        /// 40-byte block. The data must hold at least 40 bytes, and both record arrays need ten
        /// slots.
        /// </summary>
        private void DecodeTenDurations(byte[] data, int length, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = "ECU Time";
            record.szSubINFOTYPEName[1] = "DTC Generation Count";
            record.szSubINFOTYPEName[2] = "Active Engine Faults";
            record.szSubINFOTYPEName[3] = "Inactive Engine Faults";
            record.szSubINFOTYPEName[4] = "Engine Seconds";
            record.szSubINFOTYPEName[5] = "Override Seconds";
            record.szSubINFOTYPEName[6] = "Derated Seconds";
            record.szSubINFOTYPEName[7] = "Average Load Factor";
            // Indexes 0 to 7 carry the same labels as DecodeEightDurations, so a block decoded
            // here lists the same first eight entries plus two derate-time entries.
            record.szSubINFOTYPEName[8] = "Ambient-Temp Derated Seconds";
            record.szSubINFOTYPEName[9] = "Altitude Derated Seconds";
            string text = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 0));
            string text2 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 4));
            string text3 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 8));
            string text4 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 12));
            string text5 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 16));
            string text6 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 20));
            string text7 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 24));
            string text8 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 28));
            // The two extra fields sit directly after the first eight: field 8 at offset 32 and
            // field 9 at offset 36, which is why 40 bytes are needed.
            string text9 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 32));
            string text10 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 36));
            record.szSubINFOTYPEValue[0] = string.Format("{0}", text);
            record.szSubINFOTYPEValue[1] = string.Format("{0}", text2);
            record.szSubINFOTYPEValue[2] = string.Format("{0}", text3);
            record.szSubINFOTYPEValue[3] = string.Format("{0}", text4);
            record.szSubINFOTYPEValue[4] = string.Format("{0}", text5);
            record.szSubINFOTYPEValue[5] = string.Format("{0}", text6);
            record.szSubINFOTYPEValue[6] = string.Format("{0}", text7);
            record.szSubINFOTYPEValue[7] = string.Format("{0}", text8);
            record.szSubINFOTYPEValue[8] = string.Format("{0}", text9);
            record.szSubINFOTYPEValue[9] = string.Format("{0}", text10);
            record.ucNumSubINFOTYPES = 10;
        }

        /// <summary>
        /// Decodes a six-field, 24-byte block whose first label differs from the other layouts. As
        /// in the other duration decoders, every field is shown as a duration.
        /// </summary>
        private void DecodeSixDurations(byte[] data, int length, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            // Slot 0 is labelled as a generation time here rather than ECU time, while slots 1 to
            // 4 keep the labels used by the eight- and ten-field layouts.
            record.szSubINFOTYPEName[0] = "DTC Generation Time";
            record.szSubINFOTYPEName[1] = "DTC Generation Count";
            record.szSubINFOTYPEName[2] = "Active Engine Faults";
            record.szSubINFOTYPEName[3] = "Inactive Engine Faults";
            record.szSubINFOTYPEName[4] = "Engine Seconds";
            record.szSubINFOTYPEName[5] = "Engine Starts";
            // Reads offsets 0, 4, 8, 12, 16 and 20, so data needs at least 24 bytes.
            string text = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 0));
            string text2 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 4));
            string text3 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 8));
            string text4 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 12));
            string text5 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 16));
            string text6 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 20));
            record.szSubINFOTYPEValue[0] = string.Format("{0}", text);
            record.szSubINFOTYPEValue[1] = string.Format("{0}", text2);
            record.szSubINFOTYPEValue[2] = string.Format("{0}", text3);
            record.szSubINFOTYPEValue[3] = string.Format("{0}", text4);
            record.szSubINFOTYPEValue[4] = string.Format("{0}", text5);
            record.szSubINFOTYPEValue[5] = string.Format("{0}", text6);
            record.ucNumSubINFOTYPES = 6;
        }

        /// <summary>
        /// Decodes a 48-byte block of twelve integer fields and prints each as a plain number
        /// followed by a unit, instead of converting it to a duration.
        /// </summary>
        private void DecodeTwelveCounters(byte[] data, int length, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = "ECU Time";
            record.szSubINFOTYPEName[1] = "DTC Generation Count";
            record.szSubINFOTYPEName[2] = "Active Engine Faults";
            record.szSubINFOTYPEName[3] = "Inactive Engine Faults";
            record.szSubINFOTYPEName[4] = "Engine Seconds";
            record.szSubINFOTYPEName[5] = "Engine Starts";
            record.szSubINFOTYPEName[6] = "Derated Seconds";
            record.szSubINFOTYPEName[7] = "Override Seconds";
            record.szSubINFOTYPEName[8] = "Fleet Fuel Economy - Instantaneous";
            record.szSubINFOTYPEName[9] = "Fleet Fuel Economy - Averaged";
            record.szSubINFOTYPEName[10] = "Fleet Fuel Consumed [gal]";
            record.szSubINFOTYPEName[11] = "Fleet Distance";
            // Each unpacked integer is widened to double before formatting, so the value keeps its
            // magnitude but is printed in double format, e.g. 3600 becomes "3600".
            double num = (double)Utilities.UnPackFourByteIntegerMSB(data, 0);
            double num2 = (double)Utilities.UnPackFourByteIntegerMSB(data, 4);
            double num3 = (double)Utilities.UnPackFourByteIntegerMSB(data, 8);
            double num4 = (double)Utilities.UnPackFourByteIntegerMSB(data, 12);
            double num5 = (double)Utilities.UnPackFourByteIntegerMSB(data, 16);
            double num6 = (double)Utilities.UnPackFourByteIntegerMSB(data, 20);
            double num7 = (double)Utilities.UnPackFourByteIntegerMSB(data, 24);
            double num8 = (double)Utilities.UnPackFourByteIntegerMSB(data, 28);
            double num9 = (double)Utilities.UnPackFourByteIntegerMSB(data, 32);
            double num10 = (double)Utilities.UnPackFourByteIntegerMSB(data, 36);
            double num11 = (double)Utilities.UnPackFourByteIntegerMSB(data, 40);
            double num12 = (double)Utilities.UnPackFourByteIntegerMSB(data, 44);
            // With the "{0} {1}" format, a raw value of 3600 at offset 0 produces "3600 sec".
            record.szSubINFOTYPEValue[0] = string.Format("{0} {1}", num, "sec");
            // Unitless fields still pass through the two-part format, so a count of 5 becomes "5 "
            // with a trailing space after the number.
            record.szSubINFOTYPEValue[1] = string.Format("{0} {1}", num2, "");
            record.szSubINFOTYPEValue[2] = string.Format("{0} {1}", num3, "");
            record.szSubINFOTYPEValue[3] = string.Format("{0} {1}", num4, "");
            record.szSubINFOTYPEValue[4] = string.Format("{0} {1}", num5, "sec");
            record.szSubINFOTYPEValue[5] = string.Format("{0} {1}", num6, "");
            record.szSubINFOTYPEValue[6] = string.Format("{0} {1}", num7, "sec");
            record.szSubINFOTYPEValue[7] = string.Format("{0} {1}", num8, "sec");
            // Fields 8 to 11 reuse the same integer read as every other field. No scaling is
            // applied, so the mpg, gal and mi figures are the raw stored integers.
            record.szSubINFOTYPEValue[8] = string.Format("{0} {1}", num9, "mpg");
            record.szSubINFOTYPEValue[9] = string.Format("{0} {1}", num10, "mpg");
            record.szSubINFOTYPEValue[10] = string.Format("{0} {1}", num11, "gal");
            record.szSubINFOTYPEValue[11] = string.Format("{0} {1}", num12, "mi");
            // Twelve entries need at least 48 bytes in data, because the last read starts at
            // offset 44, and twelve slots in each record array.
            record.ucNumSubINFOTYPES = 12;
        }

        /// <summary>
        /// Decodes a 16-byte block into the first four entries of the eight-field layout, using the
        /// same labels and the same duration formatting for every value.
        /// </summary>
        private void DecodeFourDurationsA(byte[] data, int length, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = "ECU Time";
            record.szSubINFOTYPEName[1] = "DTC Generation Count";
            record.szSubINFOTYPEName[2] = "Active Engine Faults";
            record.szSubINFOTYPEName[3] = "Inactive Engine Faults";
            string text = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 0));
            string text2 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 4));
            string text3 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 8));
            string text4 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 12));
            record.szSubINFOTYPEValue[0] = string.Format("{0}", text);
            record.szSubINFOTYPEValue[1] = string.Format("{0}", text2);
            record.szSubINFOTYPEValue[2] = string.Format("{0}", text3);
            record.szSubINFOTYPEValue[3] = string.Format("{0}", text4);
            record.ucNumSubINFOTYPES = 4;
        }

        /// <summary>
        /// Decodes a 16-byte block with ECU identity labels in slots 1 to 3. All four fields,
        /// including those labelled as part number, serial number and model, are rendered by
        /// SecondsToDDHHMMSS.
        /// </summary>
        private void DecodeFourDurationsB(byte[] data, int length, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = "ECU Time";
            record.szSubINFOTYPEName[1] = "ECU Part #";
            record.szSubINFOTYPEName[2] = "ECU Serial #";
            record.szSubINFOTYPEName[3] = "ECU Model";
            string text = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 0));
            string text2 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 4));
            string text3 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 8));
            string text4 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 12));
            record.szSubINFOTYPEValue[0] = string.Format("{0}", text);
            record.szSubINFOTYPEValue[1] = string.Format("{0}", text2);
            record.szSubINFOTYPEValue[2] = string.Format("{0}", text3);
            record.szSubINFOTYPEValue[3] = string.Format("{0}", text4);
            record.ucNumSubINFOTYPES = 4;
        }

        /// <summary>
        /// Uses the same labels, offsets and formatting as DecodeFourDurationsB, so it fills the
        /// record identically for the same input bytes.
        /// </summary>
        private void DecodeFourDurationsC(byte[] data, int length, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = "ECU Time";
            record.szSubINFOTYPEName[1] = "ECU Part #";
            record.szSubINFOTYPEName[2] = "ECU Serial #";
            record.szSubINFOTYPEName[3] = "ECU Model";
            string text = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 0));
            string text2 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 4));
            string text3 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 8));
            string text4 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(data, 12));
            record.szSubINFOTYPEValue[0] = string.Format("{0}", text);
            record.szSubINFOTYPEValue[1] = string.Format("{0}", text2);
            record.szSubINFOTYPEValue[2] = string.Format("{0}", text3);
            record.szSubINFOTYPEValue[3] = string.Format("{0}", text4);
            record.ucNumSubINFOTYPES = 4;
        }
    }
}
