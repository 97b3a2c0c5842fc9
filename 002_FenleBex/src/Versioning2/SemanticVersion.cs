/*
 * Parses version strings of the form major.minor.patch with an optional pre-release tag after a
 * hyphen, formats them back to text and tests whether one version is greater than another. Only
 * the text between the first and second hyphen is kept as the tag, so 1.2.3-beta-1 keeps beta.
 */
using System;
using System.Globalization;

namespace Versioning2
{
    internal class SemanticVersion
    {
        public readonly uint Major;

        public readonly uint Minor;

        public readonly uint Patch;

        public readonly string PreRelease;

        public SemanticVersion(string version)
        {
            var parts = version.Split('-');
            if (parts.Length > 1)
            {
                PreRelease = parts[1];
            }
            else
            {
                PreRelease = "";
            }

            // Missing minor or patch parts stay 0, so 2 reads as 2.0.0. uint.Parse throws on
            // non-numeric or negative parts.
            var numbers = parts[0].Split('.');
            Major = uint.Parse(numbers[0]);
            if (numbers.Length > 1)
            {
                Minor = uint.Parse(numbers[1]);
            }

            if (numbers.Length > 2)
            {
                Patch = uint.Parse(numbers[2]);
            }
        }

        public override string ToString()
        {
            if (PreRelease.Length == 0)
            {
                return string.Format("{0}.{1}.{2}", Major, Minor, Patch);
            }

            return string.Format("{0}.{1}.{2}-{3}", Major, Minor, Patch, PreRelease);
        }

        public bool IsGreaterThan(SemanticVersion other)
        {
            if (Major != other.Major)
            {
                return Major > other.Major;
            }

            if (Minor != other.Minor)
            {
                return Minor > other.Minor;
            }

            if (Patch != other.Patch)
            {
                return Patch > other.Patch;
            }

            // With equal numbers, a release beats any pre-release, so 1.2.0 is greater than
            // 1.2.0-rc. Two equal releases give false in both directions. Two pre-release tags are
            // compared as invariant-culture strings.
            if (PreRelease.Length == 0)
            {
                if (other.PreRelease.Length == 0)
                {
                    return false;
                }

                return true;
            }

            if (other.PreRelease.Length == 0)
            {
                return false;
            }

            return string.Compare(PreRelease, other.PreRelease, CultureInfo.InvariantCulture, CompareOptions.None) == 1;
        }
    }
}
