/*
 * Keeps a sensor's status as a list of text slots joined by "<>". It replaces the slot at a given
 * index and stores the result in the sensor's row. WriteSensorStatus builds the new string with
 * SensorStatusFormat, writes it to dbo.sensor and returns it. If a SqlException occurs, it logs
 * event 8001 and returns the old status unchanged, so the caller's copy still matches what the
 * database last accepted.
 */
using System;
using ServiceLogging;
using System.Data.SqlClient;
using System.Globalization;

namespace TELLERAArchiveService
{
    internal static class CDBFunctions
    {

        #region SENSOR STATUS

        /// <summary>
        /// Doubles every single quote, which is how a quote is written inside a SQL string literal.
        /// </summary>
        public static string EscapeQuotationMarks(string sText)
        {
            return sText.Replace("'", "''");
        }

        internal static string WriteSensorStatus(string sDBConnection, int iSensorDBSN, string sStatusText, int iStatusIndex,string sSensorStatus )
        {
            try
            {
                // Returns without touching the database when there is no old status and the new
                // text is empty. A null sStatusText does not take this shortcut;
                // SensorStatusFormat treats it as empty.
                if ((sSensorStatus == null || sSensorStatus == String.Empty) &&
                    sStatusText == String.Empty)
                    return sSensorStatus;

                string sTemp = SensorStatusFormat(sSensorStatus, sStatusText, iStatusIndex);

                using (SqlConnection SQLConn = new SqlConnection(sDBConnection))
                using (SqlCommand updateSQL = new SqlCommand(

                    "UPDATE dbo.sensor SET sensorStatus = @sensorStatus" +
                    " WHERE sensorSerialNo = " + iSensorDBSN.ToString(CultureInfo.InvariantCulture), SQLConn))
                {
                    // The status text goes in as a parameter. The serial number is formatted with
                    // the invariant culture so the digits are the same on any locale.
                    updateSQL.Parameters.Add(new SqlParameter("@sensorStatus", sTemp));

                    SQLConn.Open();
                    updateSQL.ExecuteNonQuery();
                }
                return sTemp;
            }
            catch (SqlException Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.Message, System.Diagnostics.EventLogEntryType.Error, 8001);
                // Returning the old status on failure lets the caller keep using the value that is
                // still stored.
                return sSensorStatus;
            }
        }


        /// <summary>
        /// Splits the old status on "&lt;&gt;", keeps the slots before iStatusIndex, puts the new
        /// text in that slot and appends the slots after it. Example: old "a&lt;&gt;b&lt;&gt;c",
        /// text "X", index 1 gives "a&lt;&gt;X&lt;&gt;c". An empty text clears the slot, so
        /// "a&lt;&gt;&lt;&gt;c".
        /// </summary>
        internal static string SensorStatusFormat(string sSensorStatus, string sStatusText, int iStatusIndex)
        {
            // Handle empty initial field and no status
            string sTemp = string.Empty;
            int iCount = 0;

            if (sStatusText == null)
                sStatusText = String.Empty;

            // With no old status, the slot is reached by padding alone. Example: index 2, text "X"
            // gives "<><>X". Blank text gives an empty string.
            if (String.IsNullOrWhiteSpace(sSensorStatus))
            {
                if (String.IsNullOrWhiteSpace(sStatusText))
                {
                    return String.Empty;
                }
                else
                {
                    iCount = 0;
                    while (iCount < iStatusIndex)
                    {
                        sTemp += "<>";
                        iCount += 1;
                    }

                    sTemp += sStatusText;
                    return sTemp;
                }
            }
            else
            {
                string[] sStatus = sSensorStatus.Split(new string[] { "<>" }, StringSplitOptions.None);

                iCount = 0;
                while (iCount < iStatusIndex)
                {
                    // Pads past the end of the old list and drops whitespace-only slots. Example:
                    // old "a", index 2, text "X" gives "a<><>X".
                    if (iCount >= sStatus.Length || String.IsNullOrWhiteSpace(sStatus[iCount]))
                        sTemp += "<>";
                    else
                        sTemp += sStatus[iCount] + "<>";
                    iCount += 1;
                }
                sTemp += sStatusText;

                // Starts after the replaced slot, so that slot's old text is dropped and every
                // later slot is kept in order.
                iCount = iStatusIndex + 1;
                while (iCount < sStatus.Length)
                {
                    sTemp += "<>" + sStatus[iCount];
                    iCount += 1;
                }
                return sTemp;
            }
        }
        #endregion

    }
}
