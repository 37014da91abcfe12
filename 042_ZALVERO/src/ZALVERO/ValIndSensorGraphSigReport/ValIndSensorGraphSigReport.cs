/*
 * Exposes four report types through MEF, each named by its ReportName metadata, and differing only
 * in whether the signature fields are shown and how the PDFs are grouped. The combined variants
 * add one graph page per sensor to a single ReportBook and deliver one PDF. The individual
 * variants export and deliver a separate PDF for each sensor. Both bases call base.RunReport, then
 * Initialise, then BuildSensorDescs. They log any failure to the event log and return false.
 */
using System;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Security;
using System.Collections.Generic;

using ZALVERO.ReportInterface;
using ZALVERO.ValSensorGraphReport;
using ServiceLogging;
using ZALVERO.SensorDefinitions;

using Telerik.Reporting;
using Telerik.Reporting.Charting;
using ZALVERO.WebLogDatabaseTypes;
using Telerik.Reporting.Processing;
using Font = System.Drawing.Font;

namespace ZALVERO.ValIndSensorGraphSigReport
{
   public abstract class CombIndSensorGraphBase : IndSensorGraphReportGenerator, IReportInterface
   {
      public abstract bool ShowSignature { get; }
      public override bool RunReport(string sDBConnection, int iReportID)
      {
         // If the base run fails, nothing is initialised or rendered.
         if (!base.RunReport(sDBConnection, iReportID))
         {
            return false;
         }

         bool out_sent;
         RenderingResult mypdfResult;
			ReportBook outBook = new ReportBook();
			try
         { 
            base.Initialise(sDBConnection, iReportID, TranslationHelper.Translate("HDTitle"));

            List<SensorDesc> sensorDescs = BuildSensorDescs(iReportID);

				string reportName = DataAccess.GetReportType(dbConnection, iReportID);
				
            foreach (SensorDesc sensorDesc in sensorDescs)
            {
               // Each call overwrites sReportFileName, so the combined PDF takes the file name
               // built for the last sensor. Here useDefaultParamSettings keeps its default of
               // false.
               outBook.Reports.Add(RunGraphReport(sensorDesc, ShowSignature));
				}

            mypdfResult = ExportToPDF(outBook);
            // The file is saved even when the email succeeded; out_sent ends true if either
            // delivery worked.
            out_sent = EmailReport(mypdfResult, sReportFileName, sDBConnection, iReportID);
            if (TelerikSaveReport(mypdfResult, sReportFileName, sUser))
            {
               out_sent = true;
            }

            if (!out_sent)
            {
               CLogIF.WriteEventLogEntry("No File locations or Email addresses found for idReport: " + iReportID.ToString(CultureInfo.InvariantCulture) + " in reportDestinations.", System.Diagnostics.EventLogEntryType.Warning, 51105);
            }

            // The run still counts as successful when nothing was delivered; that case only logs a
            // warning.
            return true;
         }
         catch (Telerik.Reporting.Charting.ChartException exception)
         {
            CLogIF.WriteEventLogEntry(exception.Message, System.Diagnostics.EventLogEntryType.Error, 51105);
            return false;
         }
         catch (IOException exception)
         {
            CLogIF.WriteEventLogEntry(exception.Message, System.Diagnostics.EventLogEntryType.Error, 51105);
            return false;
         }
         catch (SecurityException exception)
         {
            // Security errors log event 51005, unlike the other failures here, which log 51105.
            CLogIF.WriteEventLogEntry(exception.Message, System.Diagnostics.EventLogEntryType.Error, 51005);
            return false;
         }
         catch (Exception exception)
         {
            CLogIF.WriteEventLogEntry(exception.Message, System.Diagnostics.EventLogEntryType.Error, 51105);
            return false;
         }
      }
   }

