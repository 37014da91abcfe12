/*
 * Builds the rows of a user report from dbo.Users, turning each user's flags and dates into
 * localized display strings. Every text, including the date pattern stored under the RepDate key,
 * comes from the ResourceManager passed in, so the caller controls the wording. Status is picked
 * by a fixed sequence of checks in which later true flags overwrite earlier ones. A SQL error is
 * logged to the event log and returns an empty list.
 */
namespace ZALVERO.UsersRepData
{
    using System.ComponentModel;
    using System.Resources;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using ServiceLogging;

    /// <summary>
    /// One user report row. Every value is already a formatted string, dates included.
    /// </summary>
    internal class CTableData
    {
        public string UserName { get; set; }
        public string FullName { get; set; }
        public string CreationDate { get; set; }
        public string Status { get; set; }
        public string PasswordChangeDate { get; set; }
        public string LockedOutDate { get; set; }
        public string InactiveDate { get; set; }
        public string RetiredDate { get; set; }
    }

    [DataObject]
    internal class CData
    {
        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<CTableData> GetTable(string dbConnection, ResourceManager LocRM)
        {
            var dt = new List<CTableData>();
            try
            {
                using (SqlConnection conn = new SqlConnection(dbConnection))
                using (SqlCommand command = new SqlCommand
                    (
                        "SELECT userName, userFullName, userCreateDateTime, userDisabled, externalContact, lockedOut, " +
                        "lockedOutDateTime, passwordChangeDateTime, passwordNeverExpires, retiredUser, userRetiredDateTime " +
                        "FROM dbo.Users;",
                        conn
                    ))
                {
                    conn.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var temp = new CTableData();

                            // Usernames are set to NOT NULL
                            temp.UserName = reader.GetString(0);

                            if (reader.IsDBNull(1))
                            {
                                temp.FullName = LocRM.GetString("Unknown");
                            }
                            else
                            {
                                temp.FullName = reader.GetString(1);
                            }

                            if (reader.IsDBNull(2))
                            {
                                temp.CreationDate = LocRM.GetString("Unknown");
                            }
                            else
                            {
                                // The format pattern is read from the RepDate resource rather than
                                // fixed in code.
                                temp.CreationDate = reader.GetDateTime(2).ToString(LocRM.GetString("RepDate"));
                            }

                            // External contacts skip every status check, and their status stays
                            // ExternalContact. The NA assigned here to PasswordChangeDate is
                            // always replaced by the password block further down, which runs for
                            // every user.
                            if (reader.GetBoolean(4))
                            {
                                temp.Status = LocRM.GetString("ExternalContact");
                                temp.RetiredDate = temp.PasswordChangeDate = temp.LockedOutDate = LocRM.GetString("NA");
                            }
                            else
                            {
                                // Status starts at Active and each later true flag replaces it, so
                                // Retired beats Disabled, which beats LockedOut. For example, a
                                // user who is both locked out and disabled ends as Disabled, yet
                                // LockedOutDate still shows the lock time.
                                temp.Status = LocRM.GetString("Active");
                                if (reader.GetBoolean(5))
                                {
                                    temp.Status = LocRM.GetString("LockedOut");
                                    // A locked-out user with no recorded time shows Unknown rather
                                    // than NA, keeping "no date" apart from "not locked".
                                    if (reader.IsDBNull(6))
                                    {
                                        temp.LockedOutDate = LocRM.GetString("Unknown");
                                    }
                                    else
                                    {
                                        temp.LockedOutDate = reader.GetDateTime(6).ToString(LocRM.GetString("RepDate"));
                                    }
                                }
                                else
                                {
                                    temp.LockedOutDate = LocRM.GetString("NA");
                                }

                                // Disabled has no date column and only changes the status text.
                                if (reader.GetBoolean(3))
                                {
                                    temp.Status = LocRM.GetString("Disabled");
                                }
                                if (reader.GetBoolean(9))
                                {
                                    temp.Status = LocRM.GetString("Retired");
                                    if (reader.IsDBNull(10))
                                    {
                                        temp.RetiredDate = LocRM.GetString("Unknown");
                                    }
                                    else
                                    {
                                        temp.RetiredDate = reader.GetDateTime(10).ToString(LocRM.GetString("RepDate"));
                                    }
                                }
                               else
                                {
                                    temp.RetiredDate = LocRM.GetString("NA");
                                }
                            }

                            // NoExpiry takes precedence over any stored change time. A NULL change
                            // time shows NotYet.
                            if (reader.GetBoolean(8))
                            {
                                temp.PasswordChangeDate = LocRM.GetString("NoExpiry");
                            }
                            else if (reader.IsDBNull(7))
                            {
                                temp.PasswordChangeDate = LocRM.GetString("NotYet");
                            }
                            else
                            {
                                temp.PasswordChangeDate = reader.GetDateTime(7).ToString(LocRM.GetString("RepDate"));
                            }

                            dt.Add(temp);

                        }
                    }
                }
                return dt;
            }
            catch(SqlException ex)
            {
                // Event id 50005 is also used by the role report. Rows read before the error are
                // dropped.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 50005);
                return new List<CTableData>();
            }
        }
    }
}
