/*
 * Loads per-material upper and lower limits from the database into a concurrent dictionary keyed
 * by the upper-cased material short name, then adds default limits for any of five fixed materials
 * the database did not supply. SaveThresholds reads the mPanel materials of one unit, turns each
 * into a val_/pass_ parameter pair from the cached limits, and calls the SetData stored procedure
 * only if at least one material has usable limits. When the feature authorisation is compliant,
 * SetData runs between a disable-logging and an enable-logging command. SQL and argument errors
 * are written to the event log and not rethrown.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using TELLERA.FeatureService;

internal class ThresholdCache : IDisposable
{
    /// <summary>
    /// use to lock access to the limits update in SaveThresholds
    /// </summary>
    static object objLock = new object();

    /// <summary>
    /// Each method opens its own connection from this string; no connection is kept between calls.
    /// </summary>
    string _connStr;
    bool disposed;

    // dictionary to hold optimal forecast limits for MPanels
    ConcurrentDictionary<string, ThresholdEntry> dicLimits;

    /// <summary>
    /// Load runs here, so construction queries the database; its SQL and argument errors are
    /// logged, not thrown.
    /// </summary>
    internal ThresholdCache(string connStr)
    {
        _connStr = connStr;
        Load();
    }

    /// <summary>
    /// Sets db control for Walkway Forecast limits.
    /// </summary>
    /// <param name="iUnitId">ID for unit that was changed</param>
    internal void SaveThresholds(int iUnitId, DateTime timeStamp)
    {
        // Set only when some material has enabled, non-NaN limits; if none has, no update is sent
        // at all.
        bool blnCreateSql = false;
        int iSqlRowCount = int.MinValue;
        // unitId and StartTime are always sent; the reader loop below appends two more parameters
        // per material row.
        List<SqlParameter> ParametersSetData = new List<SqlParameter>
        {
            new SqlParameter("unitId", iUnitId),
            new SqlParameter("StartTime", timeStamp)
        };

        try
        {
            using (SqlConnection connection = new SqlConnection(_connStr))
            {
                connection.Open();

                // get optimal limits for mPanels, if comparison can be done for mPanel
                using (SqlCommand sqlCommand = new SqlCommand(EMSDALQueries.GetMPanelIds, connection))
                {
                    sqlCommand.Parameters.Add(new SqlParameter("unitId", iUnitId));

                    using (SqlDataReader result = sqlCommand.ExecuteReader())
                    {
                        string strMaterialShort;
                        int iMaterialId;
                        string strMaterialId;

                        while (result.Read())
                        {
                            // Upper-cased with the invariant culture so it matches the keys built
                            // in Load.
                            strMaterialShort = result.GetString(0).ToUpper(CultureInfo.InvariantCulture);
                            iMaterialId = result.GetInt32(1);
                            // Parameter names come from the material id, e.g. id 7 gives val_7 and
                            // pass_7.
                            strMaterialId = iMaterialId.ToString(CultureInfo.InvariantCulture);

                            // A material that is missing from the cache, disabled, or has either
                            // limit NaN gets DBNull for both parameters, so the procedure receives
                            // a null pair rather than half a pair.
                            if (!dicLimits.ContainsKey(strMaterialShort) ||
                                !dicLimits[strMaterialShort].isEnabled ||
                                float.IsNaN(dicLimits[strMaterialShort].upperLimit) ||
                                float.IsNaN(dicLimits[strMaterialShort].lowerLimit))
                            {
                                // optimal limit not working
                                ParametersSetData.Add(new SqlParameter("val_" + strMaterialId, DBNull.Value));
                                ParametersSetData.Add(new SqlParameter("pass_" + strMaterialId, DBNull.Value));
                            }
                            else
                            {
                                blnCreateSql = true;
                                // val_ carries the upper limit and pass_ the lower limit.
                                ParametersSetData.Add(new SqlParameter("val_" + strMaterialId, dicLimits[strMaterialShort].upperLimit));
                                ParametersSetData.Add(new SqlParameter("pass_" + strMaterialId, dicLimits[strMaterialShort].lowerLimit));
                            }
                        }
                    }
                }

                // update settings
                if (blnCreateSql)
                {
                    // Held across disable, SetData and enable so another caller's SetData cannot
                    // run inside this caller's disabled-logging window.
                    lock (objLock)
                    {
                        if (FeatureAuthorisation.IsCompliant)
                        {
                            using (SqlCommand sqlCommand = new SqlCommand(EMSDALQueries.DisableLoggingSetData, connection)) { sqlCommand.ExecuteNonQuery(); }
                        }

                        // The finally re-enables logging even when SetData throws.
                        try
                        {
                            using (SqlCommand sqlCommand = new SqlCommand(EMSDALQueries.SetData, connection))
                            {
                                sqlCommand.CommandType = CommandType.StoredProcedure;
                                sqlCommand.Parameters.AddRange(ParametersSetData.ToArray());
                                // The return-value parameter is added after the inputs and read
                                // once the procedure has executed.
                                SqlParameter paramResult = sqlCommand.Parameters.Add(EMSDALQueries.cSprocParam_RetVal, SqlDbType.Int);
                                paramResult.Direction = ParameterDirection.ReturnValue;
                                sqlCommand.ExecuteNonQuery();

                                iSqlRowCount = (int)paramResult.Value;
                            }
                        }
                        finally
                        {
                            if (FeatureAuthorisation.IsCompliant)
                            {
                                using (SqlCommand sqlCommand = new SqlCommand(EMSDALQueries.EnableLoggingSetData, connection)) { sqlCommand.ExecuteNonQuery(); }
                            }
                        }

                        // A negative return is a failure: -1 to -4 are reported as a parameter
                        // number, e.g. -3 gives "MaterialId Param_3"; lower values are reported as
                        // the raw code.
                        if (iSqlRowCount < 0)
                        {
                            if (iSqlRowCount >= -4)
                            {
                                throw (new ArgumentException("MaterialId Param_" + Math.Abs(iSqlRowCount).ToString(CultureInfo.InvariantCulture)));
                            }
                            else
                            {
                                throw (new ArgumentException("SetData return_value " + iSqlRowCount.ToString(CultureInfo.InvariantCulture)));
                            }
                        }
                    }
                }
            }
        }
        catch (ArgumentException ex)
        {
            // Both catch blocks log and return, so the caller gets no signal that the update
            // failed.
            ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, (int)EventIDs.MPS_Optimal_Limits_DB_failure);
        }
        catch (SqlException ex)
        {
            ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, (int)EventIDs.MPS_Optimal_Limits_DB_failure);
        }
    }

    /// <summary>
    /// retrieves mPanel optimal forecast limits from TELLERA database
    /// default materials used if not available from db
    /// </summary>
    void Load()
    {
        // Created before the try, so a failed query leaves the cache empty with no defaults
        // either, and SaveThresholds then sends DBNull for every material.
        dicLimits = new ConcurrentDictionary<string, ThresholdEntry>();

        // load limits stored in db
        try
        {
            using (SqlConnection sqlConnection = new SqlConnection(_connStr))
            using (SqlCommand sqlCommand = sqlConnection.CreateCommand())
            {
                sqlCommand.CommandText = EMSDALQueries.GetMaterialLimitsCount;
                sqlConnection.Open();
                // With a zero count the limits query is skipped and only the defaults below fill
                // the cache.
                int iCount = (int)sqlCommand.ExecuteScalar();
                if (iCount > 0)
                {
                    sqlCommand.CommandText = EMSDALQueries.GetMaterialLimits;

                    using (SqlDataReader result = sqlCommand.ExecuteReader())
                    {
                        while (result.Read())
                        {
                            ThresholdEntry wwLimit = new ThresholdEntry();
                            // Columns are read as 0 name, 1 enabled flag, 2 upper limit, 3 lower
                            // limit.
                            wwLimit.isEnabled = result.GetBoolean(1);

                            if (result.IsDBNull(2))
                            {
                                // NaN stands for a NULL limit; SaveThresholds treats it as
                                // unusable.
                                wwLimit.upperLimit = float.NaN;
                            }
                            else
                            {
                                wwLimit.upperLimit = result.GetFloat(2);
                            }
                            if (result.IsDBNull(3))
                            {
                                wwLimit.lowerLimit = float.NaN;
                            }
                            else
                            {
                                wwLimit.lowerLimit = result.GetFloat(3);
                            }

                            // TryAdd keeps the first row when two names match after upper-casing.
                            dicLimits.TryAdd(result.GetString(0).ToUpper(CultureInfo.InvariantCulture), wwLimit);
                        }
                    }
                }
            }

            // Defaults are added only for names the database did not supply, so database rows take
            // precedence.
            string[] arrMatrialShorts = { "SF6", "CO", "H2S", "CH4", "O2" };

            for (int i = 0; i < arrMatrialShorts.Length; i++)
            {
                if (!dicLimits.ContainsKey(arrMatrialShorts[i]))
                {
                    dicLimits.TryAdd(arrMatrialShorts[i], GetDefaultWalkwayLimits(arrMatrialShorts[i]));
                }
            }
        }
        catch (ArgumentException ex)
        {
            ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, (int)EventIDs.MPS_Optimal_Limits_setting_failure);
        }
        catch (SqlException ex)
        {
            ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, (int)EventIDs.MPS_Optimal_Limits_setting_failure);
        }
    }

    /// <summary>
    /// default security limits
    /// </summary>
    /// <param name="strMaterialShort"></param>
    /// <returns></returns>
    ThresholdEntry GetDefaultWalkwayLimits(string strMaterialShort)
    {
        // A new entry starts enabled with both limits at 0.
        ThresholdEntry wwLimit = new ThresholdEntry();

        switch (strMaterialShort.ToUpper(CultureInfo.InvariantCulture))
        {
            case "SF6":
            case "CO":
                wwLimit.upperLimit = 10;
                wwLimit.lowerLimit = 3;
                break;
            case "H2S":
            case "CH4":
                wwLimit.upperLimit = 300;
                wwLimit.lowerLimit = 50;
                break;
            case "O2":
                wwLimit.upperLimit = 50;
                wwLimit.lowerLimit = 10;
                break;
            // An unlisted name gets a disabled entry with zero limits, which SaveThresholds sends
            // as DBNull.
            default:
                wwLimit.isEnabled = false;
                break;
        }

        return wwLimit;
    }

    /// <summary>
    /// One material's limits; isEnabled defaults to true unless set from the database or the
    /// default switch.
    /// </summary>
    class ThresholdEntry
    {
        public float upperLimit;
        public float lowerLimit;
        public bool isEnabled = true;
    }

    #region IDisposable Members
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Only marks the instance disposed; the class holds no open connection between calls.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!(this.disposed))
        {
            this.disposed = true;
        }
    }
    #endregion IDisposable Members
}
