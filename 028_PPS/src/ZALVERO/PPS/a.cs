/*
 * Builds per-application data folder paths, runs fixed SQL statements against a connection string,
 * and wraps a licensing base class with refresh timing, validation, file saving, option masks and
 * a usage counter. Each database call opens its own connection, and a SqlException is written to
 * the event log and returned as -1 or null instead of being thrown. CClientLicence.Validate loads
 * the license file on demand when no license or product ID is set yet. It then runs its
 * validations in order and stops at the first failure. LoadRecords produces the ServiceEntry list
 * that LogRecordErrors walks.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Security;
using TELLERA.Encryption;
using com.softwarekey.Client.Licensing;
using com.softwarekey.Client.Utils;

internal class AppPaths
{
    /// <summary>
    /// Removes everything from the last dot of the friendly name, so "Service.exe" gives "Service".
    /// A name with no dot makes LastIndexOf return -1, and Remove then throws while the type
    /// initializes.
    /// </summary>
    private static string applicationName = AppDomain.CurrentDomain.FriendlyName.Remove(AppDomain.CurrentDomain.FriendlyName.LastIndexOf('.'));

    /// <summary>
    /// All three paths start with the common application data folder, the same lookup text and
    /// applicationName, and differ only in the suffix; AppDataRootPath reuses the prefix text as
    /// its suffix.
    /// </summary>
    internal static string AppDataPath
    {
        get
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StubLoader.LookupData(8072) + applicationName + StubLoader.LookupData(8086);
        }
    }

    internal static string AppDataAltPath
    {
        get
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StubLoader.LookupData(8072) + applicationName + StubLoader.LookupData(8092);
        }
    }

    internal static string AppDataRootPath
    {
        get
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StubLoader.LookupData(8072) + applicationName + StubLoader.LookupData(8072);
        }
    }
}


/// <summary>
/// Static wrappers that each run one statement on a fresh connection and log any SqlException under
/// their own event id.
/// </summary>
internal class SqlHelper
{
	public static string ScalarString(string connectionString)
	{
		// A null result, from no rows or from a logged SqlException, and a DBNull both give an
		// empty string; a non-string value makes the cast throw.
		string query = StubLoader.LookupData(8098);
		object value = SqlHelper.ExecuteScalar(connectionString, query);
		if (value == null || value is DBNull)
		{
			return string.Empty;
		}
		return (string)value;
	}

	/// <summary>
	/// No row, a logged SqlException or DBNull give false; any value that is not a boxed bool makes
	/// the cast throw.
	/// </summary>
	public static bool ScalarBool(string connectionString)
	{
		string query = StubLoader.LookupData(8136);
		object value = SqlHelper.ExecuteScalar(connectionString, query);
		if (value == null || value is DBNull)
		{
			return false;
		}
		return (bool)value;
	}

	public static string ScalarText(string connectionString)
	{
		string query = StubLoader.LookupData(8186);
		object value = SqlHelper.ExecuteScalar(connectionString, query);
		if (value == null || value is DBNull)
		{
			return string.Empty;
		}
		return (string)value;
	}

	/// <summary>
	/// For each entry, places the Id between two fixed fragments and runs the statement, then logs
	/// event 30010 with a resource string followed by the Id. The event is logged even when the
	/// statement failed and returned -1. A null list, which LoadRecords returns after a
	/// SqlException, throws here.
	/// </summary>
	public static void LogRecordErrors(string connectionString, List<ServiceEntry> entries, ResourceManager resources)
	{
		foreach (ServiceEntry entry in entries)
		{
			string text = StubLoader.LookupData(7968) + entry.Id.ToString() + StubLoader.LookupData(8000);
			SqlHelper.ExecuteNonQuery(connectionString, text);
			ServiceLogging.CLogIF.WriteEventLogEntry(resources.GetString(StubLoader.LookupData(8014)) + entry.Id.ToString(), EventLogEntryType.Error, 30010);
		}
	}

	public static void RunStartupScript(string connectionString)
	{
		string query = StubLoader.LookupData(8031);
		SqlHelper.ExecuteNonQuery(connectionString, query);
	}

	public static void RunShutdownScript(string connectionString)
	{
		string query = StubLoader.LookupData(7823);
		SqlHelper.ExecuteNonQuery(connectionString, query);
	}

	/// <summary>
	/// Runs three statements in order, each on its own connection and with no shared transaction.
	/// If one fails it is logged, and the next still runs.
	/// </summary>
	public static void ExecuteWithLogging(string connectionString, int value)
	{
		SqlHelper.ExecuteNonQuery(connectionString, StubLoader.LookupData(7871));
		SqlHelper.ExecuteNonQuery(connectionString, StubLoader.LookupData(7914) + value.ToString() + StubLoader.LookupData(8000));
		SqlHelper.ExecuteNonQuery(connectionString, StubLoader.LookupData(7709));
	}

	/// <summary>
	/// Reads columns 0, 1 and 2 as int, string and string, in that order. It returns an empty list
	/// when there are no rows and null after a logged SqlException. Only SqlException is caught
	/// here.
	/// </summary>
	public static List<ServiceEntry> LoadRecords(string connectionString)
	{
		string query = StubLoader.LookupData(7755);
		List<ServiceEntry> list = new List<ServiceEntry>();
		try
		{
			using (SqlConnection sqlConnection = new SqlConnection(connectionString))
			{
				using (SqlCommand sqlCommand = new SqlCommand(query, sqlConnection))
				{
					sqlConnection.Open();
					using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
					{
						while (sqlDataReader.Read())
						{
							list.Add(new ServiceEntry
							{
								Id = sqlDataReader.GetInt32(0),
								Name = sqlDataReader.GetString(1),
								Description = sqlDataReader.GetString(2)
							});
						}
					}
				}
			}
		}
		catch (SqlException ex)
		{
			ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 30007);
			return null;
		}
		return list;
	}

	/// <summary>
	/// Returns the affected-row count or -1 after logging event 25804. SqlCommand also reports -1
	/// for statements that affect no rows, so callers cannot tell the two apart.
	/// </summary>
	protected static int ExecuteNonQuery(string connectionString, string query)
	{
		try
		{
			using (SqlConnection sqlConnection = new SqlConnection(connectionString))
			{
				using (SqlCommand sqlCommand = new SqlCommand(query, sqlConnection))
				{
					sqlConnection.Open();
					return sqlCommand.ExecuteNonQuery();
				}
			}
		}
		catch (SqlException ex)
		{
			ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 25804);
			return -1;
		}
	}

	/// <summary>
	/// Returns the first column of the first row, null when there are no rows, or null after
	/// logging event 25805.
	/// </summary>
	protected static object ExecuteScalar(string connectionString, string query)
	{
		try
		{
			using (SqlConnection sqlConnection = new SqlConnection(connectionString))
			{
				using (SqlCommand sqlCommand = new SqlCommand(query, sqlConnection))
				{
					sqlConnection.Open();
					return sqlCommand.ExecuteScalar();
				}
			}
		}
		catch (SqlException ex)
		{
			ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 25805);
			return null;
		}
	}
}



namespace ZALVERO.PPS
{
    /// <summary>
    /// Adds refresh-interval checks, validation, file persistence and option decoding to the base
    /// License, which holds the signed fields read here.
    /// </summary>
    public class CClientLicence : License
    {
        private static readonly AuthorEncryptionKey encryptionKey;

        private static readonly List<SystemIdentifierAlgorithm> identifierAlgorithms;

        private const int DefaultProductId = 405808;

        private bool refreshLicenseAlwaysRequired;

        private int refreshLicenseRequireFrequency;

        private string licensePath;

        private string applicationDirectory;

        /// <summary>
        /// The parameterless-path constructor never sets this, so it keeps 7 there.
        /// </summary>
        private int refreshLicenseAttemptFrequency = 7;

        /// <summary>
        /// Takes an explicit license file path; the version passed to the base class is the entry
        /// assembly's file version.
        /// </summary>
        public CClientLicence(string licenseFilePath, bool bRefreshLicenseAlwaysRequired = false, int iRefreshLicenseAttemptFrequency = 7, int iRefreshLicenseRequireFrequency = 0, int iProductID = 405808) : base(encryptionKey, true, true, iProductID, IOHelper.GetAssemblyFileVersion(Assembly.GetEntryAssembly()), identifierAlgorithms)
        {
            licensePath = licenseFilePath;
            applicationDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            refreshLicenseAlwaysRequired = bRefreshLicenseAlwaysRequired;
            refreshLicenseAttemptFrequency = iRefreshLicenseAttemptFrequency;
            refreshLicenseRequireFrequency = iRefreshLicenseRequireFrequency;
        }

        /// <summary>
        /// Puts the license file in the entry assembly's folder under a fixed name. Refresh
        /// settings keep their defaults: not always required, attempt every 7 days, require never
        /// (0).
        /// </summary>
        internal CClientLicence(int productId) : base(encryptionKey, true, true, productId, IOHelper.GetAssemblyFileVersion(Assembly.GetEntryAssembly()), identifierAlgorithms)
        {
            applicationDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            licensePath = applicationDirectory + StubLoader.LookupData(7793);
        }

        /// <summary>
        /// requireFrequency sets the require interval, while the attempt interval keeps its
        /// initializer value of 7.
        /// </summary>
        internal CClientLicence(bool alwaysRequired = false, int requireFrequency = 7, int productId = 405808) : base(encryptionKey, true, true, productId, IOHelper.GetAssemblyFileVersion(Assembly.GetEntryAssembly()), identifierAlgorithms)
        {
            applicationDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            licensePath = applicationDirectory + StubLoader.LookupData(7793);
            refreshLicenseAlwaysRequired = alwaysRequired;
            refreshLicenseRequireFrequency = requireFrequency;
        }

        /// <summary>
        /// Measures days since SignatureDate in UTC. With attempt 7 and require 0, a license signed
        /// 10 days ago gives true and one signed 3 days ago gives false. An attempt interval of 0
        /// or less gives false unless refresh is always required. The final check is reached only
        /// when the age is at most the attempt interval.
        /// </summary>
        private bool IsRefreshAttemptDue
        {
            get
            {
                DateTime now = DateTime.UtcNow;
                TimeSpan timeSpan = now.Subtract(base.SignatureDate);
                if (this.refreshLicenseAlwaysRequired)
                {
                    return true;
                }
                if (this.refreshLicenseAttemptFrequency <= 0)
                {
                    return false;
                }
                if (timeSpan.TotalDays > this.refreshLicenseAttemptFrequency)
                {
                    return true;
                }
                return this.refreshLicenseRequireFrequency > 0 && timeSpan.TotalDays > this.refreshLicenseRequireFrequency;
            }
        }

        /// <summary>
        /// Example: with require 30, a signature 31 days old gives true. A require value of 0 or
        /// less gives false unless refresh is always required.
        /// </summary>
        private bool IsRefreshRequired
        {
            get
            {
                DateTime now = DateTime.UtcNow;
                TimeSpan timeSpan = now.Subtract(base.SignatureDate);
                if (this.refreshLicenseAlwaysRequired)
                {
                    return true;
                }
                return this.refreshLicenseRequireFrequency > 0 && timeSpan.TotalDays > this.refreshLicenseRequireFrequency;
            }
        }

        /// <summary>
        /// Returns false when the file is missing without calling the base loader; otherwise it
        /// returns the base LoadFile result.
        /// </summary>
        internal bool LoadLicenseFile()
        {
            return File.Exists(this.licensePath) && base.LoadFile(this.licensePath);
        }

        /// <summary>
        /// Loads the file only when LicenseID or ThisProductID is 0. Validators run in list order:
        /// clock, product, then the effective-date check when TriggerCode is 11 or the option id is
        /// 32228, then identifiers. The first failure copies its LastError and stops.
        /// </summary>
        public bool Validate()
        {
            if (base.LicenseID == 0 || base.ThisProductID == 0)
            {
                if (!this.LoadLicenseFile())
                {
                    return false;
                }
            }
            List<SystemValidation> list = new List<SystemValidation>();
            list.Add(new SystemClockValidation());
            list.Add(new LicenseProductValidation(this, this.ThisProductID));
            if (this.TriggerCode == 11 || 32228 == this.ProductOption.ProdOptionID)
            {
                list.Add(new LicenseEffectiveDateValidation(this));
            }
            list.Add(new SystemIdentifierValidation(this.AuthorizedIdentifiers, this.CurrentIdentifiers, -1));
            foreach (SystemValidation current in list)
            {
                if (!current.Validate())
                {
                    this.LastError = current.LastError;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A demo option returns true without writing. Argument, IO, security and access exceptions
        /// become LicenseError 9201 wrapping the exception and return false; any other exception
        /// propagates.
        /// </summary>
        internal bool SaveLicenseFile(string content)
        {
            if (this.IsDemoOptionSelected)
            {
                return true;
            }
            try
            {
                File.WriteAllText(this.licensePath, content);
            }
            catch (ArgumentException ex)
            {
                this.LastError = new LicenseError(9201, ex);
                return false;
            }
            catch (IOException ex2)
            {
                this.LastError = new LicenseError(9201, ex2);
                return false;
            }
            catch (SecurityException ex3)
            {
                this.LastError = new LicenseError(9201, ex3);
                return false;
            }
            catch (UnauthorizedAccessException ex4)
            {
                this.LastError = new LicenseError(9201, ex4);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A demo option gives TriggerCodeFixedValue; any other evaluation gives
        /// UserDefinedNumber5; a non-evaluation license gives 0.
        /// </summary>
        internal int EffectiveTriggerCode
        {
            get
            {
                if (this.IsDemoOptionSelected)
                {
                    return base.TriggerCodeFixedValue;
                }
                if (this.IsEvaluation)
                {
                    return base.UserDefinedNumber5;
                }
                return 0;
            }
        }

        /// <summary>
        /// A demo option always counts as an evaluation, whatever UserDefinedString1 holds.
        /// </summary>
        internal bool IsEvaluation
        {
            get
            {
                return this.IsDemoOptionSelected || base.UserDefinedString1 == StubLoader.LookupData(7566);
            }
        }

        /// <summary>
        /// Compares the option name by substring, case-sensitive. A null OptionName throws.
        /// </summary>
        internal bool IsDemoOptionSelected
        {
            get
            {
                return base.ProductOption.OptionName.Contains(StubLoader.LookupData(7577));
            }
        }

        /// <summary>
        /// A non-zero UserDefinedNumber1 overrides the trigger code value; 0 falls back to it.
        /// </summary>
        internal int EffectiveOptionMask
        {
            get
            {
                if (base.UserDefinedNumber1 != 0)
                {
                    return base.UserDefinedNumber1;
                }
                return base.TriggerCodeFixedValue;
            }
        }

        /// <summary>
        /// Example: a mask of 6 (binary 110) makes option 2 true and option 1 false. A multi-bit
        /// option is true if it shares any bit with the mask.
        /// </summary>
        internal bool IsOptionSet(int option)
        {
            return (option & this.EffectiveOptionMask) != 0;
        }

        /// <summary>
        /// Keeps an encrypted counter file beside the entry assembly and adds EffectiveTriggerCode
        /// on each call. If the stored value is 12 and the code is 3, 15 is written. A missing file
        /// or missing counter line starts from the code plus 5. The return value is the encrypted
        /// new count, not the file text.
        /// </summary>
        internal string UpdateUsageCounter()
        {
            string path = this.applicationDirectory + StubLoader.LookupData(7595);
            int num;
            List<string> list;
            if (File.Exists(path))
            {
                string text2 = Encryption.TelleraDecrypt(File.ReadAllText(path));
                // Splits on each CR and LF character and drops empty entries, so both Windows and
                // Unix line endings give the same lines.
                list = new List<string>(text2.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries));
                int num2 = list.FindIndex(line => line.StartsWith(StubLoader.LookupData(5485)));
                if (num2 != -1)
                {
                    // If the separator is absent, IndexOf returns -1 and the +1 makes the whole
                    // line the parsed text. Text that fails to parse counts as 5.
                    text2 = list[num2].Substring(list[num2].IndexOf(StubLoader.LookupData(7601)) + 1).Trim();
                    if (!int.TryParse(text2, out num))
                    {
                        num = 5;
                    }
                    num += this.EffectiveTriggerCode;
                    list[num2] = StubLoader.LookupData(7615) + num.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    num = this.EffectiveTriggerCode + 5;
                    list.Add(StubLoader.LookupData(7615) + num.ToString(CultureInfo.InvariantCulture));
                }
            }
            else
            {
                list = new List<string>();
                num = this.EffectiveTriggerCode + 5;
                list.Add(StubLoader.LookupData(7615) + num.ToString(CultureInfo.InvariantCulture));
            }
            // Joins the lines with no separator between them, then encrypts the result and
            // rewrites the whole file.
            string text = string.Empty;
            foreach (string current in list)
            {
                text += current;
            }
            File.WriteAllText(path, Encryption.TelleraEncrypt(text));
            return Encryption.TelleraEncrypt(num.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Casts the option id to LicenseOption. W901 and W904 each map to their own text, and any
        /// other id maps to a third; the chosen text is returned encrypted.
        /// </summary>
        internal string EncryptedOptionName
        {
            get
            {
                LicenseOption licenseOption = (LicenseOption)this.ProductOption.ProdOptionID;
                if (licenseOption == LicenseOption.W901)
                {
                    return Encryption.TelleraEncrypt(StubLoader.LookupData(7628));
                }
                if (licenseOption == LicenseOption.W904)
                {
                    return Encryption.TelleraEncrypt(StubLoader.LookupData(7626));
                }
                return Encryption.TelleraEncrypt(StubLoader.LookupData(7624));
            }
        }
    }
}


/// <summary>
/// Row holder filled by LoadRecords from columns 0 to 2; LogRecordErrors uses only Id.
/// </summary>
internal class ServiceEntry
{
	private int id;

	private string name;

	private string description;

	public int Id
	{
		get
		{
			return this.id;
		}
		set
		{
			this.id = value;
		}
	}

	public string Name
	{
		get
		{
			return this.name;
		}
		set
		{
			this.name = value;
		}
	}

	public string Description
	{
		get
		{
			return this.description;
		}
		set
		{
			this.description = value;
		}
	}
}
