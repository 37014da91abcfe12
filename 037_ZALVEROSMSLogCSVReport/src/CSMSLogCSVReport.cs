/*
 * Builds a CSV report of SMS log entries for one site and date range, and is exported through MEF
 * as an IReportInterface plugin. RunReport first defers to the base class, then calls Initialise,
 * after which it reads the inherited fields sReportName, sSite, iIDSite, dtStart, dtEnd, tziSite,
 * sReportFileName and sUser. It writes the title and header rows, then reads matching smsLog rows.
 * For each row it turns the pipe-separated user ids into names and phone numbers with one extra
 * query per id. The finished rows go to both save and email, and any failure is logged to the
 * event log and returned as false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Diagnostics;
using ZALVERO.ReportInterface;
using ServiceLogging;
using System.Globalization;

namespace ZALVERO.SMSLogCSVReport
{
    /// <summary>
    /// The Export and ExportMetadata attributes let a MEF container find this class as an
    /// IReportInterface under the name given here.
    /// </summary>
    [Export(typeof(IReportInterface))]
    [ExportMetadata("ReportName", "SMS Log CSV Report")]
    public class CSMSLogCSVReport : CCSVReport, IReportInterface
    {
        /// <summary>Registers the resource holding the report's translations.
        /// </summary>
        /// <param name="translationHelper">Helper that receives the translation resource</param>
        protected override void SetTranslationResources(CTranslateHelper translationHelper)
        {
            translationHelper.SetTranslationResource(typeof(CSMSLogCSVReport), "ZALVERO.SMSLogCSVReport.SMSLogCSVReportStrings");
        }
        /// <summary>
        /// Builds the SMS log CSV report, then saves and emails it.
        /// </summary>
        /// <param name="sDBConnection">Database connection string</param>
        /// <param name="iReportID">Report ID eg. 1 </param>
        /// <returns>True if the report was saved or emailed</returns>
        public override bool RunReport(string sDBConnection, int iReportID)
        {
            List<string> sln = new List<string>();
            bool bSaveRpt;

            // If the base check fails, nothing is built, saved or emailed.
            if (!base.RunReport(sDBConnection, iReportID))
            {
                return false;
            }

            try
            {                
                // Initialise must run before the inherited report fields are read below.
                base.Initialise(sDBConnection, iReportID, base.TranslationHelper.Translate("Title"));                

                #region Headers
                // The title records list becomes the output, and each header or data row is
                // appended to it as one CSV record.
                List<string> os = base.CSVTitleRecords(sReportName, sSite, null, false);
                sln.Clear();
                sln.Add(base.TranslationHelper.Translate("HDRDateTime"));
                sln.Add(base.TranslationHelper.Translate("HDRActivity"));
                sln.Add(base.TranslationHelper.Translate("HDUserName"));
                sln.Add(base.TranslationHelper.Translate("HDRTelephoneNo"));
                os.Add(CSVRecord(sln));
                #endregion

                #region Reading Data
                int iSize = os.Count;
                using (SqlConnection conn = new SqlConnection(sDBConnection))
                {                    
                    // Rows whose idSite is NULL match every site. Both date bounds are inclusive.
                    // smsEntryLoc is used when it is not NULL, otherwise smsEntry.
                    using (SqlCommand cmd= new SqlCommand("SELECT smsDateTime, COALESCE(smsEntryLoc, smsEntry), idUsers FROM dbo.smsLog WHERE (idSite = @idSite OR idSite IS NULL) AND smsDateTime >= @dtStart AND smsDateTime <= @dtEnd ORDER BY smsDateTime ASC;", conn))
                    {
                        cmd.Parameters.AddWithValue("@idSite", iIDSite);
                        // The bounds are sent as invariant "yyyy-MM-ddTHH:mm:ss" strings, so the
                        // date text does not depend on the server's culture.
                        cmd.Parameters.AddWithValue("@dtStart", dtStart.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                        cmd.Parameters.AddWithValue("@dtEnd", dtEnd.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                        conn.Open();
                        using (SqlDataReader sqlDataReader = cmd.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                sln.Clear();
                                // smsDateTime is treated as UTC and shown in the site's time zone.
                                // The month abbreviation follows the current culture, because no
                                // culture is passed.
                                sln.Add(TimeZoneInfo.ConvertTimeFromUtc(sqlDataReader.GetDateTime(0), tziSite).ToString("dd/MMM/yyyy HH:mm:ss"));
                                sln.Add(sqlDataReader.GetString(1));

                                // A NULL user list still yields two NA cells, so every data row
                                // keeps four columns.
                                if (sqlDataReader.IsDBNull(2))
                                {
                                    sln.Add(base.TranslationHelper.Translate("NA"));
                                    sln.Add(base.TranslationHelper.Translate("NA"));
                                }
                                else
                                {
                                    string sUsers = string.Empty;
                                    string sPhoneNumbers = string.Empty;
                                    // For example, "12| 7" splits into "12" and " 7", and each id
                                    // is trimmed and looked up on its own second connection while
                                    // the outer reader stays open.
                                    string[] sAry = sqlDataReader.GetString(2).Split(new char[] { '|' });
                                    foreach (string iUserID in sAry)
                                    {
                                        using (SqlConnection conn2 = new SqlConnection(sDBConnection))
                                        {
                                            using (SqlCommand cmd2= new SqlCommand("SELECT COALESCE(userName, @na),  COALESCE(userTelephoneNo, @na) FROM dbo.users WHERE idUser = @idUser", conn2))
                                            {
                                                // NA replaces a NULL name or phone number.
                                                cmd2.Parameters.AddWithValue("@na", base.TranslationHelper.Translate("NA"));
                                                cmd2.Parameters.AddWithValue("@idUser", iUserID.Trim());
                                                conn2.Open();
                                                using (SqlDataReader sqlDataReader2 = cmd2.ExecuteReader())
                                                {
                                                    // An id with no users row adds nothing to either
                                                    // list, so names and numbers stay paired position by
                                                    // position.
                                                    if (sqlDataReader2.Read())
                                                    {
                                                        sUsers += sqlDataReader2.GetString(0) + "|";
                                                        sPhoneNumbers += sqlDataReader2.GetString(1) + "|";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The trailing separator is removed, so "Ann|Bob|" becomes
                                    // "Ann|Bob".
                                    sln.Add(sUsers.TrimEnd(new char[] { '|' }));
                                    sln.Add(sPhoneNumbers.TrimEnd(new char[] { '|' }));
                                }
                                os.Add(CSVRecord(sln));
                            }
                        }
                        if (iSize == os.Count)
                        {
                            // When there are no data rows, a single placeholder record is added
                            // after the headers.
                            os.Add(EmptyCSVRecord);
                        }
                    }
                }
                #endregion

                bSaveRpt = CSVSaveReport(os, sReportFileName, sUser);
                // Email is tried even when saving succeeded, and the report counts as delivered if
                // either step returns true.
                if (EmailReport(os, sReportFileName, sDBConnection, iReportID))
                {
                    bSaveRpt = true;
                }
                if (!bSaveRpt)
                {
                    CLogIF.WriteEventLogEntry("No File locations or Email addresses found for idReport: " + iReportID.ToString(CultureInfo.InvariantCulture) + " in reportDestinations.", EventLogEntryType.Warning, 36005);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (ArgumentException ex)
            {
                // Each handler logs the message under the same event id and returns false, so no
                // exception leaves RunReport.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 36005);
                return false;
            }
            catch (SqlException ex2)
            {
                CLogIF.WriteEventLogEntry(ex2.Message, EventLogEntryType.Error, 36005);
                return false;
            }
            catch (Exception ex3)
            {
                CLogIF.WriteEventLogEntry(ex3.Message, EventLogEntryType.Error, 36005);
                return false;
            }
        }

    }
}
