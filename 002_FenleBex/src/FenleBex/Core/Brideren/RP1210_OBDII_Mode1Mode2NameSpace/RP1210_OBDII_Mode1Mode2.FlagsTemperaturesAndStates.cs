/*
 * Decodes raw PID data bytes into eight human-readable sub-entries of a
 * RP1210_OBDII_Mode1Mode2PIDRecord. Each private method reads flag bits from b[0] and derives
 * scaled values from the bytes after it. It writes a label into szSubPIDDescription and a
 * formatted value into szValueBinary for indices 0 through 7. All label, unit and format text
 * comes from StringTable.StringTable.GetString, so the methods hold only the bit layout and the
 * scaling rules. The methods share no state of their own: each writes only into the record passed
 * by ref, and sets ucNumSubPIDs to 8 only after all eight slots are filled.
 */
using FenleBex.Core.Brideren;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
  public partial class RP1210_OBDII_Mode1Mode2
  {
    /// <summary>
    /// Splits b into four flag bits and four temperatures and fills all eight sub-entries of c. The
    /// record's szSubPIDDescription and szValueBinary arrays must already exist with at least eight
    /// slots, or the indexed writes below throw. c is passed by ref, so the caller sees every
    /// write.
    /// </summary>
    private void DecodeFlagsAndFourTemperatures(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
    {
      // Only the low four bits of b[0] are read, and each is masked and shifted down to 0 or 1.
      // For example, b[0] = 0x0A gives bit0 = 0, bit1 = 1, bit2 = 0, bit3 = 1; the upper four bits
      // are ignored here.
      byte bit0 = (byte) ((int) b[0] & 1);
      byte bit1 = (byte) (((int) b[0] & 2) >> 1);
      byte bit2 = (byte) (((int) b[0] & 4) >> 2);
      byte bit3 = (byte) (((int) b[0] & 8) >> 3);
      // The four temperatures start at offsets 1, 3, 5 and 7, so they sit in consecutive two-byte
      // slots right after the flag byte. Each uses a factor of 1 and an offset of -40: a raw value
      // of 100 gives 60 °C, and a raw value of 0 gives -40 °C.
      double temperature1Celsius = (double) Utilities.UnPackTwoByteIntegerMSB(b, 1) * 1.0 - 40.0;
      // The Fahrenheit value is derived from the Celsius result rather than from the raw bytes, so
      // both shown values always agree with each other.
      double temperature1Fahrenheit = Utilities.celsiustofahrenheit(temperature1Celsius);
      double temperature2Celsius = (double) Utilities.UnPackTwoByteIntegerMSB(b, 3) * 1.0 - 40.0;
      double temperature2Fahrenheit = Utilities.celsiustofahrenheit(temperature2Celsius);
      double temperature3Celsius = (double) Utilities.UnPackTwoByteIntegerMSB(b, 5) * 1.0 - 40.0;
      double temperature3Fahrenheit = Utilities.celsiustofahrenheit(temperature3Celsius);
      double temperature4Celsius = (double) Utilities.UnPackTwoByteIntegerMSB(b, 7) * 1.0 - 40.0;
      double temperature4Fahrenheit = Utilities.celsiustofahrenheit(temperature4Celsius);
      // Slots 0 to 3 label the four flags and slots 4 to 7 label the four temperatures, in the
      // same order in which the values are written to szValueBinary below.
      c.szSubPIDDescription[0] = StringTable.StringTable.GetString(1107021407 ^ 1101698013);
      c.szSubPIDDescription[1] = StringTable.StringTable.GetString(-780380499 ^ -785577105);
      c.szSubPIDDescription[2] = StringTable.StringTable.GetString(unchecked (1613936475 + 1715353290) ^ -970870745);
      c.szSubPIDDescription[3] = StringTable.StringTable.GetString(-1580362275 ^ -1583559777);
      c.szSubPIDDescription[4] = StringTable.StringTable.GetString(-1759922198 ^ -1756829336);
      c.szSubPIDDescription[5] = StringTable.StringTable.GetString(670524094 ^ 665205776);
      c.szSubPIDDescription[6] = StringTable.StringTable.GetString(unchecked (-(-562349962)) ^ 567646544);
      c.szSubPIDDescription[7] = StringTable.StringTable.GetString(-1832655847 << 4 ^ 745479830);
      // Each flag line drops one of two table strings into a one-argument format. The first string
      // is used when the bit is 1 and the second when it is 0, so every flag slot is always
      // filled.
      c.szValueBinary[0] = string.Format(StringTable.StringTable.GetString(735446263 ^ 737926843), (object) (bit0 == (byte) 1 ? StringTable.StringTable.GetString(-1734188367 >> 1 ^ -872284540) : StringTable.StringTable.GetString(28795936 ^ 31959966)));
      c.szValueBinary[1] = string.Format(StringTable.StringTable.GetString(159326620 >> 4 ^ 12200021), (object) (bit1 == (byte) 1 ? StringTable.StringTable.GetString(-1832655847 << 4 ^ 745442892) : StringTable.StringTable.GetString(-146317553 ^ -149450575)));
      c.szValueBinary[2] = string.Format(StringTable.StringTable.GetString(286382056 ^ 289148324), (object) (bit2 == (byte) 1 ? StringTable.StringTable.GetString(unchecked (-681802337 - -1188397058) ^ 509790845) : StringTable.StringTable.GetString(1654177007 ^ 1657303889)));
      c.szValueBinary[3] = string.Format(StringTable.StringTable.GetString(-1254924998 ^ -1256290442), (object) (bit3 == (byte) 1 ? StringTable.StringTable.GetString(~416429665 ^ -411236798) : StringTable.StringTable.GetString(unchecked (1723408920 - -262931265) ^ 1983245031)));
      // The four format arguments are the Celsius value, a unit string, the Fahrenheit value and a
      // second unit string, so the table format must use placeholders {0} to {3}.
      c.szValueBinary[4] = string.Format(StringTable.StringTable.GetString(-146317553 ^ -150455741), new object[4]
      {
        (object) temperature1Celsius,
        (object) StringTable.StringTable.GetString(-2075553602 ^ -2078671802),
        (object) temperature1Fahrenheit,
        (object) StringTable.StringTable.GetString(~818365973 ^ -815240500)
      });
      c.szValueBinary[5] = string.Format(StringTable.StringTable.GetString(~-1326797561 ^ 1331312564), new object[4]
      {
        (object) temperature2Celsius,
        (object) StringTable.StringTable.GetString(24015030 << 3 ^ 186902856),
        (object) temperature2Fahrenheit,
        (object) StringTable.StringTable.GetString(-146317553 ^ -149451735)
      });
      c.szValueBinary[6] = string.Format(StringTable.StringTable.GetString(-1125075906 ^ 838783329 ^ -1925119981), unchecked (new object[4]
      {
        (object) temperature3Celsius,
        (object) StringTable.StringTable.GetString(-611099126 - 1597847148 ^ 2080787302),
        (object) temperature3Fahrenheit,
        (object) StringTable.StringTable.GetString(-(-1030321845) ^ 1027188115)
      }));
      c.szValueBinary[7] = string.Format(StringTable.StringTable.GetString(-2087296681 ^ -1535440644 ^ 664931559), new object[4]
      {
        (object) temperature4Celsius,
        (object) StringTable.StringTable.GetString(~-488941343 ^ 494193638),
        (object) temperature4Fahrenheit,
        (object) StringTable.StringTable.GetString(761248295 ^ 755984641)
      });
      // Set last, once all eight description and value slots hold text, so the count never covers
      // an unfilled slot.
      c.ucNumSubPIDs = (byte) 8;
    }

    /// <summary>
    /// Applies the same bit layout and arithmetic as DecodeFlagsAndFourTemperatures: four flags in
    /// the low bits of b[0] and four temperatures from offsets 1, 3, 5 and 7. It differs only in
    /// which StringTable entries supply the labels, flag texts, formats and units.
    /// </summary>
    private void DecodeFlagsAndFourTemperaturesAlt(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
    {
      byte bit0 = (byte) ((int) b[0] & 1);
      byte bit1 = (byte) (((int) b[0] & 2) >> 1);
      byte bit2 = (byte) (((int) b[0] & 4) >> 2);
      byte bit3 = (byte) (((int) b[0] & 8) >> 3);
      // Same scaling as the first method: raw minus 40 in °C, so a raw value of 65 yields 25 °C.
      double temperature1Celsius = (double) Utilities.UnPackTwoByteIntegerMSB(b, 1) * 1.0 - 40.0;
      double temperature1Fahrenheit = Utilities.celsiustofahrenheit(temperature1Celsius);
      double temperature2Celsius = (double) Utilities.UnPackTwoByteIntegerMSB(b, 3) * 1.0 - 40.0;
      double temperature2Fahrenheit = Utilities.celsiustofahrenheit(temperature2Celsius);
      double temperature3Celsius = (double) Utilities.UnPackTwoByteIntegerMSB(b, 5) * 1.0 - 40.0;
      double temperature3Fahrenheit = Utilities.celsiustofahrenheit(temperature3Celsius);
      double temperature4Celsius = (double) Utilities.UnPackTwoByteIntegerMSB(b, 7) * 1.0 - 40.0;
      double temperature4Fahrenheit = Utilities.celsiustofahrenheit(temperature4Celsius);
      // These keys select a different set of labels from the first method, while the slot order is
      // kept: flags in 0 to 3 and temperatures in 4 to 7.
      c.szSubPIDDescription[0] = StringTable.StringTable.GetString(-780380499 ^ -785577569);
      c.szSubPIDDescription[1] = StringTable.StringTable.GetString(unchecked (-1677204455 - 472047326) ^ 2142526025);
      c.szSubPIDDescription[2] = StringTable.StringTable.GetString(-1753410293 ^ 872837940 ^ -1557513843);
      c.szSubPIDDescription[3] = StringTable.StringTable.GetString(unchecked (-2018105352 + 1043019177) ^ -978320813);
      c.szSubPIDDescription[4] = StringTable.StringTable.GetString(-1093863014 ^ -1096967768);
      c.szSubPIDDescription[5] = StringTable.StringTable.GetString(unchecked (1099566354 - 722655880) ^ 371610324);
      c.szSubPIDDescription[6] = StringTable.StringTable.GetString(unchecked (-785430507 - 804719258) ^ -1586930191);
      c.szSubPIDDescription[7] = StringTable.StringTable.GetString(unchecked (-414727053 + 1671530110) ^ 1253583431);
      // As before, a bit value of 1 picks the first string and 0 picks the second.
      c.szValueBinary[0] = string.Format(StringTable.StringTable.GetString(24015030 << 3 ^ 190734332), (object) (bit0 == (byte) 1 ? StringTable.StringTable.GetString(unchecked (-1124445093 - -985481525) ^ -135833012) : StringTable.StringTable.GetString(unchecked (-611099126 - 1597847148) ^ 2080827424)));
      c.szValueBinary[1] = string.Format(StringTable.StringTable.GetString(-2087296681 ^ -1535440644 ^ 666940391), (object) (bit1 == (byte) 1 ? StringTable.StringTable.GetString(735446263 ^ 730254123) : StringTable.StringTable.GetString(-2097163582 << 2 ^ 196052150)));
      c.szValueBinary[2] = string.Format(StringTable.StringTable.GetString(413384438 >> 4 ^ 27779491), (object) (bit2 == (byte) 1 ? StringTable.StringTable.GetString(unchecked (-221577907 + 615649510) ^ 388874735) : StringTable.StringTable.GetString(unchecked (-47008565 - 268458601) ^ -312306212)));
      c.szValueBinary[3] = string.Format(StringTable.StringTable.GetString(unchecked (-(-2116426314)) ^ 2114699270), (object) (bit3 == (byte) 1 ? StringTable.StringTable.GetString(-2075553602 ^ -2078711966) : StringTable.StringTable.GetString(1104016209 ^ 1100823791)));
      // Four arguments again: the Celsius value, a unit, the Fahrenheit value and a unit.
      c.szValueBinary[4] = string.Format(StringTable.StringTable.GetString(-2074853009 ^ -2080038515), unchecked (new object[4]
      {
        (object) temperature1Celsius,
        (object) StringTable.StringTable.GetString(-(-339266789) ^ 342401053),
        (object) temperature1Fahrenheit,
        (object) StringTable.StringTable.GetString(-1088355498 - -1099503026 ^ 16435758)
      }));
      c.szValueBinary[5] = string.Format(StringTable.StringTable.GetString(-1382366829 ^ -1379163791), new object[4]
      {
        (object) temperature2Celsius,
        (object) StringTable.StringTable.GetString(1513565060 ^ 1516717948),
        (object) temperature2Fahrenheit,
        (object) StringTable.StringTable.GetString(~448566081 ^ -451690600)
      });
      c.szValueBinary[6] = string.Format(StringTable.StringTable.GetString(1908042311 >> 6 ^ 26708299), new object[4]
      {
        (object) temperature3Celsius,
        (object) StringTable.StringTable.GetString(842072967 >> 1 ^ 424209723),
        (object) temperature3Fahrenheit,
        (object) StringTable.StringTable.GetString(unchecked (1613936475 + 1715353290) ^ -970965757)
      });
      c.szValueBinary[7] = string.Format(StringTable.StringTable.GetString(-1482057545 ^ -1476855723), new object[4]
      {
        (object) temperature4Celsius,
        (object) StringTable.StringTable.GetString(73991606 ^ 70871374),
        (object) temperature4Fahrenheit,
        (object) StringTable.StringTable.GetString(unchecked (-(-339266789)) ^ 342368195)
      });
      // Marks all eight slots as valid once every one of them has been written.
      c.ucNumSubPIDs = (byte) 8;
    }

    /// <summary>
    /// Reads four flags from b[0], a mode bit and a two-bit state from b[1], then an unsigned value
    /// at offset 2 and a signed value at offset 4. It fills all eight sub-entries of c.
    /// </summary>
    private void DecodeFlagsAndTwoScaledValues(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
    {
      // Only bits 0 to 3 of b[0] are used; each becomes a 0 or 1 flag.
      byte bit0 = (byte) ((int) b[0] & 1);
      byte bit1 = (byte) (((int) b[0] & 2) >> 1);
      byte bit2 = (byte) (((int) b[0] & 4) >> 2);
      byte bit3 = (byte) (((int) b[0] & 8) >> 3);
      // mode is bit 0 of b[1], and state is bits 1 and 2 shifted down to the range 0 to 3. For
      // example, b[1] = 0x05 gives mode 1 and state 2; bits 3 to 7 are ignored.
      byte mode = (byte) ((int) b[1] & 1);
      byte state = (byte) (((int) b[1] & 6) >> 1);
      // Scales by 0.015625, which equals 1/64: a raw value of 640 gives 10.0, and the largest
      // two-byte value of 65535 gives about 1023.98.
      double scaledValue = (double) Utilities.UnPackTwoByteIntegerMSB(b, 2) * 0.015625;
      // The raw two-byte value passes through Utilities.DecodeTwosComplementTwoBytes before it is
      // scaled by 0.1, so a decoded value of -25 is shown as -2.5.
      double signedValue = (double) Utilities.DecodeTwosComplementTwoBytes(Utilities.UnPackTwoByteIntegerMSB(b, 4)) * 0.1;
      c.szSubPIDDescription[0] = StringTable.StringTable.GetString(-448953464 ^ -445848948);
      c.szSubPIDDescription[1] = StringTable.StringTable.GetString(1508050178 ^ -338507785 ^ -1302289495);
      c.szSubPIDDescription[2] = StringTable.StringTable.GetString(unchecked (-47008565 - 268458601) ^ -312263722);
      c.szSubPIDDescription[3] = StringTable.StringTable.GetString(1322648664 ^ 1317496404);
      c.szSubPIDDescription[4] = StringTable.StringTable.GetString(-1832655847 << 4 ^ 745481204);
      c.szSubPIDDescription[5] = StringTable.StringTable.GetString(-1356780002 ^ -1072125663 ^ 1869145493);
      c.szSubPIDDescription[6] = StringTable.StringTable.GetString(1713717933 ^ -1320664490 ^ -681005683);
      c.szSubPIDDescription[7] = StringTable.StringTable.GetString(909289292 ^ 909406198);
      c.szValueBinary[0] = string.Format(StringTable.StringTable.GetString(-531689506 ^ -346150831 ^ 188546499), (object) (bit0 == (byte) 1 ? StringTable.StringTable.GetString(unchecked (-1088355498 - -1099503026) ^ 16438996) : StringTable.StringTable.GetString(747711586 ^ 1912444322 ^ 1564243582)));
      c.szValueBinary[1] = string.Format(StringTable.StringTable.GetString(unchecked (-(-339266789)) ^ 336926377), (object) (bit1 == (byte) 1 ? StringTable.StringTable.GetString(903778993 ^ 898522477) : StringTable.StringTable.GetString(583027329 ^ 579896639)));
      c.szValueBinary[2] = string.Format(StringTable.StringTable.GetString(-780380499 ^ -783184671), (object) (bit2 == (byte) 1 ? StringTable.StringTable.GetString(1713717933 ^ -1320664490 ^ -683815129) : StringTable.StringTable.GetString(-432391326 ^ -429198116)));
      c.szValueBinary[3] = string.Format(StringTable.StringTable.GetString(-233582415 ^ -230814979), (object) (bit3 == (byte) 1 ? StringTable.StringTable.GetString(670524094 ^ 665300322) : StringTable.StringTable.GetString(-1759922198 ^ -1756792748)));
      // mode is a single bit, so these two tests cover every possible value and slot 4 is always
      // assigned.
      if ((int) mode == 0)
        c.szValueBinary[4] = StringTable.StringTable.GetString(1508050178 ^ -338507785 ^ -1302290427);
      if ((int) mode == 1)
        c.szValueBinary[4] = StringTable.StringTable.GetString(50384152 ^ 55684644);
      // state is two bits wide, so cases 0 to 3 cover it completely and slot 5 is always assigned.
      if ((int) state == 0)
        c.szValueBinary[5] = StringTable.StringTable.GetString(unchecked (-(1854161716)) ^ -1859461308);
      if ((int) state == 1)
        c.szValueBinary[5] = StringTable.StringTable.GetString(unchecked (-(-1137331419)) ^ 1134243643);
      if ((int) state == 2)
        c.szValueBinary[5] = StringTable.StringTable.GetString(412551130 ^ 415654882);
      if ((int) state == 3)
        c.szValueBinary[5] = StringTable.StringTable.GetString(614301137 ^ -879063665 ^ -279538482);
      // Each of the two values is formatted with only two arguments, the number and a unit string
      // from the table.
      c.szValueBinary[6] = string.Format(StringTable.StringTable.GetString(-1125075906 ^ 838783329 ^ -1925119981), (object) scaledValue, (object) StringTable.StringTable.GetString(-38340279 ^ -35220101));
      c.szValueBinary[7] = string.Format(StringTable.StringTable.GetString(-146317553 ^ -150455741), (object) signedValue, (object) StringTable.StringTable.GetString(1007958743 ^ 1011111615));
      // All eight slots are filled by this point, including the mode and state text slots.
      c.ucNumSubPIDs = (byte) 8;
    }

    /// <summary>
    /// Decodes b[0] as four low flag bits plus a high-nibble state. It then takes three single-byte
    /// values from b[1], b[2] and b[3], so b needs at least four bytes or the direct indexing
    /// throws IndexOutOfRangeException.
    /// </summary>
    private void DecodeNibbleStateAndScaledValues(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
    {
      byte bit0 = (byte) ((int) b[0] & 1);
      byte bit1 = (byte) (((int) b[0] & 2) >> 1);
      byte bit2 = (byte) (((int) b[0] & 4) >> 2);
      byte bit3 = (byte) (((int) b[0] & 8) >> 3);
      // The upper nibble of b[0] becomes a state from 0 to 15. For example, b[0] = 0x3A gives
      // state 3, and its low nibble 0xA gives bit1 = 1 and bit3 = 1.
      byte state = (byte) (((int) b[0] & 240) >> 4);
      // Scales by a quarter: a raw byte of 200 gives 50.0, so the range runs from 0 to 63.75.
      double quarterValue = (double) b[1] * 0.25;
      // Unlike the other methods, this temperature comes from a single byte, still using raw minus
      // 40: a raw byte of 25 gives -15 °C, and the range is -40 to 215 °C.
      double temperatureCelsius = (double) b[2] * 1.0 - 40.0;
      double temperatureFahrenheit = Utilities.celsiustofahrenheit(temperatureCelsius);
      // 0.39215 is close to 100/255, so 0 maps to 0 and 255 maps to about 99.998.
      double percent = (double) b[3] * 0.39215;
      c.szSubPIDDescription[0] = StringTable.StringTable.GetString(-1734188367 >> 1 ^ -872393296);
      c.szSubPIDDescription[1] = StringTable.StringTable.GetString(656943968 << 2 ^ -1661876058);
      c.szSubPIDDescription[2] = StringTable.StringTable.GetString(747711586 ^ 1912444322 ^ 1564335268);
      c.szSubPIDDescription[3] = StringTable.StringTable.GetString(-210107851 ^ -215259241);
      c.szSubPIDDescription[4] = StringTable.StringTable.GetString(-404725321 ^ -407829417);
      c.szSubPIDDescription[5] = StringTable.StringTable.GetString(unchecked (-414727053 + 1671530110) ^ 1253584111);
      c.szSubPIDDescription[6] = StringTable.StringTable.GetString(unchecked (-(-1137331419)) ^ 1134242455);
      c.szSubPIDDescription[7] = StringTable.StringTable.GetString(-415164263 ^ -418349341);
      c.szValueBinary[0] = string.Format(StringTable.StringTable.GetString(unchecked (-(1312081627)) ^ -1310268567), (object) (bit0 == (byte) 1 ? StringTable.StringTable.GetString(-448953464 ^ -445821868) : StringTable.StringTable.GetString(2145925797 ^ -1665512877 ^ -486359224)));
      c.szValueBinary[1] = string.Format(StringTable.StringTable.GetString(308339760 << 1 ^ 619450924), (object) (bit1 == (byte) 1 ? StringTable.StringTable.GetString(747711586 ^ 1912444322 ^ 1564243484) : StringTable.StringTable.GetString(unchecked (1613936475 + 1715353290) ^ -970972773)));
      c.szValueBinary[2] = string.Format(StringTable.StringTable.GetString(-448953464 ^ -451913276), (object) (bit2 == (byte) 1 ? StringTable.StringTable.GetString(unchecked (-681802337 - -1188397058) ^ 509790845) : StringTable.StringTable.GetString(~416429665 ^ -411236832)));
      c.szValueBinary[3] = string.Format(StringTable.StringTable.GetString(-1604609307 ^ -1602862935), (object) (bit3 == (byte) 1 ? StringTable.StringTable.GetString(unchecked (1218458960 - 1907377667) ^ -692117359) : StringTable.StringTable.GetString(unchecked (1099566354 - 722655880) ^ 371719476)));
      // The sixteen tests below cover every nibble value from 0 to 15, so slot 4 is always
      // assigned a table string; only one test can match.
      if ((int) state == 0)
        c.szValueBinary[4] = StringTable.StringTable.GetString(1439180590 ^ 1436107142);
      if ((int) state == 1)
        c.szValueBinary[4] = StringTable.StringTable.GetString(unchecked (-1088355498 - -1099503026) ^ 16482302);
      if ((int) state == 2)
        c.szValueBinary[4] = StringTable.StringTable.GetString(unchecked (-(-2106492808)) ^ 2111824076);
      if ((int) state == 3)
        c.szValueBinary[4] = StringTable.StringTable.GetString(-1294080879 ^ -1299414269);
      if ((int) state == 4)
        c.szValueBinary[4] = StringTable.StringTable.GetString(unchecked (-493526461 - 824385604) ^ -1323083293);
      if ((int) state == 5)
        c.szValueBinary[4] = StringTable.StringTable.GetString(-177468740 ^ -177468910);
      if ((int) state == 6)
        c.szValueBinary[4] = StringTable.StringTable.GetString(93466450 ^ 93466620);
      if ((int) state == 7)
        c.szValueBinary[4] = StringTable.StringTable.GetString(unchecked (1723408920 - -262931265) ^ 1986340343);
      if ((int) state == 8)
        c.szValueBinary[4] = StringTable.StringTable.GetString(-146317553 ^ -146317407);
      if ((int) state == 9)
        c.szValueBinary[4] = StringTable.StringTable.GetString(-38340279 ^ -38340121);
      if ((int) state == 10)
        c.szValueBinary[4] = StringTable.StringTable.GetString(unchecked (70450637 + -346194603) ^ -275743860);
      if ((int) state == 11)
        c.szValueBinary[4] = StringTable.StringTable.GetString(1508050178 ^ -338507785 ^ -1305361829);
      if ((int) state == 12)
        c.szValueBinary[4] = StringTable.StringTable.GetString(-38340279 ^ -38340121);
      if ((int) state == 13)
        c.szValueBinary[4] = StringTable.StringTable.GetString(-1277334799 ^ -1277334945);
      if ((int) state == 14)
        c.szValueBinary[4] = StringTable.StringTable.GetString(656943968 << 2 ^ -1667191506);
      if ((int) state == 15)
        c.szValueBinary[4] = StringTable.StringTable.GetString(unchecked (1099566354 - 722655880) ^ 376910372);
      // Formats the quarter-scaled value with two arguments, the number and a unit string.
      c.szValueBinary[5] = string.Format(StringTable.StringTable.GetString(-266993900 ^ -263927092), (object) quarterValue, (object) StringTable.StringTable.GetString(-233582415 ^ -230441111));
      // Formats the temperature with four arguments: the Celsius value, a unit, the Fahrenheit
      // value and a unit.
      c.szValueBinary[6] = string.Format(StringTable.StringTable.GetString(-1277334799 ^ -1282270321), new object[4]
      {
        (object) temperatureCelsius,
        (object) StringTable.StringTable.GetString(-13563362 ^ -10393882),
        (object) temperatureFahrenheit,
        (object) StringTable.StringTable.GetString(747711586 ^ 1912444322 ^ 1564240614)
      });
      // Formats the percentage with two arguments, the number and a unit string.
      c.szValueBinary[7] = string.Format(StringTable.StringTable.GetString(1039349691 ^ 190670254 ^ 922707917), (object) percent, (object) StringTable.StringTable.GetString(-106782184 ^ -101528128));
      // Set after slot 7 is written, so the consumer reads exactly the eight entries filled above.
      c.ucNumSubPIDs = (byte) 8;
    }
  }
}
