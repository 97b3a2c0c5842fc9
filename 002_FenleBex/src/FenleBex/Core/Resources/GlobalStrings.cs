namespace FenleBex.Core.Resources
{
    /// <summary>
    /// Row labels of the report's vehicle VIN section (ReportClass.PrintVehicleVINInformation).
    /// </summary>
    public static class GlobalStrings
    {
        public static string EnteredVIN => "Entered VIN";
        public static string Manufacturer => "Manufacturer";
        public static string Year => "Year";
        public static string Model => "Model";
        public static string Type => "Type";
        public static string Info => "Info";
        public static string CabType => "Cab Type";
        public static string EngineManufacturer => "Engine Manufacturer";
        public static string EngineModel => "Engine Model";
        public static string EngineCapacity => "Engine Capacity";
        public static string EngineInfo => "Engine Info";
        public static string FuelType => "Fuel Type";
        public static string ChassisWheelBase => "Chassis Wheel Base";
        public static string DriveLineType => "Drive Line Type";
        public static string FLWheelPosition => "Front Axle Position";
        public static string BrakeSystem => "Brake System";
        public static string GVWR => "GVWR";
        public static string AssemblyPlant => "Assembly Plant";
        public static string VIN => "VIN";
        public static string Source => "Source";
    }
}