   [Export(typeof(IReportInterface))]
   [ExportMetadata("ReportName", "Combined Individual Sensor Graphs Signature Report")]
   public class CombIndSensorGraphSig : CombIndSensorGraphBase
   {
      public override bool ShowSignature { get { return true; } }
   }

   [Export(typeof(IReportInterface))]
   [ExportMetadata("ReportName", "Combined Individual Sensor Graphs Report")]
   public class CombIndSensorGraph : CombIndSensorGraphBase
   {
      public override bool ShowSignature { get { return false; } }
   }

   public abstract class IndSensorGraphBase : IndSensorGraphReportGenerator, IReportInterface
   {
      public abstract bool ShowSignature { get; }
      public override bool RunReport(string dbConnection, int reportID)
      {
         if (!base.RunReport(dbConnection, reportID))
         {
            return false;
         }
         
         try
         {
				base.Initialise(dbConnection, reportID, TranslationHelper.Translate("HDTitle"));

				List<SensorDesc> sensorDescs = BuildSensorDescs(reportID);

				bool out_sent;
				string reportName = DataAccess.GetReportType(dbConnection, reportID);
				// Only the two individual report type names keep the stored parameter settings;
				// any other stored type, e.g. "Combined Individual Sensor Graphs Report", yields
				// true.
				bool useDefaultParamSettings = !(reportName == "Individual Sensor Graphs Report" || reportName == "Individual Sensor Graphs Signature Report");
				RenderingResult mypdfResult;
				foreach (SensorDesc sensorDesc in sensorDescs)
				{
					// Each sensor gets its own PDF, email and save, named from that sensor's file
					// name.
					ReporSensorGraph outDoc = RunGraphReport(sensorDesc, ShowSignature, useDefaultParamSettings);
	
					mypdfResult = ExportToPDF(outDoc);
					out_sent = EmailReport(mypdfResult, sReportFileName, dbConnection, reportID);
					if (TelerikSaveReport(mypdfResult, sReportFileName, sUser))
					{
						out_sent = true;
					}
					// The warning is logged once for each sensor whose PDF reached neither
					// destination.
					if (!out_sent)
					{
						CLogIF.WriteEventLogEntry("No File locations or Email addresses found for idReport: " + reportID.ToString(CultureInfo.InvariantCulture) + " in reportDestinations.", System.Diagnostics.EventLogEntryType.Warning, 51005);
					}
				}

            // Returns true after all sensors are processed; a delivery failure for one sensor does
            // not stop the others.
            return true;
         }
         catch (Telerik.Reporting.Charting.ChartException exception)
         {
            CLogIF.WriteEventLogEntry(exception.Message, System.Diagnostics.EventLogEntryType.Error, 51005);
            return false;
         }
         catch (IOException exception)
         {
            CLogIF.WriteEventLogEntry(exception.Message, System.Diagnostics.EventLogEntryType.Error, 51005);
            return false;
         }
         catch (SecurityException exception)
         {
            CLogIF.WriteEventLogEntry(exception.Message, System.Diagnostics.EventLogEntryType.Error, 51005);
            return false;
         }
         catch (Exception exception)
         {
            CLogIF.WriteEventLogEntry(exception.Message, System.Diagnostics.EventLogEntryType.Error, 51005);
            return false;
         }
      }
   }

   /// <summary>
   /// The ReportName metadata values match the names compared against in
   /// IndSensorGraphBase.RunReport.
   /// </summary>
   [Export(typeof(IReportInterface))]
   [ExportMetadata("ReportName", "Individual Sensor Graphs Signature Report")]
   public class IndSensorGraphSig : IndSensorGraphBase
   {
      public override bool ShowSignature
      {
         get { return true; }
      }
   }

   [Export(typeof(IReportInterface))]
   [ExportMetadata("ReportName", "Individual Sensor Graphs Report")]
   public class IndSensorGraph : IndSensorGraphBase
   {
      public override bool ShowSignature
      {
         get { return false; }
      }
   }


}
