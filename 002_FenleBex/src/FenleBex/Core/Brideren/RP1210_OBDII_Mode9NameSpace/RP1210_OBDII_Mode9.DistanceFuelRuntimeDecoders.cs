/*
 * Turns fixed-layout vehicle-information payloads into labelled text rows. Each parser reads
 * consecutive four-byte integers from b at offsets 0, 4, 8 and onward through
 * Utilities.UnPackFourByteIntegerMSB. Most fields are then scaled, and each parser writes a label
 * and a formatted value into matching slots of d's szSubINFOTYPEName and szSubINFOTYPEValue
 * arrays. Distance, fuel and power fields print as a metric figure and a converted figure from
 * Utilities, joined by a dash. Duration fields go through Utilities.SecondsToDDHHMMSS. The only
 * state a parser touches is the record passed by reference, and it finishes by setting
 * ucNumSubINFOTYPES to the number of slots it filled.
 */
using System;


namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace
{
    /// <summary>
    /// The class RP1210_OBDII_Mode9 decodes the VehicleInformation PGNs.
    /// </summary>
    public partial class RP1210_OBDII_Mode9
    {




        /// <summary>
        /// Reads four fields at offsets 0, 4, 8 and 12, so b must hold at least 16 bytes and d's
        /// name and value arrays at least four slots. The first two fields are used unscaled, and
        /// the last two are in 0.1 steps.
        /// </summary>
        private void ParseDistanceAndPower(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord d)
        {
            d.szSubINFOTYPEName[0] = "Vehicle Distance";
            d.szSubINFOTYPEName[1] = "Engine Working";
            d.szSubINFOTYPEName[2] = "Trip Distance";
            d.szSubINFOTYPEName[3] = "Trip Time";
            // Multiplying by 1 only turns the raw count into a double. A raw 250000 prints as
            // 250000.00 Km, because ## puts no cap on the integer digits.
            double kilometersVehicle = (double)Utilities.UnPackFourByteIntegerMSB(b, 0 + 0) * 1D;
            double milesVehicle = Utilities.kmtomiles(kilometersVehicle);
            double kilometersWorking = (double)Utilities.UnPackFourByteIntegerMSB(b, 0 + 4) * 1D;
            double milesWorking = Utilities.kmtomiles(kilometersWorking);
            // Trip distance is in 0.1 km steps, so a raw 1234 becomes 123.4 and prints as 123.40
            // Km.
            double kilometresTrip = (double)Utilities.UnPackFourByteIntegerMSB(b, 0 + 8) * (0.1D);
            double milesTrip = Utilities.kmtomiles(kilometresTrip);
            // Trip time is read in 0.1 steps, labelled as minutes, and divided by 60 for hours. A
            // raw 900 gives 90, which shows as "90.00 Min - 1.50 Hours (obdii)".
            double tripTime = (double)Utilities.UnPackFourByteIntegerMSB(b, 0 + 12) * (0.1D);
            double tripTimeHours = tripTime / 60D;
            // Argument {1} puts the dash between the two figures. Under the ##.00 pattern a zero
            // prints with no leading digit, as .00 Km.
            d.szSubINFOTYPEValue[0] = String.Format("{0:##.00 Km} {1} {2:##.00 Miles} (obdii)", kilometersVehicle, "-", milesVehicle, "(obdii)");
            d.szSubINFOTYPEValue[1] = String.Format("{0:##.00 Km} {1} {2:##.00 Miles} (obdii)", kilometersWorking, "-", milesWorking, "(obdii)");

            d.szSubINFOTYPEValue[2] = String.Format("{0:##.00 Km} {1} {2:##.00 Miles} (obdii)", kilometresTrip, "-", milesTrip, "(obdii)");

            d.szSubINFOTYPEValue[3] = String.Format("{0:##.00 Min} {1} {2:##.00 Hours} (obdii)", tripTime, "-", tripTimeHours, "(obdii)");
            // The count equals the number of slots written above. Slots past it keep whatever an
            // earlier call left in them, because no parser clears them.
            d.ucNumSubINFOTYPES = 4;

        }

        /// <summary>
        /// Reads six duration fields at offsets 0 to 20, so b needs at least 24 bytes and d six
        /// slots. Each raw count goes to SecondsToDDHHMMSS as read, with no scaling, and is stored
        /// with no suffix.
        /// </summary>
        private void ParseDurations(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord d)
        {

            d.szSubINFOTYPEName[0] = "Engine Runtime";
            d.szSubINFOTYPEName[1] = "Emission System Runtime";
            d.szSubINFOTYPEName[2] = "Adaptive System Runtime";
            d.szSubINFOTYPEName[3] = "OBD MIL Indicator Time";
            d.szSubINFOTYPEName[4] = "DTCs Cleared Time";
            d.szSubINFOTYPEName[5] = "OBD Monitoring Conditions Times";
            String sec1 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(b, 0 + 0));
            String sec2 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(b, 0 + 4));
            String sec3 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(b, 0 + 8));
            String sec4 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(b, 0 + 12));
            String sec5 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(b, 0 + 16));
            String sec6 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(b, 0 + 20));
            d.szSubINFOTYPEValue[0] = String.Format("{0}", sec1);
            d.szSubINFOTYPEValue[1] = String.Format("{0}", sec2);
            d.szSubINFOTYPEValue[2] = String.Format("{0}", sec3);
            d.szSubINFOTYPEValue[3] = String.Format("{0}", sec4);
            d.szSubINFOTYPEValue[4] = String.Format("{0}", sec5);
            d.szSubINFOTYPEValue[5] = String.Format("{0}", sec6);

            d.ucNumSubINFOTYPES = 6;
        }

        /// <summary>
        /// Reads six fields at offsets 0 to 20, so b needs at least 24 bytes. The first five are
        /// distances in 0.1 km steps, and each is paired with a kmtomiles figure in the same
        /// Km-dash-Miles layout as ParseDistanceAndPower.
        /// </summary>
        private void Process_OBDR2_INFOTYPE_MODE9_ITEM1A(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord d)
        {
            // The names are assigned in the same order as the values. The value from offset 20
            // lands in slot 5, where the name "Warm-ups Since DTCs Cleared" also sits.
            d.szSubINFOTYPEName[0] = "Engine Distance";
            d.szSubINFOTYPEName[1] = "Vehicle Distance";
            d.szSubINFOTYPEName[2] = "MIL Distance";
            d.szSubINFOTYPEName[3] = "DTCs Cleared Distance";
            d.szSubINFOTYPEName[4] = "Distance OBD Conditions Met";
            d.szSubINFOTYPEName[5] = "Warm-ups Since DTCs Cleared";
            // A raw 56789 becomes 5678.9 and prints as 5678.90 Km.
            double engineKm = (double)Utilities.UnPackFourByteIntegerMSB(b, 0 + 0) * (0.1D);
            double engineMiles = Utilities.kmtomiles(engineKm);
            double vehicleKm = (double)Utilities.UnPackFourByteIntegerMSB(b, 0 + 4) * (0.1D);
            double vehicleMiles = Utilities.kmtomiles(vehicleKm);
            double MILKm = (double)Utilities.UnPackFourByteIntegerMSB(b, 0 + 8) * (0.1D);
            double MILMiles = Utilities.kmtomiles(MILKm);
            double ClearedKm = (double)Utilities.UnPackFourByteIntegerMSB(b, 0 + 12) * (0.1D);
            double ClearedMiles = Utilities.kmtomiles(ClearedKm);
            double OBDkm = (double)Utilities.UnPackFourByteIntegerMSB(b, 0 + 16) * (0.1D);
            double OBDmi = Utilities.kmtomiles(OBDkm);
            double warmups = (double)Utilities.UnPackFourByteIntegerMSB(b, 0 + 20) * (0.1D);

            d.szSubINFOTYPEValue[0] = String.Format("{0:##.00 Km} {1} {2:##.00 Miles} (obdii)", engineKm, "-", engineMiles, "(obdii)");
            d.szSubINFOTYPEValue[1] = String.Format("{0:##.00 Km} {1} {2:##.00 Miles} (obdii)", vehicleKm, "-", vehicleMiles, "(obdii)");
            d.szSubINFOTYPEValue[2] = String.Format("{0:##.00 Km} {1} {2:##.00 Miles} (obdii)", MILKm, "-", MILMiles, "(obdii)");
            d.szSubINFOTYPEValue[3] = String.Format("{0:##.00 Km} {1} {2:##.00 Miles} (obdii)", ClearedKm, "-", ClearedMiles, "(obdii)");
            d.szSubINFOTYPEValue[4] = String.Format("{0:##.00 Km} {1} {2:##.00 Miles} (obdii)", OBDkm, "-", OBDmi, "(obdii)");
            // The warm-up count keeps the 0.1 scaling from above and uses the default double
            // format with no fixed decimals. In a culture with a point separator, a raw 35 prints
            // as "3.5 (obdii)" and a raw 30 as "3 (obdii)".
            d.szSubINFOTYPEValue[5] = String.Format("{0} (obdii)", warmups);
            d.ucNumSubINFOTYPES = 6;
        }


        /// <summary>
        /// Reads four fuel rates at offsets 0 to 12, so b needs at least 16 bytes and d four slots.
        /// Each rate is in 0.01 steps and is paired with a LitersToGallons figure.
        /// </summary>
        private void ParseFuelVolumes(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord d)
        {
            d.szSubINFOTYPEName[0] = "Fuel Rate";
            d.szSubINFOTYPEName[1] = "Inidividual Cylinder Fuel Rate 1";
            d.szSubINFOTYPEName[2] = "Inidividual Cylinder Fuel Rate 0";
            d.szSubINFOTYPEName[3] = "CYL 1 Idle Fuel Rate";
            // A raw 1250 times 0.01 gives 12.5, which prints as 12.50 Fuel Rate (L/h).
            double fuelrate = (double)Utilities.UnPackFourByteIntegerMSB(b, 0 + 0) * (0.01D);
            double fuelgal = Utilities.LitersToGallons(fuelrate);
            double fuelrate2 = (double)Utilities.UnPackFourByteIntegerMSB(b, 0 + 4) * (0.01D);
            double fuelgal2 = Utilities.LitersToGallons(fuelrate2);
            double fuelrate3 = (double)Utilities.UnPackFourByteIntegerMSB(b, 0 + 8) * (0.01D);
            double fuelgal3 = Utilities.LitersToGallons(fuelrate3);
            double fuel1rate4 = (double)Utilities.UnPackFourByteIntegerMSB(b, 0 + 12) * (0.01D);
            double fuelgal4 = Utilities.LitersToGallons(fuel1rate4);

            // Text after ##.00 inside the custom format is copied as a literal, so the unit label
            // is printed straight after each number.
            d.szSubINFOTYPEValue[0] = String.Format("{0:##.00 Fuel Rate (L/h)} {1} {2:##.00 Fuel Rate (gal/h)} (obdii)", fuelrate, "-", fuelgal, "(obdii)");
            d.szSubINFOTYPEValue[1] = String.Format("{0:##.00 Fuel Rate (L/h)} {1} {2:##.00 Fuel Rate (gal/h)} (obdii)", fuelrate2, "-", fuelgal2, "(obdii)");
            d.szSubINFOTYPEValue[2] = String.Format("{0:##.00 Fuel Rate (L/h)} {1} {2:##.00 Fuel Rate (gal/h)} (obdii)", fuelrate3, "-", fuelgal3, "(obdii)");
            d.szSubINFOTYPEValue[3] = String.Format("{0:##.00 Fuel Rate (L/h)} {1} {2:##.00 Fuel Rate (gal/h)} (obdii)", fuel1rate4, "-", fuelgal4, "(obdii)");
            d.ucNumSubINFOTYPES = 4;

        }

        /// <summary>
        /// Six fields at offsets 0 to 20, so b needs at least 24 bytes. The fuel type and its
        /// configuration (offsets 8 and 12) are codes shown as read; every other field is scaled
        /// by 0.1 and then passed through KwToHp. A raw 1500 gives 150.00 in the first column.
        /// </summary>
        private void ParsePowerValues(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord d)
        {
            d.szSubINFOTYPEName[0] = "Vehicle Distance";
            d.szSubINFOTYPEName[1] = "Engine Working";
            d.szSubINFOTYPEName[2] = "Type of Fuel Used";
            d.szSubINFOTYPEName[3] = "Fuel Type configuration";
            d.szSubINFOTYPEName[4] = "Vehicle Current Power";
            d.szSubINFOTYPEName[5] = "Engine Current Power";
            Double kilowatthoursVehicle = (double)Utilities.UnPackFourByteIntegerMSB(b, 0 + 0) * (0.1D);
            Double vehicleHP = Utilities.KwToHp(kilowatthoursVehicle);
            Double kilowatthoursEngine = (double)Utilities.UnPackFourByteIntegerMSB(b, 0 + 4) * (0.1D);
            Double engineHP = Utilities.KwToHp(kilowatthoursEngine);
            uint FuelType = Utilities.UnPackFourByteIntegerMSB(b, 0 + 8);
            uint FuelConfiguration = Utilities.UnPackFourByteIntegerMSB(b, 0 + 12);
            double vehiclecurrentpower = (double)Utilities.UnPackFourByteIntegerMSB(b, 0 + 16) * (0.1D);
            double vehiclecurrenthp = Utilities.KwToHp(vehiclecurrentpower);
            double engineeurrentpower = (double)Utilities.UnPackFourByteIntegerMSB(b, 0 + 20) * (0.1D);
            double enginecurrenthp = Utilities.KwToHp(engineeurrentpower);

            // Each row shows the scaled value, a dash, then the KwToHp result. The letter pairs
            // after each number are literal text in the format.
            d.szSubINFOTYPEValue[0] = String.Format("{0:##.00 VK} {1} {2:##.00 VH} (obdii)", kilowatthoursVehicle, "-", vehicleHP, "(obdii)");
            d.szSubINFOTYPEValue[1] = String.Format("{0:##.00 VK} {1} {2:##.00 EH} (obdii)", kilowatthoursEngine, "-", engineHP, "(obdii)");
            d.szSubINFOTYPEValue[2] = String.Format("{0} (obdii)", FuelType);
            d.szSubINFOTYPEValue[3] = String.Format("{0} (obdii)", FuelConfiguration);
            // Slots 4 and 5 also carry the literal text "Distance (mi)" after the second figure.
            // Their numbers are scaled the same way as slots 0 and 1.
            d.szSubINFOTYPEValue[4] = String.Format("{0:##.00 VK} {1} {2:##.00 VH  Distance (mi)} (obdii)", vehiclecurrentpower, "-", vehiclecurrenthp, "(obdii)");
            d.szSubINFOTYPEValue[5] = String.Format("{0:##.00 EK} {1} {2:##.00 EH Distance (mi)} (obdii)", engineeurrentpower, "-", enginecurrenthp, "(obdii)");
            d.ucNumSubINFOTYPES = 6;
        }

        /// <summary>
        /// Reads eight duration fields at offsets 0 to 28, so b needs at least 32 bytes and d's
        /// arrays at least eight slots.
        /// </summary>
        private void ParseExtendedDurations(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord d)
        {
            d.szSubINFOTYPEName[0] = "Engine Idle";
            d.szSubINFOTYPEName[1] = "Engine 1 Speed";
            d.szSubINFOTYPEName[2] = "Engine 2 Speed";
            d.szSubINFOTYPEName[3] = "Engine 3 Speed";
            d.szSubINFOTYPEName[4] = "Low Speed Cruise";
            // Slots 5 and 7 repeat the names of slots 1 and 2, so only the slot index tells those
            // rows apart.
            d.szSubINFOTYPEName[5] = "Engine 1 Speed";
            d.szSubINFOTYPEName[6] = "High Speed Cruise";
            d.szSubINFOTYPEName[7] = "Engine 2 Speed";
            // Raw counts go to SecondsToDDHHMMSS unscaled, as in ParseDurations.
            String sec1 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(b, 0 + 0));
            String sec2 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(b, 0 + 4));
            String sec3 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(b, 0 + 8));
            String sec4 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(b, 0 + 12));
            String sec5 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(b, 0 + 16));
            String sec6 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(b, 0 + 20));
            String sec7 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(b, 0 + 24));
            String sec8 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(b, 0 + 28));
            // Unlike ParseDurations and ParseShortDurations, each value here gets an " (obdii)"
            // suffix.
            d.szSubINFOTYPEValue[0] = String.Format("{0} (obdii)", sec1);
            d.szSubINFOTYPEValue[1] = String.Format("{0} (obdii)", sec2);
            d.szSubINFOTYPEValue[2] = String.Format("{0} (obdii)", sec3);
            d.szSubINFOTYPEValue[3] = String.Format("{0} (obdii)", sec4);
            d.szSubINFOTYPEValue[4] = String.Format("{0} (obdii)", sec5);
            d.szSubINFOTYPEValue[5] = String.Format("{0} (obdii)", sec6);
            d.szSubINFOTYPEValue[6] = String.Format("{0} (obdii)", sec7);
            d.szSubINFOTYPEValue[7] = String.Format("{0} (obdii)", sec8);
            d.ucNumSubINFOTYPES = 8;
        }

        /// <summary>
        /// Reads four durations at offsets 0 to 12, so b needs at least 16 bytes and d four slots.
        /// Each raw count goes unscaled to SecondsToDDHHMMSS and is stored without a suffix.
        /// </summary>
        private void ParseShortDurations(byte[] b, int c, ref RP1210_OBDII_Mode9INFOTYPERecord d)
        {
            d.szSubINFOTYPEName[0] = "Engine Run Time";
            d.szSubINFOTYPEName[1] = "Engine Run Time Pto";
            d.szSubINFOTYPEName[2] = "Idle Engine Time";
            d.szSubINFOTYPEName[3] = "Cruise Engine Time";
            String sec1 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(b, 0 + 0));
            String sec2 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(b, 0 + 4));
            String sec3 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(b, 0 + 8));
            String sec4 = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(b, 0 + 12));
            d.szSubINFOTYPEValue[0] = String.Format("{0}", sec1);
            d.szSubINFOTYPEValue[1] = String.Format("{0}", sec2);
            d.szSubINFOTYPEValue[2] = String.Format("{0}", sec3);
            d.szSubINFOTYPEValue[3] = String.Format("{0}", sec4);
            d.ucNumSubINFOTYPES = 4;
        }
    }
}
