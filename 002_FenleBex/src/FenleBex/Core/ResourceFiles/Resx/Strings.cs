namespace FenleBex.Core.ResourceFiles.Resx
{
    /// <summary>
    /// The app's display texts: VIN details and prompts, scan progress labels and J1587 fault texts.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// These are const fields, so an assembly that uses them holds a copy of the text from when
        /// it was compiled, and shows a changed value only after it is rebuilt. Renaming a constant
        /// breaks every caller that names it.
        /// </summary>
        public const string VIN = "VIN";
        public const string Manufacturer = "Manufacturer";
        public const string Year = "Year";
        public const string Model = "Model";
        public const string Type = "Type";
        public const string Info = "Info";
        public const string KMV_Cab_Type = "Cab Type";
        public const string KMV_Engine_Manufacturer = "Engine Manufacturer";
        public const string KMV_Engine_Model = "Engine Model";
        public const string KMV_Engine_Capacity = "Engine Capacity";
        public const string KMV_Engine_Information = "Engine Information";
        public const string FuelType = "Fuel Type";
        public const string KMV_Chassis_Wheel_Base = "Chassis Wheel Base";
        public const string DriveLineType = "Drive Line Type";
        public const string KMV_Front_Axle_Position = "Front Axle Position";
        public const string KMV_Brake_System = "Brake System";
        public const string KMV_GVWR = "GVWR";
        public const string KMV_Assembly_Plant = "Assembly Plant";
        public const string WMI = "WMI";
        public const string WMIDescription = "WMI Description";
        public const string VDS = "VDS";
        public const string VIS = "VIS";
        public const string CheckDigit = "Check Digit";
        public const string Country = "Country";
        public const string CountryCode = "Country Code";
        public const string Region = "Region";
        public const string RegionMakerCode = "Region Maker Code";
        public const string VehicleCode = "Vehicle Code";
        public const string YearCode = "Year Code";
        public const string PlantCode = "Plant Code";
        public const string SequenceNumber = "Sequence Number";

        public const string Cancel = "Cancel";
        public const string Error = "Error";
        public const string VINprompt = "Enter the VIN";
        /// <summary>
        /// Together these three messages state the VIN rules: exactly 17 characters, only letters
        /// and digits, and a check digit in the 9th position.
        /// </summary>
        public const string VINWrong17 = "The VIN must be 17 characters long";
        public const string VINCharACTHo = "The VIN may hold only letters and digits";
        public const string VINMatch9th = "The VIN check digit (9th character) does not match";

        /// <summary>
        /// Channel labels run from 1 to 3, one constant per channel.
        /// </summary>
        public const string EvriDor_CANBus_Channel_1 = "CAN Bus Channel 1";
        public const string EvriDor_CANBus_Channel_2 = "CAN Bus Channel 2";
        public const string EvriDor_CANBus_Channel_3 = "CAN Bus Channel 3";
        public const string EvriDor_Connecting_Connection_time = "Connection time";
        public const string EvriDor_Connecting_ReceiveSent = "Received / Sent";
        public const string EvriDor_Connecting_Idle = "Idle";
        public const string EvriDor_Bluetooth_falt_messages = "Fault messages";
        public const string EvriDor_Bluetooth_True_faults = "True faults";
        public const string EvriDor_Bluetooth_Setup_parameters = "Setup parameters";

        // J1587 fault bits: status (bit 6 set = inactive), code type (bit 5 set = expanded), bit 4 set = SID.
        public const string FMIStatus_String1 = "Inactive";
        /// <summary>
        /// In each pair, String1 is the text for a set bit and String2 the text for a clear bit, in
        /// the bit order given above.
        /// </summary>
        public const string FMIStatus_String2 = "Active";
        public const string ConType_String1 = "Expanded";
        public const string ConType_String2 = "Standard";
        public const string PIDorSID_String1 = "SID";
        public const string PIDorSID_String2 = "PID";

        // DM22 individual clear: {0} baud and {1} channel; {0} protocol string and {1} device id;
        // {0} return code; {0} source address, {1} SPN, {2} FMI.
        public const string IndividualDTCDM22_String1 = "J1939:Baud={0},Channel={1}";
        /// <summary>
        /// String2 to String5 take no arguments and name each RP1210 function by its exported name.
        /// </summary>
        public const string IndividualDTCDM22_String2 = "RP1210_ClientConnect is not available";
        public const string IndividualDTCDM22_String3 = "RP1210_SendCommand is not available";
        public const string IndividualDTCDM22_String4 = "RP1210_SendMessage is not available";
        public const string IndividualDTCDM22_String5 = "RP1210_ReadMessage is not available";
        /// <summary>
        /// String6 and String7 take the same two arguments in the same order, so a caller can pass
        /// identical values to either one.
        /// </summary>
        public const string IndividualDTCDM22_String6 = "Connected with {0} on device {1}";
        public const string IndividualDTCDM22_String7 = "Could not connect with {0} on device {1}";
        public const string IndividualDTCDM22_String8 = "DM22 request failed to send, error {0}";
        public const string IndividualDTCDM22_String9 = "DM22 request sent";
        /// <summary>
        /// String10, String11 and String13 take source, SPN and FMI in that order. String12 takes
        /// only the source.
        /// </summary>
        public const string IndividualDTCDM22_String10 = "DM22 clear of previously active DTC refused by source {0}: SPN {1}, FMI {2}";
        public const string IndividualDTCDM22_String11 = "DM22 clear of active DTC refused by source {0}: SPN {1}, FMI {2}";
        public const string IndividualDTCDM22_String12 = "No DM22 answer from source {0}";
        public const string IndividualDTCDM22_String13 = "DM22 clear accepted by source {0}: SPN {1}, FMI {2}";
    }
}
