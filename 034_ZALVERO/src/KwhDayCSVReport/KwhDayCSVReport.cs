using System;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.IO;
using ZALVERO.ReportInterface;
using ZALVERO.KWhCSVReport;
using ServiceLogging;
namespace ZALVERO.KwhDayCSVReport
{
	/// <summary>
	/// Discovered by MEF as an IReportInterface export; the ReportName metadata is the name the
	/// host offers for this report.
	/// </summary>
	[Export(typeof(IReportInterface))]
	[ExportMetadata("ReportName", "Daily kWh CSV Report")]
	public class KwhDayCSVReport : KWhCSV, IReportInterface
	{
		protected override void SetTranslationResources(CTranslateHelper translationHelper)
		{
			translationHelper.SetTranslationResource(GetType(), "ZALVERO.KwhDayCSVReport.KwhDayCSVReportStrings");
		}
		/// <summary>
		/// Runs a report based on the dbConnection and reportID, results to the given Text File
		/// All errors are handled internally
		/// </summary>
		public override bool RunReport(string dbConnection, int reportID)
		{
			// Base setup must succeed first; on failure the daily run is skipped and false is
			// returned.
			if (!base.RunReport(dbConnection, reportID))
				return false;

			// A 24-hour slot gives one CSV row per local day.
			return RunReport(dbConnection, reportID, new TimeSpan(24, 00, 00));
		}
	}
}
