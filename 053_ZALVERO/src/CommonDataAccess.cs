/*
 * Wraps database operations for sensor status text, alarm notes, activity and SMS log rows,
 * calibration units, control-device lookups and mail settings. A sensor's status is one string of
 * slots separated by "<>". The four-argument WriteSensorStatus reads the current string and hands
 * it to the five-argument overload, which splices the new text into one slot through
 * SensorStatusFormat and writes the result back. Each method opens its connection per call,
 * directly or through BaseDataAccess. Some methods log and rethrow SqlExceptions, while others log
 * them and return a default or leave values unchanged. Two nested classes hold unit metadata and
 * per-channel alarm limits.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using ZALVERO.MSGraphEmailLibrary;
using ServiceLogging;

namespace ZALVERO
{
    namespace WebLogDatabaseTypes
    {
        /// <summary>
        /// CommonDataAccess doesn't require much initialization, just wrapper functions for db operations.
        /// </summary>
        public class CommonDataAccess : BaseDataAccess
        {
            // Variant of WriteSensorStatus that reads current value from the database.
            public static string WriteSensorStatus(string sDBConnection, int iSensorDBSN, string sStatusText, int iStatusIndex, string sSensorStatus)
            {
                string sSensorStatusVal, sQuery = string.Empty;
                try
                {
                    // Nothing is written when there is no current status and the new text is
                    // exactly empty; the current value (null or empty) is returned as is. A null
                    // sStatusText skips this shortcut, and SensorStatusFormat then treats it as
                    // empty.
                    if (string.IsNullOrEmpty(sSensorStatus) && sStatusText == string.Empty)
                    {
                        return sSensorStatus;
                    }

                    // The update runs even when the rebuilt string equals the stored one.
                    sSensorStatusVal = SensorStatusFormat(sSensorStatus, sStatusText, iStatusIndex);

                    using (SqlConnection conn = new SqlConnection(sDBConnection))
                    {
                        // The status goes in as an N'' Unicode literal after quote doubling; the
                        // serial number is formatted invariantly so no culture-specific characters
                        // reach the SQL text.
                        sQuery = "UPDATE dbo.sensor SET sensorStatus = N'" + EscapeQuotationMarks(sSensorStatusVal) +
                                        "' WHERE sensorSerialNo = " + iSensorDBSN.ToString(CultureInfo.InvariantCulture);
                        using (SqlCommand cmd = new SqlCommand(sQuery, conn))
                        {
                            conn.Open();
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // Returns the string that was written, so a caller can keep it as the current
                    // status without reading it back.
                    return sSensorStatusVal;
                }
                catch (SqlException sqlex)
                {
                    CLogIF.WriteEventLogEntry(sqlex.Message + " " + sQuery, EventLogEntryType.Error, 8001);
                    throw sqlex;
                }
            }

            // Wrapper for udpating sensors table status field.
            public static void WriteSensorStatus(string dbConnection, int sensorDBSN, string statusText, int statusIndex)
            {
                // Stays null when no sensor row matches or its sensorStatus is NULL, and the
                // five-argument overload then treats the status as empty.
                string sSensorStatus = null;

                try
                {
                    using (SqlConnection conn = new SqlConnection(dbConnection))
                    {
                        using (SqlCommand cmd = new SqlCommand("SELECT sensorStatus FROM dbo.sensor WHERE sensorSerialNo = " + sensorDBSN.ToString(CultureInfo.InvariantCulture), conn))
                        {
                            conn.Open();

                            object oResult = cmd.ExecuteScalar();
                            if (oResult != null && !(oResult is DBNull))
                            {
                                sSensorStatus = (string)oResult;
                            }
                        }
                    }

                    // The write uses a new connection after the read connection is closed; the new
                    // string is built from the value just read.
                    WriteSensorStatus(dbConnection, sensorDBSN, statusText, statusIndex, sSensorStatus);
                }
                catch (SqlException sqlex)
                {
                    CLogIF.WriteEventLogEntry(sqlex.Message, EventLogEntryType.Error, 8002);
                    throw sqlex;
                }
            }

            public static string SensorStatusFormat(string sSensorStatus, string sStatusText, int iStatusIndex)
            {
                int iStatus;
                string sSensorStatusVal = string.Empty;

                if (sStatusText == null)
                {
                    sStatusText = string.Empty;
                }

                // With no current status, the text is placed after iStatusIndex separators: index
                // 2 with text -70 gives <><>-70. Blank text gives an empty string rather than bare
                // separators.
                if (string.IsNullOrWhiteSpace(sSensorStatus))
                {
                    if (string.IsNullOrWhiteSpace(sStatusText))
                    {
                        return string.Empty;
                    }

                    for (iStatus = 0; iStatus < iStatusIndex; ++iStatus)
                    {
                        sSensorStatusVal += "<>";
                    }

                    sSensorStatusVal += sStatusText;
                }
                else
                {
                    // StringSplitOptions.None keeps empty slots, so slot positions stay aligned
                    // with their indexes.
                    string[] sTempArray = sSensorStatus.Split(new string[] { "<>" }, StringSplitOptions.None);

                    // Copies each slot before the target, writing whitespace-only or missing slots
                    // as empty. Example: current 3.1 with index 2 gives 3.1<> and then 3.1<><>,
                    // because slot 1 doesn't exist.
                    for (iStatus = 0; iStatus < iStatusIndex; ++iStatus)
                    {
                        if (iStatus >= sTempArray.Length || string.IsNullOrWhiteSpace(sTempArray[iStatus]))
                        {
                            sSensorStatusVal += "<>";
                        }
                        else
                        {
                            sSensorStatusVal = sSensorStatusVal + sTempArray[iStatus] + "<>";
                        }
                    }

                    // The new text replaces the old slot, so empty text clears it but keeps the
                    // separators: current 3.1<>x<>-60 at index 0 with empty text gives <>x<>-60.
                    sSensorStatusVal += sStatusText;

                    // Slots after the target are appended unchanged. Example: current 3.1<>x<>-60,
                    // index 2, text -70 gives 3.1<>x<>-70, and this loop adds nothing because no
                    // slot comes after index 2.
                    for (iStatus = iStatusIndex + 1; iStatus < sTempArray.Length; ++iStatus)
                    {
                        sSensorStatusVal = sSensorStatusVal + "<>" + sTempArray[iStatus];
                    }
                }

                return sSensorStatusVal;
            }

            public static void AlarmNoteEntry(string sDBConnection, int iIdAlarmLog, string sNoteDesc, string sNoteBy)
            {
                string sQuery;
                try
                {
                    using (SqlConnection conn = new SqlConnection(sDBConnection))
                    {
                        // The note's time is the current UTC time formatted with DateFmt, not a
                        // value supplied by the caller.
                        sQuery = string.Format("INSERT INTO dbo.alarmNotes (noteDescription, noteEntryDateTime, idAlarmLog, noteBy) VALUES (N'{0}', '{1}', {2}, N'{3}')",
                                                                EscapeQuotationMarks(sNoteDesc),
                                                                DateTime.UtcNow.ToString(DateFmt, CultureInfo.InvariantCulture),
                                                                iIdAlarmLog.ToString(CultureInfo.InvariantCulture),
                                                                EscapeQuotationMarks(sNoteBy));
                        using (SqlCommand cmd = new SqlCommand(sQuery, conn))
                        {
                            conn.Open();
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                catch (SqlException sqlex)
                {
                    // The failure is only logged, and the caller gets no sign that the note wasn't
                    // stored.
                    CLogIF.WriteEventLogEntry(sqlex.Message, EventLogEntryType.Error, 8003);
                }
            }

            public static void ActivityLogEntry(string dbConnection, string activityNameLoc, string activityNameEng, DateTime date, string activityBy, int activityType, int idSite = -1, int idUser = -1, int counterSig = -1)
            {
                // Negative activityType, idSite, idUser or counterSig become SQL NULL, so the -1
                // defaults leave those columns empty. The local name is stored only when it
                // differs from the English one, and both are trimmed so their escaped form is at
                // most 400 characters.
                string query = $"INSERT INTO dbo.activitylog (activityName, activityDateTime, activityBy, idActivityType, idSites, idUser, idCounterSignature, activityNameLoc) " +
                                $"VALUES (N'{EscapeQuotationMarks(activityNameEng, 400)}', '{date.ToString(DateFmt, CultureInfo.InvariantCulture)}', @activityBy , " +
                                $"{(activityType < 0 ? "NULL" : activityType.ToString(CultureInfo.InvariantCulture))}, " +
                                $"{(idSite < 0 ? "NULL" : idSite.ToString(CultureInfo.InvariantCulture))}, " +
                                $"{(idUser < 0 ? "NULL" : idUser.ToString(CultureInfo.InvariantCulture))}, " +
                                $"{(counterSig < 0 ? "NULL" : counterSig.ToString(CultureInfo.InvariantCulture))}, " +
                                $"{(activityNameEng == activityNameLoc ? "NULL" : $"N'{EscapeQuotationMarks(activityNameLoc, 400)}'")});";
                // Runs through ExecuteNonQuery with propogateErrors false, so a failed insert is
                // logged there with id 25704, and its -1 result is ignored here.
                BaseDataAccess.ExecuteNonQuery(dbConnection, query, new[] { new SqlParameter("@activityBy", activityBy ?? string.Empty) });
            }

            // Pass in SensorDBSN and channelNo if increasing precision with access to database.
            public static void ReplaceWithCalUnits(string dbConnection, int SensorDBSN, int ChannelNo, ref string units)
            {
                // Runs two lookups on one command: first the id of the Units calibration
                // description, then this sensor channel's alternateValue for that id. units
                // changes only when both return a non-NULL value; otherwise, and after a logged
                // SqlException, the caller's value stays.
                try
                {
                    using (SqlConnection conn = new SqlConnection(dbConnection))
                    {
                        using (SqlCommand cmd = new SqlCommand("SELECT idCalibrationDescription FROM dbo.calibrationdescription WHERE description = 'Units'", conn))
                        {
                            cmd.Connection.Open();

                            object sqlval = cmd.ExecuteScalar();

                            // The connection closes after each query and reopens for the next, and
                            // the second query reuses the same command by replacing its
                            // CommandText.
                            cmd.Connection.Close();

                            if (sqlval != null && !(sqlval is DBNull))
                            {
                                // The (int) cast requires the id column to be an SQL int; any
                                // other type throws InvalidCastException.
                                string sdesc = ((int)sqlval).ToString(CultureInfo.InvariantCulture);

                                cmd.CommandText = "SELECT alternateValue FROM dbo.calibrationdata WHERE Sensor_sensorSerialNo = " + SensorDBSN.ToString(CultureInfo.InvariantCulture) +
                                   " AND channelNo = " + ChannelNo.ToString(CultureInfo.InvariantCulture) + " AND idCalibrationDescription = " + sdesc;

                                cmd.Connection.Open();

                                sqlval = cmd.ExecuteScalar();

                                cmd.Connection.Close();

                                if (sqlval != null && !(sqlval is DBNull))
                                {
                                    units = (string)sqlval;
                                }
                            }
                        }
                    }
                }
                catch (SqlException sqlex)
                {
                    CLogIF.WriteEventLogEntry(sqlex.Message, EventLogEntryType.Error, 8005);
                }
            }

            public static void WriteSMSLogEntry(string dbConnection, string entryLoc, string entryEng)
            {
                var sDateTime = DateTime.UtcNow.ToString(DateFmt, CultureInfo.InvariantCulture);
                // Both texts are trimmed so their escaped form is at most 253 characters; the
                // local text is stored only when it differs from the English one, and the time is
                // current UTC.
                var query = "INSERT INTO dbo.SMSLog (smsEntry, smsDateTime, smsEntryLoc) VALUES (N'" + EscapeQuotationMarks(entryEng, 253) + "', '" + sDateTime
                            + (entryLoc == entryEng ? "', NULL)" : "', N'" + EscapeQuotationMarks(entryLoc, 253) + "')");
                // Errors are logged by ExecuteNonQuery and not rethrown, so this method never
                // reports a failed insert.
                BaseDataAccess.ExecuteNonQuery(dbConnection, query);
            }

            public static string GetDeviceNameFromSerialNo(string dbConnection, string sn)
            {
                try
                {
                    // Spaces are stripped from the stored serial number but not from sn, so the
                    // caller must pass the serial without spaces.
                    var q = "SELECT controlDeviceName FROM dbo.controldevice WHERE REPLACE(controlDeviceSerialNo,' ','') = @sn;";

                    using (SqlConnection conn = new SqlConnection(dbConnection))
                    using (SqlCommand comm = new SqlCommand(q, conn))
                    {
                        comm.Parameters.AddWithValue("@sn", sn ?? string.Empty);
                        conn.Open();

                        using (SqlDataReader reader = comm.ExecuteReader())
                        {
                            var devName = string.Empty;
                            while (reader.Read())
                            {
                                // More than one match gives an empty string, triggered by the row
                                // after a non-blank name: rows A then B return empty. If the first
                                // name is blank, a later row simply replaces it.
                                if (!string.IsNullOrWhiteSpace(devName))
                                    return string.Empty;

                                devName = reader.GetString(0);
                            }
                            return devName;
                        }
                    }
                }
                catch (SqlException sqlEx)
                {
                    CLogIF.WriteEventLogEntry(sqlEx.Message, EventLogEntryType.Error, 8006);
                    return string.Empty;
                }
            }

            public static int GetSiteFromControlDevice(string dbConnection, string controlDeviceName)
            {
                var query = $"SELECT TOP 1 idSites FROM dbo.controldevice WHERE controlDeviceName = @controlDeviceName;";
                var siteDbObj = GetObject(dbConnection, query, new[] { new SqlParameter("@controlDeviceName", controlDeviceName) });

                // -1 covers no matching device, a NULL idSites and a logged query error, because
                // GetObject returns null on error.
                if (siteDbObj == null || siteDbObj is DBNull)
                    return -1;

                return (int)siteDbObj;
            }

            public static EntraSettings GetEntraSettings(string dbConnection)
            {
                var returnData = new EntraSettings();

                try
                {
                    using (SqlConnection conn = new SqlConnection(dbConnection))
                    using (SqlCommand comm = new SqlCommand("SELECT enableEntra, tenantId, clientId, clientSecret, fromAddress, BCCAddress FROM dbo.entraSettings", conn))
                    {
                        conn.Open();

                        using (SqlDataReader reader = comm.ExecuteReader())
                        {
                            // With no settings row, EnableEntra is false and every other field
                            // keeps the default from EntraSettings' constructor.
                            if (!reader.Read())    // Shouldn't happen!
                            {
                                returnData.EnableEntra = false;
                                return returnData;
                            }

                            // Columns 0, 1, 2 and 4 are read without a NULL check, so they must
                            // hold values; a NULL makes the typed getter throw.
                            returnData.EnableEntra = reader.GetBoolean(0);
                            returnData.TenantId = reader.GetString(1);

                            returnData.ClientId = reader.GetString(2);

                            // ClientSecret and BCCAddress may be NULL, and both NULL and empty are
                            // stored as an empty string.
                            if (reader.IsDBNull(3) || reader.GetString(3) == string.Empty)
                                returnData.ClientSecret = string.Empty;
                            else
                                returnData.ClientSecret = reader.GetString(3);

                            returnData.FromAddress = reader.GetString(4);

                            if (reader.IsDBNull(5) || reader.GetString(5) == string.Empty)
                                returnData.BCCAddress = string.Empty;
                            else
                                returnData.BCCAddress = reader.GetString(5);

                        }
                        conn.Close();
                    }

                    return returnData;
                }
                catch (ArgumentException iOpEx)
                {
                    CLogIF.WriteEventLogEntry(iOpEx.Message, EventLogEntryType.Error, 28003);
                    return returnData;
                }
            }

            public class ParameterUnits
            {
                public string propertyName { get; set; }
                public string defaultUnits { get; set; }
                public string availableGlobalUnits { get; set; }
                public string title { get; set; }
            }

            public class AlarmLimit
            {
                public int channel;
                public float? highAlarm;
                public float? lowAlarm;
                public float? highRange;
                public float? lowRange;
                public float? rateOfChange;
                public int? rateOfChangePeriod;
                public int idSensorProperties;
                public bool HasLimit
                {
                    get
                    {
                        // Any level or range bound is enough, but rate of change counts only when
                        // both rate and period are set, because && binds tighter than ||. Example:
                        // rateOfChange 2.5 with no period and no other bound gives false.
                        return highAlarm.HasValue || lowAlarm.HasValue ||
                                highRange.HasValue || lowRange.HasValue ||
                                rateOfChange.HasValue && rateOfChangePeriod.HasValue;
                    }
                }
            }
        }
    }
}
