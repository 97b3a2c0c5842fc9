/*
 * Holds one code record as a mutable value type: a numeric code, a suspect parameter number, a
 * failure mode identifier and a description, each behind a plain get/set property.
 */
using System;

namespace FenleBex.Core.Brideren
{
    public struct CMMNS_Code : IEquatable<CMMNS_Code>
    {
        public int iCode
        {
            get {
                return code;
            }

            set {
                code = value;
            }
        }

        private int code;

        public int SuspectParameterNumber
        {
            get {
                return suspectParameterNumber;
            }

            set {
                suspectParameterNumber = value;
            }
        }

        private int suspectParameterNumber;

        public int FailureModeIdentifier
        {
            get {
                return failureModeIdentifier;
            }

            set {
                failureModeIdentifier = value;
            }
        }

        private int failureModeIdentifier;

        public string sDescription
        {
            get {
                return description;
            }

            set {
                description = value;
            }
        }

        /// <summary>
        /// Stays null until sDescription is assigned, including in a default value.
        /// </summary>
        private string description;

        /// <summary>
        /// Compares only iCode, so two values with the same code but a different parameter number,
        /// failure mode or description count as equal.
        /// </summary>
        public bool Equals(CMMNS_Code other)
        {
            return this.iCode == other.iCode;
        }
    }
}
