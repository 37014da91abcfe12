/*
 * Builds a CSV report of activity log entries for one site and date range, with each entry's notes
 * spread into extra columns, then saves the report and emails it. The base class supplies the
 * site, time zone, date range, file name and user after `Initialise`. Activity rows are read in
 * time order, and each row's notes are fetched with a separate query. The heading row is inserted
 * last, because its width depends on the largest note count found.
 */
using ZALVERO.ReportInterface;
using ServiceLogging;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;


namespace ZALVERO.ActivityLogCSVReport
{
	/// <summary>
	/// The export and its metadata make this class discoverable as an `IReportInterface` under the
	/// given report name.
	/// </summary>
	[Export(typeof(IReportInterface))]
	[ExportMetadata("ReportName", "Activity Log CSV Report")]
	public class CActivityLogCSVReport : CCSVReport, IReportInterface
	{
		/// <summary>
		/// Points `Translate` lookups at this assembly's string resources.
		/// </summary>
		protected override void SetTranslationResources(CTranslateHelper translationHelper)
		{
			translationHelper.SetTranslationResource(GetType(), "ZALVERO.ActivityLogCSVReport.ActivityLogCSVReportStrings");
		}

		public override bool RunReport(string sDBConnection, int iReportID)
		{
			// Stops early with false if the base setup fails.
			if (!base.RunReport(sDBConnection, iReportID))
			{
				return false;
			}

			bool bSaved;
			List<string> lTitles = new();
			List<string> slCSVReport;
			// `iMaxNotes` holds the largest number of notes on any single activity, which sets how
			// many note heading groups are added.
			int iCount, iRow1Count, iRow2Count, iMaxNotes = 0;

			try
			{
				string sNA = TranslationHelper.Translate("NA");

				base.Initialise(sDBConnection, iReportID, TranslationHelper.Translate("Title"));


				using (SqlConnection cnn = new(sDBConnection))
				{
					slCSVReport = base.CSVTitleRecords(sReportName, sSite, null, false);
					// Create headings
					lTitles.Clear();
					lTitles.Add(TranslationHelper.Translate("HDRDateTime"));
					lTitles.Add(TranslationHelper.Translate("HDRActivity"));
					lTitles.Add(TranslationHelper.Translate("HDRBy"));
					lTitles.Add(TranslationHelper.Translate("HDRNewRec"));
					lTitles.Add(TranslationHelper.Translate("HDROldRec"));

					// Records the title row count, which is where the heading row is inserted
					// later.
					iRow1Count = slCSVReport.Count;
					// COALESCE prefers localized text and falls back to the plain column, then to
					// the translated NA. Rows match the site or have no site, and fall inclusively
					// within `dtStart` to `dtEnd`.
					string sql = "SELECT AL.idActivityLog" +
						", AL.activityDateTime" +
						", COALESCE(AL.activityNameLoc, AL.activityName)" +
						", COALESCE(AL.activityBy, @NA)" +
						", COALESCE(AL.additionalInfoLoc, AL.additionalInfo, @NA)" +
						", COALESCE(AL.additionalInfoOrigLoc, AL.additionalInfoOrig, @NA) " +

						"FROM dbo.activitylog AL " +
						"WHERE (AL.idSites = " + iIDSite.ToString(CultureInfo.InvariantCulture) + " OR AL.idSites IS NULL) " +
						" AND AL.activityDateTime >= '" + dtStart.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "' " +
						"AND AL.activityDateTime <= '" + dtEnd.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "' " +
						"ORDER BY AL.activityDateTime ASC;";
					using (SqlCommand cmd = new(sql, cnn))
					{
						cmd.Parameters.AddWithValue("@NA", sNA);
						cnn.Open();

						using SqlDataReader reader = cmd.ExecuteReader();
						while (reader.Read())
						{
							List<string> lRow = new()
							{
								TimeZoneInfo.ConvertTimeFromUtc(reader.GetDateTime(1), tziSite).ToString("dd/MMM/yyyy HH:mm:ss")
							};
							// Columns 2 to 5 hold the activity, by, new record and old record.
							for (iCount = 2; iCount <= 5; iCount++)
							{
								string sTemp = reader.GetString(iCount).Trim();
								// remove a trailing |
								if (sTemp.EndsWith("|"))
								{
									// Only one trailing pipe is removed.
									sTemp = sTemp.Remove(sTemp.Length - 1);
								}
								lRow.Add(sTemp);
							}

							iRow2Count = 0;
							sql = "SELECT COALESCE(activityNotesBy, @NA)" +
								", COALESCE(actNoteDescription, @NA)" +
								", activityNotesDateTime " +
								"FROM dbo.activityLogNotes " +
								"WHERE idActivityLog = " + reader.GetInt32(0).ToString(CultureInfo.InvariantCulture) + " " +
								"ORDER BY activityNotesDateTime ASC;";
							using SqlConnection cnn2 = new(sDBConnection);
							using (SqlCommand cmd2 = new(sql, cnn2))
							{
								cmd2.Parameters.AddWithValue("@NA", sNA);
								cnn2.Open();

								using SqlDataReader reader2 = cmd2.ExecuteReader();
								while (reader2.Read())
								{
									iRow2Count++;
									// Each note adds three cells, so a row with 2 notes gets 5 + 6
									// = 11 cells. A null note time becomes NA.
									lRow.Add(reader2.GetString(0));
									lRow.Add(reader2.GetString(1));
									if (reader2.IsDBNull(2))
									{
										lRow.Add(sNA);
									}
									else
									{
										lRow.Add(TimeZoneInfo.ConvertTimeFromUtc(reader2.GetDateTime(2), tziSite).ToString("dd/MMM/yyyy HH:mm:ss"));
									}
								}
							}

							if (iRow2Count > iMaxNotes)
							{
								iMaxNotes = iRow2Count;
							}

							slCSVReport.Add(CSVRecord(lRow));
						}
						// When no activity rows were added, a single empty record is written so
						// the data section is not blank.
						if (iRow1Count == slCSVReport.Count)
						{
							slCSVReport.Add(EmptyCSVRecord);
						}
					}
				}

				// With a maximum of 2 notes, the 5 base headings grow to 11.
				for (iCount = 0; iCount < iMaxNotes; iCount++)
				{
					lTitles.Add(TranslationHelper.Translate("HDRNBy"));
					lTitles.Add(TranslationHelper.Translate("HDRNDesc"));
					lTitles.Add(TranslationHelper.Translate("HDRNDateTime"));
				}

				// Places the headings after the title records and before the data rows.
				slCSVReport.Insert(iRow1Count, CSVRecord(lTitles));

				// save report locally
				bSaved = CSVSaveReport(slCSVReport, sReportFileName, sUser);

				// email reports
				if (EmailReport(slCSVReport, sReportFileName, sDBConnection, iReportID))
				{
					// The run succeeds if either saving or emailing succeeded.
					bSaved = true;
				}

				if (!bSaved)
				{
					CLogIF.WriteEventLogEntry("No File locations or Email addresses found for idReport: " + iReportID.ToString(CultureInfo.InvariantCulture) + " in reportDestinations.",
						EventLogEntryType.Warning,
						35005);
					return false;
				}

				return true;
			}
			catch (System.ArgumentException AEx)
			{
				// Every error is logged under event id 35005 and reported as a failed run.
				CLogIF.WriteEventLogEntry(AEx.Message, EventLogEntryType.Error, 35005);
				return false;
			}
			catch (SqlException SqlEx)
			{
				CLogIF.WriteEventLogEntry(SqlEx.Message, EventLogEntryType.Error, 35005);
				return false;
			}
			catch (Exception Ex)
			{
				CLogIF.WriteEventLogEntry(Ex.Message, EventLogEntryType.Error, 35005);
				return false;
			}
		}
	}
}
