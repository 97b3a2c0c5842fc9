/*
 * Turns raw response bytes for three kinds of multi-value PIDs into display strings on an
 * RP1210_OBDII_Mode1Mode2PIDRecord. Each decoder reads fixed offsets in data and scales the raw
 * numbers by a fixed factor. It then fills the parallel szSubPIDDescription and szValueBinary
 * arrays at matching indexes, and sets ucNumSubPIDs to the number of entries it wrote. All
 * descriptive text and format strings come from StringTable.tD2C4JniHI lookups, so the code holds
 * no literal text. The decoders share no state beyond the record passed in, and none of them
 * checks the length of data or of the record arrays, so the caller must size both.
 */
namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
    using StringTable = global::StringTable.StringTable;
    public partial class RP1210_OBDII_Mode1Mode2
    {
        /// <summary>
        /// Decodes a status byte in data[0] plus two-byte values into sixteen sub-readings. Entries
        /// 0-7 are the status bits and entries 8-15 are the scaled values. data must hold at least
        /// 17 bytes, since the last read starts at offset 15 and takes two bytes. Both record arrays
        /// need room for 16 entries.
        /// </summary>
        private void DecodeBitFieldScaledPid(byte[] data, ref RP1210_OBDII_Mode1Mode2PIDRecord record)
        {
            // Each bit is masked and shifted down to 0 or 1 so the later == 1 tests work; for
            // data[0] = 0xA5 (1010 0101), bits 0, 2, 5 and 7 come out as 1 and the rest as 0.
            byte bit0 = (byte)(data[0] & 0x01);
            byte bit1 = (byte)((data[0] & 0x02) >> 1);
            byte bit2 = (byte)((data[0] & 0x04) >> 2);
            byte bit3 = (byte)((data[0] & 0x08) >> 3);
            byte bit4 = (byte)((data[0] & 0x10) >> 4);
            byte bit5 = (byte)((data[0] & 0x20) >> 5);
            byte bit6 = (byte)((data[0] & 0x40) >> 6);
            byte bit7 = (byte)((data[0] & 0x80) >> 7);
            // The first four readings multiply the helper's integer from offsets 1, 3, 5 and 7 by
            // 0.001526; a raw 258 gives 258 * 0.001526 = 0.393708. The offsets step by two so
            // neighbouring readings don't overlap.
            double value1 = Utilities.UnPackTwoByteIntegerMSB(data, 1) * 0.001526;
            double value2 = Utilities.UnPackTwoByteIntegerMSB(data, 3) * 0.001526;
            double value3 = Utilities.UnPackTwoByteIntegerMSB(data, 5) * 0.001526;
            double value4 = Utilities.UnPackTwoByteIntegerMSB(data, 7) * 0.001526;
            // Offsets 9 to 15 use the smaller factor 0.000122, so the same raw 258 gives 0.031476
            // here; this factor is the only difference between the two groups of four.
            double value5 = Utilities.UnPackTwoByteIntegerMSB(data, 9) * 0.000122;
            double value6 = Utilities.UnPackTwoByteIntegerMSB(data, 11) * 0.000122;
            double value7 = Utilities.UnPackTwoByteIntegerMSB(data, 13) * 0.000122;
            double value8 = Utilities.UnPackTwoByteIntegerMSB(data, 15) * 0.000122;
            // Each index in the description array pairs with the same index of szValueBinary
            // written below, so a change to the order here must be matched in the value
            // assignments.
            record.szSubPIDDescription[0] = StringTable.tD2C4JniHI(-960487106 >> 4 ^ -63085069);
            record.szSubPIDDescription[1] = StringTable.tD2C4JniHI(unchecked(-493526461 - 824385604) ^ -1323095623);
            record.szSubPIDDescription[2] = StringTable.tD2C4JniHI(-448953464 ^ -445846748);
            record.szSubPIDDescription[3] = StringTable.tD2C4JniHI(-233582415 ^ -230508125);
            record.szSubPIDDescription[4] = StringTable.tD2C4JniHI(-351547494 ^ -346380574);
            record.szSubPIDDescription[5] = StringTable.tD2C4JniHI(~-1842583266 ^ 1837301567);
            record.szSubPIDDescription[6] = StringTable.tD2C4JniHI(-2074853009 ^ -2080036053);
            record.szSubPIDDescription[7] = StringTable.tD2C4JniHI(-210107851 ^ -215258977);
            record.szSubPIDDescription[8] = StringTable.tD2C4JniHI(unchecked(1085452294 - 112311010) ^ 978427444);
            record.szSubPIDDescription[9] = StringTable.tD2C4JniHI(-531689506 ^ -346150831 ^ 188763373);
            record.szSubPIDDescription[10] = StringTable.tD2C4JniHI(unchecked(-(1854161716)) ^ -1859463304);
            record.szSubPIDDescription[11] = StringTable.tD2C4JniHI(~448566081 ^ -451805000);
            record.szSubPIDDescription[12] = StringTable.tD2C4JniHI(unchecked(-(-2106492808)) ^ 2111826896);
            record.szSubPIDDescription[13] = StringTable.tD2C4JniHI(-305131020 ^ -310280866);
            record.szSubPIDDescription[14] = StringTable.tD2C4JniHI(-780380499 ^ -785565103);
            record.szSubPIDDescription[15] = StringTable.tD2C4JniHI(1513565060 ^ 1516652234);
            // Each status entry formats one table string with a single argument, chosen between
            // two table strings by whether the bit is 1; the raw 0 or 1 itself is never passed to
            // string.Format.
            record.szValueBinary[0] = string.Format(StringTable.tD2C4JniHI(unchecked(-(-189567719)) ^ 190924971), bit0 == 1 ? StringTable.tD2C4JniHI(~448566081 ^ -451697822) : StringTable.tD2C4JniHI(-1482057545 ^ -1476831479));
            record.szValueBinary[1] = string.Format(StringTable.tD2C4JniHI(-567534860 << 4 ^ -487820020), bit1 == 1 ? StringTable.tD2C4JniHI(1595943347 >> 5 ^ 44682897) : StringTable.tD2C4JniHI(-53207467 ^ -58404373));
            record.szValueBinary[2] = string.Format(StringTable.tD2C4JniHI(1654177007 ^ 1656055459), bit2 == 1 ? StringTable.tD2C4JniHI(735446263 ^ 730254123) : StringTable.tD2C4JniHI(-415164263 ^ -418261209));
            record.szValueBinary[3] = string.Format(StringTable.tD2C4JniHI(-1734188367 >> 1 ^ -864228588), bit3 == 1 ? StringTable.tD2C4JniHI(-960487106 >> 4 ^ -63124017) : StringTable.tD2C4JniHI(1104016209 ^ 1100823791));
            record.szValueBinary[4] = string.Format(StringTable.tD2C4JniHI(unchecked(-(-562349962)) ^ 564731334), bit4 == 1 ? StringTable.tD2C4JniHI(-1688053159 ^ -1691183739) : StringTable.tD2C4JniHI(1322648664 ^ 1317456870));
            record.szValueBinary[5] = string.Format(StringTable.tD2C4JniHI(93466450 ^ 96466206), bit5 == 1 ? StringTable.tD2C4JniHI(-404725321 ^ -407851413) : StringTable.tD2C4JniHI(1513565060 ^ 1516758074));
            record.szValueBinary[6] = string.Format(StringTable.tD2C4JniHI(~1028742209 ^ -1031570958), bit6 == 1 ? StringTable.tD2C4JniHI(-2097163582 << 2 ^ 196052180) : StringTable.tD2C4JniHI(413384438 >> 4 ^ 31126609));
            record.szValueBinary[7] = string.Format(StringTable.tD2C4JniHI(1225709236 >> 3 ^ 151781530), bit7 == 1 ? StringTable.tD2C4JniHI(unchecked(2095969440 + -1989237298) ^ 101471666) : StringTable.tD2C4JniHI(unchecked(-(1312081627)) ^ -1315178853));
            // Scaled entries pass two arguments, the double and a second table string, so the
            // format string fetched for each index must have placeholders for both. string.Format
            // without a provider formats the double using the current culture.
            record.szValueBinary[8] = string.Format(StringTable.tD2C4JniHI(1772474629 ^ 1776989257), value1, StringTable.tD2C4JniHI(~818365973 ^ -815213006));
            record.szValueBinary[9] = string.Format(StringTable.tD2C4JniHI(412551130 ^ 416834198), value2, StringTable.tD2C4JniHI(-110235741 ^ -113409925));
            record.szValueBinary[10] = string.Format(StringTable.tD2C4JniHI(unchecked(-(-189567719)) ^ 184809387), value3, StringTable.tD2C4JniHI(-665998336 ^ -669137960));
            record.szValueBinary[11] = string.Format(StringTable.tD2C4JniHI(-305131020 ^ -308317000), value4, StringTable.tD2C4JniHI(1266341042 ^ 1261091690));
            record.szValueBinary[12] = string.Format(StringTable.tD2C4JniHI(159326620 >> 4 ^ 14194517), value5, StringTable.tD2C4JniHI(unchecked(1099566354 - 722655880) ^ 371678990));
            record.szValueBinary[13] = string.Format(StringTable.tD2C4JniHI(-2097163582 << 2 ^ 196095556), value6, StringTable.tD2C4JniHI(-1734188367 >> 1 ^ -872325924));
            record.szValueBinary[14] = string.Format(StringTable.tD2C4JniHI(1095499047 ^ 1090820203), value7, StringTable.tD2C4JniHI(~-1326797561 ^ 1329938300));
            record.szValueBinary[15] = string.Format(StringTable.tD2C4JniHI(1595943347 >> 5 ^ 45507585), value8, StringTable.tD2C4JniHI(unchecked(-(-1030321845)) ^ 1027152689));
            // The count is set only after all sixteen entries are written; if an assignment throws
            // first, the arrays may be partly filled and ucNumSubPIDs is not updated.
            record.ucNumSubPIDs = 16;
        }

        /// <summary>
        /// Decodes two readings into entries 0 and 1 of the record: the helper's two-byte integers
        /// at offsets 0 and 2, each times 0.02. data needs at least four bytes and both arrays at
        /// least two entries.
        /// </summary>
        private void DecodeTwoValuePid(byte[] data, ref RP1210_OBDII_Mode1Mode2PIDRecord record)
        {
            // A raw 1000 gives 1000 * 0.02 = 20.0, and a raw 1 gives 0.02, the smallest nonzero
            // step.
            double firstValue = Utilities.UnPackTwoByteIntegerMSB(data, 0) * 0.02;
            double secondValue = Utilities.UnPackTwoByteIntegerMSB(data, 2) * 0.02;
            // Description 0 labels firstValue and description 1 labels secondValue, matching the
            // szValueBinary indexes below.
            record.szSubPIDDescription[0] = StringTable.tD2C4JniHI(unchecked(-1088355498 - -1099503026) ^ 16479400);
            record.szSubPIDDescription[1] = StringTable.tD2C4JniHI(unchecked(-414727053 + 1671530110) ^ 1255249157);
            // As with the scaled entries of the sixteen-value decoder, each value is formatted
            // with a second table string as its other argument.
            record.szValueBinary[0] = string.Format(StringTable.tD2C4JniHI(-1830908173 ^ -1835930689), firstValue, StringTable.tD2C4JniHI(unchecked(-(-483822786)) ^ 478559912));
            record.szValueBinary[1] = string.Format(StringTable.tD2C4JniHI(24015030 << 3 ^ 188539132), secondValue, StringTable.tD2C4JniHI(1654177007 ^ 1657278085));
            // Only entries 0 and 1 are written; any later array entries are left as they were.
            record.ucNumSubPIDs = 2;
        }

        /// <summary>
        /// Uses the same layout as DecodeBitFieldScaledPid, with the status byte in data[0]
        /// expanded into entries 0-7. Entries 8-15 come from single bytes data[1] to data[8] times
        /// 0.392156 instead of two-byte values, so data needs at least nine bytes and both arrays
        /// sixteen entries.
        /// </summary>
        private void DecodeBitFieldByteValuesPid(byte[] data, ref RP1210_OBDII_Mode1Mode2PIDRecord record)
        {
            // Bits are extracted the same way as in the scaled decoder; data[0] is the only status
            // byte read.
            byte bit0 = (byte)(data[0] & 0x01);
            byte bit1 = (byte)((data[0] & 0x02) >> 1);
            byte bit2 = (byte)((data[0] & 0x04) >> 2);
            byte bit3 = (byte)((data[0] & 0x08) >> 3);
            byte bit4 = (byte)((data[0] & 0x10) >> 4);
            byte bit5 = (byte)((data[0] & 0x20) >> 5);
            byte bit6 = (byte)((data[0] & 0x40) >> 6);
            byte bit7 = (byte)((data[0] & 0x80) >> 7);
            // 0.392156 is close to 100/255, so a byte of 255 gives 99.99978 and 128 gives
            // 50.195968. Because each byte is 0-255, these results stay between 0 and about 100.
            double value1 = data[1] * 0.392156;
            double value2 = data[2] * 0.392156;
            double value3 = data[3] * 0.392156;
            double value4 = data[4] * 0.392156;
            double value5 = data[5] * 0.392156;
            double value6 = data[6] * 0.392156;
            double value7 = data[7] * 0.392156;
            double value8 = data[8] * 0.392156;
            // As in the scaled decoder, index i here pairs with szValueBinary[i]: entries 0-7
            // describe the status bits and entries 8-15 describe the byte readings.
            record.szSubPIDDescription[0] = StringTable.tD2C4JniHI(670524094 ^ 665194360);
            record.szSubPIDDescription[1] = StringTable.tD2C4JniHI(1439180590 ^ 1436109066);
            record.szSubPIDDescription[2] = StringTable.tD2C4JniHI(-1093863014 ^ -1096968424);
            record.szSubPIDDescription[3] = StringTable.tD2C4JniHI(-1277334799 ^ -1282669551);
            record.szSubPIDDescription[4] = StringTable.tD2C4JniHI(-1580362275 ^ -1583547677);
            record.szSubPIDDescription[5] = StringTable.tD2C4JniHI(1340344273 << 6 ^ -112157732);
            record.szSubPIDDescription[6] = StringTable.tD2C4JniHI(-177468740 ^ -180525754);
            record.szSubPIDDescription[7] = StringTable.tD2C4JniHI(614301137 ^ -879063665 ^ -279543802);
            record.szSubPIDDescription[8] = StringTable.tD2C4JniHI(unchecked(-(1312081627)) ^ -1315288685);
            record.szSubPIDDescription[9] = StringTable.tD2C4JniHI(73991606 ^ 70808758);
            record.szSubPIDDescription[10] = StringTable.tD2C4JniHI(-1832655847 << 4 ^ 745484506);
            record.szSubPIDDescription[11] = StringTable.tD2C4JniHI(1104016209 ^ 1100776133);
            record.szSubPIDDescription[12] = StringTable.tD2C4JniHI(unchecked(1723408920 - -262931265) ^ 1983140999);
            record.szSubPIDDescription[13] = StringTable.tD2C4JniHI(-780380499 ^ -785570683);
            record.szSubPIDDescription[14] = StringTable.tD2C4JniHI(unchecked(-493526461 - 824385604) ^ -1323093107);
            record.szSubPIDDescription[15] = StringTable.tD2C4JniHI(-132885484 ^ -129685848);
            // Bit entries follow the same pattern as the scaled decoder: one format string and one
            // argument picked by the bit's value.
            record.szValueBinary[0] = string.Format(StringTable.tD2C4JniHI(unchecked(-493526461 - 824385604) ^ -1319134285), bit0 == 1 ? StringTable.tD2C4JniHI(1806471448 ^ 1811701444) : StringTable.tD2C4JniHI(-13563362 ^ -10369632));
            record.szValueBinary[1] = string.Format(StringTable.tD2C4JniHI(~-202525080 ^ 205493211), bit1 == 1 ? StringTable.tD2C4JniHI(413384438 >> 4 ^ 31126579) : StringTable.tD2C4JniHI(unchecked(-785430507 - 804719258) ^ -1586957627));
            record.szValueBinary[2] = string.Format(StringTable.tD2C4JniHI(909289292 ^ 908033280), bit2 == 1 ? StringTable.tD2C4JniHI(-1277334799 ^ -1282562771) : StringTable.tD2C4JniHI(1322648664 ^ 1317456870));
            record.szValueBinary[3] = string.Format(StringTable.tD2C4JniHI(-1491138297 << 5 ^ -473105748), bit3 == 1 ? StringTable.tD2C4JniHI(761248295 ^ 755987963) : StringTable.tD2C4JniHI(1241804865 ^ 1247068159));
            record.szValueBinary[4] = string.Format(StringTable.tD2C4JniHI(unchecked(199446227 + 1654963264) ^ 1856360799), bit4 == 1 ? StringTable.tD2C4JniHI(unchecked(-(500025284)) ^ -496830496) : StringTable.tD2C4JniHI(1508050178 ^ -338507785 ^ -1302262453));
            record.szValueBinary[5] = string.Format(StringTable.tD2C4JniHI(unchecked(-681802337 - -1188397058) ^ 505405421), bit5 == 1 ? StringTable.tD2C4JniHI(-1360701811 ^ 1804049985 ^ -986577136) : StringTable.tD2C4JniHI(-1832655847 << 4 ^ 745442862));
            record.szValueBinary[6] = string.Format(StringTable.tD2C4JniHI(1225709236 >> 3 ^ 151781530), bit6 == 1 ? StringTable.tD2C4JniHI(-1294080879 ^ -1299371187) : StringTable.tD2C4JniHI(1595943347 >> 5 ^ 44682995));
            record.szValueBinary[7] = string.Format(StringTable.tD2C4JniHI(1555743568 << 4 ^ -880677044), bit7 == 1 ? StringTable.tD2C4JniHI(~416429665 ^ -411236798) : StringTable.tD2C4JniHI(-2074853009 ^ -2080076079));
            // Byte readings are formatted with the double and a second table string, with value1
            // to value8 going to indexes 8 to 15 in order.
            record.szValueBinary[8] = string.Format(StringTable.tD2C4JniHI(-1336192257 >> 4 ^ -78983069), value1, StringTable.tD2C4JniHI(~416429665 ^ -411195834));
            record.szValueBinary[9] = string.Format(StringTable.tD2C4JniHI(unchecked(-493526461 - 824385604) ^ -1321392973), value2, StringTable.tD2C4JniHI(1439180590 ^ 1436043510));
            record.szValueBinary[10] = string.Format(StringTable.tD2C4JniHI(-38340279 ^ -33973243), value3, StringTable.tD2C4JniHI(unchecked(-(-2106492808)) ^ 2111760464));
            record.szValueBinary[11] = string.Format(StringTable.tD2C4JniHI(-233582415 ^ -228805123), value4, StringTable.tD2C4JniHI(-1688053159 ^ -1691208319));
            record.szValueBinary[12] = string.Format(StringTable.tD2C4JniHI(-1832655847 << 4 ^ 745612508), value5, StringTable.tD2C4JniHI(50384152 ^ 55616192));
            record.szValueBinary[13] = string.Format(StringTable.tD2C4JniHI(-432391326 ^ -428515794), value6, StringTable.tD2C4JniHI(~-1326797561 ^ 1329937696));
            record.szValueBinary[14] = string.Format(StringTable.tD2C4JniHI(1140835669 ^ 1135648793), value7, StringTable.tD2C4JniHI(unchecked(-493526461 - 824385604) ^ -1323160025));
            record.szValueBinary[15] = string.Format(StringTable.tD2C4JniHI(159326620 >> 4 ^ 14194517), value8, StringTable.tD2C4JniHI(unchecked(733988161 + 623829324) ^ 1354680661));
            // Set last, as in the other decoders, once all sixteen entries are filled.
            record.ucNumSubPIDs = 16;
        }
    }
}
