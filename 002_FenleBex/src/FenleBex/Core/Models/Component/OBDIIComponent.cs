using System;


namespace FenleBex.Core.Models.Component
{
    /// <summary>
    /// Identification data read from one control unit over the SAE standard; ECMCode and ECMName
    /// mirror SRC and SRCName, so setting the source fields is what fills the interface's module
    /// code and name. Standard is fixed, so an instance never reports itself as the other standard.
    /// </summary>
    public class OBDIIComponent : IComponent
    {
        #region " SAE J1939 Component Attributes "

        /// <summary>
        /// Source address.
        /// </summary>
        public byte SRC { get; set; }

        /// <summary>
        /// Source address name based on the SRC value.
        /// </summary>
        public string SRCName { get; set; }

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

        #endregion

        #region " Other Component Attributes "

        /// <summary>
        /// Software applicable standard defined by SAE or ISO organization.
        /// </summary>
        public SAEStandard Standard => SAEStandard.OBDII;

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
