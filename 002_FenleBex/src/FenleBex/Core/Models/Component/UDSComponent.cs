namespace FenleBex.Core.Models.Component
{
    /// <summary>
    /// Identification data read from one control unit over ISO 14229, with extra ECU fields the
    /// other component type lacks. ECMCode and ECMName only mirror SRC and SRCName, and Standard is
    /// fixed to the UDS value.
    /// </summary>
    public class UDSComponent : IComponent
    {
        #region " ISO 14229 Component Attributes "

        /// <summary>
        /// 17 digit vehicle identification number.
        /// </summary>
        public string VIN { get; set; }

        /// <summary>
        /// Engine make such as Cummins, Detroit Diesel, Caterpillar, Mercedes Benz, MTU, or Type III.
        /// </summary>
        public string Make { get; set; }

        /// <summary>
        /// Engine model.
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// Engine serial number.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Engine unit number.
        /// </summary>
        public string UnitNumber { get; set; }

        /// <summary>
        /// Software ID associated with the engine control.
        /// </summary>
        public string SoftwareID { get; set; }

        /// <summary>
        /// Source address.
        /// </summary>
        public byte SRC { get; set; }

        /// <summary>
        /// ECU part number.
        /// </summary>
        public string ECUPartNumber { get; set; }

        /// <summary>
        /// ECU serial number.
        /// </summary>
        public string ECUSerialNumber { get; set; }

        /// <summary>
        /// ECU location.
        /// </summary>
        public string ECULocation { get; set; }

        /// <summary>
        /// ECU type.
        /// </summary>
        public string ECUType { get; set; }

        /// <summary>
        /// ECU manufacturer.
        /// </summary>
        public string ECUManufacturer { get; set; }

        /// <summary>
        /// Boot Sofware ID.
        /// </summary>
        public string BootSoftwareID { get; set; }

        /// <summary>
        /// Source address name based on the SRC value.
        /// </summary>
        public string SRCName { get; set; }

        #endregion

        #region " Other Component Attributes "

        /// <summary>
        /// Software applicable standard defined by SAE or ISO organization.
        /// </summary>
        public SAEStandard Standard => SAEStandard.UDS;

        /// <summary>
        /// ECM ID is an id to identify specific ECM code.
        /// </summary>
        public byte ECMCode => SRC;

        /// <summary>
        /// Name of engine control module.
        /// </summary>
        public string ECMName => SRCName;


        #endregion
    }
}
