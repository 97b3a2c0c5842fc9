/*
 * Decodes OBD-II Mode 9 INFOTYPE payloads into text records and keeps them in a matrix with one
 * row per ECM. The constructor allocates the matrix and fills every slot through Initialize, so
 * the matrix must exist before Initialize runs. Each Read decoder unpacks big-endian integers from
 * the start of a payload, scales them, and writes named sub-values and their count into the record
 * passed by ref. PrintAllMode9INFOTYPEValuesToString and GetVINFromMode9INFOTYPEMatrix then read
 * the filled matrix, using the shared GlobalsClass for the ECM number format and for the VIN
 * lookup.
 */
using FenleBex.Core.Brideren.RP1210NameSpace;
using System;
using System.Runtime.CompilerServices;

using FenleBex.Core.Brideren.GlobalsNameSpace;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace
{
    public partial class RP1210_OBDII_Mode9
    {
        /// <summary>
        /// Shared settings object taken from the constructor; FormatRecordText reads its ECM format
        /// string, and the VIN lookup reads the matrix reachable through its cMode9 member.
        /// </summary>
        private GlobalsClass globals;

        /// <summary>
        /// Rows are ECMs (up to RP1210Class.MAX_OBDII_ECMS) and each row has 256 record slots; the
        /// VIN lookup reads column 2 of each row.
        /// </summary>
        public RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord[,] Mode9ParameterMatrix;

        /// <summary>
        /// Reads the first four bytes of data and multiplies by 5, so an unpacked value of 3 is
        /// stored as "15 count VIN"; it fills only sub-slot 0 and sets the count to 1.
        /// </summary>
        private void ReadFourByteScaled5Single(Byte[] data, int offset, ref RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = "vin";

            double value = ((Utilities.UnPackFourByteIntegerMSB(data, 0) * 5));
            record.szSubINFOTYPEValue[0] = String.Format("{0}{1}", value, " count VIN");

            record.ucNumSubINFOTYPES = 1;
        }

        private void ReadFourByteRaw(Byte[] data, int offset, ref RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = "calID";

            double value = ((Utilities.UnPackFourByteIntegerMSB(data, 0) * 1));
            record.szSubINFOTYPEValue[0] = String.Format("{0}{1}", value, " count CalID");

            record.ucNumSubINFOTYPES = 1;
        }

        /// <summary>
        /// The scale of 0.5 can give a fractional result: an unpacked 7 becomes "3.5 count Cal Verf
        /// No".
        /// </summary>
        private void ReadFourByteHalfSingle(Byte[] data, int offset, ref RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = "calVerfNo";

            double value = ((Utilities.UnPackFourByteIntegerMSB(data, 0) * 0.5));
            record.szSubINFOTYPEValue[0] = String.Format("{0}{1}", value, " count Cal Verf No");

            record.ucNumSubINFOTYPES = 1;
        }

        private void ReadFourByteRawAlternate(Byte[] data, int offset, ref RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = "engSerialNo";

            double value = ((Utilities.UnPackFourByteIntegerMSB(data, 0) * 1));
            record.szSubINFOTYPEValue[0] = String.Format("{0}{1}", value, " count Engine Serial No");

            record.ucNumSubINFOTYPES = 1;
        }

        private void ReadFourByteScaled5Alternate(Byte[] data, int offset, ref RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = "VIN";

            double value = ((Utilities.UnPackFourByteIntegerMSB(data, 0) * 5));
            record.szSubINFOTYPEValue[0] = String.Format("{0}{1}", value, " count VIN");

            record.ucNumSubINFOTYPES = 1;
        }

        private void ReadFourByteRawVariant(Byte[] data, int offset, ref RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = "cpuOpTime";

            double value = ((Utilities.UnPackFourByteIntegerMSB(data, 0) * 1));
            record.szSubINFOTYPEValue[0] = String.Format("{0}{1}", value, " count CPU Operating Time");

            record.ucNumSubINFOTYPES = 1;
        }

        private void ReadFourByteHalfValue(Byte[] data, int offset, ref RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = "ecmName";

            double value = ((Utilities.UnPackFourByteIntegerMSB(data, 0) * 0.5));
            record.szSubINFOTYPEValue[0] = String.Format("{0}{1}", value, " count ECM Name");

            record.ucNumSubINFOTYPES = 1;
        }

        /// <summary>
        /// Nine fields sit back to back at offsets 0, 4, … 32, so data needs at least 36 bytes, or
        /// the unpack at the higher offsets reads past its end.
        /// </summary>
        private void ReadNineFourByteValues(Byte[] data, int offset, ref RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = "hpAcp";
            record.szSubINFOTYPEName[1] = "hpTq";
            record.szSubINFOTYPEName[2] = "hpPwr";
            record.szSubINFOTYPEName[3] = "hpEmp";
            record.szSubINFOTYPEName[4] = "hpStme";
            record.szSubINFOTYPEName[5] = "hpCycle";
            record.szSubINFOTYPEName[6] = "hpCup";
            record.szSubINFOTYPEName[7] = "hpCdown";
            record.szSubINFOTYPEName[8] = "hpNumstr";

            // Fields 0, 1 and 8 are kept as unpacked, and fields 2 through 7 are multiplied by 5.
            double value0 = ((Utilities.UnPackFourByteIntegerMSB(data, 0) * 1));
            double value1 = ((Utilities.UnPackFourByteIntegerMSB(data, 4) * 1));
            double value2 = ((Utilities.UnPackFourByteIntegerMSB(data, 8) * 5));
            double value3 = ((Utilities.UnPackFourByteIntegerMSB(data, 12) * 5));
            double value4 = ((Utilities.UnPackFourByteIntegerMSB(data, 16) * 5));
            double value5 = ((Utilities.UnPackFourByteIntegerMSB(data, 20) * 5));
            double value6 = ((Utilities.UnPackFourByteIntegerMSB(data, 24) * 5));
            double value7 = ((Utilities.UnPackFourByteIntegerMSB(data, 28) * 5));
            double value8 = ((Utilities.UnPackFourByteIntegerMSB(data, 32) * 1));

            record.szSubINFOTYPEValue[0] = String.Format("{0}{1}", value0, " History Parameter accum count");
            record.szSubINFOTYPEValue[1] = String.Format("{0}{1}", value1, " History Parameter time count");
            record.szSubINFOTYPEValue[2] = String.Format("{0}{1}", value2, " History Parameter magnitude count");
            record.szSubINFOTYPEValue[3] = String.Format("{0}{1}", value3, " History Parameter time count");
            record.szSubINFOTYPEValue[4] = String.Format("{0}{1}", value4, " History Parameter start time count");
            record.szSubINFOTYPEValue[5] = String.Format("{0}{1}", value5, " History Parameter cycles count");
            record.szSubINFOTYPEValue[6] = String.Format("{0}{1}", value6, " History Parameter cycles up count");
            record.szSubINFOTYPEValue[7] = String.Format("{0}{1}", value7, " History Parameter cycles down count");
            record.szSubINFOTYPEValue[8] = String.Format("{0}{1}", value8, " History Parameter number of streaks count");

            // The count set here limits how many sub-values FormatRecordText prints.
            record.ucNumSubINFOTYPES = 9;
        }

        /// <summary>
        /// Two 16-bit fields at offsets 0 and 2 (four bytes in total) are scaled differently: a raw
        /// 8 in each gives 4 and 2.
        /// </summary>
        private void ReadTwoTwoByteValues(Byte[] data, int offset, ref RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = "dmOneMessages";
            record.szSubINFOTYPEName[1] = "dmElapsTime";

            double firstValue = ((Utilities.UnPackTwoByteIntegerMSB(data, 0) * 0.5));
            double secondValue = ((Utilities.UnPackTwoByteIntegerMSB(data, 2) * 0.25));

            record.szSubINFOTYPEValue[0] = String.Format("{0}{1}", firstValue, " Diagnostic Messages count");
            record.szSubINFOTYPEValue[1] = String.Format("{0}{1}", secondValue, " Elapsed Time count");

            record.ucNumSubINFOTYPES = 2;
        }

        /// <summary>
        /// Returns the first row whose column-2 first sub-value is longer than 10 characters,
        /// scanning ECMs in index order. When no row qualifies, it returns false and szVIN stays
        /// empty.
        /// </summary>
        public Boolean GetVINFromMode9INFOTYPEMatrix(out String szVIN)
        {
            szVIN = "";

            for (int i = 0; i < RP1210Class.MAX_OBDII_ECMS; i++)
            {
                // The length test is the only check that a row holds a VIN; a shorter value, such
                // as the "15 count VIN" text the decoders write, is skipped.
                if (globals.cMode9.Mode9ParameterMatrix[i, 2].szSubINFOTYPEValue[0].Length > 10)
                {
                    szVIN = globals.cMode9.Mode9ParameterMatrix[i, 2].szSubINFOTYPEValue[0];
                    return (true);
                }
            }
            return (false);
        }

        /// <summary>
        /// Writes the fixed heading, then the ECM in the globals format, the INFOTYPE as three
        /// digits (5 becomes "005") and its name, then each sub-value's index followed by its
        /// trimmed text. Nothing separates the pieces, and the method always returns true.
        /// </summary>
        private Boolean FormatRecordText(UInt32 ulECM, Byte j, RP1210_OBDII_Mode9INFOTYPERecord cMode9INFOTYPERecordPointerIn, out String szOutP)
        {
            szOutP = "";
            szOutP += String.Format("Mode 9 INFOTYPE Parameters");
            szOutP += String.Format("{0}{1}{2}", ulECM.ToString(globals.szOBDIIECMFormat), cMode9INFOTYPERecordPointerIn.ucINFOTYPE.ToString("D3"), cMode9INFOTYPERecordPointerIn.szINFOTYPEName);

            for (int k = 0; k < cMode9INFOTYPERecordPointerIn.ucNumSubINFOTYPES; k++)
            {
                szOutP += String.Format("{0}{1}", k, cMode9INFOTYPERecordPointerIn.szSubINFOTYPEValue[k].Trim());
            }

            return (true);
        }

        /// <summary>
        /// Walks every slot of every ECM row in order and appends one formatted block for each slot
        /// whose ulECM is non-zero, so zero ECM slots are treated as empty and left out.
        /// </summary>
        public void PrintAllMode9INFOTYPEValuesToString(out String szOut, Boolean bPrintToConsole = false)
        {
            String szRowP = "";
            szOut = "";
            for (int i = 0; i < RP1210Class.MAX_OBDII_ECMS; i++)
            {
                for (int j = 0; j < 256; j++)
                {
                    if (Mode9ParameterMatrix[i, j].ulECM != 0)
                    {
                        FormatRecordText(Mode9ParameterMatrix[i, j].ulECM, 9, Mode9ParameterMatrix[i, j], out szRowP);
                        // Repeated string concatenation builds a new string on each append, so the
                        // cost grows with the number of filled slots.
                        szOut += szRowP;
                    }
                }
            }

            // Console output is optional; szOut is filled either way.
            if (bPrintToConsole == true)
            {
                Console.WriteLine(szOut);
            }
        }

        /// <summary>
        /// Replaces every slot with a new record built from 0, so calling Initialize again discards
        /// any decoded data.
        /// </summary>
        public void Initialize()
        {
            for (int i = 0; i < (int)(RP1210Class.MAX_OBDII_ECMS); i++)
            {
                for (int j = 0; j < 256; j++)
                {
                    Mode9ParameterMatrix[i, j] = new RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord(0);
                }
            }
        }

        /// <summary>
        /// The globals object is kept by reference, so later changes to it, such as its ECM format,
        /// show up in formatting and VIN lookups.
        /// </summary>
        public RP1210_OBDII_Mode9(ref GlobalsClass cG)
        {
            Mode9ParameterMatrix = new RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord[RP1210Class.MAX_OBDII_ECMS, 256];
            globals = cG;

            // Must run after the allocation above, because Initialize writes into every element of
            // the matrix.
            Initialize();
        }
    }
}
