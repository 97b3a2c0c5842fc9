/*
 * Turns raw OBD-II PID data bytes into per-entry description and display strings on a PID record,
 * for PIDs whose first byte packs single flag bits and whose later bytes hold numeric fields. Each
 * of the four private methods reads flags from b[0] by masking and shifting, then picks one of two
 * looked-up strings for each flag. It formats the numeric fields with string.Format and finally
 * sets ucNumSubPIDs to the number of entries it filled. The methods share no state beyond the
 * record passed by ref, so the caller chooses which one runs and must supply a buffer long enough
 * for the offsets read. In every method, description slot n pairs with value slot n.
 */
namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
	using StringTable = global::StringTable.StringTable;
	public partial class RP1210_OBDII_Mode1Mode2
	{
		//---------------------------------------------------------

		private void DecodeEightBitsAndWords(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
		{
			// Each bit is isolated with its mask and shifted down, so every result is 0 or 1; d is
			// bit 0 and x is bit 7. For b[0] = 0xA5 (1010 0101), d, g, r and x are 1 and e, i, p
			// and s are 0.
			byte d = (byte)(b[0] & 0x01);
			byte e = (byte)((b[0] & 0x02) >> 1);
			byte g = (byte)((b[0] & 0x04) >> 2);
			byte i = (byte)((b[0] & 0x08) >> 3);
			byte p = (byte)((b[0] & 0x10) >> 4);
			byte r = (byte)((b[0] & 0x20) >> 5);
			byte s = (byte)((b[0] & 0x40) >> 6);
			byte x = (byte)((b[0] & 0x80) >> 7);

			// Twelve descriptions are filled: slots 0–7 for the eight flag bits and 8–11 for the
			// four numeric fields. Both arrays on the record need at least 12 entries, or these
			// assignments throw IndexOutOfRangeException.
			c.szSubPIDDescription[0] = StringTable.Get(unchecked(-47008565 - 268458601) ^ -312269810);
			c.szSubPIDDescription[1] = StringTable.Get(1908042311 >> 6 ^ 26711885);
			c.szSubPIDDescription[2] = StringTable.Get(747711586 ^ 1912444322 ^ 1564329628);
			c.szSubPIDDescription[3] = StringTable.Get(-1125075906 ^ 838783329 ^ -1923147125);
			c.szSubPIDDescription[4] = StringTable.Get(-210107851 ^ -215252359);
			c.szSubPIDDescription[5] = StringTable.Get(-415164263 ^ -418342819);
			c.szSubPIDDescription[6] = StringTable.Get(502637293 ^ 497296337);
			c.szSubPIDDescription[7] = StringTable.Get(189567719 ^ 186454867);
			c.szSubPIDDescription[8] = StringTable.Get(1654177007 ^ 1657355971);
			c.szSubPIDDescription[9] = StringTable.Get(-1688053159 ^ -1691100967);
			c.szSubPIDDescription[10] = StringTable.Get(583027329 ^ 579979349);
			c.szSubPIDDescription[11] = StringTable.Get(-305131020 ^ -310275364);

			// Each flag slot formats its own template with one of two strings, the first when the
			// bit is 1 and the second when it is 0.
			c.szValueBinary[0] = string.Format(StringTable.Get(1513565060 ^ 1511715272), d == 0x01 ? StringTable.Get(unchecked(1613936475 + 1715353290) ^ -970972679) : StringTable.Get(~1028742209 ^ -1023513600));
			c.szValueBinary[1] = string.Format(StringTable.Get(unchecked(-414727053 + 1671530110) ^ 1254396093), e == 0x01 ? StringTable.Get(1818790271 ^ 1815627427) : StringTable.Get(-266993900 ^ -263901014));
			c.szValueBinary[2] = string.Format(StringTable.Get(1740094601 ^ 1738172101), g == 0x01 ? StringTable.Get(~-1842583266 ^ 1837324605) : StringTable.Get(73991606 ^ 70896136));
			c.szValueBinary[3] = string.Format(StringTable.Get(-1580362275 ^ -1579135087), i == 0x01 ? StringTable.Get(286382056 ^ 289478708) : StringTable.Get(-132885484 ^ -129721430));
			c.szValueBinary[4] = string.Format(StringTable.Get(1104016209 ^ 1105209629), p == 0x01 ? StringTable.Get(1107021407 ^ 1101715011) : StringTable.Get(1225709236 >> 3 ^ 158376912));
			c.szValueBinary[5] = string.Format(StringTable.Get(1508050178 ^ -338507785 ^ -1306781511), r == 0x01 ? StringTable.Get(903778993 ^ 898599597) : StringTable.Get(-2087296681 ^ -1535440644 ^ 666636461));
			c.szValueBinary[6] = string.Format(StringTable.Get(unchecked(-1088355498 - -1099503026) ^ 8897348), s == 0x01 ? StringTable.Get(-1830908173 ^ -1836083473) : StringTable.Get(1301968854 ^ 1305153232));
			// The 0 branch uses the same lookup key as slot 6's 0 branch, so both slots show the
			// same text when their bit is clear.
			c.szValueBinary[7] = string.Format(StringTable.Get(1039349691 ^ 190670254 ^ 914589785), x == 0x01 ? StringTable.Get(1225709236 >> 3 ^ 158384842) : StringTable.Get(1301968854 ^ 1305153232));

			// The four numeric fields start at offsets 1, 3, 5 and 7, stepping by two after the
			// flag byte, so b must reach past offset 7. Multiplying by 1 leaves the raw value
			// unchanged and only converts it to double for formatting.
			double da = (double)Utilities.UnPackTwoByteIntegerMSB(b, 1) * 1;
			double db = (double)Utilities.UnPackTwoByteIntegerMSB(b, 3) * 1;
			double dc = (double)Utilities.UnPackTwoByteIntegerMSB(b, 5) * 1;
			double dd = (double)Utilities.UnPackTwoByteIntegerMSB(b, 7) * 1;

			// Each numeric slot passes the value as the first format argument and a second
			// looked-up string as the second.
			c.szValueBinary[8] = string.Format(StringTable.Get(-1854161716 ^ -1858807424), da, StringTable.Get(-404725321 ^ -407891643));
			c.szValueBinary[9] = string.Format(StringTable.Get(-1753410293 ^ 872837940 ^ -1556872333), db, StringTable.Get(unchecked(1099566354 - 722655880) ^ 371671672));
			c.szValueBinary[10] = string.Format(StringTable.Get(~-955090248 ^ 950198283), dc, StringTable.Get(-2075553602 ^ -2078678964));
			c.szValueBinary[11] = string.Format(StringTable.Get(1595943347 >> 5 ^ 45507585), dd, StringTable.Get(1225709236 >> 3 ^ 158444068));

			// Consumers read only this many entries from the two arrays, so the count must equal
			// the highest slot written plus one.
			c.ucNumSubPIDs = 12;
		}

		//---------------------------------------------------------

		private void DecodeEightBitsAndWordsAlternate(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
		{
			// The bit layout, offsets and slot layout match DecodeEightBitsAndWords; only the
			// looked-up descriptions, templates and flag strings differ. The same byte structure
			// can therefore be shown under another set of labels.
			byte d = (byte)(b[0] & 0x01);
			byte e = (byte)((b[0] & 0x02) >> 1);
			byte g = (byte)((b[0] & 0x04) >> 2);
			byte i = (byte)((b[0] & 0x08) >> 3);
			byte p = (byte)((b[0] & 0x10) >> 4);
			byte r = (byte)((b[0] & 0x20) >> 5);
			byte s = (byte)((b[0] & 0x40) >> 6);
			byte x = (byte)((b[0] & 0x80) >> 7);

			c.szSubPIDDescription[0] = StringTable.Get(-1753410293 ^ 872837940 ^ -1557469885);
			c.szSubPIDDescription[1] = StringTable.Get(73991606 ^ 70812094);
			c.szSubPIDDescription[2] = StringTable.Get(unchecked(2095969440 + -1989237298) ^ 101523194);
			c.szSubPIDDescription[3] = StringTable.Get(unchecked(-1124445093 - -985481525) ^ -135917392);
			c.szSubPIDDescription[4] = StringTable.Get(~-1842583266 ^ 1837241165);
			c.szSubPIDDescription[5] = StringTable.Get(-1260693549 ^ -1265970709);
			c.szSubPIDDescription[6] = StringTable.Get(-665998336 ^ -669242684);
			c.szSubPIDDescription[7] = StringTable.Get(unchecked(-2018105352 + 1043019177) ^ -978265359);
			c.szSubPIDDescription[8] = StringTable.Get(1908042311 >> 6 ^ 26701429);
			c.szSubPIDDescription[9] = StringTable.Get(unchecked(-350771311 - 1656212971) ^ -2012327454);
			c.szSubPIDDescription[10] = StringTable.Get(-1731242793 ^ -1734419333);
			c.szSubPIDDescription[11] = StringTable.Get(1104016209 ^ 1100773957);

			c.szValueBinary[0] = string.Format(StringTable.Get(-567534860 << 4 ^ -487820020), d == 0x01 ? StringTable.Get(909289292 ^ 912418960) : StringTable.Get(903778993 ^ 898522383));
			c.szValueBinary[1] = string.Format(StringTable.Get(286382056 ^ 289148324), e == 0x01 ? StringTable.Get(-2074853009 ^ -2080076109) : StringTable.Get(-1688053159 ^ -1691183641));
			c.szValueBinary[2] = string.Format(StringTable.Get(unchecked(-221577907 + 615649510) ^ 391173247), g == 0x01 ? StringTable.Get(unchecked(1218458960 - 1907377667) ^ -692117359) : StringTable.Get(-960487106 >> 4 ^ -63124051));
			c.szValueBinary[3] = string.Format(StringTable.Get(1713717933 ^ -1320664490 ^ -683615561), i == 0x01 ? StringTable.Get(-1830908173 ^ -1836170961) : StringTable.Get(562349962 ^ 567543860));
			c.szValueBinary[4] = string.Format(StringTable.Get(1225709236 >> 3 ^ 151781530), p == 0x01 ? StringTable.Get(unchecked(-1677204455 - 472047326) ^ 2142510375) : StringTable.Get(1137331419 ^ 1134245341));
			c.szValueBinary[5] = string.Format(StringTable.Get(562349962 ^ 564731334), r == 0x01 ? StringTable.Get(1508050178 ^ -338507785 ^ -1302275351) : StringTable.Get(-1125075906 ^ 838783329 ^ -1923146663));
			c.szValueBinary[6] = string.Format(StringTable.Get(-1418414445 ^ -1420202785), s == 0x01 ? StringTable.Get(-448953464 ^ -445867116) : StringTable.Get(-1277334799 ^ -1282665481));
			c.szValueBinary[7] = string.Format(StringTable.Get(-38340279 ^ -40164603), x == 0x01 ? StringTable.Get(-1629602948 ^ -1634786464) : StringTable.Get(1908042311 >> 6 ^ 26710191));

			// Same offsets 1, 3, 5 and 7 with factor 1 as the other variant, so a raw value of
			// 1500 is shown as 1500.
			double da = (double)Utilities.UnPackTwoByteIntegerMSB(b, 1) * 1;
			double db = (double)Utilities.UnPackTwoByteIntegerMSB(b, 3) * 1;
			double dc = (double)Utilities.UnPackTwoByteIntegerMSB(b, 5) * 1;
			double dd = (double)Utilities.UnPackTwoByteIntegerMSB(b, 7) * 1;

			c.szValueBinary[8] = string.Format(StringTable.Get(483822786 ^ 479848846), da, StringTable.Get(-1604609307 ^ -1609831913));
			c.szValueBinary[9] = string.Format(StringTable.Get(656943968 << 2 ^ -1662007092), db, StringTable.Get(1595943347 >> 5 ^ 44659135));
			c.szValueBinary[10] = string.Format(StringTable.Get(-305131020 ^ -308317000), dc, StringTable.Get(73991606 ^ 70874436));
			c.szValueBinary[11] = string.Format(StringTable.Get(308339760 << 1 ^ 613330220), dd, StringTable.Get(656943968 << 2 ^ -1661936270));

			c.ucNumSubPIDs = 12;
		}

		//---------------------------------------------------------

		private void DecodeTwoSubPids(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
		{
			// Only bit 0 of each of the first two bytes is read, and the other seven bits in each
			// are ignored. For example, b[0] = 0xFE gives d = 0.
			byte d = (byte)(b[0] & 0x01);

			byte e = (byte)(b[1] & 0x01);

			// Only slots 0 and 1 are written, and higher entries keep whatever the record already
			// held. ucNumSubPIDs is set to 2 below so those stale entries are not counted.
			c.szSubPIDDescription[0] = StringTable.Get(-1830908173 ^ -1836120177);
			c.szSubPIDDescription[1] = StringTable.Get(~-1842583266 ^ 1837244249);

			// As in the other methods, a set bit selects the first string and a clear bit the
			// second.
			c.szValueBinary[0] = string.Format(StringTable.Get(24015030 << 3 ^ 190734332), d == 0x01 ? StringTable.Get(663572950 ^ 668835338) : StringTable.Get(~416429665 ^ -411236832));
			c.szValueBinary[1] = string.Format(StringTable.Get(unchecked(1723408920 - -262931265) ^ 1984495381), e == 0x01 ? StringTable.Get(1555743568 << 4 ^ -872562928) : StringTable.Get(-13563362 ^ -10451982));

			c.ucNumSubPIDs = 2;
		}

		//---------------------------------------------------------

		private void DecodeMixedBitsAndScaledValues(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
		{
			// Five flags come from bits 0, 1, 3, 4 and 5, and bits 2, 6 and 7 of b[0] are not
			// read. For b[0] = 0x3B (0011 1011) all five flags are 1.
			byte d = (byte)(b[0] & 0x01);
			byte e = (byte)((b[0] & 0x02) >> 1);
			byte g = (byte)((b[0] & 0x08) >> 3);
			byte i = (byte)((b[0] & 0x10) >> 4);
			byte p = (byte)((b[0] & 0x20) >> 5);

			// Ten descriptions are filled: slots 0–4 match the five flags in bit order, and slots
			// 5–9 match the five scaled numeric fields.
			c.szSubPIDDescription[0] = StringTable.Get(-1475743305 ^ -1470596197);
			c.szSubPIDDescription[1] = StringTable.Get(-2087296681 ^ -1535440644 ^ 666690353);
			c.szSubPIDDescription[2] = StringTable.Get(-1254924998 ^ -1251813838);
			c.szSubPIDDescription[3] = StringTable.Get(1908042311 >> 6 ^ 26698463);
			c.szSubPIDDescription[4] = StringTable.Get(761248295 ^ 755904961);
			c.szSubPIDDescription[5] = StringTable.Get(-2074853009 ^ -2079994565);
			c.szSubPIDDescription[6] = StringTable.Get(1818790271 ^ 1815676349);
			c.szSubPIDDescription[7] = StringTable.Get(614301137 ^ -879063665 ^ -279544466);
			c.szSubPIDDescription[8] = StringTable.Get(483822786 ^ 478609756);
			c.szSubPIDDescription[9] = StringTable.Get(2145925797 ^ -1665512877 ^ -486277384);

			c.szValueBinary[0] = string.Format(StringTable.Get(-960487106 >> 4 ^ -62793633), d == 0x01 ? StringTable.Get(189567719 ^ 186408251) : StringTable.Get(-1294080879 ^ -1299371217));
			c.szValueBinary[1] = string.Format(StringTable.Get(-1759922198 ^ -1758171738), e == 0x01 ? StringTable.Get(-233582415 ^ -230482067) : StringTable.Get(1241804865 ^ 1247068159));
			// This template uses the same lookup key as slot 3 of
			// DecodeEightBitsAndWordsAlternate.
			c.szValueBinary[2] = string.Format(StringTable.Get(1713717933 ^ -1320664490 ^ -683615561), g == 0x01 ? StringTable.Get(-1943499911 << 3 ^ 1628738580) : StringTable.Get(1812236894 ^ -1244820580 ^ -644231556));
			c.szValueBinary[3] = string.Format(StringTable.Get(-1260693549 ^ -1258910305), i == 0x01 ? StringTable.Get(-1418414445 ^ -1423673009) : StringTable.Get(-132885484 ^ -129721430));
			c.szValueBinary[4] = string.Format(StringTable.Get(1439180590 ^ 1441135970), p == 0x01 ? StringTable.Get(unchecked(-221577907 + 615649510) ^ 388874735) : StringTable.Get(-960487106 >> 4 ^ -63124051));

			// Fields start at offsets 1, 3, 4, 6 and 8, since two-byte reads advance the offset by
			// two and one-byte reads by one. For this field, raw 3200 × 0.03125 gives 100.
			double da = (double)Utilities.UnPackTwoByteIntegerMSB(b, 1) * 0.03125;
			// One-byte field with a −40 offset: raw 0 gives −40 and raw 100 gives 60.
			double db = (double)Utilities.UnPackOneByteIntegerMSB(b, 3) * 1 - 40;
			// Scaled by one eighth, so raw 800 gives 100 and raw 1 gives 0.125.
			double dc = (double)((double)Utilities.UnPackTwoByteIntegerMSB(b, 4) * 0.125);
			double dd = (double)Utilities.UnPackTwoByteIntegerMSB(b, 6) * 1;
			// The raw byte is doubled and shifted by −256, so raw 128 gives 0, raw 0 gives −256
			// and raw 255 gives 254. The arithmetic is done in double, so the result cannot
			// overflow.
			double de = (double)((double)Utilities.UnPackOneByteIntegerMSB(b, 8) * 2 - 256);

			// The scaled values go to slots 5–9, right after the five flag slots, keeping each one
			// aligned with its description.
			c.szValueBinary[5] = string.Format(StringTable.Get(-1731242793 ^ -1736429157), da, StringTable.Get(-1753410293 ^ 872837940 ^ -1557469117));
			c.szValueBinary[6] = string.Format(StringTable.Get(unchecked(-1677204455 - 472047326) ^ 2141872247), db, StringTable.Get(1513565060 ^ 1516717948));
			c.szValueBinary[7] = string.Format(StringTable.Get(-210107851 ^ -214603911), dc, StringTable.Get(1555743568 << 4 ^ -872563844));
			c.szValueBinary[8] = string.Format(StringTable.Get(unchecked(1613936475 + 1715353290) ^ -968914071), dd, StringTable.Get(~-202525080 ^ 205768683));
			c.szValueBinary[9] = string.Format(StringTable.Get(-1491138297 << 5 ^ -475118164), de, StringTable.Get(-1294080879 ^ -1299347351));

			// Ten entries are filled, matching slots 0–9 written above.
			c.ucNumSubPIDs = 10;
		}
	}
}
