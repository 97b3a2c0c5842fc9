/*
 * Decodes one raw OBD-II response payload into a PID record by splitting the first byte into
 * single-bit flags and converting each following byte into a number. Each of the three methods
 * writes label text into szSubPIDDescription and value text into szValueBinary. Index i of one
 * array describes index i of the other. It then sets ucNumSubPIDs to the count of slots it filled.
 * All label, flag and format text comes from StringTable lookups. The record is passed by ref and
 * filled in place, so its two arrays must already exist and hold enough entries for the indexes
 * written.
 */
using System;
using System.Runtime.CompilerServices;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
    public partial class RP1210_OBDII_Mode1Mode2
    {
        /// <summary>
        /// Fills 12 slots from a payload that must hold at least seven bytes (data[0] through
        /// data[6]), otherwise an IndexOutOfRangeException is thrown partway through. That
        /// exception leaves the record with only some of its slots updated. Slots 0–5 are the six
        /// low bits of data[0] and slots 6–11 are the temperatures from data[1]..data[6].
        /// </summary>
        private void DecodeStatusTemperatures(byte[] data, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord record)
        {
            // Each mask-and-shift yields exactly 0 or 1, and bits 6 and 7 of data[0] are never
            // read. For example, data[0] = 0x25 (binary 00100101) gives bit0 = 1, bit2 = 1 and
            // bit5 = 1, and the other three are 0.
            byte bit0 = (byte)((int)data[0] & 1);
            byte bit1 = (byte)(((int)data[0] & 2) >> 1);
            byte bit2 = (byte)(((int)data[0] & 4) >> 2);
            byte bit3 = (byte)(((int)data[0] & 8) >> 3);
            byte bit4 = (byte)(((int)data[0] & 16) >> 4);
            byte bit5 = (byte)(((int)data[0] & 32) >> 5);
            // Each description is a table entry passed to string.Format with no arguments, so it
            // comes out as the entry's text. The entry must not contain a {n} placeholder, because
            // string.Format throws FormatException when a placeholder has no matching argument.
            record.szSubPIDDescription[0] = string.Format(StringTable.StringTable.tD2C4JniHI(-531689506 ^ -346150831 ^ 188871869), Array.Empty<object>());
            record.szSubPIDDescription[1] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-(-189567719)) ^ 186401175), Array.Empty<object>());
            record.szSubPIDDescription[2] = string.Format(StringTable.StringTable.tD2C4JniHI(842072967 >> 1 ^ 424170093), Array.Empty<object>());
            record.szSubPIDDescription[3] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-1088355498 - -1099503026) ^ 16435940), Array.Empty<object>());
            record.szSubPIDDescription[4] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-(-189567719)) ^ 186402509), Array.Empty<object>());
            record.szSubPIDDescription[5] = string.Format(StringTable.StringTable.tD2C4JniHI(670524094 ^ 665302742), Array.Empty<object>());
            record.szSubPIDDescription[6] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(1723408920 - -262931265) ^ 1983246847), Array.Empty<object>());
            record.szSubPIDDescription[7] = string.Format(StringTable.StringTable.tD2C4JniHI(-618107826 ^ -612845410), Array.Empty<object>());
            record.szSubPIDDescription[8] = string.Format(StringTable.StringTable.tD2C4JniHI(-1830908173 ^ -1836164599), Array.Empty<object>());
            record.szSubPIDDescription[9] = string.Format(StringTable.StringTable.tD2C4JniHI(-618107826 ^ -612845206), Array.Empty<object>());
            record.szSubPIDDescription[10] = string.Format(StringTable.StringTable.tD2C4JniHI(1806471448 ^ 1811694678), Array.Empty<object>());
            record.szSubPIDDescription[11] = string.Format(StringTable.StringTable.tD2C4JniHI(1104016209 ^ 1100817961), Array.Empty<object>());
            // Each flag slot formats one argument, chosen by the ternary between two table entries
            // depending on whether the bit is 1 or 0. Slot n here always reflects bit n of
            // data[0].
            record.szValueBinary[0] = string.Format(StringTable.StringTable.tD2C4JniHI(-712968735 ^ -710070355), (object)((bit0 == 1) ? StringTable.StringTable.tD2C4JniHI(-1254924998 ^ -1251765530) : StringTable.StringTable.tD2C4JniHI(-1688053159 ^ -1691183641)));
            record.szValueBinary[1] = string.Format(StringTable.StringTable.tD2C4JniHI(735446263 ^ 737926843), (object)((bit1 == 1) ? StringTable.StringTable.tD2C4JniHI(unchecked(-(-189567719)) ^ 186408251) : StringTable.StringTable.tD2C4JniHI(-1356780002 ^ -1072125663 ^ 1869170817)));
            record.szValueBinary[2] = string.Format(StringTable.StringTable.tD2C4JniHI(-1093863014 ^ -1092541482), (object)((bit2 == 1) ? StringTable.StringTable.tD2C4JniHI(-351547494 ^ -346357690) : StringTable.StringTable.tD2C4JniHI(73991606 ^ 70896136)));
            record.szValueBinary[3] = string.Format(StringTable.StringTable.tD2C4JniHI(~-1326797561 ^ 1329105076), (object)((bit3 == 1) ? StringTable.StringTable.tD2C4JniHI(-1759922198 ^ -1756792778) : StringTable.StringTable.tD2C4JniHI(-266993900 ^ -263901014)));
            record.szValueBinary[4] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-47008565 - 268458601) ^ -316702674), (object)((bit4 == 1) ? StringTable.StringTable.tD2C4JniHI(unchecked(-1124445093 - -985481525) ^ -135833012) : StringTable.StringTable.tD2C4JniHI(412551130 ^ 415746148)));
            record.szValueBinary[5] = string.Format(StringTable.StringTable.tD2C4JniHI(1740094601 ^ 1738172101), (object)((bit5 == 1) ? StringTable.StringTable.tD2C4JniHI(unchecked(-(-1301968854)) ^ 1305131018) : StringTable.StringTable.tD2C4JniHI(1007958743 ^ 1011152233)));
            // Each temperature is the raw byte minus 40 at 1 °C per count, so the range is -40 °C
            // (byte 0) to 215 °C (byte 255). For example, 0x5A = 90 gives 50 °C, and the
            // Fahrenheit value is derived from that Celsius value by
            // Utilities.celsiustofahrenheit.
            double tempC1 = (double)data[1] * 1.0 - 40.0;
            double tempF1 = Utilities.celsiustofahrenheit(tempC1);
            double tempC2 = (double)data[2] * 1.0 - 40.0;
            double tempF2 = Utilities.celsiustofahrenheit(tempC2);
            double tempC3 = (double)data[3] * 1.0 - 40.0;
            double tempF3 = Utilities.celsiustofahrenheit(tempC3);
            double tempC4 = (double)data[4] * 1.0 - 40.0;
            double tempF4 = Utilities.celsiustofahrenheit(tempC4);
            double tempC5 = (double)data[5] * 1.0 - 40.0;
            double tempF5 = Utilities.celsiustofahrenheit(tempC5);
            double tempC6 = (double)data[6] * 1.0 - 40.0;
            double tempF6 = Utilities.celsiustofahrenheit(tempC6);
            // Each temperature slot's format receives four arguments in a fixed order: Celsius
            // value, a table entry, Fahrenheit value, another table entry. The format entry's
            // {0}..{3} placeholders depend on that order, so reordering the array changes what
            // each placeholder prints.
            record.szValueBinary[6] = string.Format(StringTable.StringTable.tD2C4JniHI(-53207467 ^ -56922325), new object[]
            {
                tempC1,
                StringTable.StringTable.tD2C4JniHI(502637293 ^ 497405461),
                tempF1,
                StringTable.StringTable.tD2C4JniHI(1104016209 ^ 1100816503)
            });
            // Same four-argument layout as the previous slot, here for data[2].
            record.szValueBinary[7] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-611099126 - 1597847148) ^ 2082035424), new object[]
            {
                tempC2,
                StringTable.StringTable.tD2C4JniHI(-2097163582 << 2 ^ 196028400),
                tempF2,
                StringTable.StringTable.tD2C4JniHI(1595943347 >> 5 ^ 44683883)
            });
            record.szValueBinary[8] = string.Format(StringTable.StringTable.tD2C4JniHI(~448566081 ^ -452190784), unchecked(new object[]
            {
                tempC3,
                StringTable.StringTable.tD2C4JniHI(-221577907 + 615649510 ^ 388850379),
                tempF3,
                StringTable.StringTable.tD2C4JniHI(733988161 + 623829324 ^ 1354659243)
            }));
            record.szValueBinary[9] = unchecked(string.Format(StringTable.StringTable.tD2C4JniHI(-681802337 - -1188397058 ^ 511538399), new object[]
            {
                tempC4,
                StringTable.StringTable.tD2C4JniHI(1613936475 + 1715353290 ^ -970947875),
                tempF4,
                StringTable.StringTable.tD2C4JniHI(413384438 >> 4 ^ 31123657)
            }));
            record.szValueBinary[10] = string.Format(StringTable.StringTable.tD2C4JniHI(-432391326 ^ -428520932), new object[]
            {
                tempC5,
                StringTable.StringTable.tD2C4JniHI(-1830908173 ^ -1836129781),
                tempF5,
                StringTable.StringTable.tD2C4JniHI(583027329 ^ 579901863)
            });
            record.szValueBinary[11] = string.Format(StringTable.StringTable.tD2C4JniHI(670524094 ^ 666375104), new object[]
            {
                tempC6,
                StringTable.StringTable.tD2C4JniHI(-1734188367 >> 1 ^ -872325728),
                tempF6,
                StringTable.StringTable.tD2C4JniHI(-2087296681 ^ -1535440644 ^ 666745485)
            });
            // Twelve is six flag slots plus six temperature slots. Readers of the record rely on
            // this count to know how many array entries this decode produced.
            record.ucNumSubPIDs = 12;
        }

        /// <summary>
        /// Has the same 6-flag, 6-value layout and seven-byte minimum as the temperature decoder,
        /// but converts data[1]..data[6] with linear scales instead of a temperature offset. Slots
        /// 0–5 again come from the six low bits of data[0].
        /// </summary>
        private void DecodeScaledSensorValues(byte[] data, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord record)
        {
            // As above, only bits 0–5 of data[0] are used.
            byte bit0 = (byte)((int)data[0] & 1);
            byte bit1 = (byte)(((int)data[0] & 2) >> 1);
            byte bit2 = (byte)(((int)data[0] & 4) >> 2);
            byte bit3 = (byte)(((int)data[0] & 8) >> 3);
            byte bit4 = (byte)(((int)data[0] & 16) >> 4);
            byte bit5 = (byte)(((int)data[0] & 32) >> 5);
            // Descriptions are taken verbatim from table entries, with the same no-placeholder
            // requirement as the other decoders.
            record.szSubPIDDescription[0] = string.Format(StringTable.StringTable.tD2C4JniHI(-960487106 >> 4 ^ -63121487), Array.Empty<object>());
            record.szSubPIDDescription[1] = string.Format(StringTable.StringTable.tD2C4JniHI(~-955090248 ^ 951931719), Array.Empty<object>());
            record.szSubPIDDescription[2] = string.Format(StringTable.StringTable.tD2C4JniHI(-132885484 ^ -129727924), Array.Empty<object>());
            record.szSubPIDDescription[3] = string.Format(StringTable.StringTable.tD2C4JniHI(670524094 ^ 665302072), Array.Empty<object>());
            record.szSubPIDDescription[4] = string.Format(StringTable.StringTable.tD2C4JniHI(1095499047 ^ 1092299715), Array.Empty<object>());
            record.szSubPIDDescription[5] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-1120376250 + 756164963) ^ -367377259), Array.Empty<object>());
            record.szSubPIDDescription[6] = string.Format(StringTable.StringTable.tD2C4JniHI(-106782184 ^ -101550734), Array.Empty<object>());
            record.szSubPIDDescription[7] = string.Format(StringTable.StringTable.tD2C4JniHI(1104016209 ^ 1100817637), Array.Empty<object>());
            record.szSubPIDDescription[8] = string.Format(StringTable.StringTable.tD2C4JniHI(-1629602948 ^ -1634800508), Array.Empty<object>());
            record.szSubPIDDescription[9] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-(-339266789)) ^ 342365431), Array.Empty<object>());
            record.szSubPIDDescription[10] = string.Format(StringTable.StringTable.tD2C4JniHI(286382056 ^ 289476532), Array.Empty<object>());
            record.szSubPIDDescription[11] = string.Format(StringTable.StringTable.tD2C4JniHI(1772474629 ^ 1777666469), Array.Empty<object>());
            // Each bit selects one of two table entries, which is then inserted into slot n's
            // format entry.
            record.szValueBinary[0] = string.Format(StringTable.StringTable.tD2C4JniHI(1806471448 ^ 1803635540), (object)((bit0 == 1) ? StringTable.StringTable.tD2C4JniHI(unchecked(-(-562349962)) ^ 567543894) : StringTable.StringTable.tD2C4JniHI(-146317553 ^ -149450575)));
            record.szValueBinary[1] = string.Format(StringTable.StringTable.tD2C4JniHI(73991606 ^ 71622650), (object)((bit1 == 1) ? StringTable.StringTable.tD2C4JniHI(unchecked(-1124445093 - -985481525) ^ -135833012) : StringTable.StringTable.tD2C4JniHI(-712968735 ^ -707773857)));
            record.szValueBinary[2] = string.Format(StringTable.StringTable.tD2C4JniHI(-1336192257 >> 4 ^ -81236125), (object)((bit2 == 1) ? StringTable.StringTable.tD2C4JniHI(1266341042 ^ 1261050734) : StringTable.StringTable.tD2C4JniHI(unchecked(-(-2116426314)) ^ 2121717236)));
            record.szValueBinary[3] = string.Format(StringTable.StringTable.tD2C4JniHI(~-488941343 ^ 487161170), (object)((bit3 == 1) ? StringTable.StringTable.tD2C4JniHI(-287804104 ^ -293029148) : StringTable.StringTable.tD2C4JniHI(~-1842583266 ^ 1837324639)));
            record.szValueBinary[4] = string.Format(StringTable.StringTable.tD2C4JniHI(1340344273 << 6 ^ -114545140), (object)((bit4 == 1) ? StringTable.StringTable.tD2C4JniHI(-1418414445 ^ -1423673009) : StringTable.StringTable.tD2C4JniHI(unchecked(-(1312081627)) ^ -1315178853)));
            record.szValueBinary[5] = string.Format(StringTable.StringTable.tD2C4JniHI(~-1842583266 ^ 1845382317), (object)((bit5 == 1) ? StringTable.StringTable.tD2C4JniHI(1654177007 ^ 1657303859) : StringTable.StringTable.tD2C4JniHI(1713717933 ^ -1320664490 ^ -683815099)));
            // The 0.392156 scale maps a byte 0–255 onto roughly 0–100. For example, 255 gives
            // 99.99978, 128 gives 50.195968 and 0 gives 0.
            double value1 = (double)data[1] * 0.392156;
            double value2 = (double)data[2] * 0.392156;
            // Bytes 3 and 6 use a signed scale: byte × 0.78125 − 100. So 0 gives −100, 128 gives
            // exactly 0 and 255 gives 99.21875, which means the result never quite reaches +100.
            double value3 = (double)data[3] * 0.78125 - 100.0;
            double value4 = (double)data[4] * 0.392156;
            double value5 = (double)data[5] * 0.392156;
            double value6 = (double)data[6] * 0.78125 - 100.0;
            // Each value slot formats two arguments, the number and a table entry. Slots 6–11 line
            // up with data[1]..data[6], so slots 8 and 11 carry the signed values.
            record.szValueBinary[6] = unchecked(string.Format(StringTable.StringTable.tD2C4JniHI(-(500025284) ^ -495100560), value1, StringTable.StringTable.tD2C4JniHI(-350771311 - 1656212971 ^ -2012236162)));
            record.szValueBinary[7] = string.Format(StringTable.StringTable.tD2C4JniHI(-1125075906 ^ 838783329 ^ -1925119981), value2, StringTable.StringTable.tD2C4JniHI(unchecked(199446227 + 1654963264) ^ 1859675339));
            record.szValueBinary[8] = string.Format(StringTable.StringTable.tD2C4JniHI(93466450 ^ 98388510), value3, StringTable.StringTable.tD2C4JniHI(unchecked(-1677204455 - 472047326) ^ 2142595811));
            record.szValueBinary[9] = string.Format(StringTable.StringTable.tD2C4JniHI(1908042311 >> 6 ^ 25791717), value4, StringTable.StringTable.tD2C4JniHI(unchecked(1085452294 - 112311010) ^ 978361084));
            record.szValueBinary[10] = string.Format(StringTable.StringTable.tD2C4JniHI(1713717933 ^ -1320664490 ^ -685611593), value5, StringTable.StringTable.tD2C4JniHI(unchecked(-(-1301968854)) ^ 1305090062));
            record.szValueBinary[11] = string.Format(StringTable.StringTable.tD2C4JniHI(-110235741 ^ -115176721), value6, StringTable.StringTable.tD2C4JniHI(unchecked(733988161 + 623829324) ^ 1354680661));
            // Twelve is six flag slots plus six scaled values, the same total as the temperature
            // decoder.
            record.ucNumSubPIDs = 12;
        }

        /// <summary>
        /// Fills 8 slots from a payload that must hold at least five bytes (data[0] through
        /// data[4]). Slots 0–3 are bits 0–3 of data[0] and slots 4–7 are data[1]..data[4] on the
        /// 0–100 scale.
        /// </summary>
        private void DecodeShortStatusValues(byte[] data, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord record)
        {
            // Only the four low bits are taken here, so bits 4–7 of data[0] do not affect the
            // output. For example, data[0] = 0xF3 yields bit0 = 1, bit1 = 1, bit2 = 0 and bit3 =
            // 0.
            byte bit0 = (byte)((int)data[0] & 1);
            byte bit1 = (byte)(((int)data[0] & 2) >> 1);
            byte bit2 = (byte)(((int)data[0] & 4) >> 2);
            byte bit3 = (byte)(((int)data[0] & 8) >> 3);
            // Eight descriptions are written to match the eight value slots below, and entries
            // from index 8 up are left as they were.
            record.szSubPIDDescription[0] = string.Format(StringTable.StringTable.tD2C4JniHI(-177468740 ^ -180563450), Array.Empty<object>());
            record.szSubPIDDescription[1] = string.Format(StringTable.StringTable.tD2C4JniHI(1713717933 ^ -1320664490 ^ -683812357), Array.Empty<object>());
            record.szSubPIDDescription[2] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-(-562349962)) ^ 567549644), Array.Empty<object>());
            record.szSubPIDDescription[3] = string.Format(StringTable.StringTable.tD2C4JniHI(656943968 << 2 ^ -1661963252), Array.Empty<object>());
            record.szSubPIDDescription[4] = string.Format(StringTable.StringTable.tD2C4JniHI(1340344273 << 6 ^ -112120430), Array.Empty<object>());
            record.szSubPIDDescription[5] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-(1854161716)) ^ -1859426616), Array.Empty<object>());
            record.szSubPIDDescription[6] = string.Format(StringTable.StringTable.tD2C4JniHI(1241804865 ^ 1247062649), Array.Empty<object>());
            record.szSubPIDDescription[7] = string.Format(StringTable.StringTable.tD2C4JniHI(663572950 ^ 668830652), Array.Empty<object>());
            // Flag slot n reflects bit n of data[0], chosen between two table entries and inserted
            // into that slot's format entry.
            record.szValueBinary[0] = string.Format(StringTable.StringTable.tD2C4JniHI(-1734188367 >> 1 ^ -864228588), (object)((bit0 == 1) ? StringTable.StringTable.tD2C4JniHI(670524094 ^ 665300322) : StringTable.StringTable.tD2C4JniHI(-1731242793 ^ -1734370455)));
            record.szValueBinary[1] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-221577907 + 615649510) ^ 391173247), (object)((bit1 == 1) ? StringTable.StringTable.tD2C4JniHI(-665998336 ^ -669162532) : StringTable.StringTable.tD2C4JniHI(-531689506 ^ -346150831 ^ 188868657)));
            record.szValueBinary[2] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-(-483822786)) ^ 486233742), (object)((bit2 == 1) ? StringTable.StringTable.tD2C4JniHI(308339760 << 1 ^ 613484476) : StringTable.StringTable.tD2C4JniHI(unchecked(2095969440 + -1989237298) ^ 101471696)));
            record.szValueBinary[3] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-785430507 - 804719258) ^ -1592400073), (object)((bit3 == 1) ? StringTable.StringTable.tD2C4JniHI(unchecked(-1230331106 + -1416331406) ^ 1651502412) : StringTable.StringTable.tD2C4JniHI(~818365973 ^ -815237548)));
            // All four bytes use the 0.392156 scale with no offset, so every result lies between 0
            // and about 99.99978. For example, a byte of 51 gives 19.999956.
            double value1 = (double)data[1] * 0.392156;
            double value2 = (double)data[2] * 0.392156;
            double value3 = (double)data[3] * 0.392156;
            double value4 = (double)data[4] * 0.392156;
            // The value slots start at index 4 because indexes 0–3 hold the flags. Slot 4 + k
            // shows data[1 + k].
            record.szValueBinary[4] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(199446227 + 1654963264) ^ 1858563679), value1, StringTable.StringTable.tD2C4JniHI(-1475743305 ^ -1470521745));
            record.szValueBinary[5] = string.Format(StringTable.StringTable.tD2C4JniHI(903778993 ^ 898758653), value2, StringTable.StringTable.tD2C4JniHI(1039349691 ^ 190670254 ^ 922631629));
            record.szValueBinary[6] = string.Format(StringTable.StringTable.tD2C4JniHI(1225709236 >> 3 ^ 158252954), value3, StringTable.StringTable.tD2C4JniHI(-1580362275 ^ -1583482363));
            record.szValueBinary[7] = string.Format(StringTable.StringTable.tD2C4JniHI(-1830908173 ^ -1835930689), value4, StringTable.StringTable.tD2C4JniHI(unchecked(-350771311 - 1656212971) ^ -2012236162));
            // Eight is four flag slots plus four values. Because slots 8 and above are not
            // cleared, ucNumSubPIDs is the only bound on which entries belong to this decode.
            record.ucNumSubPIDs = 8;
        }
    }
}
