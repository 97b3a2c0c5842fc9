/*
 * Decodes a fixed 32-byte block into display text for one Mode 9 INFOTYPE record, using three
 * decoders that share a single field layout and differ only in the sub-item names they write. Each
 * decoder writes twelve names, reads twelve integers from data at fixed offsets through the
 * Utilities unpack helpers, and scales each one by a factor set per slot. It then formats each
 * value with two decimals and a unit suffix, stores it at the matching index, and sets the
 * record's sub-item count to twelve. The record is passed by ref, so the caller sees the filled
 * record, and its name and value arrays must already have room for twelve entries.
 */
using System;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace
{
    public partial class RP1210_OBDII_Mode9
    {
        /// <summary>
        /// Fills the record with the DPF-prefixed name set. Two-byte fields sit at offsets 0, 2, 8,
        /// 10, 16, 18, 24 and 26, and four-byte fields at 4, 12, 20 and 28, so the last field ends
        /// at byte 31 and data is expected to hold at least 32 bytes.
        /// </summary>
        private void FillInfoTypeRecordFirst(byte[] data, int length, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            // Names are written by fixed slot index, and whatever value is written at the same
            // index further down is the one displayed beside it.
            record.szSubINFOTYPEName[0] = @"DPF_REGEN_STATUS";
            record.szSubINFOTYPEName[1] = @"DPF_ACTIVE_STATUS";
            record.szSubINFOTYPEName[2] = @"DPF_IS_REGEN_POSSIBLE";
            record.szSubINFOTYPEName[3] = @"DPF_CRC";
            record.szSubINFOTYPEName[4] = @"DPF_PASSIVE";
            record.szSubINFOTYPEName[5] = @"DPF_AVG_HFM";
            record.szSubINFOTYPEName[6] = @"DPF_AVG_VSS";
            record.szSubINFOTYPEName[7] = @"DPF_AVG_DPF_INLET_PRESSURE";
            record.szSubINFOTYPEName[8] = @"DPF_AVG_DPF_INLET_TEMP";
            record.szSubINFOTYPEName[9] = @"DPF_AVE_DPF_INLET_AVG_PRESSURE";
            record.szSubINFOTYPEName[10] = @"DPF_AVG_DPF_OUT_TEMPR";
            record.szSubINFOTYPEName[11] = @"DPF_AVG_DPF_OUT_TEMPR_PASSIVE";
            // The first 16 bytes and the second 16 bytes follow one pattern of widths and factors:
            // two-byte ×10, two-byte ×10, four-byte ×1, two-byte ×0.25, two-byte ×0.25, four-byte
            // ×5. For example, a raw 0x0012 at offset 0 gives 18 × 10 = 180.
            Double DPF_AVG_HFM = (Utilities.UnPackTwoByteIntegerMSB(data, 0) * 10);
            Double DPF_AVG_VSS = (Utilities.UnPackTwoByteIntegerMSB(data, 2) * 10);
            Double DPF_AVG_INLET_PRESSURE = (Utilities.UnPackFourByteIntegerMSB(data, 4) * 1);
            // The 0.25 factor gives quarter-unit steps, so a raw 401 at offset 8 becomes 100.25.
            Double DPF_AVG_INLET_TEMP = (Utilities.UnPackTwoByteIntegerMSB(data, 8) * 0.25);
            Double DPF_AVE_AVG_INLET_PRESSURE = (Utilities.UnPackTwoByteIntegerMSB(data, 10) * 0.25);
            // Four-byte field scaled by 5, so a raw 7 at offset 12 becomes 35.
            Double DPF_AVG_DPF_OUT_TEMPR = (Utilities.UnPackFourByteIntegerMSB(data, 12) * 5d);
            // Offset 16 starts the second half of the block, which repeats the first half's widths
            // and factors exactly.
            Double DPF_AVG_DPF_OUT_TEMPR_PASSIVE = (Utilities.UnPackTwoByteIntegerMSB(data, 16) * 10);
            Double DPF_AVG_PASSIVE_VSS = (Utilities.UnPackTwoByteIntegerMSB(data, 18) * 10);
            Double DPF_AVG_PASSIVE_INLET_PRESSUR = (Utilities.UnPackFourByteIntegerMSB(data, 20) * 1);
            Double DPF_AVG_DPF_PASSIVE_INLETTEMP = (Utilities.UnPackTwoByteIntegerMSB(data, 24) * 0.25);
            Double DPF_AVG_PASSIVE_AVG_INLET_PRESS = (Utilities.UnPackTwoByteIntegerMSB(data, 26) * 0.25);
            Double DPF_PASSIVE_AVG_PASSIVE_INLETTEMP = (Utilities.UnPackFourByteIntegerMSB(data, 28) * 5d);
            // The "0.00" format always prints two decimals and rounds any further digits, so 180
            // is shown as "180.00 g/s". String.Format is given no provider, so the current culture
            // picks the decimal separator, which may be a comma.
            record.szSubINFOTYPEValue[0] = String.Format(@"{0:0.00} {1}", DPF_AVG_HFM, @"g/s");
            record.szSubINFOTYPEValue[1] = String.Format(@"{0:0.00} {1}", DPF_AVG_VSS, @"g/s");
            record.szSubINFOTYPEValue[2] = String.Format(@"{0:0.00} {1}", DPF_AVG_INLET_PRESSURE, @"g/s");
            record.szSubINFOTYPEValue[3] = String.Format(@"{0:0.00} {1}", DPF_AVG_INLET_TEMP, @"hPa");
            record.szSubINFOTYPEValue[4] = String.Format(@"{0:0.00} {1}", DPF_AVE_AVG_INLET_PRESSURE, @"hPa");
            record.szSubINFOTYPEValue[5] = String.Format(@"{0:0.00} {1}", DPF_AVG_DPF_OUT_TEMPR, @"degC");
            record.szSubINFOTYPEValue[6] = String.Format(@"{0:0.00} {1}", DPF_AVG_DPF_OUT_TEMPR_PASSIVE, @"g/s");
            record.szSubINFOTYPEValue[7] = String.Format(@"{0:0.00} {1}", DPF_AVG_PASSIVE_VSS, @"g/s");
            record.szSubINFOTYPEValue[8] = String.Format(@"{0:0.00} {1}", DPF_AVG_PASSIVE_INLET_PRESSUR, @"g/s");
            record.szSubINFOTYPEValue[9] = String.Format(@"{0:0.00} {1}", DPF_AVG_DPF_PASSIVE_INLETTEMP, @"hPa");
            record.szSubINFOTYPEValue[10] = String.Format(@"{0:0.00} {1}", DPF_AVG_PASSIVE_AVG_INLET_PRESS, @"hPa");
            record.szSubINFOTYPEValue[11] = String.Format(@"{0:0.00} {1}", DPF_PASSIVE_AVG_PASSIVE_INLETTEMP, @"degC");
            // Set only after all twelve name and value slots have been written, so the count
            // matches the slots that hold this call's text.
            record.ucNumSubINFOTYPES = 12;
        }

        /// <summary>
        /// Uses the same offsets, factors and unit suffixes as FillInfoTypeRecordFirst and differs
        /// only in filling the record with the NOX_VDC-prefixed name set.
        /// </summary>
        private void FillInfoTypeRecordSecond(byte[] data, int length, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            // Each decoder repeats the offsets and factors inline instead of sharing them, so any
            // change to the field layout has to be made in all three.
            record.szSubINFOTYPEName[0] = @"NOX_VDC_AVG";
            record.szSubINFOTYPEName[1] = @"NOX_VDC_STATUS";
            record.szSubINFOTYPEName[2] = @"NOX_VDC_AVG_ON_MESSAGE";
            record.szSubINFOTYPEName[3] = @"NOX_VDC_AVG_OFF_MESSAGE";
            record.szSubINFOTYPEName[4] = @"NOX_VDC_VAR_ON_MESSAGE";
            record.szSubINFOTYPEName[5] = @"NOX_VDC_VAR_OFF_MESSAGE";
            record.szSubINFOTYPEName[6] = @"NOX_VDC_AVG_ECT";
            record.szSubINFOTYPEName[7] = @"NOX_VDC_AVG_NOX_MODEL_UDS_SIGNAL";
            record.szSubINFOTYPEName[8] = @"NOX_VDC_AVG_DPF_DOWNSTREAM_PRESSURE";
            record.szSubINFOTYPEName[9] = @"NOX_VDC_AVG_OFF_MESSAGE_PRESSURE";
            record.szSubINFOTYPEName[10] = @"NOX_VDC_VAR_DPF_DWNSTRM_PRESSURE";
            record.szSubINFOTYPEName[11] = @"NOX_VDC_HIGHEST_PRESSURE_OFF_MESSAGE";
            // Fields are read at offsets 0 through 28 in increasing order with no gaps, the same
            // sequence as the other two decoders.
            Double NOX_VDC_AVG = (Utilities.UnPackTwoByteIntegerMSB(data, 0) * 10);
            Double NOX_VDC_STATUS = (Utilities.UnPackTwoByteIntegerMSB(data, 2) * 10);
            Double NOX_VDC_AVG_ON_MESSAGE = (Utilities.UnPackFourByteIntegerMSB(data, 4) * 1);
            Double NOX_VDC_AVG_OFF_MESSAGE = (Utilities.UnPackTwoByteIntegerMSB(data, 8) * 0.25);
            Double NOX_VDC_VAR_ON_MESSAGE = (Utilities.UnPackTwoByteIntegerMSB(data, 10) * 0.25);
            Double NOX_VDC_VAR_OFF_MESSAGE = (Utilities.UnPackFourByteIntegerMSB(data, 12) * 5d);
            Double NOX_VDC_AVG_ECT = (Utilities.UnPackTwoByteIntegerMSB(data, 16) * 10);
            Double NOX_VDC_AVG_NOX_MODEL_UDS_SIGNAL = (Utilities.UnPackTwoByteIntegerMSB(data, 18) * 10);
            Double NOX_VDC_AVG_DPF_DOWNSTREAM_PRESSURE = (Utilities.UnPackFourByteIntegerMSB(data, 20) * 1);
            Double NOX_VDC_AVG_OFF_MESSAGE_PRESSURE = (Utilities.UnPackTwoByteIntegerMSB(data, 24) * 0.25);
            Double NOX_VDC_VAR_DPF_DWNSTRM_PRESSURE = (Utilities.UnPackTwoByteIntegerMSB(data, 26) * 0.25);
            Double NOX_VDC_HIGHEST_PRESSURE_OFF_MESSAGE = (Utilities.UnPackFourByteIntegerMSB(data, 28) * 5d);
            // Value slot i is formatted from the i-th decoded field. Here slot 3 holds the
            // two-byte field at offset 8 scaled by 0.25 with the "hPa" suffix, so a raw 401 shows
            // as "100.25 hPa".
            record.szSubINFOTYPEValue[0] = String.Format(@"{0:0.00} {1}", NOX_VDC_AVG, @"g/s");
            record.szSubINFOTYPEValue[1] = String.Format(@"{0:0.00} {1}", NOX_VDC_STATUS, @"g/s");
            record.szSubINFOTYPEValue[2] = String.Format(@"{0:0.00} {1}", NOX_VDC_AVG_ON_MESSAGE, @"g/s");
            record.szSubINFOTYPEValue[3] = String.Format(@"{0:0.00} {1}", NOX_VDC_AVG_OFF_MESSAGE, @"hPa");
            record.szSubINFOTYPEValue[4] = String.Format(@"{0:0.00} {1}", NOX_VDC_VAR_ON_MESSAGE, @"hPa");
            record.szSubINFOTYPEValue[5] = String.Format(@"{0:0.00} {1}", NOX_VDC_VAR_OFF_MESSAGE, @"degC");
            record.szSubINFOTYPEValue[6] = String.Format(@"{0:0.00} {1}", NOX_VDC_AVG_ECT, @"g/s");
            record.szSubINFOTYPEValue[7] = String.Format(@"{0:0.00} {1}", NOX_VDC_AVG_NOX_MODEL_UDS_SIGNAL, @"g/s");
            record.szSubINFOTYPEValue[8] = String.Format(@"{0:0.00} {1}", NOX_VDC_AVG_DPF_DOWNSTREAM_PRESSURE, @"g/s");
            record.szSubINFOTYPEValue[9] = String.Format(@"{0:0.00} {1}", NOX_VDC_AVG_OFF_MESSAGE_PRESSURE, @"hPa");
            record.szSubINFOTYPEValue[10] = String.Format(@"{0:0.00} {1}", NOX_VDC_VAR_DPF_DWNSTRM_PRESSURE, @"hPa");
            record.szSubINFOTYPEValue[11] = String.Format(@"{0:0.00} {1}", NOX_VDC_HIGHEST_PRESSURE_OFF_MESSAGE, @"degC");
            // Twelve slots are filled, the same count as the other decoders.
            record.ucNumSubINFOTYPES = 12;
        }

        /// <summary>
        /// Fills the record with the SCR_VDC-prefixed set plus two unprefixed averages, using the
        /// same layout, factors and suffixes as the other two decoders.
        /// </summary>
        private void FillInfoTypeRecordThird(byte[] data, int length, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            // Slots 2 and 3 carry names without the SCR_VDC prefix but are filled by the same
            // indexed writes as the rest.
            record.szSubINFOTYPEName[0] = @"SCR_VDC_OK_STATUS";
            record.szSubINFOTYPEName[1] = @"SCR_VDC_FAIL_STATUS";
            record.szSubINFOTYPEName[2] = @"HFM_AVG";
            record.szSubINFOTYPEName[3] = @"VSS_AVG";
            record.szSubINFOTYPEName[4] = @"SCR_VDC_INLET_TEMPR_AVG";
            record.szSubINFOTYPEName[5] = @"SCR_VDC_OUT_TEMPR_AVG";
            record.szSubINFOTYPEName[6] = @"SCR_VDC_DIFF_PRESSURE_AVG";
            record.szSubINFOTYPEName[7] = @"SCR_VDC_INLET_TEMP_WHEN_OK";
            record.szSubINFOTYPEName[8] = @"SCR_VDC_OUTLET_TEMP_WHEN_OK";
            record.szSubINFOTYPEName[9] = @"SCR_VDC_PRESSURE_ON_INLET_WHEN_OK";
            record.szSubINFOTYPEName[10] = @"SCR_VDC_PRESSURE_ON_INLET_WHEN_FAIL";
            record.szSubINFOTYPEName[11] = @"SCR_VDC_LOW_PRESSURE_ON_INLET_WHEN_FAIL";
            // For example, a raw 0x0003 at offset 2 gives 3 × 10 = 30, which is formatted below as
            // "30.00 g/s".
            Double SCR_VDC_OK_STATUS = (Utilities.UnPackTwoByteIntegerMSB(data, 0) * 10);
            Double SCR_VDC_FAIL_STATUS = (Utilities.UnPackTwoByteIntegerMSB(data, 2) * 10);
            Double HFM_AVG = (Utilities.UnPackFourByteIntegerMSB(data, 4) * 1);
            Double VSS_AVG = (Utilities.UnPackTwoByteIntegerMSB(data, 8) * 0.25);
            Double SCR_VDC_INLET_TEMPR_AVG = (Utilities.UnPackTwoByteIntegerMSB(data, 10) * 0.25);
            Double SCR_VDC_OUT_TEMPR_AVG = (Utilities.UnPackFourByteIntegerMSB(data, 12) * 5d);
            Double SCR_VDC_DIFF_PRESSURE_AVG = (Utilities.UnPackTwoByteIntegerMSB(data, 16) * 10);
            Double SCR_VDC_INLET_TEMP_WHEN_OK = (Utilities.UnPackTwoByteIntegerMSB(data, 18) * 10);
            Double SCR_VDC_OUTLET_TEMP_WHEN_OK = (Utilities.UnPackFourByteIntegerMSB(data, 20) * 1);
            Double SCR_VDC_PRESSURE_ON_INLET_WHEN_OK = (Utilities.UnPackTwoByteIntegerMSB(data, 24) * 0.25);
            Double SCR_VDC_PRESSURE_ON_INLET_WHEN_FAIL = (Utilities.UnPackTwoByteIntegerMSB(data, 26) * 0.25);
            Double SCR_VDC_LOW_PRESSURE_ON_INLET_WHEN_FAIL = (Utilities.UnPackFourByteIntegerMSB(data, 28) * 5d);
            // The suffix pattern g/s, g/s, g/s, hPa, hPa, degC runs over slots 0–5 and again over
            // slots 6–11, one suffix per position in the repeated factor pattern.
            record.szSubINFOTYPEValue[0] = String.Format(@"{0:0.00} {1}", SCR_VDC_OK_STATUS, @"g/s");
            record.szSubINFOTYPEValue[1] = String.Format(@"{0:0.00} {1}", SCR_VDC_FAIL_STATUS, @"g/s");
            record.szSubINFOTYPEValue[2] = String.Format(@"{0:0.00} {1}", HFM_AVG, @"g/s");
            record.szSubINFOTYPEValue[3] = String.Format(@"{0:0.00} {1}", VSS_AVG, @"hPa");
            record.szSubINFOTYPEValue[4] = String.Format(@"{0:0.00} {1}", SCR_VDC_INLET_TEMPR_AVG, @"hPa");
            record.szSubINFOTYPEValue[5] = String.Format(@"{0:0.00} {1}", SCR_VDC_OUT_TEMPR_AVG, @"degC");
            record.szSubINFOTYPEValue[6] = String.Format(@"{0:0.00} {1}", SCR_VDC_DIFF_PRESSURE_AVG, @"g/s");
            record.szSubINFOTYPEValue[7] = String.Format(@"{0:0.00} {1}", SCR_VDC_INLET_TEMP_WHEN_OK, @"g/s");
            record.szSubINFOTYPEValue[8] = String.Format(@"{0:0.00} {1}", SCR_VDC_OUTLET_TEMP_WHEN_OK, @"g/s");
            record.szSubINFOTYPEValue[9] = String.Format(@"{0:0.00} {1}", SCR_VDC_PRESSURE_ON_INLET_WHEN_OK, @"hPa");
            record.szSubINFOTYPEValue[10] = String.Format(@"{0:0.00} {1}", SCR_VDC_PRESSURE_ON_INLET_WHEN_FAIL, @"hPa");
            record.szSubINFOTYPEValue[11] = String.Format(@"{0:0.00} {1}", SCR_VDC_LOW_PRESSURE_ON_INLET_WHEN_FAIL, @"degC");
            // Written last, as in the other decoders, once every name and value slot for this call
            // has been stored.
            record.ucNumSubINFOTYPES = 12;
        }
    }
}
