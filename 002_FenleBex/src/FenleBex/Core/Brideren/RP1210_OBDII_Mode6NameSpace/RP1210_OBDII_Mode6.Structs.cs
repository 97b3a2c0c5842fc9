/*
 * Declares value types for OBD-II mode 06 data: a monitor ID with its text, a test ID with limits
 * and resolution, and a scaling entry with signedness, resolution, range, offset and metric and
 * English units. A result type carries each test value and limit in both unit systems along with
 * its pass status. Each type has a constructor that takes an unused int. Writing new X(0) runs it
 * and gives empty strings, while new X() on a struct yields the zeroed default with null strings.
 */
using FenleBex.Core.Brideren.GlobalsNameSpace;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode6NameSpace
{
    public partial class RP1210_OBDII_Mode6
    {//*********************************************************************
        #region Structs
        //*********************************************************************
        //-----------------------------------------------
        public struct Mode6OBDMID_ISO15765
        {
            public byte     ucOBDMID;               //Monitor ID
            public string   szDescription;

            public Mode6OBDMID_ISO15765(int iUnused = 0)
            {   //emtpy constructor disallowed, work-around to have one here
                ucOBDMID = 0;
                szDescription = "";
            }
        }
        //-----------------------------------------------
        public struct Mode6OBDTID
        {
            public byte         ucTID;          //test ID
            public string       szDescription;  //test ID description
            public double       dMin;
            public double       dMax;
            public double       dBitRes;
            public string       szUnits;

            public Mode6OBDTID(int iUnused = 0)
            {   //emtpy constructor disallowed, work-around to have one here
                ucTID = 0;
                szDescription = "";
                dMin = 0.0;
                dMax = 0.0;
                dBitRes = 0.0;
                szUnits = "";
            }
        }
        //-----------------------------------------------
        public struct Mode6Scale
        {
            public byte         ucID;           //identification number pointing back to the test ID documentation
            public bool         bUN;            // -- true is unsigned, false is signed
            public string       szDesc;         // ---- discrption of scale
            public double       dBitRes;        // ---- Bit resolutio
            public double       dMin;
            public double       dMax;
            public double       dOffset;
            public string       szUnitsMetric;  // -- metric SI unit - needed to calulate some results
            public string       szUnitsEnglish; // -- English equivalent of SI unit

            public Mode6Scale(int iUnused = 0)
            {   //emtpy constructor disallowed, work-around to have one here
                ucID = 0;
                // A fresh scale starts unsigned. By contrast, default(Mode6Scale) or new
                // Mode6Scale() leaves bUN false, which reads as signed.
                bUN = true;
                szDesc = "";
                dBitRes = 0.0;
                dMin = 0.0;
                dMax = 0.0;
                dOffset = 0.0;
                szUnitsMetric = "";
                szUnitsEnglish = "";
            }
        }
        //-----------------------------------------------
        public struct OBDMIDValueISO15765
        {
            /// <summary>
            /// Holds the replying ECM value, as ulECM does in the DTC entries.
            /// </summary>
            public uint         ulECM;          //specific ECM
            public byte         ucMonitorID;
            public string       szMonitorDesc;
            public byte         ucTestID;
            public string       szTIDDesc;
            public byte         ucScalingID;
            /// <summary>
            /// The test value and both limits are each kept twice, once in metric and once in
            /// English units, with szUnitsMet and szUnitsEng naming the units.
            /// </summary>
            public double       dTestValMet;
            public string       szUnitsMet;
            public double       dTestValEng;
            public string       szUnitsEng;
            public double       dMinTestLimMet;
            public double       dMinTestLimEng;
            public double       dMaxTestLimMet;
            public double       dMaxTestLimEng;
            /// <summary>
            /// Pass status is kept both as the raw byte and as display text; the constructor sets 0
            /// and an empty string.
            /// </summary>
            public byte         ucTestPassStatus;
            public string       szTestPassStatus;

                public OBDMIDValueISO15765(int iUnused = 0)
                {   //emtpy constructor disallowed, work-around to have one here
                ulECM = 0;
                ucMonitorID = 0;
                szMonitorDesc = "";
                ucTestID = 0;
                szTIDDesc = "";
                ucScalingID = 0;
                dTestValMet = 0.0;
                szUnitsMet = "";
                dTestValEng = 0.0;
                szUnitsEng = "";
                dMinTestLimMet = 0.0;
                dMinTestLimEng = 0.0;
                dMaxTestLimMet = 0.0;
                dMaxTestLimEng = 0.0;
                ucTestPassStatus = 0;
                szTestPassStatus = "";
            }
        }
        //-----------------------------------------------
        //*********************************************************************
        #endregion
        #region Variables
        //*********************************************************************
        //*********************************************************************
        #endregion
    }
}
