/*
 * Turns raw payloads for OBD-II mode 1/2 PIDs into text fields on a PID record passed by
 * reference. Each method reads support flags from the low bits of byte 0 and scales the later
 * payload fields through the shared Utilities helpers. It writes a label into szSubPIDDescription
 * and a formatted value into szValueBinary at matching indices. Each method finishes by setting
 * ucNumSubPIDs to the number of value slots it filled, which is 8 or 4.
 */
using System;
using System.Runtime.CompilerServices;
using FenleBex.Core.Brideren;
using FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
	public partial class RP1210_OBDII_Mode1Mode2
	{
		/// <summary>
		/// Fills eight slots: four monitor-support flags from byte 0, then trip fuel, distance,
		/// load and drive time. Byte 5 is indexed directly, so a payload shorter than six bytes
		/// throws here. Offsets 1, 3 and 6 are read through the helpers, and the record's arrays
		/// need at least eight entries.
		/// </summary>
		private void DecodeFlagsFuelAndRunTime(Byte[] rp1210payload, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord pidRecord)
		{
			// Each mask-and-shift reduces one bit to 0 or 1. For example, byte 0 = 0x0B gives
			// bit0=1, bit1=1, bit2=0 and bit3=1.
			var bit0 = (byte)(rp1210payload[0] & 0x01);
			var bit1 = (byte)((rp1210payload[0] & 0x02) >> 1);
			var bit2 = (byte)((rp1210payload[0] & 0x04) >> 2);
			var bit3 = (byte)((rp1210payload[0] & 0x08) >> 3);

			pidRecord.szSubPIDDescription[0] = String.Format("Misfire Monitoring Support");
			pidRecord.szSubPIDDescription[1] = String.Format("Fuel System Monitoring Support");
			pidRecord.szSubPIDDescription[2] = String.Format("Comprehensive Component Monitoring Support");
			pidRecord.szSubPIDDescription[3] = String.Format("Heated Catalyst Monitoring Support");
			pidRecord.szSubPIDDescription[4] = String.Format("Catalyst Monitoring Support");
			pidRecord.szSubPIDDescription[5] = String.Format("Evaporative System Monitoring Support");
			pidRecord.szSubPIDDescription[6] = String.Format("Secondary Air System Monitoring Support");
			pidRecord.szSubPIDDescription[7] = String.Format("heated Catalyst Monitoring Support");

			pidRecord.szValueBinary[0] = String.Format("Misfire Monitoring {0}", bit0 == 1 ? "Supported" : "Not Supported");
			pidRecord.szValueBinary[1] = String.Format("Fuel System Monitoring {0}", bit1 == 1 ? "Supported" : "Not Supported");
			pidRecord.szValueBinary[2] = String.Format("Comprehensive Component Monitoring {0}", bit2 == 1 ? "Supported" : "Not Supported");
			pidRecord.szValueBinary[3] = String.Format("Heated Catalyst Monitoring {0}", bit3 == 1 ? "Supported" : "Not Supported");

			// Each count is 0.005 litres, so a raw value of 2000 gives 10 L, which is then also
			// converted to gallons for display.
			var tripFuelUsedL = Utilities.UnPackTwoByteIntegerMSB(rp1210payload, 1)*0.005;	//trip fuel used in liters
			var tripFuelUsedG = Utilities.LitersToGallons(tripFuelUsedL);
			// Uses the same 0.005 scale: a raw value of 1000 gives 5 miles, and the next line
			// turns that into about 8.05 km.
			var tripMilesTraveled = Utilities.UnPackTwoByteIntegerMSB(rp1210payload, 3) * 0.005;
			// Converts the mile figure to kilometres (1 mile = 1.609344 km).
			var tripKMTraveled = tripMilesTraveled * 1.609344;
			// Scales a single byte by about 100/255, so 255 gives about 99.9998 and 0 gives 0.
			var tripPercentLoad = rp1210payload[5]*0.392156;
			// Treats the value starting at offset 6 as seconds, and the helper renders it as a
			// days/hours/minutes/seconds string.
			var tripDriveTime = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(rp1210payload, 6));

			pidRecord.szValueBinary[4] = String.Format("Trip Fuel Used: {0}L{1}({2}G){3}",
				tripFuelUsedL, Environment.NewLine, tripFuelUsedG, Environment.NewLine);

			pidRecord.szValueBinary[5] = String.Format("Trip Miles Traveled: {0}Mi{1}({2}Km){3}",
				tripMilesTraveled, Environment.NewLine, tripKMTraveled, Environment.NewLine);
				
			pidRecord.szValueBinary[6] = String.Format("Trip Average Engine Load {0}", tripPercentLoad, Environment.NewLine);
			pidRecord.szValueBinary[7] = String.Format("Trip Drive Time {0}", tripDriveTime);

			// Set last so that it matches the eight szValueBinary slots written above.
			pidRecord.ucNumSubPIDs = 8;
		}

		/// <summary>
		/// Fills four slots: two support flags from byte 0, then two voltages from the fields at
		/// offsets 1 and 3.
		/// </summary>
		private void DecodeScaledPairValues(Byte[] rp1210payload, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord pidRecord)
		{
			var bit0 = (byte)(rp1210payload[0] & 0x01);
			var bit1 = (byte)((rp1210payload[0] & 0x02) >> 1);

			pidRecord.szSubPIDDescription[0] = String.Format("(Bank 2) Air/Fuel Sensor Voltage");
			pidRecord.szSubPIDDescription[1] = String.Format("(Bank 2) Air/Fuel Sensor current");
			pidRecord.szSubPIDDescription[2] = String.Format("(Bank 2) Sensor Voltage");
			pidRecord.szSubPIDDescription[3] = String.Format("(Bank 2) Sensor Current");

			pidRecord.szValueBinary[0] = String.Format("(Bank 2) Fuel and Air Ratio Support {0}", bit0 == 1 ? "supported" : "Not Supported");
			pidRecord.szValueBinary[1] = String.Format("(Bank 2) Fuel and Air Equivalence Ratio Support {0}", bit1 == 1 ? "Supported" : "Not Supported");
			// Uses 0.0125 V per count: a raw value of 400 gives 5 V.
			pidRecord.szValueBinary[2] = String.Format("(Bank 2) Air/Fuel Sensor Voltage {0}V", Utilities.UnPackTwoByteIntegerMSB(rp1210payload, 1)*0.0125, Environment.NewLine);
			pidRecord.szValueBinary[3] = String.Format("(Bank 2) Sensor Voltage {0}V ", Utilities.UnPackTwoByteIntegerMSB(rp1210payload, 3) * 0.0125, Environment.NewLine);

			// Only slots 0–3 are written here, so the count is 4.
			pidRecord.ucNumSubPIDs = 4;
		}

		/// <summary>
		/// Follows the same pattern as the previous method. Two flags come from byte 0, and two
		/// fields at offsets 1 and 3 are scaled and then also passed through Utilities.kpatopsi.
		/// </summary>
		private void DecodeScaledValuesWithConversion(Byte[] rp1210payload, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord pidRecord)
		{
			var bit0 = (byte)(rp1210payload[0] & 0x01);
			var bit1 = (byte)((rp1210payload[0] & 0x02) >> 1);

			pidRecord.szSubPIDDescription[0] = String.Format("(Bank 4) Sensor Catalyst-Gas Ratio Support");
			pidRecord.szSubPIDDescription[1] = String.Format("(Bank 4) Sensor Equivalence Ratio Support");
			pidRecord.szSubPIDDescription[2] = String.Format("(Bank 4) Sensor Air/Catalyst Equivalence Ratio");
			pidRecord.szSubPIDDescription[3] = String.Format("(Bank 4) Sensor Current");

			pidRecord.szValueBinary[0] = String.Format("(Bank 4) Sensor  Catalyst-Gas Ratio Support {0}", bit0 == 1 ? "supported" : "Not Supported");
			pidRecord.szValueBinary[1] = String.Format("(Bank 4) Sensor Equivalence Ratio Support {0}", bit1 == 1 ? "Supported" : "Not Supported");
			// Uses 0.03125 per count: a raw value of 32 gives 1.0.
			var airCatEquivalencyRatio = Utilities.UnPackTwoByteIntegerMSB(rp1210payload, 1) * 0.03125;
			var airCatResistance = Utilities.kpatopsi(airCatEquivalencyRatio);
			var gasEquivalencyRatio = Utilities.UnPackTwoByteIntegerMSB(rp1210payload, 3) * 0.03125;
			var gasResistivity = Utilities.kpatopsi(gasEquivalencyRatio);
			// Only placeholders {0} and {2} appear, so the text shows the scaled ratio and its
			// converted value.
			pidRecord.szValueBinary[2] = string.Format("(Bank 4) Sensor Air/Catalyst Equivalence Ratio {0}, Air/Catalyst Resistance {2}",
				airCatEquivalencyRatio, Environment.NewLine, airCatResistance, Environment.NewLine);
			pidRecord.szValueBinary[3] = String.Format("(Bank 4) Sensor Current {0}, Gas Resistivity {2}", gasEquivalencyRatio, Environment.NewLine, gasResistivity, Environment.NewLine);
			pidRecord.ucNumSubPIDs = 4;
		}
	}
}
