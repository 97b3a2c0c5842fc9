using System;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using Serilog;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace
{
    public partial class RP1210_OBDII_Mode9
    {
        /// <summary>
        /// This is the upper bound, exclusive, for the second index of Mode9ParameterMatrix.
        /// </summary>
        public const byte MAX_NUM_SUB_INFOTYPES = 0x23; // 35

        // Mode9 2 byte Matrices. NO LIST-TYPE MESSAGES!

        // add a 2-d byte matrix which mirrors the 1-byte Brideren Mode 9 Infotype structure
        // the first byte is the pid/INFOTYPE

        public const ushort MAX_NUM_INFOTYPES = 0x100; // 256

        /// <summary>
        /// Returns the table description for one INFOTYPE without its padding.
        /// </summary>
        public string GetMode9INFOTYPEDescription(byte ucINFOTYPE)
        {
            // Mode9INFOTYPEList has one entry per byte value, indexed by INFOTYPE. Trim() strips
            // any padding spaces around the description.
            return Mode9INFOTYPEList[ucINFOTYPE].szDescription.Trim();
        }
    }
}
