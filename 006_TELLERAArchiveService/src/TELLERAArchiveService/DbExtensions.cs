using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Linq;
using System.Reflection;
using System.Data;

namespace TELLERAArchiveService
{
	/// <summary>
	/// Adds SqlConnection extension methods that run parameterized SQL synchronously or
	/// asynchronously. They return an affected-row count, a single scalar, or rows mapped onto new
	/// instances of T. Each method opens the connection when it is not already open but does not
	/// close it, so the caller owns the connection's lifetime. The params overloads forward to the
	/// IEnumerable overloads, and query rows are matched to T's properties by column name.
	/// </summary>
	public static class DbExtensions
	{
		#region Parameterized
		public static int NonQuery(this SqlConnection connection, string sql, params SqlParameter[] args)
		{
			// Turns the params array into a list and calls the IEnumerable overload.
			return NonQuery(connection, sql, args.ToList());
		}

		public static int NonQuery(this SqlConnection connection, string sql, IEnumerable<SqlParameter> args = null)
		{
			using (var command = new SqlCommand(sql, connection))
			{
				if (args != null)
				{
					command.Parameters.AddRange(args.ToArray());
				}

				// Only a connection that is not open is opened, so a caller can run several
				// commands on one open connection.
				if (connection.State != ConnectionState.Open)
				{
					connection.Open();
				}

				return command.ExecuteNonQuery();
			}
		}

		public async static Task<int> NonQueryAsync(this SqlConnection connection, string sql, IEnumerable<SqlParameter> args = null)
		{
			using (var command = new SqlCommand(sql, connection))
			{
				// A CommandTimeout of 0 makes ADO.NET wait without limit, which allows
				// long-running statements. The synchronous methods keep the default timeout.
				command.CommandTimeout = 0;

				if (args != null)
				{
					command.Parameters.AddRange(args.ToArray());
				}

				if (connection.State != ConnectionState.Open)
				{
					await connection.OpenAsync();
				}

				return await command.ExecuteNonQueryAsync();
			}
		}
		#endregion

		#region Parameterized Query
		public static IEnumerable<T> Query<T>(this SqlConnection connection, string sql, params SqlParameter[] args) where T : class, new()
		{
			return Query<T>(connection, sql, args.ToList());
		}

		public static IEnumerable<T> Query<T>(this SqlConnection connection, string sql, IEnumerable<SqlParameter> args = null) where T : class, new()
		{
			using (var command = new SqlCommand(sql, connection))
				{
				if (args != null)
				{
					command.Parameters.AddRange(args.ToArray());
				}

				if (connection.State != ConnectionState.Open)
				{
					connection.Open();
				}

				using (var reader = command.ExecuteReader())
				{
					// The reader is read to the end into a list before it is disposed, so the
					// returned sequence can still be used after the reader closes.
					return reader.ConvertToEnumerable<T>();
				}
			}
		}

		public async static Task<IEnumerable<T>> QueryAsync<T>(this SqlConnection connection, string sql, params SqlParameter[] args) where T : class, new()
		{
			return await QueryAsync<T>(connection, sql, args.ToList());
		}

		public async static Task<IEnumerable<T>> QueryAsync<T>(this SqlConnection connection, string sql, IEnumerable<SqlParameter> args = null) where T : class, new()
		{
			using (var command = new SqlCommand(sql, connection))
				{
				// No command timeout, as in NonQueryAsync. Rows are then read synchronously from a
				// reader that was opened asynchronously.
				command.CommandTimeout = 0;

				if (args != null)
				{
					command.Parameters.AddRange(args.ToArray());
				}

				if (connection.State != ConnectionState.Open)
				{
					await connection.OpenAsync();
				}

				using (SqlDataReader reader = await command.ExecuteReaderAsync())
				{
					return reader.ConvertToEnumerable<T>();
				}
			}
		}
		#endregion

		#region Parameterized Query Scalar
		public static object Scalar(this SqlConnection connection, string sql, params SqlParameter[] args)
		{
			return Scalar(connection, sql, args.ToList());
		}

		public static object Scalar(this SqlConnection connection, string sql, IEnumerable<SqlParameter> args = null)
		{
			using (SqlCommand command = new SqlCommand(sql, connection))
			{
				if (args != null)
				{
					command.Parameters.AddRange(args.ToArray());
				}

				if (connection.State != ConnectionState.Open)
				{
					connection.Open();
				}

				return command.ExecuteScalar();
			}
		}

		public async static Task<object> ScalarAsync(this SqlConnection connection, string sql, params SqlParameter[] args)
		{
			return await ScalarAsync(connection, sql, args.ToList());
		}

		public async static Task<object> ScalarAsync(this SqlConnection connection, string sql, IEnumerable<SqlParameter> args = null)
		{
			using (SqlCommand command = new SqlCommand(sql, connection))
			{
				if (args != null)
				{
					command.Parameters.AddRange(args.ToArray());
				}

				if (connection.State != ConnectionState.Open)
				{
					await connection.OpenAsync();
				}

				return await command.ExecuteScalarAsync();
			}
		}
		#endregion

		private static IEnumerable<T> ConvertToEnumerable<T>(this SqlDataReader reader) where T : class, new()
		{
			// Reads T's public properties once per result set and reuses them for every row.
			PropertyInfo[] properties = typeof(T).GetProperties();

			List<T> entries = new List<T>();
			while (reader.Read())
			{
				entries.Add(ConvertRow<T>(properties, reader));
			}
			return entries;
		}

		private async static Task<IEnumerable<T>> ConvertToEnumerableAsync<T>(this SqlDataReader reader) where T : class, new()
		{
			PropertyInfo[] properties = typeof(T).GetProperties();

			List<T> entries = new List<T>();
			while (await reader.ReadAsync())
			{
				entries.Add(ConvertRow<T>(properties, reader));
			}
			return entries;
		}

		/// <summary>
		/// Builds one T per row. A column keeps T's default when it is DBNull, when no property
		/// matches its name (ignoring case), or when the matching property is read-only.
		/// </summary>
		private static T ConvertRow<T>(PropertyInfo[] properties, SqlDataReader reader) where T : class, new()
		{
			T t = new T();
			for (var ii = 0; ii < reader.FieldCount; ++ii)
			{
				if (!reader.IsDBNull(ii))
				{
					string fieldName = reader.GetName(ii);

					var property = properties.FirstOrDefault(m => string.Equals(m.Name, fieldName, StringComparison.OrdinalIgnoreCase));
					if (property != null && property.CanWrite)
					{
						var v = reader.GetValue(ii);

						// When the types differ, the value is converted to the property's type, or
						// to the underlying type when that is Nullable. Example: an int column
						// into an int? property converts to int, which then sets the nullable
						// property.
						if (property.PropertyType != v.GetType())
						{
							property.SetValue(t, Convert.ChangeType(v, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType));
						}
						else
						{
							property.SetValue(t, v);
						}
					}
				}
			}
			return t;
		}
	}
}
