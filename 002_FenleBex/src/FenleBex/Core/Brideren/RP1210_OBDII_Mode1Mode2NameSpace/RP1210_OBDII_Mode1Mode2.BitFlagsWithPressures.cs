/*
 * Decodes the data bytes of a diagnostic PID response into a record's two parallel text arrays,
 * with labels in szSubPIDDescription and values in szValueBinary, then sets ucNumSubPIDs to the
 * number of pairs filled. Each of the three decoders reads the low bits of b[0] as flags and then
 * reads four quantities from the bytes that follow. Each quantity is taken as kPa and also passed
 * through Utilities.kpatopsi. The decoders differ in how they read those quantities: two-byte
 * values scaled by 10, single raw bytes, or two-byte values scaled by 0.03125. The last decoder
 * also reads two 2-bit status fields from b[9]. None of them checks array lengths, so a short b or
 * short record arrays throw IndexOutOfRangeException.
 */
namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
using Serilog;
using System;

public partial class RP1210_OBDII_Mode1Mode2
{
	/// <summary>
	/// Expects b to hold at least 9 bytes: flags in b[0] and four two-byte values starting at
	/// indices 1, 3, 5 and 7. Both record arrays need at least 8 entries. Passing the record by ref
	/// lets the writes reach the caller's variable even if the record type is a value type.
	/// </summary>
	private void DecodeBitFlagsWithScaledPairs(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
	{
		//unsigned
		byte bit0;
		//unsigned
		byte bit1;
		//unsigned
		byte bit2;
		//unsigned
		byte bit3;
		// Each flag is masked and then shifted down to 0 or 1, so the later == 1 tests work. For
		// example, b[0] = 0x0B gives bit0 = 1, bit1 = 1, bit2 = 0 and bit3 = 1. Bits 4 to 7 are
		// not read here.
		bit0 = (byte) ( (b[0] & 0x01) );
		bit1 = (byte) ( (b[0] & 0x02) >> 1 );
		bit2 = (byte) ( (b[0] & 0x04) >> 2 );
		bit3 = (byte) ( (b[0] & 0x08) >> 3 );
		// The labels are fixed text, and only the value strings depend on b.
		c.szSubPIDDescription[0] = String.Format(
".2022-08-29 16:23:52.582 +10:00 [INF] () ucExtendedMonitoringSupportedOBDIIMIL-ON:" );
		c.szSubPIDDescription[1] = String.Format(
".2022-08-29 16:23:52.582 +10:00 [INF] () ucErrorCode:" );
		c.szSubPIDDescription[2] = String.Format(
".2022-08-29 16:23:52.582 +10:00 [INF] () ucExtendedMonitoringSupportedOBDIIMIL-OFF:" );
		c.szSubPIDDescription[3] = String.Format(
".2022-08-29 16:23:52.582 +10:00 [INF] () ucExtendedMonitoringSupportedOBDIIMIL-FIXED:" );
		c.szSubPIDDescription[4] = String.Format(
".2022-08-29 16:23:52.583 +10:00 [INF] () ucOBDMonitoringConditionsEncoded:" );
		c.szSubPIDDescription[5] = String.Format(
".2022-08-29 16:23:52.583 +10:00 [INF] () ucIgnitionMonitorOBDMonitoringConditionsEncodedSINCEDTCCLEARED:" );
		c.szSubPIDDescription[6] = String.Format(
".2022-08-29 16:23:52.583 +10:00 [INF] () ucVehicleOBDSystemInformation:" );
		c.szSubPIDDescription[7] = String.Format(
".2022-08-29 16:23:52.583 +10:00 [INF] () ucReserved:" );
		// Value slots 0 to 2 map their flags to Yes/No, while slot 3 maps bit3 to Enabled/Disabled
		// instead.
		c.szValueBinary[0] = String.Format(
".2022-08-29 16:23:52.583 +10:00 [INF] () CompressionIgnitionSpecificFor0x01TO0x1FMonitorsExtendedMonitoringSupportedON:{0}" , bit0 == 1 ? "Yes" : "No" );
		c.szValueBinary[1] = String.Format(
".2022-08-29 16:23:52.583 +10:00 [INF] () CompressionIgnitionSpecificFor0x01TO0x1FMonitorsExtendedMonitoringSupportedOFF:{0}" , bit1 == 1 ? "Yes" : "No" );
		c.szValueBinary[2] = String.Format(
" () CompressionIgnitionSpecificFor0x01TO0x1FMonitorsExtendedMonitoringSupportedFIXED:{0}" , bit2 == 1 ? "Yes" : "No" );
		c.szValueBinary[3] = String.Format(
" () OBDMonitoringConditionsEncoded:{0}" , bit3 == 1 ? "Enabled" : "Disabled" );
		// Each quantity is the two-byte integer starting at the given index, multiplied by 10, so
		// a decoded integer of 25 gives 250 kPa. The pairs at indices 1, 3, 5 and 7 do not
		// overlap, and b[8] is the last byte read.
		double pressure1Kpa = Utilities.UnPackTwoByteIntegerMSB(b, 1) * 10;
		// The psi figure is derived from the kPa figure, so both units come from the same raw
		// bytes.
		double pressure1Psi = Utilities.kpatopsi(pressure1Kpa);
		double pressure2Kpa = Utilities.UnPackTwoByteIntegerMSB(b, 3) * 10;
		double pressure2Psi = Utilities.kpatopsi(pressure2Kpa);
		double pressure3Kpa = Utilities.UnPackTwoByteIntegerMSB(b, 5) * 10;
		double pressure3Psi = Utilities.kpatopsi(pressure3Kpa);
		double pressure4Kpa = Utilities.UnPackTwoByteIntegerMSB(b, 7) * 10;
		double pressure4Psi = Utilities.kpatopsi(pressure4Kpa);
		c.szValueBinary[4] = String.Format(
"00 F (KPa) 00 F (KPa)" , pressure1Kpa, " (hPa), " , pressure1Psi, "" );
		c.szValueBinary[5] = String.Format(
"00 F (KPa) 00 F (KPa)" , pressure2Kpa, " (hPa), " , pressure2Psi, "" );
		c.szValueBinary[6] = String.Format(
"00 F (KPa) 00 F (KPa)" , pressure3Kpa, " (hPa), " , pressure3Psi, "" );
		c.szValueBinary[7] = String.Format(
"00 F (KPa) 00 F (KPa)" , pressure4Kpa, " (hPa), " , pressure4Psi, "" );
		// Eight label/value pairs were filled, so consumers should read entries 0 to 7.
		c.ucNumSubPIDs = (byte) 8;

}

/// <summary>
/// Uses the same flag layout as DecodeBitFlagsWithScaledPairs, but needs only 5 bytes in b because
/// each quantity is a single byte. Both record arrays still need at least 8 entries.
/// </summary>
private void DecodeBitFlagsWithRawBytes(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
{
	//unsigned
		byte bit0;
		//unsigned
		byte bit1;
		//unsigned
		byte bit2;
		//unsigned
		byte bit3;
		// The flags are extracted as in DecodeBitFlagsWithScaledPairs; b[0] = 0x05 gives bit0 = 1,
		// bit1 = 0, bit2 = 1 and bit3 = 0.
		bit0 = (byte) ( (b[0] & 0x01) );
		bit1 = (byte) ( (b[0] & 0x02) >> 1 );
		bit2 = (byte) ( (b[0] & 0x04) >> 2 );
		bit3 = (byte) ( (b[0] & 0x08) >> 3 );
		c.szSubPIDDescription[0] = String.Format(
".2022-08-29 16:23:52.457 +10:00 [INF] () SparkIgnitionOBDMonitoringConditionsSupportedForPIDsthatEnableAPositiveorNegativeResponse:" );
		c.szSubPIDDescription[1] = String.Format(
".2022-08-29 16:23:52.457 +10:00 [INF] () ucExtendedMonitoringSupportedOBDIIMIL-ON:" );
		c.szSubPIDDescription[2] = String.Format(
".2022-08-29 16:23:52.457 +10:00 [INF] () ucErrorCode:" );
		c.szSubPIDDescription[3] = String.Format(
".2022-08-29 16:23:52.458 +10:00 [INF] () ucExtendedMonitoringSupportedOBDIIMIL-OFF:" );
		c.szSubPIDDescription[4] = String.Format(
".2022-08-29 16:23:52.458 +10:00 [INF] () ucOBDMonitoringConditionsEncoded:" );
		c.szSubPIDDescription[5] = String.Format(
".2022-08-29 16:23:52.458 +10:00 [INF] () ucIgnitionMonitorOBDMonitoringConditionsEncodedSINCEDTCCLEARED:" );
		c.szSubPIDDescription[6] = String.Format(
".2022-08-29 16:23:52.458 +10:00 [INF] () ucIgnitionTypeIndicator:" );
		c.szSubPIDDescription[7] = String.Format(
".2022-08-29 16:23:52.458 +10:00 [INF] () ucReserved:" );
		c.szValueBinary[0] = String.Format(
".2022-08-29 16:23:52.458 +10:00 [INF] () SparkIgnitionSpecificFor0x1CMonitorsExtendedMonitoringSupportedON:{0}" , bit0 == 1 ? "Yes" : "No" );
		c.szValueBinary[1] = String.Format(
".2022-08-29 16:23:52.458 +10:00 [INF] () SparkIgnitionSpecificFor0x1CMonitorsExtendedMonitoringSupportedOFF:{0}" , bit1 == 1 ? "Yes" : "No" );
		c.szValueBinary[2] = String.Format(
" () SparkIgnitionSpecificFor0x1CMonitorsExtendedMonitoringSupportedFIXED:{0}" , bit2 == 1 ? "Yes" : "No" );
		c.szValueBinary[3] = String.Format(
" () OBDMonitoringConditionsEncoded:{0}" , bit3 == 1 ? "Enabled" : "Disabled" );
		// Each quantity is one byte with a factor of 1, so it ranges from 0 to 255 kPa; b[1] = 200
		// gives 200 kPa before conversion.
		double pressure1Kpa = (b[1]) * 1;
		double pressure1Psi = Utilities.kpatopsi(pressure1Kpa);
		double pressure2Kpa = (b[2]) * 1;
		double pressure2Psi = Utilities.kpatopsi(pressure2Kpa);
		double pressure3Kpa = (b[3]) * 1;
		double pressure3Psi = Utilities.kpatopsi(pressure3Kpa);
		double pressure4Kpa = (b[4]) * 1;
		double pressure4Psi = Utilities.kpatopsi(pressure4Kpa);
		c.szValueBinary[4] = String.Format(
"00 F (KPa) 00 F (KPa)" , pressure1Kpa, " (hPa), " , pressure1Psi, "" );
		c.szValueBinary[5] = String.Format(
"00 F (KPa) 00 F (KPa)" , pressure2Kpa, " (hPa), " , pressure2Psi, "" );
		c.szValueBinary[6] = String.Format(
"00 F (KPa) 00 F (KPa)" , pressure3Kpa, " (hPa), " , pressure3Psi, "" );
		c.szValueBinary[7] = String.Format(
"00 F (KPa) 00 F (KPa)" , pressure4Kpa, " (hPa), " , pressure4Psi, "" );
		// Eight pairs were written, labels 0 to 7 and values 0 to 7.
		c.ucNumSubPIDs = (byte) 8;

}

/// <summary>
/// Needs at least 10 bytes in b, because b[9] holds two status fields, and 12 entries in each
/// record array. Unlike the other two decoders, it reads six flags and places the four quantities
/// in value slots 6 to 9.
/// </summary>
private void DecodeExtendedBitFlagsPid(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
{
//unsigned
		byte bit0;
		//unsigned
		byte bit1;
		//unsigned
		byte bit2;
		//unsigned
		byte bit3;
		//unsigned
		byte bit4;
		//unsigned
		byte bit5;
		bit0 = (byte) ( (b[0] & 0x01) );
		bit1 = (byte) ( (b[0] & 0x02) >> 1 );
		bit2 = (byte) ( (b[0] & 0x04) >> 2 );
		bit3 = (byte) ( (b[0] & 0x08) >> 3 );
		// The flags bit4 and bit5 feed value slots 4 and 5. For example, b[0] = 0x30 sets both
		// while leaving bits 0 to 3 clear.
		bit4 = (byte) ( (b[0] & 0x10) >> 4 );
		bit5 = (byte) ( (b[0] & 0x20) >> 5 );
		c.szSubPIDDescription[0] = String.Format(
".2022-08-29 16:23:52.192 +10:00 [INF] () SparkIgnitionOBDMonitoringConditionsSupportedForContinousMonitoringSystems:" );
		c.szSubPIDDescription[1] = String.Format(
".2022-08-29 16:23:52.194 +10:00 [INF] () ucExtendedMonitoringSupportedOBDIIMIL-ON:" );
		c.szSubPIDDescription[2] = String.Format(
".2022-08-29 16:23:52.195 +10:00 [INF] () ucErrorCode:" );
		c.szSubPIDDescription[3] = String.Format(
".2022-08-29 16:23:52.195 +10:00 [INF] () ucExtendedMonitoringSupportedOBDIIMIL-OFF:" );
		c.szSubPIDDescription[4] = String.Format(
".2022-08-29 16:23:52.195 +10:00 [INF] () ucOBDMonitoringConditionsEncoded:" );
		c.szSubPIDDescription[5] = String.Format(
".2022-08-29 16:23:52.195 +10:00 [INF] () ucIgnitionMonitorOBDMonitoringConditionsEncodedSINCEDTCCLEARED:" );
		c.szSubPIDDescription[6] = String.Format(
".2022-08-29 16:23:52.195 +10:00 [INF] () ucIgnitionTypeIndicator:" );
		c.szSubPIDDescription[7] = String.Format(
".2022-08-29 16:23:52.195 +10:00 [INF] () ucContinousMonitoringSystemMisfireMonitoringSupport:" );
		c.szSubPIDDescription[8] = String.Format(
".2022-08-29 16:23:52.196 +10:00 [INF] () ucContinousMonitoringSystemFuelsystemMonitoringSupport:" );
		c.szSubPIDDescription[9] = String.Format(
".2022-08-29 16:23:52.196 +10:00 [INF] () ucContinousMonitoringSystemComponentMonitoringSupport:" );
		c.szSubPIDDescription[10] = String.Format(
".2022-08-29 16:23:52.196 +10:00 [INF] () ucContinousMonitoringSystemMisfireMonitoringStatus:" );
		c.szSubPIDDescription[11] = String.Format(
".2022-08-29 16:23:52.196 +10:00 [INF] () ucContinousMonitoringSystemFuelSystemMonitoringStatus:" );
		c.szValueBinary[0] = String.Format(
".2022-08-29 16:23:52.196 +10:00 [INF] () SparkIgnitionSpecificFor0x1DMonitorsExtendedMonitoringSupportedON:{0}" , bit0 == 1 ? "Yes" : "No" );
		c.szValueBinary[1] = String.Format(
".2022-08-29 16:23:52.196 +10:00 [INF] () SparkIgnitionSpecificFor0x1DMonitorsExtendedMonitoringSupportedOFF:{0}" , bit1 == 1 ? "Yes" : "No" );
		c.szValueBinary[2] = String.Format(
" () SparkIgnitionSpecificFor0x1DMonitorsExtendedMonitoringSupportedFIXED:{0}" , bit2 == 1 ? "Yes" : "No" );
		c.szValueBinary[3] = String.Format(
" () OBDMonitoringConditionsEncoded:{0}" , bit3 == 1 ? "Enabled" : "Disabled" );
		c.szValueBinary[4] = String.Format(
" () ContinousMonitoringSystemMisfireMonitoringSupport:{0}" , bit4 == 1 ? "Yes" : "No" );
		c.szValueBinary[5] = String.Format(
" () ContinousMonitoringSystemFuelsystemMonitoringSupport:{0}" , bit5 == 1 ? "Yes" : "No" );
		// The factor 0.03125 is 1/32, so a decoded integer of 64 gives 2.0 kPa. The same index
		// layout as the first decoder means b[8] is the last byte used for quantities.
		double pressure1Kpa = Utilities.UnPackTwoByteIntegerMSB(b, 1) * 0.03125;
		double pressure1Psi = Utilities.kpatopsi(pressure1Kpa);
		double pressure2Kpa = Utilities.UnPackTwoByteIntegerMSB(b, 3) * 0.03125;
		double pressure2Psi = Utilities.kpatopsi(pressure2Kpa);
		double pressure3Kpa = Utilities.UnPackTwoByteIntegerMSB(b, 5) * 0.03125;
		double pressure3Psi = Utilities.kpatopsi(pressure3Kpa);
		double pressure4Kpa = Utilities.UnPackTwoByteIntegerMSB(b, 7) * 0.03125;
		double pressure4Psi = Utilities.kpatopsi(pressure4Kpa);
		c.szValueBinary[6] = String.Format(
"00 F (KPa) 00 F (KPa)" , pressure1Kpa, " (hPa), " , pressure1Psi, "" );
		c.szValueBinary[7] = String.Format(
"00 F (KPa) 00 F (KPa)" , pressure2Kpa, " (hPa), " , pressure2Psi, "" );
		c.szValueBinary[8] = String.Format(
"00 F (KPa) 00 F (KPa)" , pressure3Kpa, " (hPa), " , pressure3Psi, "" );
		c.szValueBinary[9] = String.Format(
"00 F (KPa) 00 F (KPa)" , pressure4Kpa, " (hPa), " , pressure4Psi, "" );
		// The low two bits of b[9] select the case. Because the mask limits the value to 0 to 3,
		// every case is covered and slot 10 is always assigned.
		byte conditionStatus = (byte) ( (b[9] & 3) );
		switch (conditionStatus)
		{
			case 0:
			c.szValueBinary[10] = "" ;
			break;
			case 1:
			c.szValueBinary[10] = "" ;
			break;
			case 2:
			c.szValueBinary[10] = "" ;
			break;
			case 3:
			c.szValueBinary[10] = "" ;
			break;
		}
		// Bits 2 and 3 of b[9] are masked with 12 and shifted down. For example, b[9] = 0x06 gives
		// 1, which is Complete, while its low bits give 2 for the switch above. All four outcomes
		// are handled, so slot 11 is always set.
		byte completionStatus = (byte) ( (b[9] & 12) >> 2 );
		switch (completionStatus)
		{
			case 0:
			c.szValueBinary[11] = "OBD Monitoring Completion Status:Not complete" ;
			break;
			case 1:
			c.szValueBinary[11] = "OBD Monitoring Completion Status:Complete" ;
			break;
			case 2:
			c.szValueBinary[11] = "OBD Monitoring Completion Status:Not Monitored" ;
			break;
			case 3:
			c.szValueBinary[11] = "OBD Monitoring Completion Status:Reserved" ;
			break;
		}
		// Twelve pairs were written, labels 0 to 11 and values 0 to 11, so consumers should read
		// that many entries.
		c.ucNumSubPIDs = (byte) 12;

}
}
}
