/*
 * Decodes three kinds of multi-value OBD-II Mode 1/2 PID responses into a PID record. Each method
 * writes fixed label strings into szSubPIDDescription and formatted value strings into
 * szValueBinary at matching indices. It then sets ucNumSubPIDs to the number of slots it filled:
 * 8, 8 or 12. The low bits of data[0] each pick one of two string-table texts, and the bytes after
 * data[0] are scaled into engineering values. All templates and labels come from StringTable
 * lookups keyed by computed integers, so the visible text depends entirely on that table. Callers
 * must supply a data array at least as long as the highest index each method reads, and record
 * arrays with enough slots.
 */
using System.Text;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
    public partial class RP1210_OBDII_Mode1Mode2
    {
        /// <summary>
        /// Reads data[0] through data[4], so data needs at least five bytes or an
        /// IndexOutOfRangeException is thrown. Both record arrays need at least eight slots. The
        /// record is passed by ref and filled in place; nothing is returned.
        /// </summary>
        private void DecodeTemperatureSubPids(byte[] data,
            ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord record)
        {
            // Each mask-then-shift leaves a 0 or 1. For example, data[0] = 0x0B (binary 1011)
            // gives bit0 = 1, bit1 = 1, bit2 = 0 and bit3 = 1. Bits 4 to 7 of data[0] are never
            // read here.
            byte bit0 = (byte)((int)data[0] & 1);
            byte bit1 = (byte)(((int)data[0] & 2) >> 1);
            byte bit2 = (byte)(((int)data[0] & 4) >> 2);
            byte bit3 = (byte)(((int)data[0] & 8) >> 3);
            // Description slots 0 to 7 are constant labels; only the value slots depend on data.
            // string.Format is called with no arguments, so a table entry holding a placeholder
            // such as {0} would raise a FormatException here rather than pass through as text.
            record.szSubPIDDescription[0] = string.Format(
                StringTable.StringTable.GetString(
                    842072967 >> 1 ^
                    424172381));
            record.szSubPIDDescription[1] = string.Format(
                StringTable.StringTable.GetString(
                    656943968 << 2 ^
                    -1661962612));
            record.szSubPIDDescription[2] = string.Format(
                StringTable.StringTable.GetString(
                    -53207467 ^
                    -58407633));
            record.szSubPIDDescription[3] = string.Format(
                StringTable.StringTable.GetString(
                    unchecked(1613936475 + 1715353290) ^
                    -970967603));
            record.szSubPIDDescription[4] = string.Format(
                StringTable.StringTable.GetString(
                    -2075553602 ^
                    -2078716696));
            record.szSubPIDDescription[5] = string.Format(
                StringTable.StringTable.GetString(
                    -712968735 ^
                    -707778245));
            record.szSubPIDDescription[6] = string.Format(
                StringTable.StringTable.GetString(
                    -38340279 ^
                    -35249129));
            record.szSubPIDDescription[7] = string.Format(
                StringTable.StringTable.GetString(
                    -47008565 - 268458601 ^
                    -312309888));
            // Value slots 0 to 3 each format a template with one argument: the first text when the
            // matching bit is 1, otherwise the second. With bit0 = 1 the first lookup is used, and
            // with bit0 = 0 the second.
            record.szValueBinary[0] = string.Format(
                StringTable.StringTable.GetString(
                    -106782184 ^
                    -108038060),
                (int)bit0 == 1
                    ? StringTable.StringTable.GetString(
                        -531689506 ^
                        -346150831 ^
                        188868691)
                    : StringTable.StringTable.GetString(
                        -351547494 ^
                        -346357724));
            // Same pattern as slot 0, driven by bit1.
            record.szValueBinary[1] = string.Format(
                StringTable.StringTable.GetString(
                    663572950 ^
                    664832922),
                (int)bit1 == 1
                    ? StringTable.StringTable.GetString(
                        -414727053 + 1671530110 ^
                        1253672237)
                    : StringTable.StringTable.GetString(
                        1218458960 - 1907377667 ^
                        -692117261));
            // Same pattern, driven by bit2.
            record.szValueBinary[2] = string.Format(
                StringTable.StringTable.GetString(
                    -1688053159 ^
                    -1689288683),
                (int)bit2 == 1
                    ? StringTable.StringTable.GetString(
                        unchecked(1613936475 + 1715353290) ^
                        -970972679)
                    : StringTable.StringTable.GetString(
                        308339760 << 1 ^
                        613484510));
            // Same pattern, driven by bit3; this is the last bit-driven slot in this method.
            record.szValueBinary[3] = string.Format(
                StringTable.StringTable.GetString(
                    1723408920 + 262931265 ^
                    1984495381),
                (int)bit3 == 1
                    ? StringTable.StringTable.GetString(
                        1908042311 >> 6 ^
                        26617461)
                    : StringTable.StringTable.GetString(
                        28795936 ^
                        31959966));
            // Each of data[1] to data[4] is one raw byte with a 40-degree offset at one degree per
            // count, giving a range of -40 to 215 °C. For example, a raw 90 becomes 50 °C. The
            // Fahrenheit value comes from the Utilities helper, so the two units always derive
            // from the same Celsius value.
            double temperature1Celsius = (double)data[1] * 1.0 - 40.0;
            double temperature1Fahrenheit = Utilities.celsiustofahrenheit(temperature1Celsius);
            double temperature2Celsius = (double)data[2] * 1.0 - 40.0;
            double temperature2Fahrenheit = Utilities.celsiustofahrenheit(temperature2Celsius);
            double temperature3Celsius = (double)data[3] * 1.0 - 40.0;
            double temperature3Fahrenheit = Utilities.celsiustofahrenheit(temperature3Celsius);
            double temperature4Celsius = (double)data[4] * 1.0 - 40.0;
            double temperature4Fahrenheit = Utilities.celsiustofahrenheit(temperature4Celsius);
            // Slots 4 to 7 format the same four-argument shape: Celsius, a label, Fahrenheit, a
            // label. Slot 4 passes them as separate arguments, and slots 5 to 7 pass an explicit
            // object[4], which binds to the same params overload. No format provider is given, so
            // the decimal separator follows the current culture.
            record.szValueBinary[4] = unchecked(string.Format(
                StringTable.StringTable.GetString(
                    -271703349 - 1628223356 ^
                    -1903289807),
                temperature1Celsius,
                StringTable.StringTable.GetString(
                    -1088355498 - -1099503026 ^
                    16414192),
                temperature1Fahrenheit,
                StringTable.StringTable.GetString(
                    -350771311 - 1656212971 ^
                    -2012280192)));
            // Second temperature, from data[2].
            record.szValueBinary[5] = string.Format(
                StringTable.StringTable.GetString(
                    1107021407 ^
                    1102364449),
                unchecked(new object[4]
                          {
                              temperature2Celsius,
                              StringTable.StringTable.GetString(
                                  -(-189567719) ^
                                  186449439),
                              temperature2Fahrenheit,
                              StringTable.StringTable.GetString(
                                  2095969440 + -1989237298 ^
                                  101468488)
                          }));
            // Third temperature, from data[3].
            record.szValueBinary[6] = string.Format(
                StringTable.StringTable.GetString(
                    1772474629 ^
                    1776984187),
                new object[4]
                {
                    temperature3Celsius,
                    StringTable.StringTable.GetString(
                        -1418414445 ^
                        -1423648149),
                    temperature3Fahrenheit,
                    StringTable.StringTable.GetString(
                        unchecked(-(1312081627)) ^
                        -1315182077)
                });
            // Fourth temperature, from data[4].
            record.szValueBinary[7] = string.Format(
                StringTable.StringTable.GetString(
                    50384152 ^
                    55557222),
                new object[4]
                {
                    temperature4Celsius,
                    StringTable.StringTable.GetString(
                        unchecked(-350771311 - 1656212971) ^
                        -2012236450),
                    temperature4Fahrenheit,
                    StringTable.StringTable.GetString(
                        1508050178 ^
                        -338507785 ^
                        -1302261293)
                });
            // Eight matches the eight description slots and eight value slots written above. This
            // must change together with them if slots are added or removed.
            record.ucNumSubPIDs = (byte)8;
        }

        /// <summary>
        /// Uses the same input layout as DecodeTemperatureSubPids: four selector bits in data[0]
        /// and four single-byte values in data[1] to data[4]. The values are scaled to percentages
        /// with no second unit. It needs at least five data bytes and eight slots in each record
        /// array.
        /// </summary>
        private void DecodeScaledSubPids(byte[] data,
            ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord record)
        {
            // Only the low four bits are read, each reduced to 0 or 1.
            byte bit0 = (byte)((int)data[0] & 1);
            byte bit1 = (byte)(((int)data[0] & 2) >> 1);
            byte bit2 = (byte)(((int)data[0] & 4) >> 2);
            byte bit3 = (byte)(((int)data[0] & 8) >> 3);
            // Fixed labels for slots 0 to 7, independent of data. As in the temperature method, a
            // placeholder in any of these table entries would throw, since no arguments are
            // passed.
            record.szSubPIDDescription[0] = string.Format(
                StringTable.StringTable.GetString(
                    -618107826 ^
                    -612847064));
            record.szSubPIDDescription[1] = string.Format(
                StringTable.StringTable.GetString(
                    663572950 ^
                    668831566));
            record.szSubPIDDescription[2] = string.Format(
                StringTable.StringTable.GetString(
                    ~-488941343 ^
                    494172662));
            record.szSubPIDDescription[3] = string.Format(
                StringTable.StringTable.GetString(
                    ~-202525080 ^
                    205690509));
            record.szSubPIDDescription[4] = string.Format(
                StringTable.StringTable.GetString(
                    -305131020 ^
                    -310325602));
            record.szSubPIDDescription[5] = string.Format(
                StringTable.StringTable.GetString(
                    unchecked(-(-562349962)) ^
                    567547906));
            record.szSubPIDDescription[6] = string.Format(
                StringTable.StringTable.GetString(
                    -1491138297 << 5 ^
                    -474874076));
            record.szSubPIDDescription[7] = string.Format(
                StringTable.StringTable.GetString(
                    unchecked(-611099126 - 1597847148) ^
                    2080831612));
            // Value slots 0 to 3 pick one of two texts per bit, as in the temperature method. Here
            // bit2's set case reuses the same key expression as bit0's set case in
            // DecodeTemperatureSubPids, so both show the same text.
            record.szValueBinary[0] = string.Format(
                StringTable.StringTable.GetString(
                    unchecked(-221577907 + 615649510) ^
                    391173247),
                (int)bit0 == 1
                    ? StringTable.StringTable.GetString(
                        unchecked(-1124445093 - -985481525) ^
                        -135833012)
                    : StringTable.StringTable.GetString(
                        1107021407 ^
                        1101726177));
            // Driven by bit1.
            record.szValueBinary[1] = string.Format(
                StringTable.StringTable.GetString(
                    24015030 << 3 ^
                    190734332),
                (int)bit1 == 1
                    ? StringTable.StringTable.GetString(
                        -2075553602 ^
                        -2078711966)
                    : StringTable.StringTable.GetString(
                        ~-1326797561 ^
                        1329962310));
            // Driven by bit2.
            record.szValueBinary[2] = string.Format(
                StringTable.StringTable.GetString(
                    1740094601 ^
                    1738172101),
                (int)bit2 == 1
                    ? StringTable.StringTable.GetString(
                        -531689506 ^
                        -346150831 ^
                        188868691)
                    : StringTable.StringTable.GetString(
                        -2097163582 << 2 ^
                        196052150));
            // Driven by bit3. Both branches start from the same left operand and differ only in
            // the second constant, so they give two different table entries.
            record.szValueBinary[3] = string.Format(
                StringTable.StringTable.GetString(
                    1266341042 ^
                    1263996670),
                (int)bit3 == 1
                    ? StringTable.StringTable.GetString(
                        -106782184 ^
                        -101552700)
                    : StringTable.StringTable.GetString(
                        -106782184 ^
                        -101552730));
            // 0.392156 is close to 100/255, so a full-scale byte maps to just under 100. For
            // example, 255 gives 99.99978 and 128 gives 50.195968. Zero maps to 0, and no value
            // can be negative or exceed 100.
            double percent1 = (double)data[1] * 0.392156;
            double percent2 = (double)data[2] * 0.392156;
            double percent3 = (double)data[3] * 0.392156;
            double percent4 = (double)data[4] * 0.392156;
            // Slots 4 to 7 each format two arguments: the percentage and a trailing label.
            // Rounding and decimal places come from the template, not from this code.
            record.szValueBinary[4] = string.Format(
                StringTable.StringTable.GetString(
                    unchecked(-(1854161716)) ^
                    -1858807424),
                percent1,
                StringTable.StringTable.GetString(
                    1705305915 ^
                    1710524643));
            // Percentage from data[2].
            record.szValueBinary[5] = string.Format(
                StringTable.StringTable.GetString(
                    -2097163582 << 2 ^
                    196095556),
                percent2,
                StringTable.StringTable.GetString(
                    -110235741 ^
                    -113409925));
            // Percentage from data[3].
            record.szValueBinary[6] = string.Format(
                StringTable.StringTable.GetString(
                    -233582415 ^
                    -228805123),
                percent3,
                StringTable.StringTable.GetString(
                    unchecked(-(-189567719)) ^
                    186449215));
            // Percentage from data[4].
            record.szValueBinary[7] = string.Format(
                StringTable.StringTable.GetString(
                    909289292 ^
                    914211328),
                percent4,
                StringTable.StringTable.GetString(
                    1225709236 >> 3 ^
                    158446862));
            // Eight again matches the slots filled above.
            record.ucNumSubPIDs = (byte)8;
        }

        /// <summary>
        /// Reads data[0] through data[10], so at least eleven bytes are required, and both record
        /// arrays need at least twelve slots. The layout after data[0] is: pressure in bytes 1–2,
        /// pressure in 3–4, temperature in 5, pressure in 6–7, pressure in 8–9, temperature in 10.
        /// </summary>
        private void DecodeTwelveSubPids(byte[] data,
            ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord record)
        {
            // Six selector bits are used here instead of four; bits 6 and 7 of data[0] are
            // ignored. For example, data[0] = 0x25 (binary 100101) gives bit0 = 1, bit2 = 1, bit5
            // = 1, and zero for the rest.
            byte bit0 = (byte)((int)data[0] & 1);
            byte bit1 = (byte)(((int)data[0] & 2) >> 1);
            byte bit2 = (byte)(((int)data[0] & 4) >> 2);
            byte bit3 = (byte)(((int)data[0] & 8) >> 3);
            byte bit4 = (byte)(((int)data[0] & 16) >> 4);
            byte bit5 = (byte)(((int)data[0] & 32) >> 5);
            // Twelve fixed labels fill slots 0 to 11 before any value is decoded. Each is
            // formatted with no arguments.
            record.szSubPIDDescription[0] = string.Format(
                StringTable.StringTable.GetString(
                    1039349691 ^
                    190670254 ^
                    922661387));
            record.szSubPIDDescription[1] = string.Format(
                StringTable.StringTable.GetString(
                    -132885484 ^
                    -129715098));
            record.szSubPIDDescription[2] = string.Format(
                StringTable.StringTable.GetString(
                    unchecked(-1088355498 - -1099503026) ^
                    16447950));
            record.szSubPIDDescription[3] = string.Format(
                StringTable.StringTable.GetString(
                    -780380499 ^
                    -785598537));
            record.szSubPIDDescription[4] = string.Format(
                StringTable.StringTable.GetString(
                    1654177007 ^
                    1657298305));
            record.szSubPIDDescription[5] = string.Format(
                StringTable.StringTable.GetString(
                    ~-202525080 ^
                    205695061));
            record.szSubPIDDescription[6] = string.Format(
                StringTable.StringTable.GetString(
                    -110235741 ^
                    -113439307));
            record.szSubPIDDescription[7] = string.Format(
                StringTable.StringTable.GetString(
                    -1418414445 ^
                    -1423682311));
            record.szSubPIDDescription[8] = string.Format(
                StringTable.StringTable.GetString(
                    -313154587 ^
                    -318422693));
            record.szSubPIDDescription[9] = string.Format(
                StringTable.StringTable.GetString(
                    -2075553602 ^
                    -2078706772));
            record.szSubPIDDescription[10] = string.Format(
                StringTable.StringTable.GetString(
                    unchecked(-611099126 - 1597847148) ^
                    2080818424));
            record.szSubPIDDescription[11] = string.Format(
                StringTable.StringTable.GetString(
                    1908042311 >> 6 ^
                    26610195));
            // Value slots 0 to 5 each reflect one bit of data[0], choosing between two table
            // texts.
            record.szValueBinary[0] = string.Format(
                StringTable.StringTable.GetString(
                    -780380499 ^
                    -783184671),
                (int)bit0 == 1
                    ? StringTable.StringTable.GetString(
                        1595943347 >> 5 ^
                        44682897)
                    : StringTable.StringTable.GetString(
                        -53207467 ^
                        -58404373));
            // Driven by bit1.
            record.szValueBinary[1] = string.Format(
                StringTable.StringTable.GetString(
                    1007958743 ^
                    1010426011),
                (int)bit1 == 1
                    ? StringTable.StringTable.GetString(
                        1508050178 ^
                        -338507785 ^
                        -1302262487)
                    : StringTable.StringTable.GetString(
                        unchecked(-681802337 - -1188397058) ^
                        509790751));
            // Driven by bit2. Its set-case key matches bit3's below, so both show the same text
            // when set.
            record.szValueBinary[2] = string.Format(
                StringTable.StringTable.GetString(
                    663572950 ^
                    664832922),
                (int)bit2 == 1
                    ? StringTable.StringTable.GetString(
                        1654177007 ^
                        1657303859)
                    : StringTable.StringTable.GetString(
                        1555743568 << 4 ^
                        -872613186));
            // Driven by bit3.
            record.szValueBinary[3] = string.Format(
                StringTable.StringTable.GetString(
                    1908042311 >> 6 ^
                    32191461),
                (int)bit3 == 1
                    ? StringTable.StringTable.GetString(
                        1654177007 ^
                        1657303859)
                    : StringTable.StringTable.GetString(
                        -415164263 ^
                        -418261209));
            // Driven by bit4.
            record.szValueBinary[4] = string.Format(
                StringTable.StringTable.GetString(
                    unchecked(-(-562349962)) ^
                    564731334),
                (int)bit4 == 1
                    ? StringTable.StringTable.GetString(
                        93466450 ^
                        96657550)
                    : StringTable.StringTable.GetString(
                        1908042311 >> 6 ^
                        26617367));
            // Driven by bit5; this is the last bit-driven slot.
            record.szValueBinary[5] = string.Format(
                StringTable.StringTable.GetString(
                    1225709236 >> 3 ^
                    151781530),
                (int)bit5 == 1
                    ? StringTable.StringTable.GetString(
                        unchecked(-271703349 - 1628223356) ^
                        -1903057773)
                    : StringTable.StringTable.GetString(
                        1104016209 ^
                        1100823791));
            // Each pressure is a two-byte value read by the Utilities helper at the given offset.
            // The offsets 1, 3, 6 and 8 step around the single temperature byte at 5. A raw count
            // is multiplied by 10 to get kPa, so a raw 100 becomes 1000 kPa. The psi figure is
            // derived from that kPa value by the helper.
            double pressure1Kpa = (double)Utilities.UnPackTwoByteIntegerMSB(data, 1) * 10.0;
            double pressure1Psi = Utilities.kpatopsi(pressure1Kpa);
            // Second pressure, from offset 3.
            double pressure2Kpa = (double)Utilities.UnPackTwoByteIntegerMSB(data, 3) * 10.0;
            double pressure2Psi = Utilities.kpatopsi(pressure2Kpa);
            // Offset 6, not 5, because data[5] holds the first temperature.
            double pressure3Kpa = (double)Utilities.UnPackTwoByteIntegerMSB(data, 6) * 10.0;
            double pressure3Psi = Utilities.kpatopsi(pressure3Kpa);
            // Fourth pressure, from offset 8, covering bytes 8 and 9.
            double pressure4Kpa = (double)Utilities.UnPackTwoByteIntegerMSB(data, 8) * 10.0;
            double pressure4Psi = Utilities.kpatopsi(pressure4Kpa);
            // The temperatures use the same one-byte, minus-40 scaling as
            // DecodeTemperatureSubPids, read from data[5] and data[10]. For example, a raw 0
            // becomes -40 °C.
            double temperature1Celsius = (double)data[5] * 1.0 - 40.0;
            double temperature1Fahrenheit = Utilities.celsiustofahrenheit(temperature1Celsius);
            double temperature2Celsius = (double)data[10] * 1.0 - 40.0;
            double temperature2Fahrenheit = Utilities.celsiustofahrenheit(temperature2Celsius);
            // Value slots 6 to 11 follow the byte order of the payload: pressure 1, pressure 2,
            // temperature 1, pressure 3, pressure 4, temperature 2. Each passes metric value,
            // label, imperial value, label to the template.
            record.szValueBinary[6] = string.Format(
                StringTable.StringTable.GetString(
                    1095499047 ^
                    1090817113),
                new object[4]
                {
                    pressure1Kpa,
                    StringTable.StringTable.GetString(
                        -665998336 ^
                        -669138646),
                    pressure1Psi,
                    StringTable.StringTable.GetString(
                        -1260693549 ^
                        -1265943833)
                });
            // Pressure from the bytes at offset 3.
            record.szValueBinary[7] = string.Format(
                StringTable.StringTable.GetString(
                    unchecked(-1230331106 + -1416331406) ^
                    1651528686),
                new object[4]
                {
                    pressure2Kpa,
                    StringTable.StringTable.GetString(
                        -567534860 << 4 ^
                        -493763990),
                    pressure2Psi,
                    StringTable.StringTable.GetString(
                        -404725321 ^
                        -407892861)
                });
            // Temperature from data[5], placed between the two pressure pairs to match its byte
            // position.
            record.szValueBinary[8] = string.Format(
                StringTable.StringTable.GetString(
                    ~-202525080 ^
                    207436009),
                new object[4]
                {
                    temperature1Celsius,
                    StringTable.StringTable.GetString(
                        -618107826 ^
                        -612892490),
                    temperature1Fahrenheit,
                    StringTable.StringTable.GetString(
                        1107021407 ^
                        1101733241)
                });
            // Pressure from the bytes at offset 6.
            record.szValueBinary[9] = string.Format(
                StringTable.StringTable.GetString(
                    -313154587 ^
                    -317009253),
                new object[4]
                {
                    pressure3Kpa,
                    StringTable.StringTable.GetString(
                        ~818365973 ^
                        -815213376),
                    pressure3Psi,
                    StringTable.StringTable.GetString(
                        -960487106 >> 4 ^
                        -63148249)
                });
            // Pressure from the bytes at offset 8.
            record.szValueBinary[10] = string.Format(
                StringTable.StringTable.GetString(
                    1340344273 << 6 ^
                    -112294594),
                new object[4]
                {
                    pressure4Kpa,
                    StringTable.StringTable.GetString(
                        unchecked(-(-1301968854)) ^
                        1305090812),
                    pressure4Psi,
                    StringTable.StringTable.GetString(
                        1225709236 >> 3 ^
                        158447586)
                });
            // Temperature from data[10], the last byte this method reads.
            record.szValueBinary[11] = string.Format(
                StringTable.StringTable.GetString(
                    -233582415 ^
                    -228810289),
                new object[4]
                {
                    temperature2Celsius,
                    StringTable.StringTable.GetString(
                        -287804104 ^
                        -293070400),
                    temperature2Fahrenheit,
                    StringTable.StringTable.GetString(
                        -415164263 ^
                        -418264129)
                });
            // Twelve covers six bit-driven slots plus six measured values, matching the twelve
            // description slots filled above.
            record.ucNumSubPIDs = (byte)12;
        }
    }
}
