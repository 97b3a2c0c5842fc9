/*
 * Holds one OBD-II Mode 1/Mode 2 PID record with per-sub-PID metric, English and binary values,
 * plus enums for the PID's kind, its numeric encoding and a range status. The record's constructor
 * sizes every per-sub-PID array to 32 slots and fills each slot with 0.0 or J1939.NULL_VALUE.
 */
using System;
using FenleBex.Core.Brideren.J1939NameSpace;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
    public partial class RP1210_OBDII_Mode1Mode2
    {
        /// <summary>
        /// Range status with zero as the unset value, then in range, below the low end and above
        /// the high end.
        /// </summary>
        public enum OORType
        {
            eUnused = 0,
            eInRange = 1,
            eOOR_LO = 2,
            eOOR_HI = 3
        };

        /// <summary>
        /// Because this is a struct, `new RP1210_OBDII_Mode1Mode2PIDRecord()` and `default` skip
        /// the optional-parameter constructor and leave every array null, so the constructor must
        /// be called with an argument.
        /// </summary>
        public struct RP1210_OBDII_Mode1Mode2PIDRecord
        {
            public UInt32 ulECM;
            /// <summary>
            /// Starts at 1, so a fresh record counts one sub-PID, while the arrays hold up to 32.
            /// </summary>
            public byte ucNumSubPIDs;
            public double[] dValueMetric;
            public double[] dValueEnglish;
            public string[] szValueMetric;
            public string[] szValueEnglish;
            public string[] szValueBinary;
            public string[] szSubPIDDescription;
            public string szMsgBytes;
            public byte ucPID;
            public UInt16 usPIDLen;
            public ePIDType ePIDType;
            public eNumericType eNumericRep;
            public double dBitRes;
            public double dOffset;
            public double dMin;
            public double dMax;
            public string szUnitsMetric;
            public string szUnitsEnglish;
            public string szPIDDescription;

            /// <summary>
            /// Initializes a new instance of the <see cref="RP1210_OBDII_Mode1Mode2PIDRecord"/> struct.
            /// </summary>
            /// <param name="iUnused">The i unused.</param>
            public RP1210_OBDII_Mode1Mode2PIDRecord(int iUnused = 0)
            {
                ulECM = 0;
                ucNumSubPIDs = 1;
                dValueMetric = new double[32];
                dValueEnglish = new double[32];
                szValueMetric = new string[32];
                szValueEnglish = new string[32];
                szValueBinary = new string[32];
                szSubPIDDescription = new string[32];
                szMsgBytes = "";
                // Fills all 32 slots so that unused string slots hold J1939.NULL_VALUE instead of
                // null.
                for (int i = 0; i < 32; ++i)
                {
                    dValueMetric[i] = 0.0;
                    dValueEnglish[i] = 0.0;
                    szValueMetric[i] = J1939.NULL_VALUE;
                    szValueEnglish[i] = J1939.NULL_VALUE;
                    szValueBinary[i] = J1939.NULL_VALUE;
                    szSubPIDDescription[i] = J1939.NULL_VALUE;
                }
                ucPID = 0;
                usPIDLen = 0;
                ePIDType = ePIDType.eUnused;
                eNumericRep = eNumericType.eUnused;
                dBitRes = 0.0;
                dOffset = 0.0;
                dMin = 0.0;
                dMax = 0.0;
                szUnitsMetric = "";
                szUnitsEnglish = "";
                szPIDDescription = "";
            }
        }
        public enum ePIDType
        {
            eUnused = 0,
            eNumeric = 1,
            eBinary = 2
        }
        /// <summary>
        /// Whether the raw PID bytes are read as unsigned or as two's complement; zero means unset.
        /// </summary>
        public enum eNumericType
        {
            eUnused = 0,
            eUnsigned = 1,
            eTwosComplement = 2
        }
    }
}
