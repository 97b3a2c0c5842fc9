/*
 * Turns a four-byte PID payload into two scaled readings and stores them in a PID record as two
 * sub-entries. Each handler reads words at offsets 0 and 2 and multiplies the first by
 * FirstScaleFactor. In the TwoByteScaledPair handlers the second word is multiplied by
 * SecondScaleFactor; in the CurrentScaledPair handlers it is multiplied by ThirdScaleFactor and
 * then reduced by 128. The labels go to slots 0 and 1 of szSubPIDDescription, and the text "value
 * unit" goes to the same slots of szValueBinary. ucNumSubPIDs is then set to 2. Within a family
 * the handlers differ only in unit text, and they share no state except the scale factors.
 */
using static Utilities;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
    public partial class RP1210_OBDII_Mode1Mode2
    {
        /// <summary>
        /// The handler writes into arrays that the caller's record already owns.
        /// szSubPIDDescription and szValueBinary must each exist and hold at least two slots, or
        /// the indexing below throws. Other slots are left as they were.
        /// </summary>
        private void DecodeTwoByteScaledPairB( byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {


            // The raw word is converted to double by the multiplication, so fractional factors
            // keep their precision. For example, with a factor of 0.25, a raw word of 400 gives
            // 100.
            double v1 = UnPackTwoByteIntegerMSB( b, 0) * FirstScaleFactor;
            // The second reading is independent of the first and uses its own factor, so the two
            // values can have different resolutions.
            double v2 = UnPackTwoByteIntegerMSB( b, 2) * SecondScaleFactor;


            // The format string has no placeholders and the argument array is empty, so this
            // returns the literal label. The labels never depend on the payload.
            c.szSubPIDDescription[0] = string.Format( "A", new object[] { });
            c.szSubPIDDescription[1] =
                string.Format( "B", new object[] { });

            // The double is formatted with the current culture, so 2.5 becomes "2.5 1" on most
            // systems but "2,5 1" where a comma is the decimal separator. Anything that parses
            // this text back must allow for that.
            c.szValueBinary[0] = string.Format( "{0} {1}", v1, "1");
            c.szValueBinary[1] =
                string.Format( "{0} {1}", v2, "2");

            // The count tells readers how many slots are filled. It has to match the two slots
            // written above, or readers will skip or misread entries.
            c.ucNumSubPIDs = 2;

        }

        /// <summary>
        /// Same layout and scaling as DecodeTwoByteScaledPairB: two big-endian words at offsets 0 and 2,
        /// each multiplied by its own scale factor.
        /// </summary>
        private void DecodeTwoByteScaledPairC( byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {


            // This is the same computation as in the B handler. A change to the scaling there does
            // not reach this copy, so each handler must be edited on its own.
            double v1 = UnPackTwoByteIntegerMSB( b, 0) * FirstScaleFactor;
            double v2 = UnPackTwoByteIntegerMSB( b, 2) * SecondScaleFactor;


            // Index 0 of the descriptions pairs with index 0 of the values. Keep the two arrays in
            // step when adding or reordering entries.
            c.szSubPIDDescription[0] = string.Format( "A", new object[] { });
            c.szSubPIDDescription[1] = string.Format( "B", new object[] { });

            c.szValueBinary[0] = string.Format( "{0} {1}", v1, "1");
            c.szValueBinary[1] = string.Format( "{0} {1}", v2, "2");

            // The count is set after both slots are written, matching the pattern in every handler
            // here.
            c.ucNumSubPIDs = 2;

        }

        /// <summary>
        /// Same layout and scaling as DecodeTwoByteScaledPairB; only the method name tells the handlers
        /// apart.
        /// </summary>
        private void DecodeTwoByteScaledPairD( byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {


            // Repeats the B computation. The result depends only on the payload and the two shared
            // factors, so this handler and B give identical output for identical input.
            double v1 = UnPackTwoByteIntegerMSB( b, 0) * FirstScaleFactor;
            double v2 = UnPackTwoByteIntegerMSB( b, 2) * SecondScaleFactor;


            c.szSubPIDDescription[0] = string.Format( "A", new object[] { });
            c.szSubPIDDescription[1] = string.Format( "B", new object[] { });

            // The unit text "1" and "2" is the same as in B, so the output gives no clue as to
            // which handler produced it.
            c.szValueBinary[0] = string.Format( "{0} {1}", v1, "1");
            c.szValueBinary[1] = string.Format( "{0} {1}", v2, "2");

            c.ucNumSubPIDs = 2;

        }

        /// <summary>
        /// Same layout and scaling as DecodeTwoByteScaledPairB.
        /// </summary>
        private void DecodeTwoByteScaledPairE( byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {


            // The same payload layout is assumed: the first value starts at offset 0 and the
            // second at offset 2.
            double v1 = UnPackTwoByteIntegerMSB( b, 0) * FirstScaleFactor;
            double v2 = UnPackTwoByteIntegerMSB( b, 2) * SecondScaleFactor;


            c.szSubPIDDescription[0] = string.Format( "A", new object[] { });
            c.szSubPIDDescription[1] = string.Format( "B", new object[] { });

            c.szValueBinary[0] = string.Format( "{0} {1}", v1, "1");
            c.szValueBinary[1] = string.Format( "{0} {1}", v2, "2");

            c.ucNumSubPIDs = 2;

        }

        /// <summary>
        /// Same layout and scaling as DecodeTwoByteScaledPairB.
        /// </summary>
        private void DecodeTwoByteScaledPairF( byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            // Like the other handlers, this one does not check the length of b before reading. Any
            // check depends on UnPackTwoByteIntegerMSB.
            double v1 = UnPackTwoByteIntegerMSB( b, 0) * FirstScaleFactor;
            double v2 = UnPackTwoByteIntegerMSB( b, 2) * SecondScaleFactor;


            c.szSubPIDDescription[0] = string.Format( "A", new object[] { });
            c.szSubPIDDescription[1] = string.Format( "B", new object[] { });

            c.szValueBinary[0] = string.Format( "{0} {1}", v1, "1");
            c.szValueBinary[1] = string.Format( "{0} {1}", v2, "2");

            c.ucNumSubPIDs = 2;

        }

        /// <summary>
        /// Same layout and scaling as DecodeTwoByteScaledPairB.
        /// </summary>
        private void DecodeTwoByteScaledPairG( byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {


            // Same scaling as B, so a raw 0 in either word shows as 0 whatever the factor.
            double v1 = UnPackTwoByteIntegerMSB( b, 0) * FirstScaleFactor;
            double v2 = UnPackTwoByteIntegerMSB( b, 2) * SecondScaleFactor;


            c.szSubPIDDescription[0] = string.Format( "A", new object[] { });
            c.szSubPIDDescription[1] = string.Format( "B", new object[] { });

            c.szValueBinary[0] = string.Format( "{0} {1}", v1, "1");
            c.szValueBinary[1] = string.Format( "{0} {1}", v2, "2");

            c.ucNumSubPIDs = 2;

        }

        /// <summary>
        /// Same layout and scaling as DecodeTwoByteScaledPairB.
        /// </summary>
        private void DecodeTwoByteScaledPairH( byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {


            // This is the last handler in the SecondScaleFactor family; the CurrentScaledPair
            // handlers below change only the second value.
            double v1 = UnPackTwoByteIntegerMSB( b, 0) * FirstScaleFactor;
            double v2 = UnPackTwoByteIntegerMSB( b, 2) * SecondScaleFactor;


            c.szSubPIDDescription[0] = string.Format( "A", new object[] { });
            c.szSubPIDDescription[1] = string.Format( "B", new object[] { });

            c.szValueBinary[0] = string.Format( "{0} {1}", v1, "1");
            c.szValueBinary[1] = string.Format( "{0} {1}", v2, "2");

            c.ucNumSubPIDs = 2;

        }

        /// <summary>
        /// The second value uses ThirdScaleFactor and then has 128 subtracted, so it can be
        /// negative. A raw 0 always shows as -128, whatever the factor. The first value is scaled
        /// only, as in the DecodeTwoByteScaledPair handlers.
        /// </summary>
        private void DecodeCurrentScaledPairA( byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {


            double v1 = UnPackTwoByteIntegerMSB( b, 0) * FirstScaleFactor;
            // Subtraction happens after scaling, so the offset is always exactly 128 in output
            // units. For example, with a factor of 1/256, a raw 32768 gives 128 − 128 = 0, and a
            // raw 0 gives −128.
            double v2 = (UnPackTwoByteIntegerMSB( b, 2) *
                         ThirdScaleFactor) - 128;


            c.szSubPIDDescription[0] = string.Format( "A", new object[] { });
            c.szSubPIDDescription[1] = string.Format( "B", new object[] { });

            c.szValueBinary[0] = string.Format( "{0} {1}", v1, "1");
            // The unit text "TTT2" is used here and in DecodeCurrentScaledPairH; the other
            // CurrentScaledPair handlers write "2".
            c.szValueBinary[1] = string.Format( "{0} {1}", v2, "TTT2");

            c.ucNumSubPIDs = 2;

        }

        /// <summary>
        /// Same layout as DecodeCurrentScaledPairA: the first word is scaled, the second is scaled and
        /// then reduced by 128.
        /// </summary>
        private void DecodeCurrentScaledPairB( byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            double v1 = UnPackTwoByteIntegerMSB( b, 0) * FirstScaleFactor;
            // Parentheses make the multiplication run before the subtraction; without them the
            // result would be the same, but the grouping states the order.
            double v2 = (UnPackTwoByteIntegerMSB( b, 2) *
                         ThirdScaleFactor) - 128;


            c.szSubPIDDescription[0] = string.Format( "A", new object[] { });
            c.szSubPIDDescription[1] = string.Format( "B", new object[] { });

            c.szValueBinary[0] = string.Format( "{0} {1}", v1, "1");
            // Negative results are formatted with a leading minus sign, for example "-12.5 2".
            c.szValueBinary[1] = string.Format( "{0} {1}", v2, "2");

            c.ucNumSubPIDs = 2;

        }

        /// <summary>
        /// Same layout and offset as DecodeCurrentScaledPairA.
        /// </summary>
        private void DecodeCurrentScaledPairC( byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {


            double v1 = UnPackTwoByteIntegerMSB( b, 0) * FirstScaleFactor;
            // The first value is unaffected by the offset, so it is never negative unless
            // FirstScaleFactor is.
            double v2 = (UnPackTwoByteIntegerMSB( b, 2) *
                         ThirdScaleFactor) - 128;


            c.szSubPIDDescription[0] = string.Format( "A", new object[] { });
            c.szSubPIDDescription[1] = string.Format( "B", new object[] { });

            c.szValueBinary[0] = string.Format( "{0} {1}", v1, "1");
            c.szValueBinary[1] = string.Format( "{0} {1}", v2, "2");

            c.ucNumSubPIDs = 2;

        }

        /// <summary>
        /// Same layout and offset as DecodeCurrentScaledPairA.
        /// </summary>
        private void DecodeCurrentScaledPairD( byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {


            double v1 = UnPackTwoByteIntegerMSB( b, 0) * FirstScaleFactor;
            // Only ThirdScaleFactor differs from the TwoByteScaledPair handlers, so changing
            // SecondScaleFactor has no effect on this handler.
            double v2 = (UnPackTwoByteIntegerMSB( b, 2) *
                         ThirdScaleFactor) - 128;


            c.szSubPIDDescription[0] = string.Format( "A", new object[] { });
            c.szSubPIDDescription[1] = string.Format( "B", new object[] { });

            c.szValueBinary[0] = string.Format( "{0} {1}", v1, "1");
            c.szValueBinary[1] = string.Format( "{0} {1}", v2, "2");

            c.ucNumSubPIDs = 2;

        }

        /// <summary>
        /// Same layout and offset as DecodeCurrentScaledPairA.
        /// </summary>
        private void DecodeCurrentScaledPairE( byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {


            double v1 = UnPackTwoByteIntegerMSB( b, 0) * FirstScaleFactor;
            // The −128 is a fixed constant, not a field, so it must be changed in each
            // CurrentScaledPair handler separately.
            double v2 = (UnPackTwoByteIntegerMSB( b, 2) *
                         ThirdScaleFactor) - 128;


            c.szSubPIDDescription[0] = string.Format( "A", new object[] { });
            c.szSubPIDDescription[1] = string.Format( "B", new object[] { });

            c.szValueBinary[0] = string.Format( "{0} {1}", v1, "1");
            c.szValueBinary[1] = string.Format( "{0} {1}", v2, "2");

            c.ucNumSubPIDs = 2;

        }

        /// <summary>
        /// Same layout and offset as DecodeCurrentScaledPairA; this handler's first unit text differs from
        /// the others'.
        /// </summary>
        private void DecodeCurrentScaledPairF( byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {

            double v1 = UnPackTwoByteIntegerMSB( b, 0) * FirstScaleFactor;
            double v2 = (UnPackTwoByteIntegerMSB( b, 2) *
                         ThirdScaleFactor) - 128;


            c.szSubPIDDescription[0] = string.Format( "A", new object[] { });
            c.szSubPIDDescription[1] = string.Format( "B", new object[] { });

            // "VVV1" appears only in this handler. Every other first value uses "1".
            c.szValueBinary[0] = string.Format( "{0} {1}", v1, "VVV1");
            c.szValueBinary[1] = string.Format( "{0} {1}", v2, "2");

            c.ucNumSubPIDs = 2;

        }

        /// <summary>
        /// Same layout and offset as DecodeCurrentScaledPairA.
        /// </summary>
        private void DecodeCurrentScaledPairG( byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {


            double v1 = UnPackTwoByteIntegerMSB( b, 0) * FirstScaleFactor;
            // The second value is computed as in A, with the ThirdScaleFactor scaling and the 128
            // offset.
            double v2 = (UnPackTwoByteIntegerMSB( b, 2) *
                         ThirdScaleFactor) - 128;


            c.szSubPIDDescription[0] = string.Format( "A", new object[] { });
            c.szSubPIDDescription[1] = string.Format( "B", new object[] { });

            c.szValueBinary[0] = string.Format( "{0} {1}", v1, "1");
            c.szValueBinary[1] = string.Format( "{0} {1}", v2, "2");

            c.ucNumSubPIDs = 2;

        }

        /// <summary>
        /// Same layout and offset as DecodeCurrentScaledPairA, with the same second unit text as
        /// DecodeCurrentScaledPairA.
        /// </summary>
        private void DecodeCurrentScaledPairH( byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {


            // The computation matches A, and together with the "TTT2" text below this handler
            // produces output identical to A.
            double v1 = UnPackTwoByteIntegerMSB( b, 0) * FirstScaleFactor;
            double v2 = (UnPackTwoByteIntegerMSB( b, 2) *
                         ThirdScaleFactor) - 128;


            c.szSubPIDDescription[0] = string.Format( "A", new object[] { });
            c.szSubPIDDescription[1] = string.Format( "B", new object[] { });

            c.szValueBinary[0] = string.Format( "{0} {1}", v1, "1");
            c.szValueBinary[1] = string.Format( "{0} {1}", v2, "TTT2");

            // As in every handler, exactly two sub-entries are reported.
            c.ucNumSubPIDs = 2;

        }

    }
}
