/*
 * Turns raw Mode 9 info-type payload bytes into display rows in a RP1210_OBDII_Mode9INFOTYPERecord
 * passed by ref. Each decoder writes szSubINFOTYPEName and szSubINFOTYPEValue as parallel arrays,
 * where index i of both forms one row, then sets ucNumSubINFOTYPES to the number of rows written.
 * The record's arrays must already be large enough for the rows a decoder writes. Some decoders
 * replace zero bytes with spaces in the caller's InformationArray, so the buffer is changed after
 * the call.
 */
using System;
using FenleBex.Core.Services;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace
{
    public partial class RP1210_OBDII_Mode9 
    {
        /// <summary>
        /// Accepts payloads of 17 to 20 bytes and decodes them as one ASCII row; any other length
        /// gives a single row whose value is the length itself.
        /// </summary>
        private void ReadAsciiInfoType(byte[] InformationArray, int InformationLength, ref RP1210_OBDII_Mode9INFOTYPERecord DecodedArray)
        {
            const int nameBytes = 17;

            // The valid range is 17 through 20 inclusive, so 16 and 21 both take the error branch.
            if (InformationLength < nameBytes || InformationLength > nameBytes + 3)
            {
                DecodedArray.szSubINFOTYPEName[0] = $"Message improperly constructed, reporting as text data";
                // The value row carries the received length as a decimal string, so a 21-byte
                // payload gives "21".
                DecodedArray.szSubINFOTYPEValue[0] = $"{InformationLength}";


                DecodedArray.ucNumSubINFOTYPES = 1;
            }
            else
            {
                // Zero bytes are swapped only when exactly 20 bytes arrive; for 17 to 19 bytes the
                // data is decoded as received.
                if (InformationLength == 20)
                {
                    for (int i = 0; i < InformationLength; i++)
                    {
                        if (InformationArray[i] == 0)
                        {
                            // 32 is the ASCII space, so zero padding becomes spaces that Trim
                            // below removes. This writes into the caller's array.
                            InformationArray[i] = 32;
                        }
                    }
                }

                DecodedArray.szSubINFOTYPEName[0] = $"ASCII Data";
                // All received bytes are decoded, and the padding is trimmed.
                DecodedArray.szSubINFOTYPEValue[0] = System.Text.Encoding.ASCII.GetString(InformationArray, 0, InformationLength).Trim();

                DecodedArray.ucNumSubINFOTYPES = 1;
            }
        }

        /// <summary>
        /// Splits the payload into fixed 16-byte rows named "CVN 0", "CVN 1" and so on, and renders
        /// each byte through Utilities.PrintableChar with ' ' as its second argument.
        /// </summary>
        private void ReadPrintableRows(byte[] InformationArray, int InformationLength, ref RP1210_OBDII_Mode9INFOTYPERecord DecodedArray)
        {
            // Integer division drops a trailing partial row: 40 bytes give 2 rows, and bytes 32 to
            // 39 are not shown.
            int Messages = InformationLength / 16;

            int Bytes = 0;
            string Output = "";

            for (int i = 0; i < Messages; i++)
            {
                DecodedArray.szSubINFOTYPEName[i] = $"CVN {i}";
            }

            Bytes = 0;
            Output = "";

            // Bytes is not reset between rows, so row i covers bytes 16*i through 16*i+15.
            for (int i = 0; i < Messages; i++)
            {
                Output = "";

                for (int j = 0; j < 16; j++)
                {
                    Output += Utilities.PrintableChar(InformationArray[Bytes], ' ');
                    Bytes++;
                }
                DecodedArray.szSubINFOTYPEValue[i] = Output;
            }

            // The byte cast keeps only the low 8 bits, so 4096 bytes or more (256 rows) would wrap
            // the reported count.
            DecodedArray.ucNumSubINFOTYPES = (byte)Messages;
        }

        /// <summary>
        /// Groups the payload into 4-byte rows named "IUPR 0", "IUPR 1" and so on. Each byte is
        /// printed on its own as a decimal number, and the bytes are never combined into a wider
        /// integer.
        /// </summary>
        private void ReadByteQuadsAsDecimal(byte[] InformationArray, int InformationLength, ref RP1210_OBDII_Mode9INFOTYPERecord DecodedArray)
        {
            // A trailing group shorter than 4 bytes is dropped: 10 bytes give 2 rows, and bytes 8
            // and 9 are not shown.
            int Messages = InformationLength / 4;

            int Bytes = 0;
            string Output = "";

            for (int i = 0; i < Messages; i++)
            {
                DecodedArray.szSubINFOTYPEName[i] = $"IUPR {i}";
            }

            Bytes = 0;
            Output = "";

            // Bytes runs on across rows, so row i covers bytes 4*i through 4*i+3.
            for (int i = 0; i < Messages; i++)
            {
                Output = "";

                for (int j = 0; j < 4; j++)
                {
                    // The "0000000" format pads each byte to 7 digits, and every byte is wrapped
                    // in spaces. Bytes 1, 2, 0, 255 give " 0000001  0000002  0000000  0000255 ".
                    Output += " " + InformationArray[Bytes].ToString("0000000") + " ";
                    Bytes++;
                }
                DecodedArray.szSubINFOTYPEValue[i] = Output;
            }

            DecodedArray.ucNumSubINFOTYPES = (byte)Messages;
        }

        /// <summary>
        /// Fills a fixed 28-row table. Row i takes its value from the two bytes at offset 2*i, read
        /// by Utilities.UnPackTwoByteIntegerMSB. Row names and the local variable names are matched
        /// by index only, so row 8, "OBD Counter Numerator", shows the value read at offset 16.
        /// </summary>
        private void Process_OBDR2_INFOTYPE_MODE9_ITEM08(byte[] InformationArray, int InformationLength, ref RP1210_OBDII_Mode9INFOTYPERecord DecodedArray)
        {
            DecodedArray.szSubINFOTYPEName[0] = $"Max Pressure Sensor 1Rated";
            DecodedArray.szSubINFOTYPEName[1] = $"Max Pressure Sensor 1 2Rated";
            DecodedArray.szSubINFOTYPEName[2] = $"Max Pressure Sensor 1 3Rated";
            DecodedArray.szSubINFOTYPEName[3] = $"Max Pressure Sensor 1 4Rated";
            DecodedArray.szSubINFOTYPEName[4] = $"Max Pressure Sensor 2 1Rated";
            DecodedArray.szSubINFOTYPEName[5] = $"Max Pressure Sensor 2 2Rated";
            DecodedArray.szSubINFOTYPEName[6] = $"Max Pressure Sensor 2 3Rated";
            DecodedArray.szSubINFOTYPEName[7] = $"Max Pressure Sensor 2 4Rated";
            DecodedArray.szSubINFOTYPEName[8] = $"OBD Counter Numerator";
            DecodedArray.szSubINFOTYPEName[9] = $"OBD Counter Denominator";
            DecodedArray.szSubINFOTYPEName[10] = $"Ignition Counter Numerator";
            DecodedArray.szSubINFOTYPEName[11] = $"Ignition Counter Denominator";
            DecodedArray.szSubINFOTYPEName[12] = $"Catalyst Monitor Completion Numerator";
            DecodedArray.szSubINFOTYPEName[13] = $"Catalyst Monitor Completion Denominator";
            DecodedArray.szSubINFOTYPEName[14] = $"PM Filter Monitor Completion Numerator";
            DecodedArray.szSubINFOTYPEName[15] = $"PM Filter Monitor Completion Denominator";
            DecodedArray.szSubINFOTYPEName[16] = $"EGR Monitor Completion Numerator";
            DecodedArray.szSubINFOTYPEName[17] = $"EGR Monitor Completion Denominator";
            DecodedArray.szSubINFOTYPEName[18] = $"Oxygen Sensor Monitor Completion Numerator";
            DecodedArray.szSubINFOTYPEName[19] = $"Oxygen Sensor Monitor Completion Denominator";
            DecodedArray.szSubINFOTYPEName[20] = $"AC System Refrigerant Completion Numerator";
            DecodedArray.szSubINFOTYPEName[21] = $"AC System Refrigerant Completion Denominator";
            DecodedArray.szSubINFOTYPEName[22] = $"SCR Monitor Completion Numerator";
            DecodedArray.szSubINFOTYPEName[23] = $"SCR Monitor Completion Denominator";
            DecodedArray.szSubINFOTYPEName[24] = $"Manifold Pressure Monitor Completion Numerator";
            DecodedArray.szSubINFOTYPEName[25] = $"Manifold Pressure Monitor Completion Denominator";
            DecodedArray.szSubINFOTYPEName[26] = $"NERP Numerator";
            DecodedArray.szSubINFOTYPEName[27] = $"NERP Denominator";

            // Offsets run from 0 to 54, so InformationArray must hold at least 56 bytes.
            // InformationLength is not consulted anywhere in this method.
            double Packed_NITRO_OXIDE_SENSOR_MAX_1RATED = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 0);
            double Packed_NITRO_OXIDE_SENSOR_MAX_2RATED = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 2);
            double Packed_NITRO_OXIDE_SENSOR_MAX_3RATED = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 4);
            double Packed_NITRO_OXIDE_SENSOR_MAX_4RATED = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 6);
            double Packed_MASS_FUEL_RATIO_MAX_1RATED = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 8);
            double Packed_MASS_FUEL_RATIO_MAX_2RATED = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 10);
            double Packed_MASS_FUEL_RATIO_MAX_3RATED = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 12);
            double Packed_MASS_FUEL_RATIO_MAX_4RATED = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 14);
            double Packed_PARTICATE_MATTER_FILTER_MAX_PRESSURE_1RATED = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 16);
            double Packed_PARTICATE_MATTER_FILTER_MAX_PRESSURE_2RATED = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 18);
            double Packed_EGR_MAX_PRESSURE_DIFFERENTIAL_1RATED = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 20);
            double Packed_EGR_MAX_PRESSURE_DIFFERENTIAL_2RATED = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 22);
            double Packed_EGR_MAX_TEMPERATURE_DIFFERENTIAL_1RATED = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 24);
            double Packed_EGR_MAX_TEMPERATURE_DIFFERENTIAL_2RATED = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 26);
            double Packed_EGR_OBDCOUNTER_1NUM = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 28);
            double Packed_EGR_OBDCOUNTER_1DEN = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 30);
            double Packed_EGR_OBDCOUNTER_2NUM = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 32);
            double Packed_EGR_OBDCOUNTER_2DEN = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 34);
            double Packed_EGR_OBDCOUNTER_3NUM = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 36);
            double Packed_EGR_OBDCOUNTER_3DEN = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 38);
            double Packed_EGR_OBDCOUNTER_4NUM = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 40);
            double Packed_EGR_OBDCOUNTER_4DEN = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 42);
            double Packed_EGR_OBDCOUNTER_5NUM = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 44);
            double Packed_EGR_OBDCOUNTER_5DEN = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 46);
            double Packed_EGR_OBDCOUNTER_6NUM = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 48);
            double Packed_EGR_OBDCOUNTER_6DEN = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 50);
            double Packed_EGR_OBDCOUNTER_7NUM = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 52);
            double Packed_EGR_OBDCOUNTER_7DEN = Utilities.UnPackTwoByteIntegerMSB(InformationArray, 54);

            // The value is printed as the raw integer with no scaling. Pressure rows add "kPa", so a
            // decoded 300 shows as "300kPa"; counter rows show the bare count.
            DecodedArray.szSubINFOTYPEValue[0] = string.Format("{0}kPa", Packed_NITRO_OXIDE_SENSOR_MAX_1RATED);
            DecodedArray.szSubINFOTYPEValue[1] = string.Format("{0}kPa", Packed_NITRO_OXIDE_SENSOR_MAX_2RATED);
            DecodedArray.szSubINFOTYPEValue[2] = string.Format("{0}kPa", Packed_NITRO_OXIDE_SENSOR_MAX_3RATED);
            DecodedArray.szSubINFOTYPEValue[3] = string.Format("{0}kPa", Packed_NITRO_OXIDE_SENSOR_MAX_4RATED);
            DecodedArray.szSubINFOTYPEValue[4] = string.Format("{0}kPa", Packed_MASS_FUEL_RATIO_MAX_1RATED);
            DecodedArray.szSubINFOTYPEValue[5] = string.Format("{0}kPa", Packed_MASS_FUEL_RATIO_MAX_2RATED);
            DecodedArray.szSubINFOTYPEValue[6] = string.Format("{0}kPa", Packed_MASS_FUEL_RATIO_MAX_3RATED);
            DecodedArray.szSubINFOTYPEValue[7] = string.Format("{0}kPa", Packed_MASS_FUEL_RATIO_MAX_4RATED);
            // From row 8 onward no unit is appended, so a decoded 12 shows as "12".
            DecodedArray.szSubINFOTYPEValue[8] = string.Format("{0}", Packed_PARTICATE_MATTER_FILTER_MAX_PRESSURE_1RATED);
            DecodedArray.szSubINFOTYPEValue[9] = string.Format("{0}", Packed_PARTICATE_MATTER_FILTER_MAX_PRESSURE_2RATED);
            DecodedArray.szSubINFOTYPEValue[10] = string.Format("{0}", Packed_EGR_MAX_PRESSURE_DIFFERENTIAL_1RATED);
            DecodedArray.szSubINFOTYPEValue[11] = string.Format("{0}", Packed_EGR_MAX_PRESSURE_DIFFERENTIAL_2RATED);
            DecodedArray.szSubINFOTYPEValue[12] = string.Format("{0}", Packed_EGR_MAX_TEMPERATURE_DIFFERENTIAL_1RATED);
            DecodedArray.szSubINFOTYPEValue[13] = string.Format("{0}", Packed_EGR_MAX_TEMPERATURE_DIFFERENTIAL_2RATED);
            DecodedArray.szSubINFOTYPEValue[14] = string.Format("{0}", Packed_EGR_OBDCOUNTER_1NUM);
            DecodedArray.szSubINFOTYPEValue[15] = string.Format("{0}", Packed_EGR_OBDCOUNTER_1DEN);
            DecodedArray.szSubINFOTYPEValue[16] = string.Format("{0}", Packed_EGR_OBDCOUNTER_2NUM);
            DecodedArray.szSubINFOTYPEValue[17] = string.Format("{0}", Packed_EGR_OBDCOUNTER_2DEN);
            DecodedArray.szSubINFOTYPEValue[18] = string.Format("{0}", Packed_EGR_OBDCOUNTER_3NUM);
            DecodedArray.szSubINFOTYPEValue[19] = string.Format("{0}", Packed_EGR_OBDCOUNTER_3DEN);
            DecodedArray.szSubINFOTYPEValue[20] = string.Format("{0}", Packed_EGR_OBDCOUNTER_4NUM);
            DecodedArray.szSubINFOTYPEValue[21] = string.Format("{0}", Packed_EGR_OBDCOUNTER_4DEN);
            DecodedArray.szSubINFOTYPEValue[22] = string.Format("{0}", Packed_EGR_OBDCOUNTER_5NUM);
            DecodedArray.szSubINFOTYPEValue[23] = string.Format("{0}", Packed_EGR_OBDCOUNTER_5DEN);
            DecodedArray.szSubINFOTYPEValue[24] = string.Format("{0}", Packed_EGR_OBDCOUNTER_6NUM);
            DecodedArray.szSubINFOTYPEValue[25] = string.Format("{0}", Packed_EGR_OBDCOUNTER_6DEN);
            DecodedArray.szSubINFOTYPEValue[26] = string.Format("{0}", Packed_EGR_OBDCOUNTER_7NUM);
            DecodedArray.szSubINFOTYPEValue[27] = string.Format("{0}", Packed_EGR_OBDCOUNTER_7DEN);


            // The count is always 28, whatever the payload length.
            DecodedArray.ucNumSubINFOTYPES = 28;
        }

        /// <summary>
        /// Reports the payload as a single "Reported Fault Code" row of ASCII text.
        /// </summary>
        private void ReadAsciiPayload(byte[] InformationArray, int InformationLength, ref RP1210_OBDII_Mode9INFOTYPERecord DecodedArray)
        {
            DecodedArray.szSubINFOTYPEName[0] = $"Reported Fault Code";

            // The loop always scans the first 20 bytes, whatever InformationLength is, so the
            // array must hold at least 20 bytes. Zeros become spaces in the caller's buffer.
            for (int i = 0; i < 20; i++)
            {
                if (InformationArray[i] == 0)
                {
                    InformationArray[i] = 32;
                }
            }

            // Exactly InformationLength bytes are decoded, with no Trim, so padding that was
            // turned into spaces stays in the value. Zero bytes past index 19 are left as they
            // are.
            DecodedArray.szSubINFOTYPEValue[0] = System.Text.Encoding.ASCII.GetString(InformationArray, 0, InformationLength);

            DecodedArray.ucNumSubINFOTYPES = 1;
        }

      }
}
