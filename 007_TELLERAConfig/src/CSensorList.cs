namespace TELLERAConfig
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;

    /// <summary>
    /// One RadioLog sensor of a sensor list: its database serial number, name, RadioLog type,
    /// number of data channels and serial number, plus what the import finds out about it.
    /// </summary>
    public class CSensorDesc
    {
        public int dbSensorID;
        public string name;
        public int RLogType;
        public int channels;
        public string serialNumber;
        /// <summary>Data file chosen for the sensor; null until one is found.</summary>
        public string dataFilename;
        /// <summary>Channel titles of the RadioLog layout and the channel numbers they name.</summary>
        public Dictionary<string, int> channelTitles = new Dictionary<string, int>();

        public bool HasDataFile
        {
            get { return !String.IsNullOrEmpty(dataFilename); }
        }
    }

    /// <summary>
    /// The sensor list (.SZSL) that links RadioLog sensor IDs to the database's sensors, keyed by
    /// RadioLog ID. A RadioLog ID holds the network ID in its upper part and the sensor's point ID
    /// in its lower four digits, e.g. 30012 is point 12 on network 3.
    /// The file is comma separated text: an optional first line "PrimarySite,&lt;site name&gt;",
    /// then one line per sensor: RadioLog ID, database serial number, RadioLog type, channels,
    /// serial number, name (the name takes the rest of the line).
    /// </summary>
    public class CSensorList : Dictionary<int, CSensorDesc>
    {
        private const int NetIdFactor = 10000;
        private const string PrimarySiteKey = "PrimarySite";

        public string sPrimarySite;

        public static int PID(int iRLogID)
        {
            return iRLogID % NetIdFactor;
        }

        public static int RLogNetID(int iRLogID)
        {
            return iRLogID / NetIdFactor;
        }

        public static int RLogID(int iRLogNetID, int iPID)
        {
            return iRLogNetID * NetIdFactor + iPID;
        }

        /// <summary>
        /// Reads a sensor list file. A line that cannot be read throws ArgumentException naming the
        /// line.
        /// </summary>
        public static CSensorList Load(string sFile)
        {
            CSensorList list = new CSensorList();
            int iLine = 0;
            foreach (string sLine in File.ReadAllLines(sFile, Encoding.UTF8))
            {
                iLine++;
                if (String.IsNullOrWhiteSpace(sLine))
                    continue;
                string[] fields = sLine.Split(new char[] { ',' }, 6);
                if (fields[0].Trim() == PrimarySiteKey && fields.Length > 1)
                {
                    list.sPrimarySite = sLine.Substring(sLine.IndexOf(',') + 1).Trim();
                    continue;
                }
                int iRLogID;
                CSensorDesc desc = new CSensorDesc();
                if (fields.Length < 6 ||
                    !int.TryParse(fields[0].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out iRLogID) ||
                    !int.TryParse(fields[1].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out desc.dbSensorID) ||
                    !int.TryParse(fields[2].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out desc.RLogType) ||
                    !int.TryParse(fields[3].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out desc.channels))
                    throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Sensor list {0}: line {1} cannot be read.", sFile, iLine));
                desc.serialNumber = fields[4].Trim();
                desc.name = fields[5].Trim();
                if (list.ContainsKey(iRLogID))
                    throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Sensor list {0}: RadioLog ID {1} is listed twice.", sFile, iRLogID));
                list.Add(iRLogID, desc);
            }
            return list;
        }

        /// <summary>Writes the list in the form Load reads.</summary>
        public void Save(string sFile)
        {
            StringBuilder sb = new StringBuilder();
            if (!String.IsNullOrWhiteSpace(sPrimarySite))
                sb.AppendLine(PrimarySiteKey + "," + sPrimarySite);
            foreach (KeyValuePair<int, CSensorDesc> kvp in this)
                sb.AppendLine(String.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", kvp.Key, kvp.Value.dbSensorID,
                    kvp.Value.RLogType, kvp.Value.channels, (kvp.Value.serialNumber ?? String.Empty).Replace(",", " "), kvp.Value.name));
            File.WriteAllText(sFile, sb.ToString(), Encoding.UTF8);
        }
    }
}
