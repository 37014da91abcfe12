/*
 * Static SQL helpers built on the inherited GetObject and ExecuteNonQuery. Numeric ids are
 * formatted with the invariant culture and inlined into the query text, while string values pass
 * through EscapeQuotationMarks first. Several update methods stamp a date column with getdate() on
 * the matching TComms or TGateways row. The two Query methods read rows directly with a
 * SqlDataReader, log any SqlException to the event log and return empty instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ServiceLogging;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

using ZALVERO.WebLogDatabaseTypes;

internal class SiteDataAccess : CommonDataAccess
{
	#region GetSingleObjectValue(SELECT)Methods

	/// <summary>
	/// Appends a resource-supplied suffix to the WHERE clause, and casts the single result to
	/// string.
	/// </summary>
	public static string GetPageSetting(string connectStr, int id)
	{ return (string)GetObject(connectStr, "SELECT vchIMEI FROM metersERT WHERE ixERT=" + id.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(27920), true); }

	public static void DeleteById(string connectStr, int id)
	{
		string queryString = string.Format("UPDATE TComms SET dtSubmerge = getdate() WHERE ixComms = {0}", id.ToString(CultureInfo.InvariantCulture));

		ExecuteNonQuery(connectStr, queryString);
	}

	public static void DeactivateById(string connectStr, int id)
	{
		string queryString = string.Format("UPDATE TComms SET dtEmerge = getdate() WHERE ixComms = {0}", id.ToString(CultureInfo.InvariantCulture));

		ExecuteNonQuery(connectStr, queryString);
	}

	/// <summary>
	/// Clamps priority into 0..5 before writing it to iCounterA, so 7 becomes 5 and -2 becomes 0.
	/// </summary>
	public static void SetPriority(string connectStr, int id, int priority)
	{
		int value = priority;
		int max = 5;
		if (value > max)
		{
			priority = 5;
		}
		else if (priority < 0)
		{
			priority = 0;
		}

		string queryString = string.Format("UPDATE TComms SET dtSentEnd = getdate(), iCounterA = {0} WHERE ixComms = {1}", priority.ToString(CultureInfo.InvariantCulture), id.ToString(CultureInfo.InvariantCulture));

		ExecuteNonQuery(connectStr, queryString, true);
	}

	/// <summary>
	/// returns the meter id for the passed serial number, null if none is found
	/// </summary>
	/// <param name="connectStr"></param>
	/// <param name="meterSerialNumber"></param>
	/// <returns></returns>
	public static Nullable<int> FindIdByName(string connectStr, string meterSerialNumber)
	{
		// The outer SELECT always yields a row, whose value is NULL when no meter matches. That
		// NULL arrives as DBNull and is mapped to null.
		string queryString = "SELECT TOP 1 meterERT = (SELECT TOP 1 ixMeter FROM metersERT ERT WHERE ERT.vchSerialNumber='" + EscapeQuotationMarks(meterSerialNumber) + "')";
		object returnValue = GetObject(connectStr, queryString, true);
		if (returnValue == null || returnValue is DBNull)
			return null;

		return (int)returnValue;
	}

	public static void RemoveById(string connectStr, int id)
	{
		string queryString = string.Format("UPDATE TGateways SET ltLastContact = getdate() WHERE ixGateway = {0}", id.ToString(CultureInfo.InvariantCulture));

		ExecuteNonQuery(connectStr, queryString);
	}

	#endregion GetSingleObjectValue(SELECT)Methods

	#region GetSingleValue(GET) Methods

	public static void RemoveByName(string connectStr, string fileName)
	{
		string queryString = string.Format("DELETE FROM TFileListing WHERE vchFileName='{0}'", EscapeQuotationMarks(fileName));

		ExecuteNonQuery(connectStr, queryString);

		return;
	}

	/// <summary>
	/// Returns the value only when a single non-blank row matches. If a second row follows a
	/// non-blank value, the result is empty. Blank leading rows are overwritten by later ones, and
	/// no rows also give empty.
	/// </summary>
	internal static string QueryFirstString(string connectStr, string name)
	{
		try
		{
			string queryString = string.Format(ResourceStrings.GetString(20274), EscapeQuotationMarks(name));
			using (SqlConnection conn = new SqlConnection(connectStr))
			{
				using (SqlCommand cmd = new SqlCommand(queryString, conn))
				{
					conn.Open();
					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						string value = string.Empty;
						while (reader.Read())
						{
							if (!string.IsNullOrWhiteSpace(value))
							{
								return string.Empty;
							}
							value = reader.GetString(0);
						}
						return value;
					}
				}
			}
		}
		catch (SqlException ex)
		{
			CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 25105);
			return string.Empty;
		}
	}

	/// <summary>
	/// Same single-match rule as QueryFirstString, but with a different resource-supplied query and
	/// a different event id.
	/// </summary>
	internal static string QueryFirstText(string connectStr, string name)
	{
		try
		{
			string queryString = string.Format(ResourceStrings.GetString(16537), EscapeQuotationMarks(name));
			using (SqlConnection conn = new SqlConnection(connectStr))
			{
				using (SqlCommand cmd = new SqlCommand(queryString, conn))
				{
					conn.Open();
					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						string value = string.Empty;
						while (reader.Read())
						{
							if (!string.IsNullOrWhiteSpace(value))
							{
								return string.Empty;
							}
							value = reader.GetString(0);
						}
						return value;
					}
				}
			}
		}
		catch (SqlException ex)
		{
			CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 25107);
			return string.Empty;
		}
	}

	/// <summary>
	/// Uses a SQL parameter for the id. It is false when the row or its value is missing, and true
	/// only when lastActivity is strictly greater than limit, so 12.5 against 10 gives true and 10
	/// against 10 gives false.
	/// </summary>
	internal static bool HasValueAbove(string connectStr, int id, int limit)
	{
		string queryString = "SELECT TOP 1 lastActivity FROM metersERT E WHERE E.ixERT = @ixERT";

		List<SqlParameter> parameters = new List<SqlParameter>();
		parameters.Add(new SqlParameter("@ixERT", id));

		object returnValue = GetObject(connectStr, queryString, parameters, false);

		if (returnValue is DBNull || returnValue == null)
			return false;

		if ((float)returnValue <= limit)
			return false;

		return true;
	}

	#endregion GetSingleValue(GET)Methods
}
