/*
 * Turns raw OBD-II Mode 1/Mode 2 data bytes into display text for one PID record. Each decoder
 * reads the payload bytes and scales or masks them. It writes labels into p.szSubPIDDescription
 * and the matching values into p.szValueBinary at the same index, then sets p.ucNumSubPIDs to the
 * number of filled slots. The record is passed by ref, so the caller's record is updated in place
 * and nothing is returned. Most decoders use one linear scaling: byte 0 times 0.005 as volts, and
 * byte 1 times 0.78125 minus 100 as percent; the rest map single bits to text or look a byte up in
 * OBDStandardsTable.
 */
using System;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
    public partial class RP1210_OBDII_Mode1Mode2
    {
        private void DecodeTwoByteScaledPair(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord p)
        {
            // Both words read from offsets 0 and 2 are multiplied by the class-level
            // FirstScaleFactor and SecondScaleFactor. Unlike the byte-based decoders below, no
            // offset is subtracted, so a raw 0 shows as 0% rather than -100%.
            double dValue = (Utilities.UnPackTwoByteIntegerMSB(b, 0) * FirstScaleFactor);
            double iD = (Utilities.UnPackTwoByteIntegerMSB(b, 2) * SecondScaleFactor);
            p.szSubPIDDescription[0] = string.Format("Oxygen sensor voltage");
            p.szSubPIDDescription[1] = string.Format("Short term fuel trim");
            // A double formatted with "{0}" follows the current culture, so the decimal separator
            // can be a comma on some systems.
            p.szValueBinary[0] = string.Format("{0} V", dValue);
            p.szValueBinary[1] = string.Format("{0}% trim", iD);
            p.ucNumSubPIDs = 2;
        }

        private void DecodeRawScaledPairA(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord p)
        {
            // At 0.005 V per count the range is 0 to 1.275 V; for example, 0x80 (128) shows as
            // 0.64 V.
            double dValue = (b[0] * 0.005);
            // 0.78125 is 100/128, so raw 128 shows 0%, raw 0 shows -100% and raw 255 shows
            // 99.21875%; exactly +100% cannot be produced.
            double iD = (b[1] * 0.78125) - (100);
            p.szSubPIDDescription[0] = string.Format("Oxygen sensor voltage");
            p.szSubPIDDescription[1] = string.Format("Long term fuel trim");
            p.szValueBinary[0] = string.Format("{0} V", dValue);
            p.szValueBinary[1] = string.Format("{0}% trim", iD);
            // Only slots 0 and 1 are written. Entries at higher indexes keep whatever they held
            // before, so ucNumSubPIDs is what marks how many pairs are current.
            p.ucNumSubPIDs = 2;
        }

        /// <summary>
        /// Uses the same byte scaling as DecodeRawScaledPairA; its second label reads short term
        /// fuel trim.
        /// </summary>
        private void DecodeScaledPairB(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord p)
        {
            double dValue = (b[0] * 0.005);
            double iD = (b[1] * 0.78125) - (100);
            p.szSubPIDDescription[0] = string.Format("Oxygen sensor voltage");
            p.szSubPIDDescription[1] = string.Format("Short term fuel trim");
            p.szValueBinary[0] = string.Format("{0} V", dValue);
            p.szValueBinary[1] = string.Format("{0}% trim", iD);
            p.ucNumSubPIDs = 2;
        }

        /// <summary>
        /// Uses the same byte scaling and labels as DecodeRawScaledPairA, with long term fuel trim
        /// as the second slot.
        /// </summary>
        private void DecodeScaledPairC(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord p)
        {
            double dValue = (b[0] * 0.005);
            double iD = (b[1] * 0.78125) - (100);
            p.szSubPIDDescription[0] = string.Format("Oxygen sensor voltage");
            p.szSubPIDDescription[1] = string.Format("Long term fuel trim");
            p.szValueBinary[0] = string.Format("{0} V", dValue);
            p.szValueBinary[1] = string.Format("{0}% trim", iD);
            p.ucNumSubPIDs = 2;
        }

        /// <summary>
        /// Uses the same scaling as the other byte-based pair decoders, labelled as short term fuel
        /// trim.
        /// </summary>
        private void DecodeScaledPairD(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord p)
        {
            double dValue = (b[0] * 0.005);
            double iD = (b[1] * 0.78125) - (100);
            p.szSubPIDDescription[0] = string.Format("Oxygen sensor voltage");
            p.szSubPIDDescription[1] = string.Format("Short term fuel trim");
            p.szValueBinary[0] = string.Format("{0} V", dValue);
            p.szValueBinary[1] = string.Format("{0}% trim", iD);
            p.ucNumSubPIDs = 2;
        }

        /// <summary>
        /// Uses the same scaling, labelled as long term fuel trim.
        /// </summary>
        private void DecodeScaledPairF(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord p)
        {
            double dValue = (b[0] * 0.005);
            double iD = (b[1] * 0.78125) - (100);
            p.szSubPIDDescription[0] = string.Format("Oxygen sensor voltage");
            p.szSubPIDDescription[1] = string.Format("Long term fuel trim");
            p.szValueBinary[0] = string.Format("{0} V", dValue);
            p.szValueBinary[1] = string.Format("{0}% trim", iD);
            p.ucNumSubPIDs = 2;
        }

        /// <summary>
        /// Uses the same scaling, labelled as short term fuel trim.
        /// </summary>
        private void DecodeScaledPairG(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord p)
        {
            double dValue = (b[0] * 0.005);
            double iD = (b[1] * 0.78125) - (100);
            p.szSubPIDDescription[0] = string.Format("Oxygen sensor voltage");
            p.szSubPIDDescription[1] = string.Format("Short term fuel trim");
            p.szValueBinary[0] = string.Format("{0} V", dValue);
            p.szValueBinary[1] = string.Format("{0}% trim", iD);
            p.ucNumSubPIDs = 2;
        }

        /// <summary>
        /// Uses the same scaling, but the labels read "Oxygen Sensor Voltage" and "Fuel trim", and
        /// the percent value has no "trim" suffix.
        /// </summary>
        private void DecodeScaledPairH(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord p)
        {
            double dValue = (b[0] * 0.005);
            double iD = (b[1] * 0.78125) - (100);
            p.szSubPIDDescription[0] = string.Format("Oxygen Sensor Voltage");
            p.szSubPIDDescription[1] = string.Format("Fuel trim");
            p.szValueBinary[0] = string.Format("{0} V", dValue);
            p.szValueBinary[1] = string.Format("{0}%", iD);
            p.ucNumSubPIDs = 2;
        }

        /// <summary>
        /// b[0] is used directly as an index into OBDStandardsTable, so the table needs an entry for
        /// every byte value the controller can send. That means up to 256 entries, or an
        /// out-of-range exception is thrown.
        /// </summary>
        private void DecodeByteLookup(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord p)
        {
            // The description is fetched from the global StringTable with a key computed at run
            // time rather than written as a literal.
            p.szSubPIDDescription[0] = global::StringTable.StringTable.tD2C4JniHI(1322648664 ^ 1317443540);

            // The raw byte is shown as two uppercase hex digits, followed by its table entry with
            // the surrounding whitespace trimmed; for example, 0x0A shows as "0A (" plus the
            // trimmed OBDStandardsTable[10] plus ")". A null entry would make Trim throw.
            p.szValueBinary[0] = string.Format("{0} ({1})", b[0].ToString("X2"), OBDStandardsTable[b[0]].Trim());

            p.ucNumSubPIDs = 1;
        }

        private void DecodeSingleBitFlag(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord p)
        {
            // Only bit 0 is examined, and the other seven bits are ignored; for example, 0xFE
            // reads as None and 0x01 reads as Contains.
            byte bit0 = (byte)(b[0] & 0x01);

            p.szSubPIDDescription[0] = string.Format("Freeze frame data");

            p.szValueBinary[0] = string.Format("{0}", (bit0 == 1 ? "Contains" : "None"));

            p.ucNumSubPIDs = 1;
        }

        private void DecodeBitFlags(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord p)
        {
            // Each bitN isolates the mask 1<<N and shifts it down to 0 or 1, so each comparison
            // below tests exactly one bit; for example, 0x05 gives Yes for slots 0 and 2 and No
            // for the other six.
            byte bit0 = (byte)(b[0] & 0x01);
            byte bit1 = (byte)((b[0] & 0x02) >> 1);
            byte bit2 = (byte)((b[0] & 0x04) >> 2);
            byte bit3 = (byte)((b[0] & 0x08) >> 3);
            byte bit4 = (byte)((b[0] & 0x10) >> 4);
            byte bit5 = (byte)((b[0] & 0x20) >> 5);
            byte bit6 = (byte)((b[0] & 0x40) >> 6);
            byte bit7 = (byte)((b[0] & 0x80) >> 7);

            p.szSubPIDDescription[0] = string.Format("Upstream secondary air control");
            p.szSubPIDDescription[1] = string.Format("Downstream secondary air system");
            p.szSubPIDDescription[2] = string.Format("Off-boost secondary air system");
            p.szSubPIDDescription[3] = string.Format("Pump on for diagnostics");
            p.szSubPIDDescription[4] = string.Format("Injector on");
            p.szSubPIDDescription[5] = string.Format("Valve on");
            p.szSubPIDDescription[6] = string.Format("Valve enabled");
            // Slot 7 reports bit 7 (0x80).
            p.szSubPIDDescription[7] = string.Format("Manufacturer Specific");

            p.szValueBinary[0] = string.Format("{0}", (bit0 == 1 ? "Yes" : "No"));
            p.szValueBinary[1] = string.Format("{0}", (bit1 == 1 ? "Yes" : "No"));
            p.szValueBinary[2] = string.Format("{0}", (bit2 == 1 ? "Yes" : "No"));
            p.szValueBinary[3] = string.Format("{0}", (bit3 == 1 ? "Yes" : "No"));
            p.szValueBinary[4] = string.Format("{0}", (bit4 == 1 ? "Yes" : "No"));
            p.szValueBinary[5] = string.Format("{0}", (bit5 == 1 ? "Yes" : "No"));
            p.szValueBinary[6] = string.Format("{0}", (bit6 == 1 ? "Yes" : "No"));
            p.szValueBinary[7] = string.Format("{0}", (bit7 == 1 ? "Yes" : "No"));

            // Eight slots are written here, so both record arrays need room for at least eight
            // entries or the assignments above throw.
            p.ucNumSubPIDs = 8;
        }

        private void DecodeBitFlagsExtended(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord p)
        {
            // Uses the same bit extraction as DecodeBitFlags; for example, 0x11 sets bits 0 and 4,
            // so slots 0 and 4 show Present.
            byte bit0 = (byte)(b[0] & 0x01);
            byte bit1 = (byte)((b[0] & 0x02) >> 1);
            byte bit2 = (byte)((b[0] & 0x04) >> 2);
            byte bit3 = (byte)((b[0] & 0x08) >> 3);
            byte bit4 = (byte)((b[0] & 0x10) >> 4);
            byte bit5 = (byte)((b[0] & 0x20) >> 5);
            byte bit6 = (byte)((b[0] & 0x40) >> 6);
            byte bit7 = (byte)((b[0] & 0x80) >> 7);

            // Slot index N matches bit N, and each label embeds that bit's mask, from 0x01 for
            // slot 0 up to 0x80 for slot 7.
            p.szSubPIDDescription[0] = string.Format("[01] [Sensor 0x01  REF SEN]  [(Bank 1 Sensor 1)]");
            p.szSubPIDDescription[1] = string.Format("[02] [Sensor 0x02  REF SEN]  [(Bank 1 Sensor 2)]");
            p.szSubPIDDescription[2] = string.Format("[03] [Sensor 0x04  REF SEN]  [(Bank 1 Sensor 3)]");
            p.szSubPIDDescription[3] = string.Format("[04] [Sensor 0x08  REF SEN]  [(Bank 1 Sensor 4)]");
            p.szSubPIDDescription[4] = string.Format("[05] [Sensor 0x10  REF SEN]  [(Bank 2 Sensor 1)]");
            p.szSubPIDDescription[5] = string.Format("[06] [Sensor 0x20  REF SEN]  [(Bank 2 Sensor 2)]");
            p.szSubPIDDescription[6] = string.Format("[07] [Sensor 0x40  REF SEN]  [(Bank 2 Sensor 3)]");
            p.szSubPIDDescription[7] = string.Format("[08] [Sensor 0x80  REF SEN]  [(Bank 2 Sensor 4)]");

            // A set bit gives "Present" and a clear bit gives "Not Present"; no other values are
            // produced.
            p.szValueBinary[0] = string.Format("{0}", (bit0 == 1 ? "Present" : "Not Present"));
            p.szValueBinary[1] = string.Format("{0}", (bit1 == 1 ? "Present" : "Not Present"));
            p.szValueBinary[2] = string.Format("{0}", (bit2 == 1 ? "Present" : "Not Present"));
            p.szValueBinary[3] = string.Format("{0}", (bit3 == 1 ? "Present" : "Not Present"));
            p.szValueBinary[4] = string.Format("{0}", (bit4 == 1 ? "Present" : "Not Present"));
            p.szValueBinary[5] = string.Format("{0}", (bit5 == 1 ? "Present" : "Not Present"));
            p.szValueBinary[6] = string.Format("{0}", (bit6 == 1 ? "Present" : "Not Present"));
            p.szValueBinary[7] = string.Format("{0}", (bit7 == 1 ? "Present" : "Not Present"));

            p.ucNumSubPIDs = 8;
        }

        private void DecodeScaledPairE(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord p)
        {
            // Applies the oxygen-sensor pair scaling, so 0x00 and 0x80 give 0 and 0 while 0xFF and
            // 0xFF give 1.275 and 99.21875.
            double dValue = (b[0] * 0.005);
            double iD = (b[1] * 0.78125) - (100);

            p.szSubPIDDescription[0] = string.Format("Diesel after treatment");
            p.szSubPIDDescription[1] = string.Format("Unknown");

            // Unlike the other pair decoders, both values are printed as bare numbers with no unit
            // or suffix.
            p.szValueBinary[0] = string.Format("{0}", dValue);
            p.szValueBinary[1] = string.Format("{0}", iD);

            p.ucNumSubPIDs = 2;
        }
    }
}
