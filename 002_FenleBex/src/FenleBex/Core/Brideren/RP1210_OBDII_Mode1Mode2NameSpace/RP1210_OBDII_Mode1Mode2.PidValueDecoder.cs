/*
 * Turns one OBD-II mode 01 or mode 02 PID response from an ECM into a
 * RP1210_OBDII_Mode1Mode2PIDRecord and files it in the parameter matrix for that mode. The
 * definition filled in by LookupPidRecord is copied into a working record, which is stamped with
 * the ECM, the received length and a text dump of the bytes, then traced. Numeric PIDs are scaled
 * by the definition's bit resolution and offset, checked against its limits and given an
 * English-unit value. Other PIDs go to a per-PID decoder, such as the oxygen-sensor pair decoders.
 * FirstScaleFactor is class-level state read both here and by DecodeTwoByteScaledPair.
 */
using System;
using static FenleBex.Core.Brideren.GlobalsNameSpace.GlobalsClass;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
    public partial class RP1210_OBDII_Mode1Mode2
    {
        /// <summary>
        /// Returns false only when a numeric PID's defined length is not 1 to 4 bytes. Every other
        /// path returns true, including paths that store nothing because the ECM is not in the
        /// active list or the mode is neither 1 nor 2. Nothing in this method checks the payload
        /// size before indexing it, so the payload must hold at least payloadLength bytes and
        /// enough bytes for the chosen decoder.
        /// </summary>
        private bool DecodePidValue(uint ecmAddress, byte mode, byte pid, byte[] payload, ushort payloadLength, byte reserved)
        {
            int byteIndex;
            int signedValue;
            uint rawValue;
            // Starts as eUnused and changes only in the numeric branch, where exactly one of the
            // three range tests assigns eOOR_LO, eOOR_HI or eInRange. Non-numeric PIDs leave it at
            // eUnused.
            OORType rangeState = OORType.eUnused;
            string strTemp;

            RP1210_OBDII_Mode1Mode2PIDRecord definition, record;

            // Passing an argument calls the declared constructor, which allocates the 32-slot
            // arrays and fills each string slot with J1939.NULL_VALUE. A zero-initialised struct
            // value would leave every array field null.
            definition = new RP1210_OBDII_Mode1Mode2PIDRecord(0);

            record = new RP1210_OBDII_Mode1Mode2PIDRecord(0);

            // definition is passed by ref, so LookupPidRecord can replace its fields. From here
            // on, the definition's type, numeric representation, length, bit resolution, offset,
            // limits and metric units decide how the payload is decoded.
            LookupPidRecord(pid, ref definition);

            // Struct assignment copies each field, but the six array fields are references, so
            // record and definition now point at the same arrays. A write to
            // record.szSubPIDDescription, szValueBinary, dValueMetric or the other arrays is also
            // seen through definition. Scalar and string fields such as usPIDLen, ulECM and
            // szMsgBytes are separate copies.
            record = definition;

            // ulECM is a value field, so setting it on record leaves definition.ulECM untouched.
            record.ulECM = ecmAddress; //!< Set the ECM.

            // This stores the caller's payloadLength, not the defined length. Because usPIDLen is
            // a separate copy, definition.usPIDLen keeps the defined length, and the width checks
            // below read that one. The byte cast keeps only the low eight bits, so a length of 300
            // is stored as 44.
            record.usPIDLen = (byte)payloadLength; //!< Set the payload length of the parameter.

            //!< Assemble the szNumber, with the spaces, of the string version of the payload bytes.
            for (byteIndex = (0); byteIndex < ((int)(payloadLength)); byteIndex++)
            {
                // Each pass appends one byte formatted through the two resource strings, so a
                // three-byte payload adds three formatted entries in order. If the array is
                // shorter than payloadLength, reading payload[byteIndex] throws
                // IndexOutOfRangeException. Strings are immutable, so += builds a new string for
                // record and leaves definition.szMsgBytes unchanged.
                record.szMsgBytes += string.Format((App2Resources.RP1210TrackerResources.cPcPAddressValue), payload[byteIndex].ToString(App2Resources.RP1210TrackerResources.cCustomNumericFormatSpecifier));
            }


            // The trace combines the ECM, mode and PID, each formatted with the same numeric
            // specifier, with the PID type, received length, numeric representation and byte dump.
            // It is written before any decoding, so it still appears when a later length check
            // returns false.
            strTemp = string.Format(cRP1210_OBDII_Mode1Mode2_ProcessIncomingOBDIIMessage1,
                ecmAddress.ToString(App2Resources.RP1210TrackerResources.cCustomNumericFormatSpecifier),
                mode.ToString(App2Resources.RP1210TrackerResources.cCustomNumericFormatSpecifier),
                pid.ToString(App2Resources.RP1210TrackerResources.cCustomNumericFormatSpecifier),
                record.ePIDType,
                record.usPIDLen,
                record.eNumericRep,
                record.szMsgBytes);

            // Every trace in this method goes through globals.cRP1210.ProgramTrace with the same
            // trace name and a final true argument.
            globals.cRP1210.ProgramTrace(App2Resources.RP1210TrackerResources.RP1210TrackerDLLTrace, strTemp, true);

            // Only eNumeric definitions use the generic scaling path. eBinary, eUnused and any
            // other type fall to the per-PID switch, so a PID whose definition is not marked
            // numeric is decoded only if the switch has a case for it.
            if (definition.ePIDType == (ePIDType.eNumeric)) //!< The PID is of type Numeric.
            {
                // The numeric path produces one value, so slot 0 takes the PID's overall
                // description. Because the array is shared, this also changes
                // definition.szSubPIDDescription[0].
                record.szSubPIDDescription[0] = definition.szPIDDescription;
                
                // Any representation other than eUnsigned, including eUnused, takes the
                // two's-complement branch below.
                if (definition.eNumericRep == (eNumericType.eUnsigned)) //!< Process unsigned numerics by their length.  This method will multiply by the bitres and then add the offset.
                {
                    // The width comes from definition.usPIDLen, not from payloadLength, so the
                    // payload must hold at least the defined number of bytes. In this branch,
                    // payload[0] throws IndexOutOfRangeException on an empty array.
                    if (1 == definition.usPIDLen)
                    {
                        // Every width reads from offset 0, so the first data byte must be at index
                        // 0 of payload.
                        rawValue = (uint)payload[0];
                        // The metric value is raw times bit resolution plus offset. For example,
                        // with a bit resolution of 1 and an offset of -40, a raw 100 gives 60.
                        record.dValueMetric[0] = ((rawValue * definition.dBitRes) + definition.dOffset);

                        // For pid 11 the offset is dropped and the raw byte is multiplied by the
                        // class-level ScaledPressure instead, replacing the value just computed.
                        // This override applies only when the definition gives pid 11 a length of
                        // 1.
                        if (pid == 11) //!< Override with Multiplicative Factor.
                        {
                            record.dValueMetric[0] = (rawValue * ScaledPressure);
                        }
                    }//!< End if (1 == definition.usPIDLen).
                    else if (2 == definition.usPIDLen)
                    {
                        // Reads the bytes at offsets 0 and 1 as one unsigned value and scales it
                        // with the same formula as the one-byte case.
                        rawValue = Utilities.UnPackTwoByteIntegerMSB(payload, 0);
                        record.dValueMetric[0] = ((rawValue * definition.dBitRes) + definition.dOffset);

                        // pid 68 replaces the formula result with the raw value times
                        // FirstScaleFactor, again with no offset. DecodeTwoByteScaledPair uses the
                        // same field for its first value, so changing FirstScaleFactor affects
                        // both.
                        if (pid == 68) //!< Override with Miltiplicative Factor.
                        {
                            record.dValueMetric[0] = (rawValue * FirstScaleFactor);
                        }

                        // Like the pid 68 override, this one sits only in the two-byte branch, so
                        // it applies only when the definition's length for pid 16 is 2.
                        if (pid == 16) //!< Override with Miltiplicative Factor.
                        {
                            record.dValueMetric[0] = (rawValue * ScaledOutput);
                        }
                    }//!< End else if (2 == definition.usPIDLen).
                    else if (3 == definition.usPIDLen)
                    {
                        // Three- and four-byte values use the same
                        // raw-times-resolution-plus-offset formula. Because the product has a
                        // double operand, it is computed in double arithmetic.
                        rawValue = Utilities.UnPackThreeByteIntegerMSB(payload, 0);
                        record.dValueMetric[0] = ((rawValue * definition.dBitRes) + definition.dOffset);
                    }//!< End else if (3 == definition.usPIDLen).
                    else if (4 == definition.usPIDLen)
                    {
                        rawValue = Utilities.UnPackFourByteIntegerMSB(payload, 0);
                        record.dValueMetric[0] = ((rawValue * definition.dBitRes) + definition.dOffset);
                    }//!< End else if (4 == definition.usPIDLen).
                    else
                    {
                        // A length of 0 or more than 4 cannot be decoded by the numeric path. The
                        // failure is traced with the pid and the defined length.
                        strTemp = string.Format(App2Resources.RP1210TrackerResources.cOBDIIMode1Mode2_MessageProcessingError, pid.ToString(App2Resources.RP1210TrackerResources.cCustomNumericFormatSpecifier), definition.usPIDLen);
                        globals.cRP1210.ProgramTrace(App2Resources.RP1210TrackerResources.RP1210TrackerDLLTrace, strTemp, true);
                        // The error text goes into slot 0 of three string arrays that record
                        // shares with definition. The method then returns before the matrix store,
                        // so this message changes no parameter matrix entry.
                        record.szValueMetric[0] = App2Resources.RP1210TrackerResources.cOBDIIMode1Mode2_MessageProcessingErrorValue;
                        record.szValueEnglish[0] = App2Resources.RP1210TrackerResources.cOBDIIMode1Mode2_MessageProcessingErrorValue;
                        record.szValueBinary[0] = App2Resources.RP1210TrackerResources.cOBDIIMode1Mode2_MessageProcessingErrorValue;

                        return (false);
                    }
                }//!< End if (definition.eNumericRep == (eNumericType.eUnsigned)).
                else
                {
                    if (1 == definition.usPIDLen)
                    {
                        // The signed integer from DecodeTwosComplementOneByte is scaled with the
                        // same resolution and offset as in the unsigned path.
                        signedValue = Utilities.DecodeTwosComplementOneByte(payload, 0);
                        record.dValueMetric[0] = ((signedValue * definition.dBitRes) + definition.dOffset);
                    }//!< End if (1 == definition.usPIDLen).
                    else if (2 == definition.usPIDLen)
                    {
                        // For two bytes, the value is first unpacked as unsigned and then passed
                        // for sign conversion. The one-byte case instead converts directly from
                        // the payload array.
                        signedValue = Utilities.DecodeTwosComplementTwoBytes(Utilities.UnPackTwoByteIntegerMSB(payload, 0));
                        record.dValueMetric[0] = ((signedValue * definition.dBitRes) + definition.dOffset);
                    }//!< End else if (2 == definition.usPIDLen).
                    else if (3 == definition.usPIDLen)
                    {
                        rawValue = Utilities.UnPackThreeByteIntegerMSB(payload, 0);
                        // The three-byte and four-byte signed cases follow the same two steps:
                        // unpack as unsigned from offset 0, then convert with the matching width
                        // before the usual scaling.
                        signedValue = Utilities.DecodeTwosComplementThreeBytes(rawValue);
                        record.dValueMetric[0] = ((signedValue * definition.dBitRes) + definition.dOffset);
                    }//!< End else if (3 == definition.usPIDLen).
                    else if (4 == definition.usPIDLen)
                    {
                        rawValue = Utilities.UnPackFourByteIntegerMSB(payload, 0);
                        signedValue = Utilities.DecodeTwosComplementFourBytes(rawValue);
                        record.dValueMetric[0] = ((signedValue * definition.dBitRes) + definition.dOffset);
                    }//!< End else if (4 == definition.usPIDLen).
                    else
                    {
                        // Handled the same way as in the unsigned branch: traced, error text put
                        // in slot 0, and false returned before anything is stored.
                        strTemp = string.Format(App2Resources.RP1210TrackerResources.cOBDIIMode1Mode2_MessageProcessingError, pid.ToString(App2Resources.RP1210TrackerResources.cCustomNumericFormatSpecifier), definition.usPIDLen);
                        globals.cRP1210.ProgramTrace(App2Resources.RP1210TrackerResources.RP1210TrackerDLLTrace, strTemp, true);
                        record.szValueMetric[0] = App2Resources.RP1210TrackerResources.cOBDIIMode1Mode2_MessageProcessingErrorValue;
                        record.szValueEnglish[0] = App2Resources.RP1210TrackerResources.cOBDIIMode1Mode2_MessageProcessingErrorValue;
                        record.szValueBinary[0] = App2Resources.RP1210TrackerResources.cOBDIIMode1Mode2_MessageProcessingErrorValue;

                        return (false);
                    }
                }


                //!< Look for Out of Range (OOR) conditions.
                if (record.dValueMetric[0] < (definition.dMin)) //!< dValueMetric is assumed to be set after calculation above.
                {
                    // A value below definition.dMin is classed eOOR_LO. The test is strict, so a
                    // value equal to dMin counts as in range. The metric text is formatted with
                    // szOBDIIDoubleNumberFormat in all three cases, so the range state does not
                    // change what is shown.
                    record.szValueMetric[0] = string.Format(szOBDIIDoubleNumberFormat, record.dValueMetric[0]);
                    rangeState = OORType.eOOR_LO;

                    // All three outcomes write the same range trace with the pid, minimum, value
                    // and maximum. Only rangeState differs between them.
                    strTemp = string.Format(App2Resources.RP1210TrackerResources.cMode1Mode2_CookIncomingMessageRange1, pid.ToString(App2Resources.RP1210TrackerResources.cCustomNumericFormatSpecifier), definition.dMin, record.dValueMetric[0], definition.dMax);
                    globals.cRP1210.ProgramTrace(App2Resources.RP1210TrackerResources.RP1210TrackerDLLTrace, strTemp, true);
                }//!< End if (record.dValueMetric[0] < (definition.dMin)).
                else if (record.dValueMetric[0] > (definition.dMax)) //!< dValueMetric is assumed to be set after calculation above.
                {
                    // This is an else-if, so a value is classed high only if it is not below dMin.
                    // That matters for a definition where dMin is greater than dMax.
                    record.szValueMetric[0] = string.Format(szOBDIIDoubleNumberFormat, record.dValueMetric[0]);
                    rangeState = OORType.eOOR_HI;

                    strTemp = string.Format(App2Resources.RP1210TrackerResources.cMode1Mode2_CookIncomingMessageRange1, pid.ToString(App2Resources.RP1210TrackerResources.cCustomNumericFormatSpecifier), definition.dMin, record.dValueMetric[0], definition.dMax);
                    globals.cRP1210.ProgramTrace(App2Resources.RP1210TrackerResources.RP1210TrackerDLLTrace, strTemp, true);
                }//!< End else if (record.dValueMetric[0] > (definition.dMax)).
                else
                {
                    // A NaN value fails both comparisons and lands here as eInRange. If the
                    // definition keeps the constructor's 0.0 limits, any result other than 0 is
                    // reported as out of range.
                    record.szValueMetric[0] = string.Format(szOBDIIDoubleNumberFormat, record.dValueMetric[0]);
                    rangeState = OORType.eInRange;

                    strTemp = string.Format(App2Resources.RP1210TrackerResources.cMode1Mode2_CookIncomingMessageRange1, pid.ToString(App2Resources.RP1210TrackerResources.cCustomNumericFormatSpecifier), definition.dMin, record.dValueMetric[0], definition.dMax);
                    globals.cRP1210.ProgramTrace(App2Resources.RP1210TrackerResources.RP1210TrackerDLLTrace, strTemp, true);
                }


                //!< Process English units.
                if (String.Compare((App2Resources.RP1210TrackerResources.cKPHUnits), (definition.szUnitsMetric).ToLower()) == (0))
                {
                    // The unit chain lower-cases definition.szUnitsMetric and compares it with
                    // each resource constant using case-sensitive String.Compare, so a constant
                    // containing capitals can never match, and a null unit string throws at
                    // ToLower. The first match wins. Converted cases change only dValueEnglish[0]
                    // and szUnitsEnglish and keep the metric value.
                    record.szUnitsEnglish = (App2Resources.RP1210TrackerResources.cMPHUnits);
                    record.dValueEnglish[0] = Utilities.KmhToMph(record.dValueMetric[0]);
                }
                else if (String.Compare((App2Resources.RP1210TrackerResources.cMPHUnits), (definition.szUnitsMetric).ToLower()) == (0))
                {
                    // When the metric unit is already miles per hour, the metric label is replaced
                    // with cMPHToKMH and the English value is a plain copy. dValueMetric[0] is not
                    // converted to kilometres per hour here.
                    record.szUnitsMetric = (App2Resources.RP1210TrackerResources.cMPHToKMH);
                    record.szUnitsEnglish = (App2Resources.RP1210TrackerResources.cMPHUnits);
                    record.dValueEnglish[0] = record.dValueMetric[0];
                }
                else if (String.Compare((App2Resources.RP1210TrackerResources.cMilesUnits), (definition.szUnitsMetric).ToLower()) == (0))
                {
                    // The miles case works the same way: both labels are rewritten and the number
                    // is copied unchanged.
                    record.szUnitsMetric = (App2Resources.RP1210TrackerResources.cMilesToKilometers);
                    record.szUnitsEnglish = (App2Resources.RP1210TrackerResources.cMilesUnits);
                    record.dValueEnglish[0] = record.dValueMetric[0];
                }
                else if (String.Compare((App2Resources.RP1210TrackerResources.cDegCelsiusUnits), (definition.szUnitsMetric).ToLower()) == (0))
                {
                    record.szUnitsEnglish = (App2Resources.RP1210TrackerResources.cFahrenheitUnits);
                    // Celsius values are converted with celsiustofahrenheit. The metric text
                    // formatted above keeps the Celsius value.
                    record.dValueEnglish[0] = Utilities.celsiustofahrenheit(record.dValueMetric[0]);
                }
                else if (String.Compare((App2Resources.RP1210TrackerResources.cKPAUnits), (definition.szUnitsMetric).ToLower()) == (0))
                {
                    record.szUnitsEnglish = (App2Resources.RP1210TrackerResources.cPSIUnits);
                    record.dValueEnglish[0] = Utilities.kpatopsi(record.dValueMetric[0]);
                }
                else if (String.Compare((App2Resources.RP1210TrackerResources.cSlashHUnits), (definition.szUnitsMetric).ToLower()) == (0))
                {
                    record.szUnitsEnglish = (App2Resources.RP1210TrackerResources.cGallonsSlashH);
                    // cSlashHUnits and cLskUnits both convert with LitersToGallons but get
                    // different English labels.
                    record.dValueEnglish[0] = Utilities.LitersToGallons(record.dValueMetric[0]);
                }
                else if (String.Compare((App2Resources.RP1210TrackerResources.cGPSLUnits), (definition.szUnitsMetric).ToLower()) == (0))
                {
                    record.szUnitsEnglish = (App2Resources.RP1210TrackerResources.cMPGUnits);
                    record.dValueEnglish[0] = Utilities.gramstopounds(record.dValueMetric[0]);
                }
                else if (String.Compare((App2Resources.RP1210TrackerResources.cGramsSlashSecondUnits), (definition.szUnitsMetric).ToLower()) == (0))
                {
                    record.szUnitsEnglish = (App2Resources.RP1210TrackerResources.cPoundsSlashSecondUnits);
                    record.dValueEnglish[0] = Utilities.gramstopounds(record.dValueMetric[0]);
                }
                else if (String.Compare((App2Resources.RP1210TrackerResources.cKgPerHrUnits), (definition.szUnitsMetric).ToLower()) == (0))
                {
                    record.szUnitsEnglish = (App2Resources.RP1210TrackerResources.cPoundsPerHourUnits);
                    // The kilogram-per-hour and kilogram-per-second units both use kgtopound, each
                    // with its own English label.
                    record.dValueEnglish[0] = Utilities.kgtopound(record.dValueMetric[0]);
                }
                else if (String.Compare((App2Resources.RP1210TrackerResources.cLskUnits), (definition.szUnitsMetric).ToLower()) == (0))
                {
                    record.szUnitsEnglish = (App2Resources.RP1210TrackerResources.cGPSKUnits);
                    record.dValueEnglish[0] = Utilities.LitersToGallons(record.dValueMetric[0]);
                }
                else if (String.Compare((App2Resources.RP1210TrackerResources.cg_scUnits), (definition.szUnitsMetric).ToLower()) == (0))
                {
                    record.szUnitsEnglish = (App2Resources.RP1210TrackerResources.cHpSecondUnits);
                    record.dValueEnglish[0] = Utilities.gramstopounds(record.dValueMetric[0]);
                }
                else if (String.Compare((App2Resources.RP1210TrackerResources.cKpaSecondUnits), (definition.szUnitsMetric).ToLower()) == (0))
                {
                    // For the kPa-second, degrees-per-second, percent and grams-per-second units
                    // the English value is a copy. Except for grams per second, the English label
                    // is the same constant as the metric one.
                    record.szUnitsEnglish = (App2Resources.RP1210TrackerResources.cKpaSecondUnits);
                    record.dValueEnglish[0] = record.dValueMetric[0];
                }
                else if (String.Compare((App2Resources.RP1210TrackerResources.cDegPerSecondUnits), (definition.szUnitsMetric).ToLower()) == (0))
                {
                    record.szUnitsEnglish = (App2Resources.RP1210TrackerResources.cDegPerSecondUnits);
                    record.dValueEnglish[0] = record.dValueMetric[0];
                }
                else if (String.Compare((App2Resources.RP1210TrackerResources.cPercentUnits), (definition.szUnitsMetric).ToLower()) == (0))
                {
                    record.szUnitsEnglish = (App2Resources.RP1210TrackerResources.cPercentUnits);
                    record.dValueEnglish[0] = record.dValueMetric[0];
                }
                else if (String.Compare((App2Resources.RP1210TrackerResources.cGpsUnits), (definition.szUnitsMetric).ToLower()) == (0))
                {
                    record.szUnitsEnglish = (App2Resources.RP1210TrackerResources.cGramsPerSecUnits);
                    record.dValueEnglish[0] = record.dValueMetric[0];
                }
                else if (String.Compare((App2Resources.RP1210TrackerResources.cKgPerSecUnits), (definition.szUnitsMetric).ToLower()) == (0))
                {
                    record.szUnitsEnglish = (App2Resources.RP1210TrackerResources.cPoundsPerSecUnits);
                    record.dValueEnglish[0] = Utilities.kgtopound(record.dValueMetric[0]);
                }
                else if (String.Compare((App2Resources.RP1210TrackerResources.cKmUnits), (definition.szUnitsMetric).ToLower()) == (0))
                {
                    // Two kilometre spellings are recognised. Both convert with kmtomiles and each
                    // gets its own English label.
                    record.szUnitsEnglish = (App2Resources.RP1210TrackerResources.cMiUnits);
                    record.dValueEnglish[0] = Utilities.kmtomiles(record.dValueMetric[0]);
                }
                else if (String.Compare((App2Resources.RP1210TrackerResources.cKilometersUnits), (definition.szUnitsMetric).ToLower()) == (0))
                {
                    record.szUnitsEnglish = (App2Resources.RP1210TrackerResources.cMilesLongUnits);
                    record.dValueEnglish[0] = Utilities.kmtomiles(record.dValueMetric[0]);
                }
                else if (String.Compare((App2Resources.RP1210TrackerResources.cNmUnits), (definition.szUnitsMetric).ToLower()) == (0))
                {
                    record.szUnitsEnglish = (App2Resources.RP1210TrackerResources.cLbfFt);
                    record.dValueEnglish[0] = Utilities.NmToLbf(record.dValueMetric[0]);
                }
                else
                {
                    // Units that match no constant keep their value and use the lower-cased metric
                    // unit as the English label, so the English text shows the same number as the
                    // metric text.
                    record.szUnitsEnglish = definition.szUnitsMetric.ToLower();
                    record.dValueEnglish[0] = record.dValueMetric[0];
                }


                // All three branches format dValueEnglish[0] with the same format string, so, like
                // the metric text, the English text is the same whatever the range state.
                if (OORType.eOOR_LO == rangeState)
                {
                    record.szValueEnglish[0] = string.Format(szOBDIIDoubleNumberFormat, record.dValueEnglish[0]);
                }
                else if (OORType.eOOR_HI == rangeState)
                {
                    record.szValueEnglish[0] = string.Format(szOBDIIDoubleNumberFormat, record.dValueEnglish[0]);
                }
                else
                {
                    record.szValueEnglish[0] = string.Format(szOBDIIDoubleNumberFormat, record.dValueEnglish[0]);
                }
            }//!< End if (definition.ePIDType == (ePIDType.eNumeric)).
            else
            {
                // Non-numeric PIDs are passed to a decoder chosen by pid, which fills record's
                // sub-PID slots and sets ucNumSubPIDs. There is no default case, so a pid with no
                // case keeps the definition's contents plus the header fields set above and is
                // still stored below.
                switch (pid)
                {
                    case 1:
                        {
                            {
                                DecodeStatusBits(payload, ref record);

                                break;
                            }
                        }
                    case 2:
                        {
                            {
                                DecodeDtcPid(payload, ref record);

                                break;
                            }
                        }
                    case 3:
                        {
                            {
                                DecodeSupportedBits(payload, ref record);

                                break;
                            }
                        }
                    case 6:
                        {
                            {
                                // Case 6 calls DecodeScaledPairA, which is a different method from
                                // DecodeRawScaledPairA, used for pid 20.
                                DecodeScaledPairA(payload, ref record);

                                break;
                            }
                        }
                    case 7:
                        {
                            {
                                DecodeScaledPairB2(payload, ref record);

                                break;
                            }
                        }
                    case 8:
                        {
                            {
                                DecodeScaledPairC2(payload, ref record);

                                break;
                            }
                        }
                    case 9:
                        {
                            {
                                DecodeScaledPairD2(payload, ref record);

                                break;
                            }
                        }
                    case 18:
                        {
                            {
                                DecodeSecondaryAirStatus(payload, ref record);

                                break;
                            }
                        }
                    case 19:
                        {
                            {
                                // DecodeBitFlags writes eight slots from the bits of payload[0].
                                // The constructor's 32-slot arrays leave room for them.
                                DecodeBitFlags(payload, ref record);

                                break;
                            }
                        }
                    case 20:
                        {
                            {
                                // Pids 20 to 23 and 25 to 27 each decode a voltage and a trim from
                                // the first two bytes. Pids 20, 22 and 25 label the trim long
                                // term, 21, 23 and 26 short term, and 27 just fuel trim. Each
                                // decoder indexes payload[0] and payload[1] without checking
                                // payloadLength, so a one-byte payload throws
                                // IndexOutOfRangeException.
                                DecodeRawScaledPairA(payload, ref record);

                                break;
                            }
                        }
                    case 21:
                        {
                            {
                                DecodeScaledPairB(payload, ref record);

                                break;
                            }
                        }
                    case 22:
                        {
                            {
                                DecodeScaledPairC(payload, ref record);

                                break;
                            }
                        }
                    case 23:
                        {
                            {
                                DecodeScaledPairD(payload, ref record);

                                break;
                            }
                        }
                    case 24:
                        {
                            {
                                // Pid 24 uses the same arithmetic, but DecodeScaledPairE writes
                                // bare numbers with no units under its own labels. For example,
                                // bytes {0, 0} give "0" and "-100".
                                DecodeScaledPairE(payload, ref record);

                                break;
                            }
                        }
                    case 25:
                        {
                            {
                                DecodeScaledPairF(payload, ref record);

                                break;
                            }
                        }
                    case 26:
                        {
                            {
                                DecodeScaledPairG(payload, ref record);

                                break;
                            }
                        }
                    case 27:
                        {
                            {
                                DecodeScaledPairH(payload, ref record);

                                break;
                            }
                        }
                    case 28:
                        {
                            {
                                // Unlike the arithmetic decoders above, DecodeByteLookup's result
                                // depends on the contents of OBDStandardsTable. A table shorter
                                // than the highest byte received makes this pid throw.
                                DecodeByteLookup(payload, ref record);

                                break;
                            }
                        }
                    case 29:
                        {
                            {
                                // DecodeBitFlagsExtended reports each bit of payload[0] as present
                                // or not present for a bank and sensor position, filling eight
                                // slots.
                                DecodeBitFlagsExtended(payload, ref record);

                                break;
                            }
                        }
                    case 30:
                        {
                            {
                                // Only bit 0 of payload[0] is read, so a payload byte of 0xFE
                                // still reports "None".
                                DecodeSingleBitFlag(payload, ref record);

                                break;
                            }
                        }
                    case 36:
                        {
                            {
                                // DecodeTwoByteScaledPair reads four bytes as two 16-bit values at
                                // offsets 0 and 2, scaled by FirstScaleFactor and
                                // SecondScaleFactor. Pid 36's output therefore follows those
                                // fields, as the pid 68 numeric override does.
                                DecodeTwoByteScaledPair(payload, ref record);

                                break;
                            }
                        }
                    case 37:
                        {
                            {
                                DecodeTwoByteScaledPairB(payload, ref record);

                                break;
                            }
                        }
                    case 38:
                        {
                            {
                                DecodeTwoByteScaledPairC(payload, ref record);

                                break;
                            }
                        }
                    case 39:
                        {
                            {
                                DecodeTwoByteScaledPairD(payload, ref record);

                                break;
                            }
                        }
                    case 40:
                        {
                            {
                                DecodeTwoByteScaledPairE(payload, ref record);

                                break;
                            }
                        }
                    case 41:
                        {
                            {
                                DecodeTwoByteScaledPairF(payload, ref record);

                                break;
                            }
                        }
                    case 42:
                        {
                            {
                                DecodeTwoByteScaledPairG(payload, ref record);

                                break;
                            }
                        }
                    case 43:
                        {
                            {
                                DecodeTwoByteScaledPairH(payload, ref record);

                                break;
                            }
                        }
                    case 52:
                        {
                            {
                                DecodeCurrentScaledPairA(payload, ref record);

                                break;
                            }
                        }
                    case 53:
                        {
                            {
                                DecodeCurrentScaledPairB(payload, ref record);

                                break;
                            }
                        }
                    case 54:
                        {
                            {
                                DecodeCurrentScaledPairC(payload, ref record);

                                break;
                            }
                        }
                    case 55:
                        {
                            {
                                DecodeCurrentScaledPairD(payload, ref record);

                                break;
                            }
                        }
                    case 56:
                        {
                            {
                                DecodeCurrentScaledPairE(payload, ref record);

                                break;
                            }
                        }
                    case 57:
                        {
                            {
                                DecodeCurrentScaledPairF(payload, ref record);

                                break;
                            }
                        }
                    case 58:
                        {
                            {
                                DecodeCurrentScaledPairG(payload, ref record);

                                break;
                            }
                        }
                    case 59:
                        {
                            {
                                DecodeCurrentScaledPairH(payload, ref record);

                                break;
                            }
                        }
                    case 65:
                        {
                            {
                                DecodeStatusBits3(payload, ref record);

                                break;
                            }
                        }
                    case 79:
                        {
                            {
                                DecodeFourScaledValues(payload, ref record);

                                break;
                            }
                        }
                    case 80:
                        {
                            {
                                DecodeScaledOutput(payload, ref record);

                                break;
                            }
                        }
                    case 81:
                        {
                            {
                                DecodeStatusCode(payload, ref record);

                                break;
                            }
                        }
                    case 85:
                        {
                            {
                                DecodeOffsetPairOne(payload, ref record);

                                break;
                            }
                        }
                    case 86:
                        {
                            {
                                DecodeOffsetPairTwo(payload, ref record);

                                break;
                            }
                        }
                    case 87:
                        {
                            {
                                DecodeOffsetPairThree(payload, ref record);

                                break;
                            }
                        }
                    case 88:
                        {
                            {
                                DecodeOffsetPairFour(payload, ref record);

                                break;
                            }
                        }
                    case 95:
                        {
                            {
                                DecodeSinglePidValue(payload, ref record);

                                break;
                            }
                        }
                    case 100:
                        {
                            {
                                DecodeOffsetValues(payload, ref record);

                                break;
                            }
                        }
                    case 101:
                        {
                            {
                                DecodeBitFlags2(payload, ref record);

                                break;
                            }
                        }
                    case 102:
                        {
                            {
                                DecodeTwoByteValues(payload, ref record);

                                break;
                            }
                        }
                    case 103:
                        {
                            {
                                DecodeTemperatures2(payload, ref record);

                                break;
                            }
                        }
                    case 104:
                        {
                            {
                                DecodeStatusTemperatures(payload, ref record);

                                break;
                            }
                        }
                    case 105:
                        {
                            {
                                DecodeScaledSensorValues(payload, ref record);

                                break;
                            }
                        }
                    case 106:
                        {
                            {
                                DecodeShortStatusValues(payload, ref record);

                                break;
                            }
                        }
                    case 107:
                        {
                            {
                                DecodeTemperatureSubPids(payload, ref record);

                                break;
                            }
                        }
                    case 108:
                        {
                            {
                                DecodeScaledSubPids(payload, ref record);

                                break;
                            }
                        }
                    case 109:
                        {
                            {
                                DecodeTwelveSubPids(payload, ref record);

                                break;
                            }
                        }
                    case 110:
                        {
                            {
                                DecodeBitFlagsWithScaledPairs(payload, ref record);

                                break;
                            }
                        }
                    case 111:
                        {
                            {
                                DecodeBitFlagsWithRawBytes(payload, ref record);

                                break;
                            }
                        }
                    case 112:
                        {
                            {
                                DecodeExtendedBitFlagsPid(payload, ref record);

                                break;
                            }
                        }
                    case 113:
                        {
                            {
                                DecodeMonitorStatusPercents(payload, ref record);

                                break;
                            }
                        }
                    case 114:
                        {
                            {
                                DecodeEightSubPidPercents(payload, ref record);

                                break;
                            }
                        }
                    case 115:
                        {
                            {
                                DecodeScaledTwoByteValues(payload, ref record);

                                break;
                            }
                        }
                    case 116:
                        {
                            {
                                DecodeTwoByteIntegerValues(payload, ref record);

                                break;
                            }
                        }
                    case 117:
                        {
                            {
                                DecodeTemperatureValues(payload, ref record);

                                break;
                            }
                        }
                    case 118:
                        {
                            {
                                ParseMixedTemperaturePid(payload, ref record);

                                break;
                            }
                        }
                    case 119:
                        {
                            {
                                ParseByteTemperaturePid(payload, ref record);

                                break;
                            }
                        }
                    case 120:
                        {
                            {
                                ParseTwoByteTemperaturePidA(payload, ref record);

                                break;
                            }
                        }
                    case 121:
                        {
                            {
                                ParseTwoByteTemperaturePidB(payload, ref record);

                                break;
                            }
                        }
                    case 122:
                        {
                            {
                                DecodePressures(payload, ref record);

                                break;
                            }
                        }
                    case 123:
                        {
                            {
                                DecodeAlternatePressures(payload, ref record);

                                break;
                            }
                        }
                    case 124:
                        {
                            {
                                DecodeTemperatures(payload, ref record);

                                break;
                            }
                        }
                    case 125:
                        {
                            {
                                DecodeStatusBits2(payload, ref record);

                                break;
                            }
                        }
                    case 126:
                        {
                            {
                                DecodeAlternateStatusBits(payload, ref record);

                                break;
                            }
                        }
                    case 127:
                        {
                            {
                                DecodeRuntimeDurations(payload, ref record);

                                break;
                            }
                        }
                    case 129:
                        {
                            {
                                DecodeBitFlagsAndDurations(payload, ref record);

                                break;
                            }
                        }
                    case 130:
                        {
                            {
                                DecodeAlternateBitFlagsAndDurations(payload, ref record);

                                break;
                            }
                        }
                    case 131:
                        {
                            {
                                DecodeTwoByteValuesAndBitFlags(payload, ref record);

                                break;
                            }
                        }
                    case 133:
                        {
                            {
                                DecodeFlagsFuelAndRunTime(payload, ref record);

                                break;
                            }
                        }
                    case 134:
                        {
                            {
                                DecodeScaledPairValues(payload, ref record);

                                break;
                            }
                        }
                    case 135:
                        {
                            {
                                DecodeScaledValuesWithConversion(payload, ref record);

                                break;
                            }
                        }
                    case 136:
                        {
                            {
                                DecodeStatusBitsAndDistance(payload, ref record);

                                break;
                            }
                        }
                    case 137:
                        {
                            {
                                DecodeStatusBitsAndRuntimes(payload, ref record);

                                break;
                            }
                        }
                    case 138:
                        {
                            {
                                DecodeStatusAndTimes(payload, ref record);

                                break;
                            }
                        }
                    case 139:
                        {
                            {
                                DecodeStatusAndDistance(payload, ref record);

                                break;
                            }
                        }
                    case 140:
                        {
                            {
                                DecodeMultiValuePidA(payload, ref record);

                                break;
                            }
                        }
                    case 143:
                        {
                            {
                                DecodeMultiValuePidB(payload, ref record);

                                break;
                            }
                        }
                    case 144:
                        {
                            {
                                DecodeMultiValuePidC(payload, ref record);

                                break;
                            }
                        }
                    case 145:
                        {
                            {
                                DecodeMultiValuePidD(payload, ref record);

                                break;
                            }
                        }
                    case 146:
                        {
                            {
                                DecodeBitFlagsPid(payload, ref record);

                                break;
                            }
                        }
                    case 147:
                        {
                            {
                                DecodeFlagWordPid(payload, ref record);

                                break;
                            }
                        }
                    case 148:
                        {
                            {
                                DecodeStatusBits4(payload, ref record);

                                break;
                            }
                        }
                    case 149:
                        {
                            {
                                DecodeScaledWords(payload, ref record);

                                break;
                            }
                        }
                    case 150:
                        {
                            {
                                DecodeMixedScaled(payload, ref record);

                                break;
                            }
                        }
                    case 151:
                        {
                            {
                                DecodeShortScaled(payload, ref record);

                                break;
                            }
                        }
                    case 152:
                        {
                            {
                                DecodeFlagsAndFourTemperatures(payload, ref record);

                                break;
                            }
                        }
                    case 153:
                        {
                            {
                                DecodeFlagsAndFourTemperaturesAlt(payload, ref record);

                                break;
                            }
                        }
                    case 154:
                        {
                            {
                                DecodeFlagsAndTwoScaledValues(payload, ref record);

                                break;
                            }
                        }
                    case 155:
                        {
                            {
                                DecodeNibbleStateAndScaledValues(payload, ref record);

                                break;
                            }
                        }
                    case 156:
                        {
                            {
                                DecodeBitFieldScaledPid(payload, ref record);

                                break;
                            }
                        }
                    case 157:
                        {
                            {
                                DecodeTwoValuePid(payload, ref record);

                                break;
                            }
                        }
                    case 159:
                        {
                            {
                                DecodeBitFieldByteValuesPid(payload, ref record);

                                break;
                            }
                        }
                    case 161:
                        {
                            {
                                DecodeStatusFlags(payload, ref record);

                                break;
                            }
                        }
                    case 163:
                        {
                            {
                                DecodeTwosComplementPid(payload, ref record);

                                break;
                            }
                        }
                    case 164:
                        {
                            {
                                DecodeNibbleIndexedPid(payload, ref record);

                                break;
                            }
                        }
                    case 165:
                        {
                            {
                                DecodeFuelRatePid(payload, ref record);

                                break;
                            }
                        }
                    case 167:
                        {
                            {
                                DecodeEightBitsAndWords(payload, ref record);

                                break;
                            }
                        }
                    case 168:
                        {
                            {
                                DecodeEightBitsAndWordsAlternate(payload, ref record);

                                break;
                            }
                        }
                    case 169:
                        {
                            {
                                DecodeTwoSubPids(payload, ref record);

                                break;
                            }
                        }
                    case 171:
                        {
                            {
                                DecodeMixedBitsAndScaledValues(payload, ref record);

                                break;
                            }
                        }
                    case 172:
                        {
                            {
                                DecodeStatusPidVariantOne(payload, ref record);

                                break;
                            }
                        }
                    case 173:
                        {
                            {
                                DecodeSensorPidVariantTwo(payload, ref record);

                                break;
                            }
                        }
                    case 174:
                        {
                            {
                                DecodeSignedSensorPidVariantThree(payload, ref record);

                                break;
                            }
                        }
                    // Pid 176 is the last case. Non-numeric pids above it, or in gaps such as 4, 5
                    // or 10, have no decoder here.
                    case 176:
                        {
                            {
                                DecodeScaledSensorPidVariantFour(payload, ref record);

                                break;
                            }
                        }
                }
            }

            // The row index is the ECM's position among the first ucNumActiveECMs entries of
            // globals.cSuppPIDs.ulActiveOBDIIECMArray. Every branch inside the match breaks, so
            // only the first matching position is used, even if an address appears twice. If no
            // entry matches, nothing is stored and the method still returns true.
            for (short ecmIndex = (0); ecmIndex < globals.cSuppPIDs.ucNumActiveECMs; ecmIndex++)
            {
                if (((globals.cSuppPIDs.ulActiveOBDIIECMArray[ecmIndex]) == (ecmAddress)))
                {
                    // Mode selects the matrix and pid selects the column. For example, with the
                    // ECM at index 1, a mode 1 response for pid 12 lands in
                    // Mode1ParameterMatrix[1, 12]. pid is used directly as the column index, so
                    // each matrix needs a column for every pid that reaches here.
                    if ((byte)1 == mode) //!< Mode 01 message.
                    {
                        record.ulECM = ecmAddress; //!< Set the ECM.

                        // Assigning the struct copies its fields into the matrix cell, but the
                        // arrays stay shared with record and definition. The cell replaces any
                        // earlier response for the same ECM and pid.
                        Mode1ParameterMatrix[(ecmIndex), (pid)] = record;

                        // The success trace repeats the formatted address, mode and pid and adds
                        // the row and column used, so a matrix slot can be matched to its trace
                        // entry.
                        strTemp = string.Format(cMode1Mode2_CookIncomingMessageRange3Success, ecmAddress.ToString(App2Resources.RP1210TrackerResources.cCustomNumericFormatSpecifier), mode.ToString(App2Resources.RP1210TrackerResources.cCustomNumericFormatSpecifier),
                            pid.ToString(App2Resources.RP1210TrackerResources.cCustomNumericFormatSpecifier), ecmIndex, pid);
                        globals.cRP1210.ProgramTrace(App2Resources.RP1210TrackerResources.RP1210TrackerDLLTrace, strTemp, true);

                        break;
                    }//!< End if ((byte)1 == mode) Mode 01 message.
                    else if ((byte)2 == mode) //!< Mode 02 message.
                    {
                        record.ulECM = ecmAddress; //!< Set the ECM.

                        // Mode 2 responses go to the separate Mode2ParameterMatrix with the same
                        // row and column rule, so mode 1 and mode 2 values for the same pid never
                        // overwrite each other.
                        Mode2ParameterMatrix[(ecmIndex), (pid)] = record;

                        strTemp = string.Format(cMode1Mode2_CookIncomingMessageRange3Success, ecmAddress.ToString(App2Resources.RP1210TrackerResources.cCustomNumericFormatSpecifier), mode.ToString(App2Resources.RP1210TrackerResources.cCustomNumericFormatSpecifier),
                            pid.ToString(App2Resources.RP1210TrackerResources.cCustomNumericFormatSpecifier), ecmIndex, pid);
                        globals.cRP1210.ProgramTrace(App2Resources.RP1210TrackerResources.RP1210TrackerDLLTrace, strTemp, true);

                        break;
                    }//!< End if ((byte)2 == mode) Mode 02 message.
                    else
                    {
                        // Any other mode stops the scan without storing anything, even though the
                        // ECM was found.
                        break;
                    }

                }//!< End if ((globals.cSuppPIDs.ulActiveOBDIIECMArray[ecmIndex]) == (ecmAddress)).
            }//!< End for (short ecmIndex=(0); ecmIndex<globals.cSuppPIDs.ucNumActiveECMs; ecmIndex++).


            // True means decoding reached the end, not that the record was stored.
            return true;
        }//!< End bool DecodePidValue(uint ecmAddress, byte mode, byte pid, byte[] payload, ushort payloadLength, byte reserved).
    }//!< End class RP1210_OBDII_Mode1Mode2.
}
