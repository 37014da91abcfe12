/*
 * Reads sensor readings from SQL Server for one sensor and a capture-time window, and turns them
 * into report rows. GetStats returns the mean, minimum and maximum of each channel, and
 * GetEvnPolData returns what percentage of readings fell inside fixed temperature and humidity
 * limits. Both methods open their own connection, pass the window as parameters and label rows
 * with the shared unit strings. A database error is logged and yields an empty list, while missing
 * data raises InvalidDataException to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;

using ServiceLogging;

namespace ZALVERO.NTEnvMonReport
{
  [DataObject]
  internal class StatSummary
  {
    /// <summary>
    /// Row labels used by both methods: channel 2 rows get this humidity label and channel 1 rows
    /// the temperature label.
    /// </summary>
    private String sHumUnits = "RH (%)";
    private String sTempUnits = "T (C)";
    private String sBothIn = "Both T & RH in spec'";

    [DataObjectMethod(DataObjectMethodType.Select)]
    public IList<StatSummaryData> GetStats (String sDBConnection, Int32 iSensorDBSN, String startTime, String endTime)
    {
      // Gets two rows when data exists, temperature first and humidity second; stays empty if the
      // reader returns no row.
      var lResults = new List<StatSummaryData>();

      try
      {
        using (var conn = new SqlConnection(sDBConnection))
        using (var cmd = new SqlCommand("SELECT ROUND(AVG(channel1_Data), 1), " +
                                               "ROUND(MIN(channel1_Data), 1), " +
                                               "ROUND(MAX(channel1_Data), 1), " +
                                               "ROUND(AVG(channel2_Data), 1), " +
                                               "ROUND(MIN(channel2_Data), 1), " +
                                               "ROUND(MAX(channel2_Data), 1) " +
                                        "FROM dbo.sensordata " +
                                        "WHERE Sensor_sensorSerialNo = " + iSensorDBSN.ToString(CultureInfo.InvariantCulture) + " " +
                                          "AND capturetime >= @startTime " +
                                          "AND captureTime < @endTime",
                                        conn))
        {
          // Null times are sent as empty strings instead of as null parameter values.
          cmd.Parameters.AddWithValue("@startTime", startTime ?? String.Empty);
          cmd.Parameters.AddWithValue("@endTime", endTime ?? String.Empty);
          cmd.CommandTimeout = 120;
          conn.Open();
          using (var rdr = cmd.ExecuteReader())
          {
            if (rdr.Read())
            {
              // AVG is NULL when no reading falls in the window, so this tests for an empty
              // window. Checking only the averages is enough, because MIN and MAX of a column are
              // NULL exactly when its AVG is.
              if (!rdr.IsDBNull(0) && !rdr.IsDBNull(3))
              {
                var downSummary = new StatSummaryData();
                downSummary.ChanUnits = sTempUnits;
                downSummary.Mean = rdr.GetDouble(0);
                downSummary.Min = rdr.GetDouble(1);
                downSummary.Max = rdr.GetDouble(2);
                lResults.Add(downSummary);

                var upSummary = new StatSummaryData();
                upSummary.ChanUnits = sHumUnits;
                upSummary.Mean = rdr.GetDouble(3);
                upSummary.Min = rdr.GetDouble(4);
                upSummary.Max = rdr.GetDouble(5);
                lResults.Add(upSummary);
              }
              else
              {
                // The reader is closed before the command is reused, so the second query can run
                // on the same connection to look up the sensor name for the error message.
                rdr.Close();
                cmd.CommandText = "SELECT sensorName FROM dbo.sensor " +
                                  "WHERE sensorSerialNo = " + iSensorDBSN.ToString(CultureInfo.InvariantCulture) + ";";
                throw new InvalidDataException("Missing channel data required by NTEnvMonReport, for Sensor: " + (String)cmd.ExecuteScalar());
              }
            }

          }

        }

        return lResults;
      }
      catch (SqlException ex)
      {
        CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 27021);
      }

      // Reached only after a SqlException has been logged; InvalidDataException is not caught here
      // and reaches the caller.
      return new List<StatSummaryData>();
    }



    [DataObjectMethod(DataObjectMethodType.Select)]
    public List<EnvPolData> GetEvnPolData(String sDBConnection, Int32 iSensorDBSN, String startTime, String endTime)
    {
      var results = new List<EnvPolData>();

      // Inclusive limits: a reading of exactly 22 or 40 still counts as in spec.
      const Double dMinTemp = 5;
      const Double dMaxTemp = 22;
      const Double dMinHumidity = 40;
      const Double dMaxHumidity = 65;

      // chan1 = temperature 
      // chan2 = humidity

      String sSensorSN = iSensorDBSN.ToString(CultureInfo.InvariantCulture);

      try
      {
        // Builds one result row with four counts: all temperature readings in the window,
        // temperature in range, humidity in range, and rows where both are in range.
        String query = "SELECT " +
            "(" +
            "SELECT COUNT(channel1_Data) " +
            "FROM dbo.sensordata " +
            "WHERE Sensor_sensorSerialNo = " + sSensorSN +
            " AND captureTime >= @startTime AND captureTime < @endTime" +
            "), " +
            "(" +
            "SELECT COUNT(channel1_Data) " +
            "FROM dbo.sensordata " +
            "WHERE Sensor_sensorSerialNo = " + sSensorSN +
            " AND captureTime >= @startTime AND captureTime < @endTime" +
            " AND channel1_Data >= " + dMinTemp.ToString(CultureInfo.InvariantCulture) +
            " AND channel1_Data <= " + dMaxTemp.ToString(CultureInfo.InvariantCulture) +
            "), " +
            "(" +
            "SELECT COUNT(channel2_Data) " +
            "FROM dbo.sensordata " +
            "WHERE Sensor_sensorSerialNo = " + sSensorSN +
            " AND captureTime >= @startTime AND captureTime < @endTime" +
            " AND channel2_Data >= " + dMinHumidity.ToString(CultureInfo.InvariantCulture) +
            " AND  channel2_Data <= " + dMaxHumidity.ToString(CultureInfo.InvariantCulture) +
            "), " +
            "(" +
            "SELECT COUNT(channel2_Data) " +
            "FROM dbo.sensordata " +
            "WHERE Sensor_sensorSerialNo = " + sSensorSN +
            " AND captureTime >= @startTime AND captureTime < @endTime" +
            " AND channel1_Data >= " + dMinTemp.ToString(CultureInfo.InvariantCulture) +
            " AND channel1_Data <= " + dMaxTemp.ToString(CultureInfo.InvariantCulture) +
            " AND channel2_Data >= " + dMinHumidity.ToString(CultureInfo.InvariantCulture) +
            " AND  channel2_Data <= " + dMaxHumidity.ToString(CultureInfo.InvariantCulture) +
            ");";

            // Assigned only in the success branch; every other path throws, so they are set
            // whenever the code below runs.
            Double dTempBounded, dHumidityBounded, dBothBounded;   
        using (var conn = new SqlConnection(sDBConnection))
        using (var cmd = new SqlCommand(query, conn))
        {
          cmd.Parameters.AddWithValue("@startTime", startTime ?? String.Empty);
          cmd.Parameters.AddWithValue("@endTime", endTime ?? String.Empty);
          cmd.CommandTimeout = 120;
          conn.Open();
          using (var rdr = cmd.ExecuteReader())
          {
            if (rdr.Read())
            {
              // COUNT never returns NULL, so only the zero-count test can fire. When no rows match,
              // column 0 is zero and this throws rather than dividing by zero.
              if (!rdr.IsDBNull(0) && !rdr.IsDBNull(3) && rdr.GetInt32(0) > 0)
              {
                // Column 0 is the denominator for all three percentages. For example, 200 readings
                // with 150 temperature readings in range give 75.0.
                Double dTotal = rdr.GetInt32(0);

                    dBothBounded = rdr.GetInt32(3) * 100d / dTotal;
                    dHumidityBounded = rdr.GetInt32(2) * 100d / dTotal;
                    dTempBounded = rdr.GetInt32(1) * 100d / dTotal;
              }
              else
              {
                throw new InvalidDataException("Missing channel data required by NTEnvMonReport, for Sensor DB SN: " + iSensorDBSN.ToString(CultureInfo.InvariantCulture));
              }
            }
            else
            {
              throw new InvalidDataException("Query failed to return data - " + query);
            }
          }

        }

                EnvPolData tempEnvPol = new EnvPolData();
                tempEnvPol.DescLmt = sTempUnits + " between";
                // The limits are shown as text, so these give "5" and "22".
                tempEnvPol.LowerLmt = dMinTemp.ToString();
                tempEnvPol.UpperLmt = dMaxTemp.ToString();
                // The cast drops the fraction instead of rounding: 199 of 200 gives 99.5 and is
                // stored as 99.
                tempEnvPol.LmtInSpec = (Int32)dTempBounded;
                results.Add(tempEnvPol);

                EnvPolData humEnvPol = new EnvPolData();
                humEnvPol.DescLmt = sHumUnits + " between";
                humEnvPol.LowerLmt = dMinHumidity.ToString();
                humEnvPol.UpperLmt = dMaxHumidity.ToString();
                humEnvPol.LmtInSpec = (Int32)dHumidityBounded;
                results.Add(humEnvPol);

                EnvPolData bothEnvPol = new EnvPolData();
                bothEnvPol.DescLmt = sBothIn;
                // The combined row has no single range, so both limit cells are left blank.
                bothEnvPol.LowerLmt = String.Empty;
                bothEnvPol.UpperLmt = String.Empty;
                bothEnvPol.LmtInSpec = (Int32)dBothBounded;
                results.Add(bothEnvPol);
                

                return results;
      }
      catch (SqlException ex)
      {
        // Logs the message, then falls through to return an empty list, so callers cannot tell a
        // database failure from a window that returned no rows.
        CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 27020);
      }

      return new List<EnvPolData>();
    }

  }
}
