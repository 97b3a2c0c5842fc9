using Acr.UserDialogs;
using System;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
	public partial class RP1210_OBDII_Mode1Mode2
	{

		#region PID processing functions

		/// <summary>
		/// Fills 22 sub-PID rows from b: twenty-one flags from bits of b[0]..b[2], then a two-byte
		/// distance at b[3..4]. b must hold at least 5 bytes, and both arrays in c at least 22
		/// slots.
		/// </summary>
		void DecodeStatusBitsAndDistance(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
		{

			// Each flag below is reduced to 0 or 1 by masking and shifting, so the "== 1" tests
			// that follow cover every outcome.
			byte bfireLamp;
			byte bslowFlash;
			byte bfastFlash;
			byte bengSpeed10rpmcvrt;
			byte bstayingAlive;

			byte bengSpeedLimitFstRpmcvrt;
			byte bengSpeedLimitSndRpmcvrt;
			byte bengTorqueReductionPctCvrt;
			byte bengTorqueReductionPctCvrt2;
			byte bengTorqueReductionPctCvrt3;
			byte bengTorqueReductionPctCvrt4;

			byte bengManifoldPressurekPa;
			byte bengCoolantPressurekPa;
			byte bengOilPresskPa;
			byte bvehicleSpeedKmph;
			byte bengCoolantLevelInverted;
			byte bengOilLevel1;
			byte bengFuelDelP;
			byte bengIntakeAirTempbyte;

			byte bengBarometricPressurekPa;
			byte bweightedEngTorquePct;

			//**** BYTE 1 ****
			// Amber Warning Lamp Status , bit 0
			bfireLamp = (byte)(b[0] & 1);
			//**** BYTE 1 ****
			// Slow flash data, bit 1
			bslowFlash = (byte)((b[0] & 2) >> 1);

			//**** BYTE 1 ****
			// Red Stop Lamp status, bit 2
			bfastFlash = (byte)((b[0] & 4) >> 2);

			//**** BYTE 1 ****
			// Protect Lamp, bit 3
			bengSpeed10rpmcvrt = (byte)((b[0] & 8) >> 3);

			//**** BYTE 1 ****
			// Not used (bits 4-6), no action
			// Staying Alive bit, bit 7
			bstayingAlive = (byte)((b[0] & 128) >> 7);

			//**** BYTE 2 ****
			// Engine Speed Exceeded , bit 0
			bengSpeedLimitFstRpmcvrt = (byte)(b[1] & 1);

			//**** BYTE 2 ****  ENGSPEED_LIMITSECND_RPMCVRT
			// engine speed cds1 exceeded, bit 1
			bengSpeedLimitSndRpmcvrt = (byte)((b[1] & 2) >> 1);

			//**** BYTE 2 ****
			// Coolant temp exceeded, bit 2
			bengTorqueReductionPctCvrt = (byte)((b[1] & 4) >> 2);

			//**** BYTE 2 ****
			// Coolant temp CDS1 exceeded, bit 3
			bengTorqueReductionPctCvrt2 = (byte)((b[1] & 8) >> 3);

			//**** BYTE 2 ****ENGTORQUE_REDUCTION_PCTCVRT
			// Low oil pressure, bit 4
			bengTorqueReductionPctCvrt3 = (byte)((b[1] & 16) >> 4);

			//**** BYTE 2 ****
			// Low oil pressure cds1, bit 5
			bengTorqueReductionPctCvrt4 = (byte)((b[1] & 32) >> 5);

			//**** BYTE 2 ****
			// Coolant alarm, bit 6
			bengManifoldPressurekPa = (byte)((b[1] & 64) >> 6);

			//**** BYTE 2 ****
			// Coolant cds1 alarm, bit 7
			bengCoolantPressurekPa = (byte)((b[1] & 128) >> 7);

			//**** BYTE 3
			// Transient discrete sent , bit 0
			bengOilPresskPa = (byte)(b[2] & 1);

			//**** BYTE 3
			// AFC failure, bit 1
			bvehicleSpeedKmph = (byte)((b[2] & 2) >> 1);

			//**** BYTE 3
			// Catalyst Temp Exceeded, bit 2
			bengCoolantLevelInverted = (byte)((b[2] & 4) >> 2);

			//**** BYTE 3
			// Cat temp high cds1 exceeded , bit 3
			bengOilLevel1 = (byte)((b[2] & 8) >> 3);

			//**** BYTE 3
			// Low Fuel level, bit 4
			bengFuelDelP = (byte)((b[2] & 16) >> 4);

			//**** BYTE 3
			// Low fuel level cds1, bit 5
			bengIntakeAirTempbyte = (byte)((b[2] & 32) >> 5);

			//**** BYTE 3
			// High oil temp, bit 6
			bengBarometricPressurekPa = (byte)((b[2] & 64) >> 6);

			//**** BYTE 3
			// High oil temp CDS1, bit 7
			bweightedEngTorquePct = (byte)((b[2] & 128) >> 7);

			// Description order is fixed by the value rows below, not by the order in which the
			// bits were read.
			c.szSubPIDDescription[0] = String.Format("Check Engine Lamp Status");
			c.szSubPIDDescription[1] = String.Format("Continuation SignaL");
			c.szSubPIDDescription[2] = String.Format("Shutdown SignaL");
			c.szSubPIDDescription[3] = String.Format("Consumer Control Diagnostic SignaL");
			c.szSubPIDDescription[4] = String.Format("Maximum Engine Speed Limit-message");
			c.szSubPIDDescription[5] = String.Format("Maximum Engine Speed Limit SignaL-derate ga");
			c.szSubPIDDescription[6] = String.Format("Torque Reduction-message");
			c.szSubPIDDescription[7] = String.Format("Torque Reduction SignaL-derate");
			c.szSubPIDDescription[8] = String.Format("High Oil Pressure Alarm-message");
			c.szSubPIDDescription[9] = String.Format("High Oil Pressure SignaL-derate");
			c.szSubPIDDescription[10] = String.Format("High Water Temperature Alarm-message");
			c.szSubPIDDescription[11] = String.Format("High Water Temperature SignaL-derate");
			c.szSubPIDDescription[12] = String.Format("Low Coolant Alarm-message");
			c.szSubPIDDescription[13] = String.Format("Low Coolant SignaL-derate");
			c.szSubPIDDescription[14] = String.Format("High Water Temperature Alarm-diagnostic");
			c.szSubPIDDescription[15] = String.Format("High Water Temperature SignaL-diagnostic");
			c.szSubPIDDescription[16] = String.Format("Low Oil Pressure Alarm-Diagnostic");
			c.szSubPIDDescription[17] = String.Format("Low Oil Pressure SignaL-diagnostic");
			c.szSubPIDDescription[18] = String.Format("Low Coolant Alarm-diagnostic");
			c.szSubPIDDescription[19] = String.Format("Low Coolant SignaL-diagnostic");
			c.szSubPIDDescription[20] = String.Format("Stayalive");
			c.szSubPIDDescription[21] = String.Format("Accelerator Interlock SignaL-derate");

			// The Yes/No sense differs per row. Some rows show "Yes" when the bit is 1, others
			// show "Yes" when it is 0. Change a row's polarity only together with the meaning of
			// its bit.
			c.szValueBinary[0] = String.Format("{0}", (bfireLamp == 1) ? "No" : "Yes");
			c.szValueBinary[1] = String.Format("{0}", (bslowFlash == 1) ? "Yes" : "No");
			c.szValueBinary[2] = String.Format("{0}", (bfastFlash == 1) ? "Yes" : "No");
			c.szValueBinary[3] = String.Format("{0}", (bengSpeed10rpmcvrt == 1) ? "No" : "Yes");
			c.szValueBinary[4] = String.Format("{0}", (bstayingAlive == 1) ? "Yes" : "No");
			c.szValueBinary[5] = String.Format("{0}", (bengSpeedLimitFstRpmcvrt == 1) ? "Yes" : "No");
			c.szValueBinary[6] = String.Format("{0}", (bengSpeedLimitSndRpmcvrt == 1) ? "No" : "Yes");
			c.szValueBinary[7] = String.Format("{0}", (bengTorqueReductionPctCvrt == 1) ? "No" : "Yes");
			c.szValueBinary[8] = String.Format("{0}", (bengTorqueReductionPctCvrt2 == 1) ? "No" : "Yes");
			c.szValueBinary[9] = String.Format("{0}", (bengTorqueReductionPctCvrt3 == 1) ? "No" : "Yes");
			c.szValueBinary[10] = String.Format("{0}", (bengTorqueReductionPctCvrt4 == 1) ? "No" : "Yes");
			c.szValueBinary[11] = String.Format("{0}", (bengManifoldPressurekPa == 1) ? "No" : "Yes");
			c.szValueBinary[12] = String.Format("{0}", (bengCoolantPressurekPa == 1) ? "No" : "Yes");
			c.szValueBinary[13] = String.Format("{0}", (bengOilPresskPa == 1) ? "No" : "Yes");
			c.szValueBinary[14] = String.Format("{0}", (bvehicleSpeedKmph == 1) ? "No" : "Yes");
			c.szValueBinary[15] = String.Format("{0}", (bengCoolantLevelInverted == 1) ? "Yes" : "No");
			c.szValueBinary[16] = String.Format("{0}", (bengOilLevel1 == 1) ? "Yes" : "No");
			c.szValueBinary[17] = String.Format("{0}", (bengFuelDelP == 1) ? "No" : "Yes");
			c.szValueBinary[18] = String.Format("{0}", (bengIntakeAirTempbyte == 1) ? "Yes" : "No");
			c.szValueBinary[19] = String.Format("{0}", (bengBarometricPressurekPa == 1) ? "No" : "Yes");
			c.szValueBinary[20] = String.Format("{0}", (bweightedEngTorquePct == 1) ? "Yes" : "No");

			//**** BYTE 4-5
			// Distance in km, also shown in miles
			double bafrPct = Utilities.UnPackTwoByteIntegerMSB(b, 3);
			// The distance is an unsigned big-endian 16-bit value, 0 to 65535 km. For example,
			// bytes 0x01 0x2C give 300 km, shown as "300 km (186.4 mi)".
			double bafrPCvrt = Utilities.kmtomiles(bafrPct);

			// The distance goes in slot 21, after the 21 flag rows, which fill slots 0-20.
			c.szValueBinary[21] = String.Format("{0} {1} ({2:0.0} {3})", bafrPct, "km", bafrPCvrt, "mi");
			// This count limits how many rows are shown. It must equal the last filled index plus
			// one (21 + 1).
			c.ucNumSubPIDs = 22;
		}


		/// <summary>
		/// Fills 15 sub-PID rows from b: five status flags from b[0] bits 0-4, then ten four-byte
		/// counters rendered as days, hours, minutes and seconds. The description and value arrays
		/// must have at least 15 slots.
		/// </summary>
		void DecodeStatusBitsAndRuntimes(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
		{
			byte bfireLamp;
			byte bslowFlash;
			byte bfastFlash;
			byte bprotectLamp;

			// Only bit 4 is read from b[0]. Bits 5-7 are ignored here.
			byte ENGSPEED_LIMITCIRCUIT;

			//**** BYTE 1
			// MIL (Amber Warning Lamp) Status, bit 0
			bfireLamp = (byte)(b[0] & 1);

			//**** BYTE 1
			// Slow Flash Mode, bit 1
			bslowFlash = (byte)((b[0] & 2) >> 1);

			//**** BYTE 1
			// Fast Flash Mode, bit 2
			bfastFlash = (byte)((b[0] & 4) >> 2);

			//**** BYTE 1
			// Assigned Engine Protection Lamp status, bit 3
			bprotectLamp = (byte)((b[0] & 8) >> 3);

			//**** BYTE 1
			// Circuit Status of the Maximum Engine Speed Limit, bit 4
			ENGSPEED_LIMITCIRCUIT = (byte)((b[0] & 16) >> 4);

			// Create array String of SPN's below
			c.szSubPIDDescription[0] = String.Format("MILStatus");
			// Descriptions 5-14 pair with the counters in offset order: 1, 5, 9 and so on up to
			// 37. Index 5 has no matching status bit.
			c.szSubPIDDescription[1] = String.Format("SlowFlashMode");
			c.szSubPIDDescription[2] = String.Format("FastFlashMode");
			c.szSubPIDDescription[3] = String.Format("EngineProtectionLampStatus");
			c.szSubPIDDescription[4] = String.Format("ENGSPEED_LIMITCIRCUIT");
			c.szSubPIDDescription[5] = String.Format("ENGINERUNNING_TIME");
			c.szSubPIDDescription[6] = String.Format("ENGINE_STARTS_COUNT");
			c.szSubPIDDescription[7] = String.Format("ENGINE_FUELFLOW_TOTAL");
			c.szSubPIDDescription[8] = String.Format("ENGINE_KNOCKRETARD_TOTAL");
			c.szSubPIDDescription[9] = String.Format("ENGINE_RUNNING_TIME2");
			c.szSubPIDDescription[10] = String.Format("ECMACTGOV_TOTAL");
			c.szSubPIDDescription[11] = String.Format("CriticalEVENTHOURMETER");
			c.szSubPIDDescription[12] = String.Format("CriticalEVENTDERATED25HOURMETER");
			c.szSubPIDDescription[13] = String.Format("CriticalEVENTDERATED50HOURMETER");
			c.szSubPIDDescription[14] = String.Format("CriticalEVENTSHUTDOWN100HOURMETER");

			// Create array of binary bits below 
			c.szValueBinary[0] = String.Format("{0}", (bfireLamp == 1) ? "No" : "Yes");
			c.szValueBinary[1] = String.Format("{0}", (bslowFlash == 1) ? "Yes" : "No");
			c.szValueBinary[2] = String.Format("{0}", (bfastFlash == 1) ? "Yes" : "No");
			c.szValueBinary[3] = String.Format("{0}", (bprotectLamp == 1) ? "No" : "Yes");

			c.szValueBinary[4] = String.Format("{0}", (ENGSPEED_LIMITCIRCUIT == 1) ? "Yes" : "No");

			// Each counter is a four-byte big-endian value cast to int before formatting. Counters
			// sit back to back every 4 bytes starting at offset 1, so b must hold at least 41
			// bytes. A raw value above int.MaxValue would become negative after the cast.
			string ENGINE_RUNNING_TIME = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 1));
			string ENGINE_STARTS_COUNT = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 5));
			string ENGINE_FUELFLOW_TOTAL = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 9));
			string ENGINE_KNOCKRETARD_TOTAL = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 13));
			string ENGINE_RUNNING_TIME2 = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 17));
			string ECMACTGOV_TOTAL = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 21));
			string CriticalEVENTHOURMETER = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 25));
			string CriticalEVENTDERATED25HOURMETER = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 29));
			string CriticalEVENTDERATED50HOURMETER = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 33));
			// This tenth counter is decoded but never written to szValueBinary. Only indexes 0-14
			// are filled here, and ucNumSubPIDs is 15.
			string CriticalEVENTSHUTDOWN100HOURMETER = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 37));

			// Accumulated Engine Running Time
			c.szValueBinary[5] = String.Format("{0}", ENGINE_RUNNING_TIME);
			// Accumulated Engine Starts
			c.szValueBinary[6] = String.Format("{0}", ENGINE_STARTS_COUNT);
			// Accumulated Engine Fuel Flow
			c.szValueBinary[7] = String.Format("{0}", ENGINE_FUELFLOW_TOTAL);
			// Accumulated Engine Knock Detected Retard
			c.szValueBinary[8] = String.Format("{0}", ENGINE_KNOCKRETARD_TOTAL);
			// Accumulated Engine Running Time2
			c.szValueBinary[9] = String.Format("{0}", ENGINE_RUNNING_TIME2);
			// Accumulated ECM act gov running time
			c.szValueBinary[10] = String.Format("{0}", ECMACTGOV_TOTAL);
			// Accumulated Engine Running Time in Critical Event Hour Meter
			c.szValueBinary[11] = String.Format("{0}", CriticalEVENTHOURMETER);
			// Accumulated Engine Running Time in Critical Event Hour Meter DeratedPercentOfFuel25Hour during Critical Event
			c.szValueBinary[12] = String.Format("{0}", CriticalEVENTDERATED25HOURMETER);
			// Accumulated Engine Running Time in Critical Event Hour Meter DeratedPercentOfFuel50Hour during Critical Event
			c.szValueBinary[13] = String.Format("{0}", CriticalEVENTDERATED50HOURMETER);
			// Accumulated Engine Running Time in Critical Event Hour Meter ShutdownPercentOfFuel100Hour during Critical Event
			c.szValueBinary[14] = String.Format("{0}", CriticalEVENTSHUTDOWN100HOURMETER);

			// This count limits how many rows are shown. It must match the last filled index plus
			// one (14 + 1).
			c.ucNumSubPIDs = 15;
		}
		#endregion




	}
}
