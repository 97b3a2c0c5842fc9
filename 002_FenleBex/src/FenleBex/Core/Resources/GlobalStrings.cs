namespace FenleBex.Core.Resources
{
    /// <summary>
    /// Labels of the report's VIN information table.
    /// </summary>
    public static class GlobalStrings
    {
        /// <summary>
        /// These constants are kept apart from Strings, so the report's VIN table can word a label
        /// differently. FLWheelPosition, for example, does not match the front axle label in
        /// Strings. Changing one set never changes the other.
        /// </summary>
        public const string EnteredVIN = "Entered VIN";
        public const string Manufacturer = "Manufacturer";
        public const string Year = "Year";
        public const string Model = "Model";
        public const string Type = "Type";
        public const string Info = "Info";
        public const string CabType = "Cab Type";
        public const string EngineManufacturer = "Engine Manufacturer";
        public const string EngineModel = "Engine Model";
        public const string EngineCapacity = "Engine Capacity";
        public const string EngineInfo = "Engine Info";
        public const string FuelType = "Fuel Type";
        public const string ChassisWheelBase = "Chassis Wheel Base";
        public const string DriveLineType = "Drive Line Type";
        public const string FLWheelPosition = "Front Left Wheel Position";
        public const string BrakeSystem = "Brake System";
        public const string GVWR = "GVWR";
        public const string AssemblyPlant = "Assembly Plant";
        public const string VIN = "VIN";
        public const string Source = "Source";
    }
}
