/*
 * Runs SQL Server commands for subclasses and doubles single quotes for text placed inside SQL
 * string literals. There is one pair of overloads each for statements that return nothing, for a
 * single scalar value and for rows mapped onto objects, plus an existence check. Every call opens
 * its own connection from the given connection string, attaches any parameters, runs one command
 * and disposes the connection before returning. A caught exception is written to the event log
 * with a per-method id. Most methods then rethrow or return a sentinel (-1, null or an empty list)
 * according to a flag, while HasRows returns false.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using ServiceLogging;

namespace ZALVERO
{
    namespace WebLogDatabaseTypes
    {
        // Base class for all database access that encapsulates enquoting and querying functions.
        public class BaseDataAccess
        {
            /// <summary>
            /// Sortable date-time pattern with a literal T and no fractional seconds or offset;
            /// callers format with CultureInfo.InvariantCulture so the literal is read the same way
            /// whatever the culture.
            /// </summary>
            protected const string DateFmt = "yyyy-MM-ddTHH:mm:ss";
            protected const string ShtDateFmt = "yyyy-MM-dd";

            // always use this function to string SQL text before submitting a query
            public static string EscapeQuotationMarks(string text)
            {
                // Each single quote becomes two so the text can sit between quotes in SQL, for
                // example it's becomes it''s; a null text throws NullReferenceException.
                return text.Replace("'", "''");
            }

            public static string EscapeQuotationMarks(string text, int maxLength)
            {
                // Each quote grows by one character when escaped, so the length budget is cut by
                // the quote count before trimming. Example: maxLength 10 with 2 quotes trims to 8
                // characters, whose escaped form is at most 10.
                var numQuotes = text.Count(x => x == '\'');
                return EscapeQuotationMarks(TrimField(text, maxLength - numQuotes));
            }

            protected static string TrimField(string text, int maxLen)
            {
                if (text.Length <= maxLen)
                    return text;

                // Keeps the first maxLen - 4 characters and adds three dots, so the result has
                // maxLen - 1 characters: maxLen 10 on a 15-character string gives 6 characters
                // plus ..., 9 in all. When trimming happens, maxLen must be at least 4, or Remove
                // throws.
                return text = text.Remove(maxLen - 4) + "...";
            }

            protected static int ExecuteNonQuery(string dbConnection, string query, bool propogateErrors)
            {
                return ExecuteNonQuery(dbConnection, query, null, propogateErrors);
            }

            //always call this function when data does not need to be returned (insert, update, delete)
            protected static int ExecuteNonQuery(string dbConnection, string query, IEnumerable<SqlParameter> sqlParameters = null, bool propogateErrors = false)
            {
                // Returns the affected-row count from SqlCommand.ExecuteNonQuery, or -1 after a
                // logged SqlException when propogateErrors is false. ExecuteNonQuery itself also
                // returns -1 for statements that have no row count, so -1 alone doesn't show a
                // failure.
                try
                {
                    using (var conn = new SqlConnection(dbConnection))
                    using (var cmd = new SqlCommand(query, conn))
                    {
                        if (sqlParameters != null)
                        {
                            cmd.Parameters.AddRange(sqlParameters.ToArray());
                        }
                        // The connection opens only once the command and its parameters are ready,
                        // and the using blocks close it on every path, exceptions included.
                        conn.Open();
                        return cmd.ExecuteNonQuery();
                    }
                }
                catch (SqlException sqlEx)
                {
                    CLogIF.WriteEventLogEntry(sqlEx.Message, EventLogEntryType.Error, 25704);
                    if (propogateErrors)
                        throw sqlEx;
                    return -1;
                }
            }

            protected static object GetObject(string dbConnection, string query, bool propogateErrors)
            {
                return GetObject(dbConnection, query, null, propogateErrors);
            }

            protected static object GetObject(string dbConnection, string query, IEnumerable<SqlParameter> sqlParameters = null, bool propogateErrors = false)
            {
                // ExecuteScalar gives the first column of the first row. The result is null when
                // there is no row, DBNull.Value when that cell is NULL, and null after a logged
                // error, so callers such as GetSiteFromControlDevice test for both.
                try
                {
                    using (var conn = new SqlConnection(dbConnection))
                    using (var cmd = new SqlCommand(query, conn))
                    {
                        if (sqlParameters != null)
                        {
                            cmd.Parameters.AddRange(sqlParameters.ToArray());
                        }
                        conn.Open();
                        return cmd.ExecuteScalar();
                    }
                }
                catch (SqlException sqlEx)
                {
                    CLogIF.WriteEventLogEntry(sqlEx.Message, EventLogEntryType.Error, 25705);
                    if (propogateErrors)
                        throw sqlEx;
                    return null;
                }
            }

            protected static List<T> GetDataObjects<T>(string dbConnection, string query, params SqlParameter[] sqlParameters) where T : new()
            {
                // This params overload always passes propogateErrors false; a call with no
                // parameters gives an empty array, not null, so AddRange adds nothing.
                return GetDataObjects<T>(dbConnection, query, sqlParameters.ToList(), false);
            }

            protected static List<T> GetDataObjects<T>(string dbConnection, string query, IEnumerable<SqlParameter> sqlParameters = null, bool propogateErrors = false) where T : new()
            {
                try
                {
                    var dataObjects = new List<T>();

                    using (var conn = new SqlConnection(dbConnection))
                    using (var cmd = new SqlCommand(query, conn))
                    {
                        if (sqlParameters != null)
                        {
                            cmd.Parameters.AddRange(sqlParameters.ToArray());
                        }
                        conn.Open();

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var dataObject = new T();

                                for (var ii = 0; ii < reader.FieldCount; ii++)
                                {
                                    // A NULL column is skipped, so that property keeps whatever
                                    // value T's constructor gave it.
                                    if (!reader.IsDBNull(ii))
                                    {
                                        var fieldName = reader.GetName(ii);
                                        // GetProperty matches by exact, case-sensitive name, so
                                        // queries must name or alias each column exactly as a
                                        // public property of T.
                                        var properyInfo = dataObject.GetType().GetProperty(fieldName);

                                        // The switch keys on the property type's short name and
                                        // reads with the matching typed getter, which does no
                                        // conversion: an int column read into an Int64 property
                                        // throws InvalidCastException. A nullable property such as
                                        // int? has the type name Nullable`1 and falls to the
                                        // default case.
                                        switch (properyInfo.PropertyType.Name)
                                        {
                                            case "Boolean":
                                                properyInfo.SetValue(dataObject, reader.GetBoolean(ii), null);
                                                break;

                                            case "Byte":
                                                properyInfo.SetValue(dataObject, reader.GetByte(ii), null);
                                                break;

                                            case "Decimal":
                                                properyInfo.SetValue(dataObject, reader.GetDecimal(ii), null);
                                                break;

                                            case "Double":
                                                properyInfo.SetValue(dataObject, reader.GetDouble(ii), null);
                                                break;

                                            case "Int16":
                                                properyInfo.SetValue(dataObject, reader.GetInt16(ii), null);
                                                break;

                                            case "Int32":
                                                properyInfo.SetValue(dataObject, reader.GetInt32(ii), null);
                                                break;

                                            case "Int64":
                                                properyInfo.SetValue(dataObject, reader.GetInt64(ii), null);
                                                break;

                                            case "Single":
                                                properyInfo.SetValue(dataObject, reader.GetFloat(ii), null);
                                                break;

                                            case "String":
                                                properyInfo.SetValue(dataObject, reader.GetString(ii), null);
                                                break;

                                            case "DateTime":
                                                properyInfo.SetValue(dataObject, reader.GetDateTime(ii), null);
                                                break;

                                            default:
                                                // Thrown inside the try and caught below: it is
                                                // logged with the query text, and unless
                                                // propogateErrors is set, the whole result becomes
                                                // an empty list, dropping rows already read.
                                                throw new ArgumentException("GetDataObjects does not contain case to handle type: " + properyInfo.PropertyType.Name);
                                        }
                                    }
                                }

                                dataObjects.Add(dataObject);
                            }
                        }
                    }

                    return dataObjects;
                }
                catch (ArgumentException argEx)
                {
                    CLogIF.WriteEventLogEntry(argEx.Message + " : " + query, EventLogEntryType.Error, 25706);
                    if (propogateErrors)
                        throw argEx;
                    return new List<T>();
                }
                catch (SqlException sqlEx)
                {
                    CLogIF.WriteEventLogEntry(sqlEx.Message, EventLogEntryType.Error, 25706);
                    if (propogateErrors)
                        throw sqlEx;
                    return new List<T>();
                }
            }

            // Can be used for queries where only an exist check is required
            public static bool HasRows(string connectionString, string query, IEnumerable<SqlParameter> sqlParams = null)
            {
                // Checks only whether the first result set has at least one row, without reading
                // any. A SqlException is logged with the query and reported as false, so false
                // means either no rows or a failed query.
                try
                {
                    using (SqlConnection cnn = new SqlConnection(connectionString))
                    using (SqlCommand cmmd = new SqlCommand((query), cnn))
                    {
                        if (sqlParams != null)
                        {
                            cmmd.Parameters.AddRange(sqlParams.ToArray());
                        }
                        cnn.Open();
                        using (SqlDataReader dr = cmmd.ExecuteReader())
                        {
                            return dr.HasRows;
                        }
                    }
                }
                catch (SqlException sqlEx)
                {
                    CLogIF.WriteEventLogEntry(" HasRows Failed with SQL (" + query + "): " + sqlEx.Message, EventLogEntryType.Error, 25707);
                    return false;
                }
            }
        }
    }
}
