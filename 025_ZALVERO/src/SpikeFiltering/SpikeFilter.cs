/*
 * Loads per-property spike limits from the database once at construction, then filters one
 * sensor's samples on demand by calling the dbo.NoiseSpikeFilter stored procedure. The constructor
 * fills a dictionary keyed by upper-case property name from dbo.spikeFilterLimits, then adds
 * built-in limits for five standard properties missing from it. Filter reads the sensor's
 * non-compensation channels and maps each channel's property to a pair of delta and recovery
 * parameters. It runs the procedure only when some channel has complete, enabled limits. Database
 * and argument errors in either step are written to the event log instead of propagating.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;

using TELLERA.FeatureService;

using ServiceLogging;

namespace SpikeFiltering
{
    internal class SpikeFilter : IDisposable
    {
        // Attributes for holding spike filtering limits
        private static readonly object lockSpikeFilter = new object();
        private readonly string dbConnection;
        private bool disposed;

        // Internal class for holding Spike filter details
        private class CSpikeFilter
        {
            /// <summary>
            /// Enabled by default; only a database row with filterOn false, or a name that
            /// DefaultSpikeLimits does not list, turns it off.
            /// </summary>
            public bool bOn = true;
            /// <summary>
            /// NaN marks a NULL value read from the database, and Filter then sends NULL limits for
            /// that channel.
            /// </summary>
            public float fDelta;
            public float fRecovery;
        }

        // Internal concurrent dictionary used to hold the 
        // spike filter limits based upon a measurement type/channel
        private ConcurrentDictionary<string, CSpikeFilter> SpikeFilters;

        #region Constructors and Private Methods

        // Constructor
        internal SpikeFilter(string dbConnection)
        {
            this.dbConnection = dbConnection;

            // Limits are read only here, so later changes to the limits table are not seen by this
            // instance.
            BuildSpikeFilterLimits();
        }

        internal void Filter(int sensorId, DateTime firstSample)
        {
            bool noFilter = false;
            // Keeps int.MinValue unless the procedure runs; the result check that reads it is
            // inside the run branch.
            int nResult = int.MinValue;

            // These two parameters are always sent, and per-channel limit parameters are appended
            // as channel rows are read.
            var parameters = new List<SqlParameter>
                             {
                                 new SqlParameter("@SensorSerialNo", sensorId),
                                 new SqlParameter("@CaptureTime", firstSample)
                             };

            try
            {
                using (SqlConnection conn = new SqlConnection(dbConnection))
                {
                    conn.Open();

                    // Build !optional! filters dependent on the sensors property type
                    using (SqlCommand cmdProp = new SqlCommand(
                        @"SELECT propertyName, channelNumber
                          FROM dbo.sensorproperties SNP
                          JOIN dbo.sensortypeproperties STP ON SNP.idSensorProperties = STP.sensorProperties_idSensorProperties
                          JOIN dbo.sensor SN ON STP.sensorType_idSensorType = SN.idSensorType
                          WHERE sensorSerialNo = @id AND compensationChannel = 0 ORDER BY channelNumber;", conn))
                    {
                        cmdProp.Parameters.Add(new SqlParameter("@id", sensorId));
                        using (SqlDataReader reader = cmdProp.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Upper-cased with the invariant culture so the name matches the
                                // keys built by BuildSpikeFilterLimits.
                                string propertyName = reader.GetString(0).ToUpper(CultureInfo.InvariantCulture);
                                // Becomes the parameter suffix: channel 2 produces @LimitD2 and
                                // @LimitR2.
                                string channel = reader.GetInt32(1).ToString(CultureInfo.InvariantCulture);

                                // The stored procedure will sort out which limits to use
                                // NULL limits will result in default limits being used
                                if (!SpikeFilters.ContainsKey(propertyName) ||
                                    !SpikeFilters[propertyName].bOn ||
                                    float.IsNaN(SpikeFilters[propertyName].fDelta) ||
                                    float.IsNaN(SpikeFilters[propertyName].fRecovery))
                                {
                                    parameters.Add(new SqlParameter($"@LimitD{channel}", null));
                                    parameters.Add(new SqlParameter($"@LimitR{channel}", null));
                                }
                                else
                                {
                                    // Set when at least one channel has usable limits; if every
                                    // channel falls back to NULL, the procedure is never called.
                                    noFilter = true;

                                    parameters.Add(new SqlParameter($"@LimitD{channel}", SpikeFilters[propertyName].fDelta));
                                    parameters.Add(new SqlParameter($"@LimitR{channel}", SpikeFilters[propertyName].fRecovery));
                                }
                            }
                        }
                    }

                    // Apply filter if required
                    if (noFilter)
                    {
                        // The compliance trigger toggle, the procedure call and the result check
                        // all run under the shared lock.
                        lock (lockSpikeFilter)
                        {
                            // When compliant, the SynSvc1 trigger on sensordata is disabled for
                            // the duration of the procedure call.
                            if (FeatureAuthorisation.IsCompliant)
                            {
                                using (SqlCommand cmd = new SqlCommand("ALTER TABLE sensordata DISABLE TRIGGER SynSvc1;", conn))
                                { cmd.ExecuteNonQuery(); }
                            }

                            try
                            {
                                using (SqlCommand cmdFilter = new SqlCommand("dbo.NoiseSpikeFilter", conn))
                                {
                                    cmdFilter.CommandType = CommandType.StoredProcedure;
                                    cmdFilter.Parameters.AddRange(parameters.ToArray());
                                    SqlParameter ret = cmdFilter.Parameters.Add("@return", SqlDbType.Int);
                                    ret.Direction = ParameterDirection.ReturnValue;

                                    cmdFilter.ExecuteNonQuery();

                                    // The procedure's RETURN value; a negative value signals
                                    // failure.
                                    nResult = (int)ret.Value;
                                }
                            }
                            finally
                            {
                                // Runs in finally, so the trigger is re-enabled even when the
                                // procedure throws.
                                if (FeatureAuthorisation.IsCompliant)
                                {
                                    using (SqlCommand cmd = new SqlCommand("ALTER TABLE sensordata ENABLE TRIGGER SynSvc1;", conn))
                                    { cmd.ExecuteNonQuery(); }
                                }
                            }

                            if (nResult < 0)
                            {
                                // Codes -1 through -4 name the failing channel, so -3 reports
                                // channel 3; any lower code is reported as the raw number.
                                if (nResult >= -4)     // Delta < Recovery
                                {
                                    throw new ArgumentException($"SP dbo.NoiseSpikeFilter Delta must be >= Recovery, channel: {Math.Abs(nResult).ToString(CultureInfo.InvariantCulture)}");
                                }
                                throw new ArgumentException($"SP dbo.NoiseSpikeFilter error code : {nResult.ToString(CultureInfo.InvariantCulture)}");
                            }
                        }
                    }
                }
            }
            catch (ArgumentException ex)
            {
                // Exceptions thrown above end here: they are logged with event id 19010 and Filter
                // returns normally, so the caller is not told that the run failed.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 19010);
            }
            catch (SqlException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 19010);
            }
        }

        private void BuildSpikeFilterLimits()
        {
            // Recreated on each call, so the dictionary holds only the entries from this load.
            SpikeFilters = new ConcurrentDictionary<string, CSpikeFilter>();

            try
            {
                using (SqlConnection conn = new SqlConnection(dbConnection))
                using (SqlCommand cmd =
                    new SqlCommand("IF OBJECT_ID(N'dbo.spikeFilterLimits', N'U') IS NULL SELECT 0; ELSE SELECT 1;", conn))
                {
                    conn.Open();

                    if ((int)cmd.ExecuteScalar() > 0)
                    {
                        cmd.CommandText =
                            @"SELECT propertyName, filterOn, delta, recovery
                              FROM dbo.spikeFilterLimits SFL
                              JOIN dbo.sensorproperties SP ON SFL.idSensorProperties = SP.idSensorProperties";
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // filterOn is read as a boolean, so it must be non-NULL in every
                                // row.
                                CSpikeFilter limits = new CSpikeFilter { bOn = reader.GetBoolean(1) };
                                if (reader.IsDBNull(2))
                                {
                                    limits.fDelta = float.NaN;
                                }
                                else
                                {
                                    limits.fDelta = reader.GetFloat(2);
                                }
                                if (reader.IsDBNull(3))
                                {
                                    limits.fRecovery = float.NaN;
                                }
                                else
                                {
                                    limits.fRecovery = reader.GetFloat(3);
                                }
                                // TryAdd keeps the first row when two property names differ only
                                // in case.
                                SpikeFilters.TryAdd(reader.GetString(0).ToUpper(CultureInfo.InvariantCulture), limits);
                            }
                        }
                    }
                }
                
                // Add defaults for standard TELLERA parameters
                string[] defaultProperties = { "TEMPERATURE", "HUMIDITY", "LIGHT", "UV", "CO2" };

                // Defaults only fill gaps: a database row for HUMIDITY, even a disabled one, wins.
                // An exception above skips this loop, leaving only the rows read before the
                // failure.
                foreach (var item in defaultProperties)
                {
                    if (!SpikeFilters.ContainsKey(item))
                    {
                        SpikeFilters.TryAdd(item, DefaultSpikeLimits(item));
                    }
                }
            }
            catch (ArgumentException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 19011);
            }
            catch (SqlException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 19011);
            }
        }

        /// <summary>
        /// Built-in limits per property name: "co2" upper-cases to CO2, giving delta 50 and
        /// recovery 10; any unlisted name returns a disabled entry with zero limits.
        /// </summary>
        private CSpikeFilter DefaultSpikeLimits(string parameter)
        {
            CSpikeFilter limits = new CSpikeFilter();

            switch (parameter.ToUpper(CultureInfo.InvariantCulture))
            {
                case "TEMPERATURE":
                case "HUMIDITY":
                    limits.fDelta = 10.0F;
                    limits.fRecovery = 3.0F;
                    break;
                case "LIGHT":
                case "UV":
                    limits.fDelta = 300.0F;
                    limits.fRecovery = 50.0F;
                    break;
                case "CO2":
                    limits.fDelta = 50.0F;
                    limits.fRecovery = 10.0F;
                    break;
                default:
                    limits.bOn = false;
                    break;
            }
            return limits;
        }

        #endregion Constructors and Private Methods

        #region IDispose

        /// <summary>
        /// Connections are opened and closed within each call, so disposal has nothing to release
        /// and only sets the flag.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Further calls after the first leave the instance unchanged.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
            }
        }

        #endregion IDispose
    }
}
