/*
 * Turns raw OBD-II Mode 1/2 response bytes into display text stored in a PID record. Each method
 * reads fixed positions of Data and turns single bits, nibbles, bytes or two-byte fields into
 * flags or scaled readings. It then fills szSubPIDDescription and szValueBinary in step, so index
 * i of one labels index i of the other, and sets ucNumSubPIDs last to the number of slots written.
 * Labels, format patterns and flag texts come from StringTable lookups. The methods share no state
 * and write only through Result, so they can be called in any order.
 */
namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
    using System;
    /// <summary>The object to deal with RP1210 protocol.</summary>
    public partial class RP1210_OBDII_Mode1Mode2
    {
        /// <summary>Unpack 01, 14-ff - Exhaust Gas Sensor data</summary>
        ///
        /// <param name="Data"> .</param>
        /// <param name="Result">[out] .</param>
        private void DecodeSinglePidValue(byte[] Data, ref RP1210_OBDII_Mode1Mode2PIDRecord Result)
        {
            // Only one sub-PID is produced here, so only slot 0 of each array is filled. Data must
            // hold at least one byte, or indexing it throws IndexOutOfRangeException.
            Result.szSubPIDDescription[0] = string.Format(StringTable.StringTable.tD2C4JniHI(1595943347 >> 5 ^ 44681699));
            // This sets the default value text: a table string followed by Data[0] formatted with
            // a table format pattern. The switch below overwrites it only for 14 to 17, so every
            // other byte value keeps this default.
            Result.szValueBinary[0] = StringTable.StringTable.tD2C4JniHI(1439180590 ^ 1441135078) + Data[0].ToString(StringTable.StringTable.tD2C4JniHI(unchecked(-(-339266789)) ^ 336925237));
            // Each listed byte value gets its own fixed text in place of the formatted number. For
            // example, a Data[0] of 15 ends with the text from the case 15 branch, and 20 keeps
            // the default set above.
            switch (Data[0])
            {
                case 14:
                    Result.szValueBinary[0] = string.Format(StringTable.StringTable.tD2C4JniHI(583027329 ^ 579896217));
                    break;
                case 15:
                    Result.szValueBinary[0] = string.Format(StringTable.StringTable.tD2C4JniHI(-132885484 ^ -129721014));
                    break;
                case 16:
                    Result.szValueBinary[0] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(1085452294 - 112311010) ^ 978336896));
                    break;
                case 17:
                    Result.szValueBinary[0] = string.Format(StringTable.StringTable.tD2C4JniHI(-13563362 ^ -10370060));
                    break;
            }
            // The count of one matches the single slot written, and consumers read only this many
            // entries.
            Result.ucNumSubPIDs = 1;
        }
        /// <summary>Unpack 01, 3C-3F - Catalyst Temp Sensor data</summary>
        ///
        /// <param name="Data"> .</param>
        /// <param name="Result">[out] .</param>
        private void DecodeOffsetValues(byte[] Data, ref RP1210_OBDII_Mode1Mode2PIDRecord Result)
        {
            // The five labels line up with the five readings written below. Both Result arrays
            // must already exist and hold at least five slots, or an index throws.
            Result.szSubPIDDescription[0] = string.Format(StringTable.StringTable.tD2C4JniHI(-132885484 ^ -129720796));
            Result.szSubPIDDescription[1] = string.Format(StringTable.StringTable.tD2C4JniHI(-1734188367 >> 1 ^ -872285222));
            Result.szSubPIDDescription[2] = string.Format(StringTable.StringTable.tD2C4JniHI(-1604609307 ^ -1609871311));
            Result.szSubPIDDescription[3] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-(-339266789)) ^ 342362051));
            Result.szSubPIDDescription[4] = string.Format(StringTable.StringTable.tD2C4JniHI(1095499047 ^ 1092302431));

            // Each of the first five bytes becomes a reading by subtracting 125, so raw 0 gives
            // -125.0, 125 gives 0.0, and 255 gives 130.0. Data must hold at least five bytes.
            double dTemperature1 = (double)( Data[0]) * 1.0 - 125.0;
            double dTemperature2 = (double)( Data[1]) * 1.0 - 125.0;
            double dTemperature3 = (double)( Data[2]) * 1.0 - 125.0;
            double dTemperature4 = (double)( Data[3]) * 1.0 - 125.0;
            double dTemperature5 = (double)( Data[4]) * 1.0- 125.0;

            // Each value slot passes the reading and a second table string to a table format
            // pattern. The pattern decides the layout and the number of digits shown.
            Result.szValueBinary[0] = string.Format(StringTable.StringTable.tD2C4JniHI(1806471448 ^ 1810101332), dTemperature1, StringTable.StringTable.tD2C4JniHI(-432391326 ^ -429239110));
            Result.szValueBinary[1] = string.Format( StringTable.StringTable.tD2C4JniHI(~-1326797561 ^ 1331312564), dTemperature2, StringTable.StringTable.tD2C4JniHI(-1336192257 >> 4 ^ -78259465));
            Result.szValueBinary[2] = string.Format( StringTable.StringTable.tD2C4JniHI(unchecked(1723408920 - -262931265) ^ 1982480405), dTemperature3, StringTable.StringTable.tD2C4JniHI(-1277334799 ^ -1282603735));
            Result.szValueBinary[3] = string.Format( StringTable.StringTable.tD2C4JniHI(-210107851 ^ -214603911), dTemperature4, StringTable.StringTable.tD2C4JniHI(-287804104 ^ -293070112));
            Result.szValueBinary[4] = string.Format( StringTable.StringTable.tD2C4JniHI(-712968735 ^ -707817299), dTemperature5, StringTable.StringTable.tD2C4JniHI(unchecked(1723408920 - -262931265) ^ 1983203969));

            // This count must equal the highest index written plus one. Adding or removing a slot
            // above without changing it would make consumers skip or read stale entries.
            Result.ucNumSubPIDs = 5;
        }
        /// <summary>Unpack 01, 41H - Monitor status this driving cycle. Data byte A to E</summary>
        ///
        /// <param name="Result">[out] .</param>
        private void DecodeBitFlags2(byte[] Data, ref RP1210_OBDII_Mode1Mode2PIDRecord Result)
        {
            // Nine single-bit flags are decoded: five from bits 0 to 4 of Data[0] and four from
            // bits 0 to 3 of Data[1]. Each holds only 0 or 1.
            byte memFree;
            byte forCircuitContinueFault;
            byte forCircuitRespFault;
            byte fuelSystemContinueFault;
            byte reactiveContinueFaultResp;

            byte absentFaultStatus;
            byte multiFuelFaultStatus;
            byte regSystemContinueFaultResp;
            byte egrContinueFaultResp;

            // Each flag masks one bit and shifts it down to bit 0. For example, Data[0] = 0x16
            // (binary 00010110) gives 0 for bit 0, 1 for bits 1 and 2, 0 for bit 3, and 1 for bit
            // 4. Bits 5 to 7 of Data[0] are not read.
            memFree = (byte)(Data[0] & 1);
            forCircuitContinueFault = (byte)((Data[0] & 2) >> 1);
            forCircuitRespFault = (byte)((Data[0] & 4) >> 2);
            fuelSystemContinueFault = (byte)((Data[0] & 8) >> 3);
            reactiveContinueFaultResp = (byte)((Data[0] & 0x10) >> 4);
            // From the second byte, only the low four bits become flags here; the high four bits
            // are decoded separately below. For Data[1] = 0xA5, bits 0 and 2 are set, so
            // absentFaultStatus and regSystemContinueFaultResp are 1 and the other two are 0.
            absentFaultStatus = (byte)(Data[1] & 1);
            multiFuelFaultStatus = (byte)((Data[1] & 2) >> 1);
            regSystemContinueFaultResp = (byte)((Data[1] & 4) >> 2);
            egrContinueFaultResp = (byte)((Data[1] & 8) >> 3);

            // Ten labels are written: indexes 0 to 8 match the nine flags in decode order, and
            // index 9 labels the nibble text built below.
            Result.szSubPIDDescription[0] = string.Format(StringTable.StringTable.tD2C4JniHI(-132885484 ^ -129720354));
            Result.szSubPIDDescription[1] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(70450637 + -346194603) ^ -272582874));
            Result.szSubPIDDescription[2] = string.Format(StringTable.StringTable.tD2C4JniHI(73991606 ^ 70896108));
            Result.szSubPIDDescription[3] = string.Format(StringTable.StringTable.tD2C4JniHI(-1753410293 ^ 872837940 ^ -1557419379));
            Result.szSubPIDDescription[4] = string.Format(StringTable.StringTable.tD2C4JniHI(1508050178 ^ -338507785 ^ -1302261769));
            Result.szSubPIDDescription[5] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-(-1137331419)) ^ 1134199265));
            Result.szSubPIDDescription[6] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(199446227 + 1654963264) ^ 1859700339));
            Result.szSubPIDDescription[7] = string.Format(StringTable.StringTable.tD2C4JniHI(308339760 << 1 ^ 613483970));
            Result.szSubPIDDescription[8] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-(-483822786)) ^ 478560548));
            Result.szSubPIDDescription[9] = string.Format(StringTable.StringTable.tD2C4JniHI(-1491138297 << 5 ^ -474878270));

            // Masking with 240 (0xF0) keeps the upper nibble, and shifting by 4 brings it into the
            // range 0 to 15. For Data[1] = 0xA5 this gives 10.
            byte spkDisplay = (byte)((Data[1] & 240) >> 4);

            // The fallback text combines a table prefix, the nibble formatted with a table
            // pattern, and a table suffix.
            string sPKDisplay = StringTable.StringTable.tD2C4JniHI(-1336192257 >> 4 ^ -81237017) + spkDisplay.ToString(StringTable.StringTable.tD2C4JniHI(-1277334799 ^ -1276070879)) + StringTable.StringTable.tD2C4JniHI(159326620 >> 4 ^ 9056057);

            // Each of the sixteen possible nibble values has its own case, and each case replaces
            // the text with a distinct table string.
            switch (spkDisplay)
            {
                case 0:
                    sPKDisplay = StringTable.StringTable.tD2C4JniHI(73991606 ^ 70896424);
                    break;
                case 1:
                    sPKDisplay = StringTable.StringTable.tD2C4JniHI(1439180590 ^ 1436084638);
                    break;
                case 2:
                    sPKDisplay = StringTable.StringTable.tD2C4JniHI(-1830908173 ^ -1836171215);
                    break;
                case 3:
                    sPKDisplay = StringTable.StringTable.tD2C4JniHI(747711586 ^ 1912444322 ^ 1564243732);
                    break;
                case 4:
                    sPKDisplay = StringTable.StringTable.tD2C4JniHI(unchecked(-1124445093 - -985481525) ^ -135832714);
                    break;
                case 5:
                    sPKDisplay = StringTable.StringTable.tD2C4JniHI(-448953464 ^ -445821584);
                    break;
                case 6:
                    sPKDisplay = StringTable.StringTable.tD2C4JniHI(-2075553602 ^ -2078711884);
                    break;
                case 7:
                    sPKDisplay = StringTable.StringTable.tD2C4JniHI(unchecked(1218458960 - 1907377667) ^ -692117423);
                    break;
                case 8:
                    sPKDisplay = StringTable.StringTable.tD2C4JniHI(unchecked(-2018105352 + 1043019177) ^ -978218353);
                    break;
                case 9:
                    sPKDisplay = StringTable.StringTable.tD2C4JniHI(-210107851 ^ -215298699);
                    break;
                case 10:
                    sPKDisplay = StringTable.StringTable.tD2C4JniHI(unchecked(-(-1301968854)) ^ 1305131140);
                    break;
                case 11:
                    sPKDisplay = StringTable.StringTable.tD2C4JniHI(~448566081 ^ -451697702);
                    break;
                case 12:
                    sPKDisplay = StringTable.StringTable.tD2C4JniHI(unchecked(-(-562349962)) ^ 567544060);
                    break;
                case 13:
                    sPKDisplay = StringTable.StringTable.tD2C4JniHI(unchecked(-785430507 - 804719258) ^ -1586957581);
                    break;
                case 14:
                    sPKDisplay = StringTable.StringTable.tD2C4JniHI(-266993900 ^ -263901042);
                    break;
                case 15:
                    sPKDisplay = StringTable.StringTable.tD2C4JniHI(583027329 ^ 579896621);
                    break;

            }

            // Each flag picks one of two table strings: the first when the bit is 1, the second
            // when it is 0. The chosen text goes into a per-slot table format pattern. Because a
            // flag can only be 0 or 1, the two branches cover every outcome.
            Result.szValueBinary[0] = string.Format(StringTable.StringTable.tD2C4JniHI(1340344273 << 6 ^ -114545140), (memFree == 1) ? StringTable.StringTable.tD2C4JniHI(1508050178 ^ -338507785 ^ -1302262487) : StringTable.StringTable.tD2C4JniHI(unchecked(1218458960 - 1907377667) ^ -692117261));
            Result.szValueBinary[1] = string.Format(StringTable.StringTable.tD2C4JniHI(~416429665 ^ -419425326), (forCircuitContinueFault == 1) ? StringTable.StringTable.tD2C4JniHI(~1028742209 ^ -1023513502) : StringTable.StringTable.tD2C4JniHI(-1475743305 ^ -1470546423));
            Result.szValueBinary[2] = string.Format(StringTable.StringTable.tD2C4JniHI(-13563362 ^ -14888878), (forCircuitRespFault == 1) ? StringTable.StringTable.tD2C4JniHI(1322648664 ^ 1317456772) : StringTable.StringTable.tD2C4JniHI(unchecked(-1088355498 - -1099503026) ^ 16438966));
            Result.szValueBinary[3] = string.Format(StringTable.StringTable.tD2C4JniHI(1107021407 ^ 1104548883), (fuelSystemContinueFault == 1) ? StringTable.StringTable.tD2C4JniHI(-618107826 ^ -612850798) : StringTable.StringTable.tD2C4JniHI(unchecked(-221577907 + 615649510) ^ 388874637));
            Result.szValueBinary[4] = string.Format(StringTable.StringTable.tD2C4JniHI(-618107826 ^ -620382718), (reactiveContinueFaultResp == 1) ? StringTable.StringTable.tD2C4JniHI(903778993 ^ 898522477) : StringTable.StringTable.tD2C4JniHI(-305131020 ^ -310321590));
            Result.szValueBinary[5] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-493526461 - 824385604) ^ -1319134285), (absentFaultStatus == 1) ? StringTable.StringTable.tD2C4JniHI(-1734188367 >> 1 ^ -872291982) : StringTable.StringTable.tD2C4JniHI(1225709236 >> 3 ^ 158405924));
            Result.szValueBinary[6] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-(-1030321845)) ^ 1027910905), (multiFuelFaultStatus == 1) ? StringTable.StringTable.tD2C4JniHI(unchecked(733988161 + 623829324) ^ 1354659375) : StringTable.StringTable.tD2C4JniHI(1095499047 ^ 1092300109));
            Result.szValueBinary[7] = string.Format(StringTable.StringTable.tD2C4JniHI(1908042311 >> 6 ^ 32191461), (regSystemContinueFaultResp == 1) ? StringTable.StringTable.tD2C4JniHI(1322648664 ^ 1317459266) : StringTable.StringTable.tD2C4JniHI(24015030 << 3 ^ 186864978));
            Result.szValueBinary[8] = string.Format(StringTable.StringTable.tD2C4JniHI(1806471448 ^ 1803635540), (egrContinueFaultResp == 1) ? StringTable.StringTable.tD2C4JniHI(-2097163582 << 2 ^ 196057754) : StringTable.StringTable.tD2C4JniHI(-1482057545 ^ -1476834835));
            // The last slot formats the text chosen from the upper nibble of Data[1], rather than
            // a single-bit flag.
            Result.szValueBinary[9] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(1613936475 + 1715353290) ^ -966970263), sPKDisplay);

            // Ten slots were filled (nine flags plus the nibble text), so the count is 10.
            Result.ucNumSubPIDs = 10;
        }


        /// <summary>Unpack 01, 3E-3F-Temperature Sensors</summary>
        ///
        /// <param name="Result">[out] .</param>
        private void DecodeTwoByteValues(byte[] Data, ref RP1210_OBDII_Mode1Mode2PIDRecord Result)
        {
            byte memFree;
            byte forCircuitContinueFault;

            // Only bits 0 and 1 of Data[0] become flags; the other bits of that byte are ignored.
            // Byte 0 is reserved for these flags, so the readings start at offset 1.
            memFree = (byte)(Data[0] & 1);
            forCircuitContinueFault = (byte)((Data[0] & 2) >> 1);

            // Four labels are written: two for the flags and two for the scaled readings. They
            // line up with value slots 0 to 3.
            Result.szSubPIDDescription[0] = string.Format(StringTable.StringTable.tD2C4JniHI(413384438 >> 4 ^ 31124029));
            Result.szSubPIDDescription[1] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(1099566354 - 722655880) ^ 371712136));
            Result.szSubPIDDescription[2] = string.Format(StringTable.StringTable.tD2C4JniHI(-305131020 ^ -310328378));
            Result.szSubPIDDescription[3] = string.Format(StringTable.StringTable.tD2C4JniHI(-177468740 ^ -180561678));

            // As in the other flag decoders, a bit of 1 selects the first table string and 0
            // selects the second. The result is placed through a slot-specific format pattern.
            Result.szValueBinary[0] = string.Format(StringTable.StringTable.tD2C4JniHI(~-1326797561 ^ 1329105076), (memFree == 1) ? StringTable.StringTable.tD2C4JniHI(unchecked(-(1312081627)) ^ -1315178759) : StringTable.StringTable.tD2C4JniHI(-1336192257 >> 4 ^ -78284143));
            Result.szValueBinary[1] = string.Format(StringTable.StringTable.tD2C4JniHI(1513565060 ^ 1511715272), (forCircuitContinueFault == 1) ? StringTable.StringTable.tD2C4JniHI(1107021407 ^ 1101726083) : StringTable.StringTable.tD2C4JniHI(1818790271 ^ 1815627457));

            // Each raw integer read by the helper is scaled by 0.03125 (1/32), so a raw 3200
            // becomes 100.0 and a raw 32 becomes 1.0. The readings are taken from offsets 1 and 3,
            // so the second starts two bytes after the first.
            double sensor1 = (double)Utilities.UnPackTwoByteIntegerMSB(Data, 1) * 0.03125;
            double sensor2 = (double)Utilities.UnPackTwoByteIntegerMSB(Data, 3) * 0.03125;

            // Each reading is passed to its format pattern along with a trailing table string. The
            // pattern sets the layout and precision of the scaled value.
            Result.szValueBinary[2] = string.Format(StringTable.StringTable.tD2C4JniHI(~-1842583266 ^ 1839002541), sensor1, StringTable.StringTable.tD2C4JniHI(308339760 << 1 ^ 613513738));
            Result.szValueBinary[3] = unchecked(string.Format(StringTable.StringTable.tD2C4JniHI(-681802337 - -1188397058 ^ 511533293), sensor2, StringTable.StringTable.tD2C4JniHI(-681802337 - -1188397058 ^ 509786059)));

            // Two flag slots plus two reading slots give a count of four.
            Result.ucNumSubPIDs = 4;
        }


        /// <summary>Unpack 01, 3C-3F - Catalyst Temp Sensor data</summary>
        ///
        /// <param name="Data"> .</param>
        /// <param name="Result">[out] .</param>
        private void DecodeTemperatures2(byte[] Data, ref RP1210_OBDII_Mode1Mode2PIDRecord Result)
        {
            byte memFree;
            byte forCircuitContinueFault;

            // The flag handling matches the two-byte decoder: bits 0 and 1 of Data[0] each become
            // 0 or 1, and the other bits are ignored.
            memFree = (byte)(Data[0] & 1);
            forCircuitContinueFault = (byte)((Data[0] & 2) >> 1);

            // The four labels line up with value slots 0 to 3: two flags followed by two readings.
            Result.szSubPIDDescription[0] = string.Format(StringTable.StringTable.tD2C4JniHI(583027329 ^ 579901675));
            Result.szSubPIDDescription[1] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-(-562349962)) ^ 567547152));
            Result.szSubPIDDescription[2] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(70450637 + -346194603) ^ -272586264));
            Result.szSubPIDDescription[3] = string.Format(StringTable.StringTable.tD2C4JniHI(-2087296681 ^ -1535440644 ^ 668442025));

            Result.szValueBinary[0] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(1085452294 - 112311010) ^ 976039784), (memFree == 1) ? StringTable.StringTable.tD2C4JniHI(-106782184 ^ -101552700) : StringTable.StringTable.tD2C4JniHI(unchecked(70450637 + -346194603) ^ -272586716));
            Result.szValueBinary[1] = string.Format(StringTable.StringTable.tD2C4JniHI(-1830908173 ^ -1829546817), (forCircuitContinueFault == 1) ? StringTable.StringTable.tD2C4JniHI(28795936 ^ 31960060) : StringTable.StringTable.tD2C4JniHI(1140835669 ^ 1135547987));

            // Each reading is its byte minus 40, so raw 0 gives -40.0, 100 gives 60.0, and 255
            // gives 215.0. Data must hold at least three bytes, or an index throws.
            double sensor1 = (double)Data[1] * 1.0 - 40.0;
            // The Celsius-based result is passed to the conversion helper. The converted value is
            // shown next to the original in the same slot.
            double sensor1F = Utilities.celsiustofahrenheit(sensor1);
            double sensor2 = (double)Data[2] * 1.0 - 40.0;
            double sensor2F = Utilities.celsiustofahrenheit(sensor2);

            // The format pattern receives four arguments in this order: the reading, a table
            // string, the converted reading, and another table string. Changing the argument order
            // would place the values in the wrong positions of the pattern.
            Result.szValueBinary[2] = string.Format(StringTable.StringTable.tD2C4JniHI(~416429665 ^ -412960544), new object[]{sensor1,StringTable.StringTable.tD2C4JniHI(1772474629 ^ 1777712637),sensor1F,StringTable.StringTable.tD2C4JniHI(unchecked(-(-483822786)) ^ 478568420)});
            Result.szValueBinary[3] = string.Format(StringTable.StringTable.tD2C4JniHI(unchecked(-350771311 - 1656212971) ^ -2012174120), new object[]{sensor2,StringTable.StringTable.tD2C4JniHI(-448953464 ^ -445780112),sensor2F,StringTable.StringTable.tD2C4JniHI(-1382366829 ^ -1379265867)});

            // Two flag slots plus two dual-unit reading slots give a count of four, matching the
            // indexes written above.
            Result.ucNumSubPIDs = 4;
        }
    }
}
