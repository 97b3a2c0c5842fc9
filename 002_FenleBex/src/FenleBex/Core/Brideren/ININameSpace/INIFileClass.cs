/*
 * Reads, writes, tests and deletes entries of one INI file through the Win32 private-profile
 * functions, with every call aimed at the path held in szINIFileName. The existence checks and the
 * deletions are built on top of the read and write wrappers.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace FenleBex.Core.Brideren.ININameSpace
{
    public class INIFileClass
    {
        public string szINIFileName;

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string SectionName, string KeyName, string szDefValue, StringBuilder tBuilderObject, int ulChars, string szINIFileName);

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string SectionName, string KeyName, string szKeyValue, string szINIFileName);

        public INIFileClass(string szINIFN)
        {
            szINIFileName = szINIFN;
        }

        public string ReadINIKey(string szSection, string szKey)
        {
            // A value longer than this 1024-character buffer comes back truncated, and a missing
            // key yields the empty default.
            StringBuilder tBuilderObject = new StringBuilder(1024);
            GetPrivateProfileString(szSection, szKey, "", tBuilderObject, 1024, szINIFileName);

            return tBuilderObject.ToString();
        }
        public long WriteINIKey(string szSection, string szKey, string szValue)
        {
            return WritePrivateProfileString(szSection, szKey, szValue, szINIFileName);
        }
        public bool DoesINISectionExist(string szSection)
        {
            StringBuilder tBuilderObject = new StringBuilder(1024);
            // A null key name makes the API fill the buffer with the section's key names, so a
            // section that exists but holds no keys reads as absent.
            GetPrivateProfileString(szSection, null, "", tBuilderObject, 1024, szINIFileName);

            if (tBuilderObject.Length > 0)
            {
                return true;
            }

            return false;
        }

        public bool DoesINIKeyExist(string szSection, string szKey)
        {
            // A key that is present but set to an empty value also reports false.
            if (ReadINIKey(szSection, szKey).Length > 0)
            {
                return true;
            }

            return false;
        }

        public long DeleteINISection(string szSection)
        {
            // A null key name makes WritePrivateProfileString remove the whole section.
            return WriteINIKey(szSection, null, null);
        }

        public long DeleteINIKey(string szSection, string szKey)
        {
            // A null value removes just this key and leaves the rest of the section.
            return WriteINIKey(szSection, szKey, null);
        }
    }
}
