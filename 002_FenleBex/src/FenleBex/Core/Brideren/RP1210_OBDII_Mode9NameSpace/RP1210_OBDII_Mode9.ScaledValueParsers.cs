/*
 * Turns raw INFOTYPE payload bytes into display text. Each private method reads integers from
 * fixed positions at the start of data through Utilities.UnPackTwoByteIntegerMSB or
 * UnPackFourByteIntegerMSB, multiplies each by a fixed scale into a double, and writes a label and
 * a formatted value into matching slots of the caller's record. Labels, format strings and the
 * second format arguments all come from StringTable.tD2C4JniHI lookups keyed by computed integers.
 * Two methods fill twelve sub-items from a 32-byte layout, and every other method fills one
 * sub-item from a single two- or four-byte field. Each method ends by setting ucNumSubINFOTYPES to
 * the number of slots it filled.
 */
namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace
{
    using StringTable = global::StringTable.StringTable;
    public partial class RP1210_OBDII_Mode9
    {
        /// <summary>
        /// Decodes a 32-byte payload into twelve sub-items. The payload is two 16-byte groups with
        /// the same pattern: two-byte fields at +0 and +2 scaled by 10, a four-byte field at +4
        /// left unscaled, two-byte fields at +8 and +10 scaled by 0.25, and a four-byte field at
        /// +12 scaled by 5. num1 to num6 come from the first group and num7 to num12 from the
        /// second. The record's name and value arrays must hold at least twelve entries, and data
        /// must hold at least 32 bytes.
        /// </summary>
        private void ParseFullInfoRecord(byte[] data, int offset, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            // Labels are set by slot index, and slot i here pairs with szSubINFOTYPEValue[i]
            // below, so reordering one list without the other mislabels values.
            record.szSubINFOTYPEName[0] = StringTable.tD2C4JniHI(-110235741 ^ -115211603);
            record.szSubINFOTYPEName[1] = StringTable.tD2C4JniHI(unchecked(1613936475 + 1715353290) ^ -968948811);
            record.szSubINFOTYPEName[2] = StringTable.tD2C4JniHI(-1125075906 ^ 838783329 ^ -1925084337);
            record.szSubINFOTYPEName[3] = StringTable.tD2C4JniHI(-712968735 ^ -707847309);
            record.szSubINFOTYPEName[4] = StringTable.tD2C4JniHI(-2087296681 ^ -1535440644 ^ 664962751);
            record.szSubINFOTYPEName[5] = StringTable.tD2C4JniHI(663572950 ^ 667074114);
            record.szSubINFOTYPEName[6] = StringTable.tD2C4JniHI(-110235741 ^ -115204171);
            record.szSubINFOTYPEName[7] = StringTable.tD2C4JniHI(-1830908173 ^ -1835958677);
            record.szSubINFOTYPEName[8] = StringTable.tD2C4JniHI(unchecked(-414727053 + 1671530110) ^ 1252441065);
            record.szSubINFOTYPEName[9] = StringTable.tD2C4JniHI(1740094601 ^ 1744325907);
            record.szSubINFOTYPEName[10] = StringTable.tD2C4JniHI(-712968735 ^ -707852291);
            record.szSubINFOTYPEName[11] = StringTable.tD2C4JniHI(1140835669 ^ 1135622089);
            // Scale by 10: an unpacked value of 150 becomes 1500.0.
            double num1 = (double)Utilities.UnPackTwoByteIntegerMSB(data, 0) * 10.0;
            double num2 = (double)Utilities.UnPackTwoByteIntegerMSB(data, 2) * 10.0;
            // The multiplication by 1.0 only converts the value to double; any integer held in
            // four bytes fits a double exactly, so no precision is lost.
            double num3 = (double)Utilities.UnPackFourByteIntegerMSB(data, 4) * 1.0;
            // Quarter scale: an unpacked 400 becomes 100.0, and multiplying by 0.25 is exact in
            // binary floating point.
            double num4 = (double)Utilities.UnPackTwoByteIntegerMSB(data, 8) * 0.25;
            double num5 = (double)Utilities.UnPackTwoByteIntegerMSB(data, 10) * 0.25;
            // Scale by 5: an unpacked 1000 becomes 5000.0.
            double num6 = (double)Utilities.UnPackFourByteIntegerMSB(data, 12) * 5.0;
            // Start of the second 16-byte group; offsets 16 to 31 repeat the scaling used for
            // offsets 0 to 15.
            double num7 = (double)Utilities.UnPackTwoByteIntegerMSB(data, 16) * 10.0;
            double num8 = (double)Utilities.UnPackTwoByteIntegerMSB(data, 18) * 10.0;
            double num9 = (double)Utilities.UnPackFourByteIntegerMSB(data, 20) * 1.0;
            double num10 = (double)Utilities.UnPackTwoByteIntegerMSB(data, 24) * 0.25;
            double num11 = (double)Utilities.UnPackTwoByteIntegerMSB(data, 26) * 0.25;
            double num12 = (double)Utilities.UnPackFourByteIntegerMSB(data, 28) * 5.0;
            // Each value is built by string.Format from a table format string and two arguments,
            // the scaled number and a second table string. No format provider is passed, so the
            // current culture decides number formatting such as the decimal separator.
            record.szSubINFOTYPEValue[0] = string.Format(StringTable.tD2C4JniHI(50384152 ^ 55552084), (object)num1, (object)StringTable.tD2C4JniHI(unchecked(-(1854161716)) ^ -1858856622));
            record.szSubINFOTYPEValue[1] = string.Format(StringTable.tD2C4JniHI(-146317553 ^ -150455741), (object)num2, (object)StringTable.tD2C4JniHI(-1294080879 ^ -1299037937));
            record.szSubINFOTYPEValue[2] = string.Format(StringTable.tD2C4JniHI(unchecked(-(-1137331419)) ^ 1132800407), (object)num3, (object)StringTable.tD2C4JniHI(-13563362 ^ -8474752));
            record.szSubINFOTYPEValue[3] = string.Format(StringTable.tD2C4JniHI(-1260693549 ^ -1265356129), (object)num4, (object)StringTable.tD2C4JniHI(1439180590 ^ 1434947156));
            record.szSubINFOTYPEValue[4] = string.Format(StringTable.tD2C4JniHI(-1688053159 ^ -1691533547), (object)num5, (object)StringTable.tD2C4JniHI(unchecked(1218458960 - 1907377667) ^ -694139337));
            record.szSubINFOTYPEValue[5] = string.Format(StringTable.tD2C4JniHI(~818365973 ^ -814228314), (object)num6, (object)StringTable.tD2C4JniHI(-1254924998 ^ -1250103284));
            record.szSubINFOTYPEValue[6] = string.Format(StringTable.tD2C4JniHI(670524094 ^ 666372082), (object)num7, (object)StringTable.tD2C4JniHI(-404725321 ^ -407911383));
            record.szSubINFOTYPEValue[7] = string.Format(StringTable.tD2C4JniHI(-1943499911 << 3 ^ 1628126852), (object)num8, (object)StringTable.tD2C4JniHI(unchecked(-(-339266789)) ^ 343370107));
            record.szSubINFOTYPEValue[8] = string.Format(StringTable.tD2C4JniHI(-1759922198 ^ -1755917658), (object)num9, (object)StringTable.tD2C4JniHI(747711586 ^ 1912444322 ^ 1562582110));
            record.szSubINFOTYPEValue[9] = string.Format(StringTable.tD2C4JniHI(unchecked(199446227 + 1654963264) ^ 1858563679), (object)num10, (object)StringTable.tD2C4JniHI(unchecked(-47008565 - 268458601) ^ -310512872));
            record.szSubINFOTYPEValue[10] = string.Format(StringTable.tD2C4JniHI(unchecked(-(-483822786)) ^ 479848846), (object)num11, (object)StringTable.tD2C4JniHI(-567534860 << 4 ^ -494008774));
            record.szSubINFOTYPEValue[11] = string.Format(StringTable.tD2C4JniHI(1806471448 ^ 1810101332), (object)num12, (object)StringTable.tD2C4JniHI(-1360701811 ^ 1804049985 ^ -986880518));
            // The count of 12 matches the twelve slots filled above.
            record.ucNumSubINFOTYPES = (byte)12;
        }

        /// <summary>
        /// Decodes the same 32-byte, twelve-field layout with the same offsets and scales as
        /// ParseFullInfoRecord, differing only in the table keys for labels, format strings and
        /// second arguments. A change to the byte layout has to be made in both methods to keep
        /// them consistent.
        /// </summary>
        private void ParseAlternateInfoRecord(byte[] data, int offset, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = StringTable.tD2C4JniHI(-1688053159 ^ -1691506361);
            record.szSubINFOTYPEName[1] = StringTable.tD2C4JniHI(unchecked(-1230331106 + -1416331406) ^ 1651560756);
            record.szSubINFOTYPEName[2] = StringTable.tD2C4JniHI(-53207467 ^ -56890755);
            record.szSubINFOTYPEName[3] = StringTable.tD2C4JniHI(unchecked(1099566354 - 722655880) ^ 372819492);
            record.szSubINFOTYPEName[4] = StringTable.tD2C4JniHI(1595943347 >> 5 ^ 45544569);
            record.szSubINFOTYPEName[5] = StringTable.tD2C4JniHI(-712968735 ^ -707854247);
            record.szSubINFOTYPEName[6] = StringTable.tD2C4JniHI(-1943499911 << 3 ^ 1628155382);
            record.szSubINFOTYPEName[7] = StringTable.tD2C4JniHI(~-1326797561 ^ 1331340348);
            record.szSubINFOTYPEName[8] = StringTable.tD2C4JniHI(1439180590 ^ 1434964070);
            record.szSubINFOTYPEName[9] = StringTable.tD2C4JniHI(unchecked(-2018105352 + 1043019177) ^ -978408849);
            record.szSubINFOTYPEName[10] = StringTable.tD2C4JniHI(~-1326797561 ^ 1331341996);
            record.szSubINFOTYPEName[11] = StringTable.tD2C4JniHI(unchecked(-(-1137331419)) ^ 1132835843);
            // num1 to num12 are computed exactly as in ParseFullInfoRecord; for example, an
            // unpacked 8 at offset 26 gives 2.0.
            double num1 = (double)Utilities.UnPackTwoByteIntegerMSB(data, 0) * 10.0;
            double num2 = (double)Utilities.UnPackTwoByteIntegerMSB(data, 2) * 10.0;
            double num3 = (double)Utilities.UnPackFourByteIntegerMSB(data, 4) * 1.0;
            double num4 = (double)Utilities.UnPackTwoByteIntegerMSB(data, 8) * 0.25;
            double num5 = (double)Utilities.UnPackTwoByteIntegerMSB(data, 10) * 0.25;
            double num6 = (double)Utilities.UnPackFourByteIntegerMSB(data, 12) * 5.0;
            double num7 = (double)Utilities.UnPackTwoByteIntegerMSB(data, 16) * 10.0;
            double num8 = (double)Utilities.UnPackTwoByteIntegerMSB(data, 18) * 10.0;
            double num9 = (double)Utilities.UnPackFourByteIntegerMSB(data, 20) * 1.0;
            double num10 = (double)Utilities.UnPackTwoByteIntegerMSB(data, 24) * 0.25;
            double num11 = (double)Utilities.UnPackTwoByteIntegerMSB(data, 26) * 0.25;
            double num12 = (double)Utilities.UnPackFourByteIntegerMSB(data, 28) * 5.0;
            // Value slot i is paired with the label set in slot i above.
            record.szSubINFOTYPEValue[0] = string.Format(StringTable.tD2C4JniHI(~-1326797561 ^ 1331312564), (object)num1, (object)StringTable.tD2C4JniHI(-1759922198 ^ -1755966860));
            record.szSubINFOTYPEValue[1] = string.Format(StringTable.tD2C4JniHI(735446263 ^ 731472315), (object)num2, (object)StringTable.tD2C4JniHI(73991606 ^ 69640232));
            record.szSubINFOTYPEValue[2] = string.Format(StringTable.tD2C4JniHI(1508050178 ^ -338507785 ^ -1300322375), (object)num3, (object)StringTable.tD2C4JniHI(670524094 ^ 666421024));
            record.szSubINFOTYPEValue[3] = string.Format(StringTable.tD2C4JniHI(1007958743 ^ 1012621211), (object)num4, (object)StringTable.tD2C4JniHI(-313154587 ^ -317060449));
            record.szSubINFOTYPEValue[4] = string.Format(StringTable.tD2C4JniHI(-1254924998 ^ -1250150282), (object)num5, (object)StringTable.tD2C4JniHI(-110235741 ^ -115194151));
            record.szSubINFOTYPEValue[5] = string.Format(StringTable.tD2C4JniHI(308339760 << 1 ^ 613330220), (object)num6, (object)StringTable.tD2C4JniHI(-1482057545 ^ -1478085247));
            record.szSubINFOTYPEValue[6] = string.Format(StringTable.tD2C4JniHI(unchecked(-350771311 - 1656212971) ^ -2012168982), (object)num7, (object)StringTable.tD2C4JniHI(-287804104 ^ -292040538));
            record.szSubINFOTYPEValue[7] = string.Format(StringTable.tD2C4JniHI(-618107826 ^ -614004478), (object)num8, (object)StringTable.tD2C4JniHI(unchecked(-2018105352 + 1043019177) ^ -978388929));
            record.szSubINFOTYPEValue[8] = string.Format(StringTable.tD2C4JniHI(-351547494 ^ -347821354), (object)num9, (object)StringTable.tD2C4JniHI(~-1326797561 ^ 1331361638));
            record.szSubINFOTYPEValue[9] = string.Format(StringTable.tD2C4JniHI(1095499047 ^ 1090820203), (object)num10, (object)StringTable.tD2C4JniHI(-448953464 ^ -445502734));
            record.szSubINFOTYPEValue[10] = string.Format(StringTable.tD2C4JniHI(-2097163582 << 2 ^ 196095556), (object)num11, (object)StringTable.tD2C4JniHI(656943968 << 2 ^ -1662057222));
            record.szSubINFOTYPEValue[11] = string.Format(StringTable.tD2C4JniHI(1340344273 << 6 ^ -112291572), (object)num12, (object)StringTable.tD2C4JniHI(-2075553602 ^ -2079965816));
            // The count of 12 matches the filled slots 0 to 11.
            record.ucNumSubINFOTYPES = (byte)12;
        }

        /// <summary>
        /// Reads one four-byte field from the first four bytes of data and fills slot 0 of the
        /// record, so data needs at least 4 bytes.
        /// </summary>
        private void ParseFourByteLowScale(byte[] data, int offset, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = StringTable.tD2C4JniHI(-110235741 ^ -115206403);
            // Scale 0.0005: an unpacked 20000 becomes 10.0. 0.0005 has no exact binary form, so
            // the double may carry a tiny rounding error that only shows if the format string
            // prints enough digits.
            double num = (double)Utilities.UnPackFourByteIntegerMSB(data, 0) * 0.0005;
            record.szSubINFOTYPEValue[0] = string.Format(StringTable.tD2C4JniHI(~-488941343 ^ 493601362), (object)num, (object)StringTable.tD2C4JniHI(-1943499911 << 3 ^ 1628152340));
            record.ucNumSubINFOTYPES = (byte)1;
        }

        /// <summary>
        /// Same shape as ParseFourByteLowScale, but with scale 0.0002 and different table keys.
        /// </summary>
        private void ParseFourByteMicroScale(byte[] data, int offset, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = StringTable.tD2C4JniHI(unchecked(70450637 + -346194603) ^ -270564664);
            // An unpacked 50000 gives 10.0 (50000 × 0.0002).
            double num = (double)Utilities.UnPackFourByteIntegerMSB(data, 0) * 0.0002;
            record.szSubINFOTYPEValue[0] = string.Format(StringTable.tD2C4JniHI(-1382366829 ^ -1378507553), (object)num, (object)StringTable.tD2C4JniHI(412551130 ^ 416873990));
            record.ucNumSubINFOTYPES = (byte)1;
        }

        /// <summary>
        /// Reads a single two-byte field from the first two bytes of data and reports it without
        /// scaling.
        /// </summary>
        private void ParseTwoByteUnscaled(byte[] data, int offset, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = StringTable.tD2C4JniHI(~-1842583266 ^ 1838967999);
            // The 1.0 factor only widens to double, so an unpacked 1234 stays 1234.0.
            double num = (double)Utilities.UnPackTwoByteIntegerMSB(data, 0) * 1.0;
            record.szSubINFOTYPEValue[0] = string.Format(StringTable.tD2C4JniHI(1713717933 ^ -1320664490 ^ -685611593), (object)num, (object)StringTable.tD2C4JniHI(-665998336 ^ -670935340));
            record.ucNumSubINFOTYPES = (byte)1;
        }

        /// <summary>
        /// Single two-byte field at quarter scale; data needs at least 2 bytes.
        /// </summary>
        private void ParseTwoByteQuarterScale(byte[] data, int offset, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = StringTable.tD2C4JniHI(-1260693549 ^ -1265324787);
            // An unpacked 10 gives 2.5.
            double num = (double)Utilities.UnPackTwoByteIntegerMSB(data, 0) * 0.25;
            record.szSubINFOTYPEValue[0] = string.Format(StringTable.tD2C4JniHI(unchecked(-47008565 - 268458601) ^ -310558930), (object)num, (object)StringTable.tD2C4JniHI(-1753410293 ^ 872837940 ^ -1556867169));
            record.ucNumSubINFOTYPES = (byte)1;
        }

        /// <summary>
        /// Single two-byte field scaled by 10, shown under its own label and format keys.
        /// </summary>
        private void Process_OBDR2_INFOTYPE_MODE9_ITEM65(byte[] data, int offset, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = StringTable.tD2C4JniHI(1772474629 ^ 1776953931);
            // An unpacked 75 gives 750.0.
            double num = (double)Utilities.UnPackTwoByteIntegerMSB(data, 0) * 10.0;
            record.szSubINFOTYPEValue[0] = string.Format(StringTable.tD2C4JniHI(-233582415 ^ -228805123), (object)num, (object)StringTable.tD2C4JniHI(-960487106 >> 4 ^ -64772211));
            record.ucNumSubINFOTYPES = (byte)1;
        }

        /// <summary>
        /// Single two-byte field at half scale.
        /// </summary>
        private void ParseTwoByteHalfScale(byte[] data, int offset, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = StringTable.tD2C4JniHI(unchecked(199446227 + 1654963264) ^ 1858597033);
            // An unpacked 7 gives 3.5, and halving an integer is exact in double.
            double num = (double)Utilities.UnPackTwoByteIntegerMSB(data, 0) * 0.5;
            record.szSubINFOTYPEValue[0] = string.Format(StringTable.tD2C4JniHI(unchecked(-(1312081627)) ^ -1316725655), (object)num, (object)StringTable.tD2C4JniHI(1908042311 >> 6 ^ 25775129));
            record.ucNumSubINFOTYPES = (byte)1;
        }

        /// <summary>
        /// Repeats the read and 0.0005 scale of ParseFourByteLowScale with its own table keys.
        /// </summary>
        private void ParseFourByteLowScaleAlt(byte[] data, int offset, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = StringTable.tD2C4JniHI(-1943499911 << 3 ^ 1628153840);
            // An unpacked 3 gives about 0.0015, subject to the same binary rounding as any 0.0005
            // multiple.
            double num = (double)Utilities.UnPackFourByteIntegerMSB(data, 0) * 0.0005;
            record.szSubINFOTYPEValue[0] = string.Format(StringTable.tD2C4JniHI(747711586 ^ 1912444322 ^ 1562631308), (object)num, (object)StringTable.tD2C4JniHI(24015030 << 3 ^ 188513388));
            record.ucNumSubINFOTYPES = (byte)1;
        }

        /// <summary>
        /// Reads one four-byte field at scale 0.0002, like ParseFourByteMicroScale, under different
        /// label and unit keys. Its format key expression is the same one used for value slot 4 in
        /// ParseAlternateInfoRecord, so both look up the same format string.
        /// </summary>
        private void Process_OBDR2_INFOTYPE_MODE9_ITEM68(byte[] data, int offset, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = StringTable.tD2C4JniHI(-132885484 ^ -128210758);
            // An unpacked 1000000 gives 200.0.
            double num = (double)Utilities.UnPackFourByteIntegerMSB(data, 0) * 0.0002;
            record.szSubINFOTYPEValue[0] = string.Format(StringTable.tD2C4JniHI(-1254924998 ^ -1250150282), (object)num, (object)StringTable.tD2C4JniHI(unchecked(-2018105352 + 1043019177) ^ -978410371));
            record.ucNumSubINFOTYPES = (byte)1;
        }

        /// <summary>
        /// Unscaled two-byte field, with the same arithmetic as ParseTwoByteUnscaled and different
        /// table keys.
        /// </summary>
        private void ParseTwoByteUnscaledAlt(byte[] data, int offset, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = StringTable.tD2C4JniHI(2145925797 ^ -1665512877 ^ -484602410);
            double num = (double)Utilities.UnPackTwoByteIntegerMSB(data, 0) * 1.0;
            record.szSubINFOTYPEValue[0] = string.Format(StringTable.tD2C4JniHI(unchecked(-785430507 - 804719258) ^ -1586014153), (object)num, (object)StringTable.tD2C4JniHI(2145925797 ^ -1665512877 ^ -484636246));
            record.ucNumSubINFOTYPES = (byte)1;
        }

        /// <summary>
        /// Quarter-scale two-byte field, with the same arithmetic as ParseTwoByteQuarterScale and
        /// different table keys.
        /// </summary>
        private void ParseTwoByteQuarterScaleAlt(byte[] data, int offset, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = StringTable.tD2C4JniHI(unchecked(733988161 + 623829324) ^ 1352751897);
            double num = (double)Utilities.UnPackTwoByteIntegerMSB(data, 0) * 0.25;
            record.szSubINFOTYPEValue[0] = string.Format(StringTable.tD2C4JniHI(-1832655847 << 4 ^ 745612508), (object)num, (object)StringTable.tD2C4JniHI(286382056 ^ 291415624));
            record.ucNumSubINFOTYPES = (byte)1;
        }

        /// <summary>
        /// Same read and scale as Process_OBDR2_INFOTYPE_MODE9_ITEM65, with its own strings.
        /// </summary>
        private void ParseTwoByteTenfoldScaleAlt(byte[] data, int offset, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = StringTable.tD2C4JniHI(-53207467 ^ -56893353);
            // An unpacked 12 gives 120.0.
            double num = (double)Utilities.UnPackTwoByteIntegerMSB(data, 0) * 10.0;
            record.szSubINFOTYPEValue[0] = string.Format(StringTable.tD2C4JniHI(unchecked(-681802337 - -1188397058) ^ 511533293), (object)num, (object)StringTable.tD2C4JniHI(~-955090248 ^ 950149337));
            record.ucNumSubINFOTYPES = (byte)1;
        }

        /// <summary>
        /// Half-scale two-byte field, with the same arithmetic as ParseTwoByteHalfScale and
        /// different table keys.
        /// </summary>
        private void ParseTwoByteHalfScaleAlt(byte[] data, int offset, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = StringTable.tD2C4JniHI(2145925797 ^ -1665512877 ^ -484602214);
            // An unpacked 301 gives 150.5.
            double num = (double)Utilities.UnPackTwoByteIntegerMSB(data, 0) * 0.5;
            record.szSubINFOTYPEValue[0] = string.Format(StringTable.tD2C4JniHI(unchecked(-611099126 - 1597847148) ^ 2082030290), (object)num, (object)StringTable.tD2C4JniHI(~416429665 ^ -412980178));
            record.ucNumSubINFOTYPES = (byte)1;
        }

        /// <summary>
        /// Unscaled four-byte field; data needs at least 4 bytes, and the record needs at least one
        /// name slot and one value slot.
        /// </summary>
        private void ParseFourByteUnscaled(byte[] data, int offset, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = StringTable.tD2C4JniHI(1107021407 ^ 1102327991);
            // The 1.0 factor only converts to double, so an unpacked 86400 stays 86400.0.
            double num = (double)Utilities.UnPackFourByteIntegerMSB(data, 0) * 1.0;
            record.szSubINFOTYPEValue[0] = string.Format(StringTable.tD2C4JniHI(~416429665 ^ -412963630), (object)num, (object)StringTable.tD2C4JniHI(1140835669 ^ 1135623305));
            record.ucNumSubINFOTYPES = (byte)1;
        }

        /// <summary>
        /// Same arithmetic as ParseFourByteUnscaled under different table keys.
        /// </summary>
        private void ParseFourByteUnscaledAlt(byte[] data, int offset, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = StringTable.tD2C4JniHI(unchecked(199446227 + 1654963264) ^ 1858598005);
            double num = (double)Utilities.UnPackFourByteIntegerMSB(data, 0) * 1.0;
            record.szSubINFOTYPEValue[0] = string.Format(StringTable.tD2C4JniHI(28795936 ^ 33030508), (object)num, (object)StringTable.tD2C4JniHI(unchecked(-(-1301968854)) ^ 1305841162));
            record.ucNumSubINFOTYPES = (byte)1;
        }

        /// <summary>
        /// A third unscaled four-byte reader, differing from ParseFourByteUnscaled and
        /// ParseFourByteUnscaledAlt only in its table keys.
        /// </summary>
        private void ParseFourByteUnscaledAlt2(byte[] data, int offset, ref RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord record)
        {
            record.szSubINFOTYPEName[0] = StringTable.tD2C4JniHI(-1254924998 ^ -1250123046);
            double num = (double)Utilities.UnPackFourByteIntegerMSB(data, 0) * 1.0;
            // The format key expression matches the one for value slot 8 in ParseFullInfoRecord,
            // so both values use the same format string.
            record.szSubINFOTYPEValue[0] = string.Format(StringTable.tD2C4JniHI(-1759922198 ^ -1755917658), (object)num, (object)StringTable.tD2C4JniHI(-132885484 ^ -128242360));
            record.ucNumSubINFOTYPES = (byte)1;
        }
    }
}
