/*
 * Decodes raw PID response bytes into text. Each of the four private methods reads flag bits from
 * b[0] and scaled numbers from later bytes, then fills c.szSubPIDDescription and c.szValueBinary
 * at matching indices. Each one sets c.ucNumSubPIDs to the number of pairs it wrote. Every label,
 * format pattern and flag text comes from StringTable.StringTable.tD2C4JniHI, keyed by integer
 * expressions, so the methods hold no text of their own. The methods keep no fields and share
 * nothing but the record passed by ref, which is where the caller finds the result, so they can be
 * called in any order.
 */
using System;
using FenleBex.Core.Brideren;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
	public partial class RP1210_OBDII_Mode1Mode2
	{
        /*****************************************************************************************************************
        PROCESSING FUNCTIONS: 
        These convert data to a description returned in szValueBinary.

		PARAMETERS: 
			b[]: contains an input array of byte values describing PID values.
			
			c: struct which contains all parameter description information for these PIDS
		*/
		private void DecodeStatusFlags(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
		{
			// Splits b[0] into its eight bits, lowest first, each held as 0 or 1; for b[0] = 0x05
			// this gives b2 = 1, b3 = 0, b4 = 1 and the rest 0. All eight bits are used, so this
			// method writes twelve pairs, the most of the four. b must hold at least b[0], or the
			// indexing throws IndexOutOfRangeException.
			var b2 = (byte)((b[0] & 1));
			var b3 = (byte)((b[0] & 2) >> 1);
			var b4 = (byte)((b[0] & 4) >> 2);
			var b5 = (byte)((b[0] & 8) >> 3);
            var b6 = (byte)((b[0] & 16) >> 4);
            var b7 = (byte)((b[0] & 32) >> 5);
            var b8 = (byte)((b[0] & 64) >> 6);
            var b9 = (byte)((b[0] & 128) >> 7);
			// The four numbers come from UnPackTwoByteIntegerMSB at offsets 1, 3, 5 and 7. Each is
			// cast to double before the multiply by 1, so a raw 300 stays 300 and is formatted as
			// a double.
			var d = (double)Utilities.UnPackTwoByteIntegerMSB(b, 1)*1;
			var f = (double)Utilities.UnPackTwoByteIntegerMSB(b, 3)*1;
			var g = (double)Utilities.UnPackTwoByteIntegerMSB(b, 5)*1;
			var h = (double)Utilities.UnPackTwoByteIntegerMSB(b, 7)*1;

            // Descriptions at indices 0 to 11 pair with the values written below at the same
            // indices, so both blocks must keep the same order, and c's arrays need room for index
            // 11.
            c.szSubPIDDescription[0] = StringTable.StringTable.tD2C4JniHI(2145925797 ^ -1665512877 ^ -486341648);
			c.szSubPIDDescription[1] = StringTable.StringTable.tD2C4JniHI(~818365973 ^ -815150472);
			c.szSubPIDDescription[2] = StringTable.StringTable.tD2C4JniHI(-1336192257 >> 4 ^ -78331599);
			c.szSubPIDDescription[3] = StringTable.StringTable.tD2C4JniHI(unchecked(-(-339266789)) ^ 342472783);
			c.szSubPIDDescription[4] = StringTable.StringTable.tD2C4JniHI(~818365973 ^ -815149860);
			c.szSubPIDDescription[5] = StringTable.StringTable.tD2C4JniHI(-780380499 ^ -785570961);
			c.szSubPIDDescription[6] = StringTable.StringTable.tD2C4JniHI(unchecked(-(500025284)) ^ -496808334);
			c.szSubPIDDescription[7] = StringTable.StringTable.tD2C4JniHI(unchecked(-(-339266789)) ^ 342473279);
			c.szSubPIDDescription[8] = StringTable.StringTable.tD2C4JniHI(614301137 ^ -879063665 ^ -279541960);
			c.szSubPIDDescription[9] = StringTable.StringTable.tD2C4JniHI(1007958743 ^ 1011174681);
			c.szSubPIDDescription[10] = StringTable.StringTable.tD2C4JniHI(1806471448 ^ 1811802414);
			c.szSubPIDDescription[11] = StringTable.StringTable.tD2C4JniHI(-1759922198 ^ -1756835980);
            // Each flag line passes one of two table texts to its format pattern, chosen by
            // whether its bit is 1; bit 0 of b[0] lands at index 0 and bit 7 at index 7.
            c.szValueBinary[0] = String.Format(StringTable.StringTable.tD2C4JniHI(-1254924998 ^ -1256290442), b2 == (byte)1 ? StringTable.StringTable.tD2C4JniHI(-1360701811 ^ 1804049985 ^ -986577136) : StringTable.StringTable.tD2C4JniHI(unchecked(-1677204455 - 472047326) ^ 2142620293));
			c.szValueBinary[1] = String.Format(StringTable.StringTable.tD2C4JniHI(73991606 ^ 71622650), b3 == (byte)1 ? StringTable.StringTable.tD2C4JniHI(unchecked(-(500025284)) ^ -496830496) : StringTable.StringTable.tD2C4JniHI(1508050178 ^ -338507785 ^ -1302262453));
			c.szValueBinary[2] = String.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-414727053 + 1671530110) ^ 1254396093), b4 == (byte)1 ? StringTable.StringTable.tD2C4JniHI(-618107826 ^ -612850798) : StringTable.StringTable.tD2C4JniHI(412551130 ^ 415746148));
			c.szValueBinary[3] = String.Format(StringTable.StringTable.tD2C4JniHI(-287804104 ^ -285888652), b5 == (byte)1 ? StringTable.StringTable.tD2C4JniHI(unchecked(-271703349 - 1628223356) ^ -1903057773) : StringTable.StringTable.tD2C4JniHI(-233582415 ^ -230482161));
			c.szValueBinary[4] = String.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-1230331106 + -1416331406) ^ 1645410524), b6 == (byte)1 ? StringTable.StringTable.tD2C4JniHI(-287804104 ^ -292983516) : StringTable.StringTable.tD2C4JniHI(~448566081 ^ -451799624));
			c.szValueBinary[5] = String.Format(StringTable.StringTable.tD2C4JniHI(-1418414445 ^ -1420202785), b7 == (byte)1 ? StringTable.StringTable.tD2C4JniHI(842072967 >> 1 ^ 424253919) : StringTable.StringTable.tD2C4JniHI(1340344273 << 6 ^ -112161466));
			c.szValueBinary[6] = String.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-(-1301968854)) ^ 1303883162), b8 == (byte)1 ? StringTable.StringTable.tD2C4JniHI(unchecked(-(-483822786)) ^ 478647518) : StringTable.StringTable.tD2C4JniHI(583027329 ^ 579941255));
			c.szValueBinary[7] = String.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-(-2116426314)) ^ 2114699270), b9 == (byte)1 ? StringTable.StringTable.tD2C4JniHI(1340344273 << 6 ^ -112137124) : StringTable.StringTable.tD2C4JniHI(-106782184 ^ -101459170));
			// Each numeric line passes the value and then a second table text, so its pattern must
			// have two placeholders in that order.
			c.szValueBinary[8] = String.Format(StringTable.StringTable.tD2C4JniHI(1555743568 << 4 ^ -874295220), d, StringTable.StringTable.tD2C4JniHI(-287804104 ^ -293075510));
			c.szValueBinary[9] = String.Format(StringTable.StringTable.tD2C4JniHI(unchecked(1085452294 - 112311010) ^ 978292840), f, StringTable.StringTable.tD2C4JniHI(1104016209 ^ 1100841891));
			c.szValueBinary[10] = String.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-(-189567719)) ^ 184809387), g, StringTable.StringTable.tD2C4JniHI(1818790271 ^ 1815673229));
			c.szValueBinary[11] = String.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-(500025284)) ^ -495100560), h, StringTable.StringTable.tD2C4JniHI(-665998336 ^ -669131534));
			// Records that twelve pairs were written; slots above index 11 that an earlier decode
			// filled are not cleared here.
			c.ucNumSubPIDs = 12;
		}

		private void DecodeTwosComplementPid(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
		{
			// Only bits 0 to 3 of b[0] are read and bits 4 to 7 are ignored. Here b3 is bit 0, not
			// bit 1 as in DecodeStatusFlags, because each method names its locals on its own.
			byte b3 = (byte)((b[0] & 1));
			byte b4 = (byte)((b[0] & 2) >> 1);
			byte b5 = (byte)((b[0] & 4) >> 2);
			byte b6 = (byte)((b[0] & 8) >> 3);
			var num = Utilities.UnPackTwoByteIntegerMSB(b, 1);
			var num2 = Utilities.UnPackTwoByteIntegerMSB(b, 3);
			var num3 = Utilities.UnPackTwoByteIntegerMSB(b, 5);
			var num4 = Utilities.UnPackTwoByteIntegerMSB(b, 7);
			// Each raw number is first interpreted by DecodeTwosComplementTwoBytes and then scaled
			// by 0.25, so a decoded -400 becomes -100.0. The scaled value then goes through
			// Utilities.patopsi, and both results are shown together. b3_d is the scaled number
			// while b3 is a flag bit, so keep the two apart when editing.
			var b2 = Utilities.DecodeTwosComplementTwoBytes(num) * 0.25;
			var b2Psi = Utilities.patopsi(b2);
			var b3_d = Utilities.DecodeTwosComplementTwoBytes(num2) * 0.25;
			var b3Psi = Utilities.patopsi(b3_d);
			var b4_d = Utilities.DecodeTwosComplementTwoBytes(num3) * 0.25;
			var b4Psi = Utilities.patopsi(b4_d);
			var b5_d = Utilities.DecodeTwosComplementTwoBytes(num4) * 0.25;
			var b5Psi = Utilities.patopsi(b5_d);
            // The eight descriptions pair with the eight values below: indices 0 to 3 hold the
            // flag bits and 4 to 7 the scaled numbers.
            c.szSubPIDDescription[0] = StringTable.StringTable.tD2C4JniHI(-1277334799 ^ -1282665507);
			c.szSubPIDDescription[1] = StringTable.StringTable.tD2C4JniHI(1340344273 << 6 ^ -112161322);
			c.szSubPIDDescription[2] = StringTable.StringTable.tD2C4JniHI(unchecked(-681802337 - -1188397058) ^ 509837219);
			c.szSubPIDDescription[3] = StringTable.StringTable.tD2C4JniHI(-2087296681 ^ -1535440644 ^ 666637255);
			c.szSubPIDDescription[4] = StringTable.StringTable.tD2C4JniHI(-531689506 ^ -346150831 ^ 188767575);
			c.szSubPIDDescription[5] = StringTable.StringTable.tD2C4JniHI(~-202525080 ^ 205730489);
			c.szSubPIDDescription[6] = StringTable.StringTable.tD2C4JniHI(1322648664 ^ 1317502942);
			c.szSubPIDDescription[7] = StringTable.StringTable.tD2C4JniHI(-1943499911 << 3 ^ 1628774420);
            // Flag lines follow the same pattern as in DecodeStatusFlags: a one-placeholder format
            // filled with one of two table texts, picked by the bit.
            c.szValueBinary[0] = string.Format(StringTable.StringTable.tD2C4JniHI(159326620 >> 4 ^ 12200021), b3 == (byte)1 ? StringTable.StringTable.tD2C4JniHI(491068406 ^ 487969834) : StringTable.StringTable.tD2C4JniHI(670524094 ^ 665300224));
			c.szValueBinary[1] = String.Format(StringTable.StringTable.tD2C4JniHI(24015030 << 3 ^ 190734332), b4 == (byte)1 ? StringTable.StringTable.tD2C4JniHI(1806471448 ^ 1811701444) : StringTable.StringTable.tD2C4JniHI(-1830908173 ^ -1836170931));
			c.szValueBinary[2] = String.Format(StringTable.StringTable.tD2C4JniHI(-415164263 ^ -412302635), b5 == (byte)1 ? StringTable.StringTable.tD2C4JniHI(unchecked(-(-1030321845)) ^ 1027193193) : StringTable.StringTable.tD2C4JniHI(159326620 >> 4 ^ 13057447));
			c.szValueBinary[3] = String.Format(StringTable.StringTable.tD2C4JniHI(-2097163582 << 2 ^ 198349124), b6 == (byte)1 ? StringTable.StringTable.tD2C4JniHI(502637293 ^ 497380657) : StringTable.StringTable.tD2C4JniHI(~-202525080 ^ 205686313));
			// Each numeric line formats the scaled value, a table text, the patopsi result and a
			// closing table text, so its pattern needs four placeholders in that order.
			c.szValueBinary[4] = String.Format(StringTable.StringTable.tD2C4JniHI(-1688053159 ^ -1691538649), b2, StringTable.StringTable.tD2C4JniHI(~1028742209 ^ -1023487612), b2Psi, StringTable.StringTable.tD2C4JniHI(1654177007 ^ 1657328091));
			c.szValueBinary[5] = unchecked(string.Format(StringTable.StringTable.tD2C4JniHI(-350771311 - 1656212971 ^ -2012174120), b3_d, StringTable.StringTable.tD2C4JniHI(2095969440 + -1989237298 ^ 101509204), b3Psi, StringTable.StringTable.tD2C4JniHI(1039349691 ^ 190670254 ^ 922631969)));
			c.szValueBinary[6] = String.Format(StringTable.StringTable.tD2C4JniHI(unchecked(2095969440 + -1989237298) ^ 101968656), b4_d, StringTable.StringTable.tD2C4JniHI(903778993 ^ 898556043), b4Psi, StringTable.StringTable.tD2C4JniHI(1007958743 ^ 1011111907));
			c.szValueBinary[7] = String.Format(StringTable.StringTable.tD2C4JniHI(1322648664 ^ 1318679846), b5_d, StringTable.StringTable.tD2C4JniHI(-1254924998 ^ -1251791104), b5Psi, StringTable.StringTable.tD2C4JniHI(unchecked(-681802337 - -1188397058) ^ 509765781));
			// Records eight pairs; entries beyond index 7 are left untouched.
			c.ucNumSubPIDs = 8;
		}

		private void DecodeNibbleIndexedPid(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
		{
			// Uses bits 0 and 1 of b[0] and the upper four bits of b[1]. For b[1] = 0xA3, 0xA3 &
			// 240 gives 0xA0, and shifting right by 4 gives b11 = 10. The low nibble of b[1] is
			// never read.
			byte b3 = (byte)((b[0] & 1));
			byte b4 = (byte)((b[0] & 2) >> 1);
			byte b11 = (byte)((b[1] & 240) >> 4);
			// The number at offset 2 is scaled by 0.001, so a raw 1500 becomes 1.5.
			var b2 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 2) * 0.001;
            c.szSubPIDDescription[0] = StringTable.StringTable.tD2C4JniHI(73991606 ^ 70809986);
			c.szSubPIDDescription[1] = StringTable.StringTable.tD2C4JniHI(583027329 ^ 579941899);
			c.szSubPIDDescription[2] = StringTable.StringTable.tD2C4JniHI(unchecked(70450637 + -346194603) ^ -272562238);
			c.szSubPIDDescription[3] = StringTable.StringTable.tD2C4JniHI(1812236894 ^ -1244820580 ^ -638034796);
			c.szValueBinary[0] = String.Format(StringTable.StringTable.tD2C4JniHI(-287804104 ^ -285888652), b3 == (byte)1 ? StringTable.StringTable.tD2C4JniHI(1225709236 >> 3 ^ 158405898) : StringTable.StringTable.tD2C4JniHI(1595943347 >> 5 ^ 44682995));
			c.szValueBinary[1] = String.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-(-562349962)) ^ 564731334), b4 == (byte)1 ? StringTable.StringTable.tD2C4JniHI(unchecked(2095969440 + -1989237298) ^ 101471666) : StringTable.StringTable.tD2C4JniHI(502637293 ^ 497380691));
			// A shifted nibble can only be 0 to 15 and each value has its own branch, so exactly
			// one of these independent ifs assigns szValueBinary[2]; none can be skipped, and none
			// can fall through to an older value.
			if (b11 == 0)
			{
				c.szValueBinary[2] = StringTable.StringTable.tD2C4JniHI(-1580362275 ^ -1583523005);
			}
			if (b11 == 1)
			{
				c.szValueBinary[2] = StringTable.StringTable.tD2C4JniHI(unchecked(-(-189567719)) ^ 186408023);
			}
			if (b11 == 2)
			{
				c.szValueBinary[2] = StringTable.StringTable.tD2C4JniHI(unchecked(-2018105352 + 1043019177) ^ -978218141);
			}
			if (b11 == 3)
			{
				c.szValueBinary[2] = StringTable.StringTable.tD2C4JniHI(1772474629 ^ 1777672145);
			}
			if (b11 == 4)
			{
				c.szValueBinary[2] = StringTable.StringTable.tD2C4JniHI(-960487106 >> 4 ^ -63124235);
			}
			if (b11 == 5)
			{
				c.szValueBinary[2] = StringTable.StringTable.tD2C4JniHI(unchecked(-47008565 - 268458601) ^ -312306534);
			}
			if (b11 == 6)
			{
				c.szValueBinary[2] = StringTable.StringTable.tD2C4JniHI(~-955090248 ^ 951929421);
			}
			if (b11 == 7)
			{
				c.szValueBinary[2] = StringTable.StringTable.tD2C4JniHI(-2075553602 ^ -2078711902);
			}
			if (b11 == 8)
			{
				c.szValueBinary[2] = StringTable.StringTable.tD2C4JniHI(-132885484 ^ -129721542);
			}
			if (b11 == 9)
			{
				c.szValueBinary[2] = StringTable.StringTable.tD2C4JniHI(28795936 ^ 31959904);
			}
			if (b11 == 10)
			{
				c.szValueBinary[2] = StringTable.StringTable.tD2C4JniHI(unchecked(-(500025284)) ^ -496830610);
			}
			if (b11 == 11)
			{
				c.szValueBinary[2] = StringTable.StringTable.tD2C4JniHI(1039349691 ^ 190670254 ^ 922656113);
			}
			if (b11 == 12)
			{
				c.szValueBinary[2] = StringTable.StringTable.tD2C4JniHI(unchecked(70450637 + -346194603) ^ -272583596);
			}
			if (b11 == 13)
			{
				c.szValueBinary[2] = StringTable.StringTable.tD2C4JniHI(-106782184 ^ -101552752);
			}
			if (b11 == 14)
			{
				c.szValueBinary[2] = StringTable.StringTable.tD2C4JniHI(670524094 ^ 665300260);
			}
			if (b11 == 15)
			{
				c.szValueBinary[2] = StringTable.StringTable.tD2C4JniHI(1241804865 ^ 1247068141);
			}
			// Index 3 formats the scaled number with a second table text, so the pattern needs two
			// placeholders in that order.
			c.szValueBinary[3] = String.Format(StringTable.StringTable.tD2C4JniHI(-305131020 ^ -308317000), b2, StringTable.StringTable.tD2C4JniHI(412551130 ^ 415721990));
			// Four pairs: two flags, the text chosen by the nibble, and the scaled number.
			c.ucNumSubPIDs = 4;
		}

		private void DecodeFuelRatePid(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
		{
			// Only bits 0 and 1 of b[0] are flags here. b[1] is scaled straight by 0.5, so b[1] =
			// 40 gives 20.0, and the range runs from 0 to 127.5.
			byte b3 = (byte)((b[0] & 1));
			byte b4 = (byte)((b[0] & 2) >> 1);
			var num = (double)(b[1] * 0.5);
			// The two-byte number at offset 2 is scaled by 0.005, so a raw 2000 gives 10.0. That
			// result is then passed to Utilities.LitersToGallons, and both numbers appear on one
			// line.
			var num2 = (double)(Utilities.UnPackTwoByteIntegerMSB(b, 2) * 0.005);
			var b2 = (double)Utilities.LitersToGallons(num2);
            // Descriptions at indices 0 to 3 pair with the values at the same indices below: two
            // flags, then the b[1] value, then the combined line.
            c.szSubPIDDescription[0] = StringTable.StringTable.tD2C4JniHI(unchecked(733988161 + 623829324) ^ 1354750895);
			c.szSubPIDDescription[1] = StringTable.StringTable.tD2C4JniHI(-2097163582 << 2 ^ 195966592);
			c.szSubPIDDescription[2] = StringTable.StringTable.tD2C4JniHI(-1382366829 ^ -1379156867);
			c.szSubPIDDescription[3] = StringTable.StringTable.tD2C4JniHI(-233582415 ^ -230510933);
			c.szValueBinary[0] = string.Format(StringTable.StringTable.tD2C4JniHI(-1260693549 ^ -1258910305), b3 == (byte)1 ? StringTable.StringTable.tD2C4JniHI(-1125075906 ^ 838783329 ^ -1923175805) : StringTable.StringTable.tD2C4JniHI(1654177007 ^ 1657303889));
			c.szValueBinary[1] = String.Format(StringTable.StringTable.tD2C4JniHI(-266993900 ^ -264755880), b4 == (byte)1 ? StringTable.StringTable.tD2C4JniHI(-1254924998 ^ -1251765530) : StringTable.StringTable.tD2C4JniHI(1513565060 ^ 1516758074));
			// The b[1] value is formatted with a trailing table text, so this pattern takes two
			// placeholders.
			c.szValueBinary[2] = String.Format(StringTable.StringTable.tD2C4JniHI(-1360701811 ^ 1804049985 ^ -986862208), num, StringTable.StringTable.tD2C4JniHI(unchecked(-350771311 - 1656212971) ^ -2012236162));
			// This pattern receives the scaled number, a table text, the LitersToGallons result
			// and a closing table text, so it needs four placeholders in that order, like the
			// numeric lines in DecodeTwosComplementPid.
			c.szValueBinary[3] = String.Format(StringTable.StringTable.tD2C4JniHI(-1491138297 << 5 ^ -475115106), num2, StringTable.StringTable.tD2C4JniHI(-2097163582 << 2 ^ 196099308), b2, StringTable.StringTable.tD2C4JniHI(-1753410293 ^ 872837940 ^ -1556868661));
			// Records four pairs; any higher slots filled by an earlier decode remain as they
			// were.
			c.ucNumSubPIDs = 4;
		}
	}
}
