/*
 * Reads and updates alarm records in SQL Server for a control device identified by its serial
 * number. BaseTypeFromSerialNo and AlarmTypeFromId read single values through
 * BaseDataAccess.GetObject. AckAlarms marks alarm log rows as acknowledged and, for acknowledged
 * ones, sets the matching enable column on the alarm's definition row. ActiveAlarmsOnBase returns
 * the ids of unacknowledged alarms with status 1 raised by sensors in the device's group. Each
 * method opens its own connection, and no state is shared between calls.
 */
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;

namespace ZALVERO.AlarmUnitLib
{
    internal class DataAccess : CommonDataAccess
    {
        internal static CONTROLDEVICETYPE BaseTypeFromSerialNo(string dbConnection, string serialNumber)
        {
            string sqlcommand = "SELECT controlDeviceType FROM dbo.controldevice WHERE controlDeviceSerialNo = @serialNo;";
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@serialNo", serialNumber ?? string.Empty) };
            object obj = BaseDataAccess.GetObject(dbConnection, sqlcommand, parameters, false);
            // Stays CONTROLDEVICE_COMMON when no device has this serial number or its type column
            // is NULL.
            CONTROLDEVICETYPE type = CONTROLDEVICETYPE.CONTROLDEVICE_COMMON;
            if (obj != null && !(obj is System.DBNull))
            {
                // The unboxing cast works only if the column value's type matches the enum's
                // underlying type.
                type = (CONTROLDEVICETYPE)obj;
            }
            return type;
        }

        internal static void AckAlarms(string dbConnection, string user, string serialNumber, DateTime date
                                , ALARMSTATUS status, IEnumerable<int> ids)
        {
            try
            {
                // The {0} placeholder takes one alarm id per loop pass, and the date is formatted
                // with the invariant culture. Acknowledged-by is the user text joined with the
                // device's name. The alarmAcknowledged = 0 condition leaves rows that are already
                // acknowledged unchanged.
                string sqlBase = "UPDATE dbo.alarmlog SET alarmAcknowledgedBy = @user"
                    + " + (SELECT controlDeviceName FROM dbo.controldevice WHERE controlDeviceSerialNo"
                    + " = @serialNo), alarmAcknowledgedDateTime = '" + date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "', alarmAcknowledged = 1"
                    + ", alarmStatus = " + ((int)status).ToString(CultureInfo.InvariantCulture) + " WHERE idAlarmLog = {0} AND alarmAcknowledged = 0;";

                using (SqlConnection con = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand("", con))
                {
                    // These parameters are added once and stay on the command while its text is
                    // replaced for each statement in the loop.
                    command.Parameters.AddWithValue("@user", user ?? string.Empty);
                    command.Parameters.AddWithValue("@serialNo", serialNumber ?? string.Empty);
                    con.Open();
                    foreach (int idAlarm in ids)
                    {
                        command.CommandText = string.Format(sqlBase, idAlarm.ToString(CultureInfo.InvariantCulture));
                        command.ExecuteNonQuery();
                        // Runs even when the UPDATE above matched no row, so an alarm that was
                        // already acknowledged still has its enable column set.
                        if (status == ALARMSTATUS.ALARM_ACKNOWLEDGED)
                        {
                            command.CommandText = "SELECT alarmType, Alarm_idAlarm, AdvanceAlarmProperties_idAdvanceAlarmProperty FROM dbo.alarmlog WHERE idAlarmLog = "
                                + idAlarm.ToString(CultureInfo.InvariantCulture) + ";";

                            using (SqlDataReader reader = command.ExecuteReader())
                            {
                                // Leaving through continue disposes the reader and skips the
                                // enable update for an id that has no row.
                                if (!reader.Read()) continue;
                                DBAlarmlogAlarmType alarmType = (DBAlarmlogAlarmType)reader.GetInt32(0);
                                // A NULL or non-positive Alarm_idAlarm routes the update to
                                // advancealarmproperties. For example, Alarm_idAlarm 0 with
                                // property id 7 updates row 7 there, while Alarm_idAlarm 12
                                // updates alarm row 12.
                                if (reader.IsDBNull(1) || reader.GetInt32(1) < 1)
                                    command.CommandText = "UPDATE dbo.advancealarmproperties SET " + DatabaseTypes.AlarmEnableColumn(alarmType) + " = 1"
                                        + " WHERE idAdvanceAlarmProperty = " + reader.GetInt32(2);
                                else
                                    command.CommandText = "UPDATE dbo.alarm SET " + DatabaseTypes.AlarmEnableColumn(alarmType) + " = 1"
                                        + " WHERE idAlarm = " + reader.GetInt32(1);
                            }
                            // Executes only after the reader is disposed, because the connection
                            // cannot run another command while a reader is open on it.
                            command.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (System.InvalidOperationException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 18310);
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 18310);
            }
        }

        /// <summary>
        /// Casts the result directly, with no check for a missing row or a NULL value as
        /// BaseTypeFromSerialNo does.
        /// </summary>
        internal static DBAlarmlogAlarmType AlarmTypeFromId(string dbConnection, int idAlarmLog)
        {
            string sqlcommand = "SELECT alarmType FROM dbo.alarmlog WHERE idAlarmLog = "
                + idAlarmLog.ToString(CultureInfo.InvariantCulture) + ";";
            return (DBAlarmlogAlarmType)BaseDataAccess.GetObject(dbConnection, sqlcommand, null, false);
        }

        /// <summary>
        /// Matches alarms to the device through sensor serial numbers and the sensor's control
        /// device group id, keeping only rows that are unacknowledged and have alarmStatus 1.
        /// </summary>
        internal static List<int> ActiveAlarmsOnBase(string dbConnection, string serialNumber)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand("SELECT idAlarmLog FROM dbo.alarmlog AL JOIN dbo.sensor SN ON AL.sensorSerialNo = SN.sensorSerialNo"
                    + " JOIN dbo.controldevice CD ON SN.controlDeviceGroupId = CD.idGroup"
                    + " WHERE CD.controlDeviceSerialNo = @serialNo AND AL.alarmAcknowledged = 0"
                    + " AND AL.alarmStatus = 1;", con))
                {
                    command.Parameters.AddWithValue("@serialNo", serialNumber ?? string.Empty);
                    List<int> ids = new List<int>();
                    con.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read()) ids.Add(reader.GetInt32(0));
                    }
                    return ids;
                }
            }
            catch (System.InvalidOperationException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 18311);
                // On failure, callers get an empty list, which they cannot tell apart from a
                // device that has no active alarms.
                return new List<int>();
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 18311);
                return new List<int>();
            }
        }
    }
}
