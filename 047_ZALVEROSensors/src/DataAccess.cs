/*
 * Reads sensor configuration from a SQL Server database: one query returns per-channel
 * out-of-service flags from a sensor's alarm rows, and another returns one sensor's settings
 * joined with its grid site and control device type. Each method opens its own connection from the
 * given connection string and disposes it before returning, so the calls share no state. SQL
 * errors are written to the event log under a separate event ID for each method. After that, the
 * channel query returns what it had read, while the sensor query rethrows.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Diagnostics;
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;

namespace ZALVERO.Sensors
{
    public class DataAccess : BaseDataAccess
    {
        /// <summary>
        /// Returns one flag per channel at index channelNumber minus one, so channel numbers are
        /// read as starting at 1.
        /// </summary>
        internal static bool[] GetChannelsOutOfService(string dbConnection, int sensorDBSN)
        {
            // Starts with four channels, all false, so a channel with no alarm row reads as in
            // service.
            bool[] ch_out_of_servc = new bool[4];

            try
            {
                string sql = "SELECT channelOutOfService, channelNumber FROM dbo.alarm"
                    + " WHERE Sensor_sensorSerialNo = " + sensorDBSN.ToString(CultureInfo.InvariantCulture) + ";";
                using (SqlConnection cn = new SqlConnection(dbConnection))
                using (SqlCommand cmd = new SqlCommand(sql, cn))
                {
                    cn.Open();
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            int c = dr.GetInt32(1);
                            // Grows the array to fit a higher channel number. Array.Resize keeps
                            // earlier flags, and new slots start false. For example, rows for
                            // channels 2 and 6 give an array of six entries, with indexes 1 and 5
                            // set from the database.
                            if (ch_out_of_servc.Length < c)
                            {
                                Array.Resize( ref ch_out_of_servc, c );
                            }

                            ch_out_of_servc[c - 1] = dr.GetBoolean(0);
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught here. Flags read before the failure are still
                // returned, so the caller gets no signal that the read failed.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 5901);
            }

            return ch_out_of_servc;
        }

        /// <summary>
        /// Holds one sensor row. sensorOutOfService starts true, so a sensor that is not found
        /// stays marked out of service.
        /// </summary>
        public class SensorInfo
        {
            public int sensorDBSN = 0;
            public int sensorType = 0;
            public int iDSite = 0;
            public int digital = 0;
            public string hardwareSerialNo = null;
            public string sensorName = null;
            public string sensorStatus = null;
            public bool sensorOutOfService = true;
            public bool ignore = false;
            public CONTROLDEVICETYPE controlDevType = 0;
            public bool calibrationMode = false;
            public INPUTTYPE inputType = 0;
        }
        
        /// <summary>
        /// Takes the first non-deleted sensor with this physical ID in the control device group.
        /// srGroup is used only in the not-found log message.
        /// </summary>
        public static SensorInfo GetSensorInfo( string dbConnection, int PID, int srGroupId, string srGroup )
        {
            SensorInfo snsr = new SensorInfo();
            try
            {
                string sql = "SELECT TOP 1 S.sensorSerialNo, S.HardwareSerialNo, S.sensorStatus, S.digital, S.sensorOutOfService, S.idSensorType, "
                    + " GS.idSites, S.sensorName, CD.controlDeviceType, S.calibrationMode, S.inputType FROM dbo.sensor S JOIN dbo.gridsensor GS ON S.sensorSerialNo = GS.sensorSerialNo" +
                    " JOIN dbo.controldevice CD ON CD.idGroup = S.controlDeviceGroupId" +
                    " WHERE S.controlDeviceGroupId =  "
                    + srGroupId.ToString(CultureInfo.InvariantCulture) + " AND S.physical_ID = " + PID.ToString(CultureInfo.InvariantCulture)
                    + " AND S.deleted = 0;";
                using (SqlConnection cn = new SqlConnection(dbConnection))
                using (SqlCommand cmd = new SqlCommand(sql, cn))
                {
                    cn.Open();
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // A missing row is not an error: the defaults are kept and ignore is set
                        // so the caller can skip this sensor.
                        if (!dr.Read())
                        {
                            CLogIF.WriteDebugLine(string.Format("PID {0} not found in sensor table; Ctl Dev Group: {1}, Ctl Dev Group ID: {2}.", PID, srGroup, srGroupId));
                            snsr.ignore = true;
                        }
                        else
                        {
                            snsr.sensorDBSN = dr.GetInt32(0);

                            // The two nullable text columns become empty strings. The remaining
                            // columns are read without null checks.
                            if (!dr.IsDBNull(1))
                                snsr.hardwareSerialNo = dr.GetString(1);
                            else
                                snsr.hardwareSerialNo = string.Empty;

                            if (!dr.IsDBNull(2))
                                snsr.sensorStatus = dr.GetString(2);
                            else
                                snsr.sensorStatus = string.Empty;

                            snsr.digital = dr.GetInt32(3);
                            snsr.sensorOutOfService = dr.GetBoolean(4);
                            snsr.sensorType = dr.GetInt32(5);
                            snsr.iDSite = dr.GetInt32(6);
                            snsr.sensorName = dr.GetString(7);
                            // The stored integers are cast straight to the enum types, with no
                            // check that they are defined values.
                            snsr.controlDevType = (CONTROLDEVICETYPE)dr.GetInt32(8);
                            snsr.calibrationMode = dr.GetBoolean(9);
                            snsr.inputType = (INPUTTYPE)dr.GetInt32(10);
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                // Unlike the channel query, an error here is logged and then passed on to the
                // caller.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 5902);
                throw ex;
            }

            return snsr;
        }
    }
}
