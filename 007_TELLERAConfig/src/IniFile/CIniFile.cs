namespace ZALVERO.IniFile
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Reads a Windows style ini file: [Section] headers and key=value lines. Section and key
    /// names are compared ignoring case; a line starting with ';' is a comment. A missing file
    /// throws FileNotFoundException.
    /// </summary>
    public class CIniFile
    {
        private readonly List<string> sections = new List<string>();
        private readonly Dictionary<string, Dictionary<string, string>> values =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public CIniFile(string sPath)
        {
            if (!File.Exists(sPath))
                throw new FileNotFoundException("Cannot find file: " + sPath, sPath);

            Dictionary<string, string> current = null;
            foreach (string sRawLine in File.ReadAllLines(sPath, Encoding.Default))
            {
                string sLine = sRawLine.Trim();
                if (sLine.Length == 0 || sLine.StartsWith(";"))
                    continue;
                if (sLine.StartsWith("[") && sLine.EndsWith("]"))
                {
                    string sName = sLine.Substring(1, sLine.Length - 2).Trim();
                    if (!values.TryGetValue(sName, out current))
                    {
                        current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        values.Add(sName, current);
                        sections.Add(sName);
                    }
                    continue;
                }
                int iEquals = sLine.IndexOf('=');
                if (current == null || iEquals < 1)
                    continue;
                // The first entry of a key wins, as with GetPrivateProfileString.
                string sKey = sLine.Substring(0, iEquals).Trim();
                if (!current.ContainsKey(sKey))
                    current.Add(sKey, sLine.Substring(iEquals + 1).Trim());
            }
        }

        /// <summary>Names of the sections in file order.</summary>
        public List<string> SectionNames()
        {
            return new List<string>(sections);
        }

        /// <summary>The value of the key, or an empty string when the section or key is absent.</summary>
        public string ReadValue(string sSection, string sKey)
        {
            return IReadValue(sSection, sKey, string.Empty);
        }

        /// <summary>The value of the key, or sDefault when the section or key is absent.</summary>
        public string IReadValue(string sSection, string sKey, string sDefault)
        {
            Dictionary<string, string> section;
            string sValue;
            if (values.TryGetValue(sSection, out section) && section.TryGetValue(sKey, out sValue))
                return sValue;
            return sDefault;
        }

        /// <summary>The key as an integer; iDefault when absent or not a number.</summary>
        public int ReadValue(string sSection, string sKey, int iDefault)
        {
            int iValue;
            return int.TryParse(ReadValue(sSection, sKey), NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue) ? iValue : iDefault;
        }

        /// <summary>The key as a flag: 1/0, true/false, yes/no; bDefault otherwise.</summary>
        public bool ReadValue(string sSection, string sKey, bool bDefault)
        {
            string sValue = ReadValue(sSection, sKey).ToUpperInvariant();
            if (sValue == "1" || sValue == "TRUE" || sValue == "YES")
                return true;
            if (sValue == "0" || sValue == "FALSE" || sValue == "NO")
                return false;
            return bDefault;
        }

        /// <summary>The key as a time of day or span (hh:mm[:ss]); tsDefault when absent or invalid.</summary>
        public TimeSpan ReadValue(string sSection, string sKey, TimeSpan tsDefault)
        {
            TimeSpan tsValue;
            return TimeSpan.TryParse(ReadValue(sSection, sKey), CultureInfo.InvariantCulture, out tsValue) ? tsValue : tsDefault;
        }
    }
}
