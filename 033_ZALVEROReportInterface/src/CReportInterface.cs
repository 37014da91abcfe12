using ZALVERO.WebLogDatabaseTypes;
using System.IO;
using System.Data.SqlClient;
using ServicePaths;

namespace ZALVERO.ReportInterface
{
	public struct CHANNELDESC {
		public string SParametre, 
						sUnits;
	}

	/// <summary>
	/// Carries an in-memory attachment and the file name to show for it.
	/// </summary>
	public struct EMAILATTACHMENT {
		public MemoryStream msAttachment;
		public string sAttachmentName;
	}
	public interface IReportInterface
	{
		/// <summary>
		/// Run the Report.
		/// </summary>
		/// <returns>the result of running the Report.</returns>
		bool RunReport(string sDBConnection, int iReportID);
	}
    
	public interface IReportInterfaceData
	{
		/// <summary>
		/// Get the Name of the Report.
		/// </summary>
		/// <returns>the string name of the Report.</returns>
		string ReportName { get; }
	}
	/// <summary>
	/// The member names are turned into culture names through ReportLangugageToString when building
	/// a CultureInfo.
	/// </summary>
	public enum ReportLanguage
	{
		enGB,
		csCZ,
		de,
		es,
		fr,
		it,
		jaJP,
		ptBR,
		zhHant
	}
}
