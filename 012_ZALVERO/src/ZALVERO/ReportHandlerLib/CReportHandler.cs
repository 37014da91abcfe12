using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using ZALVERO.ReportInterface;
using ServiceLogging;
using System.Timers;
using System.Collections;
using ZALVERO.WebLogDatabaseTypes;
using System.Globalization;

namespace ZALVERO.ReportHandlerLib
{
    public class CReportHandler : IDisposable
    {
        /// <summary>
        /// Used both for loading plug-ins and for checking the folder for changes.
        /// </summary>
        private const string REPORT_PATTERN = "ZALVERO.Report.*.DLL";

        private bool bDisposed = false;
        private object lockObject = new object();
        private CompositionContainer compositionContainer;
        private CultureInfo culture;
        private List<string> DLLs;
        private Dictionary<int, IReportInterface> Reports = new Dictionary<int, IReportInterface>();
        private ResourceManager LocRM;

        [ImportMany]
        private IEnumerable<Lazy<IReportInterface, IReportInterfaceData>> reportImports;
        private string dbConnection;
        private string sExePath;
        private System.Timers.Timer timerReports = null;

        public CReportHandler(string sDBConnection, bool runNow)
        {
            try
            {
                LocRM = new ResourceManager("ZALVERO.ReportHandlerLib.ReportHandlerLibStrings", typeof(CReportHandler).Assembly);
                dbConnection = sDBConnection;
                sExePath = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

                // Runs before the first tick. UpdateRunReports moves a schedule on by one interval
                // per tick, so a schedule far in the past would run on every tick until it caught
                // up. This clears it and logs it instead.
                FixCorruptedSchedules();

                InitialiseReportPlugIns();
                // Applied to each timer thread, which does not inherit it.
                this.culture = Thread.CurrentThread.CurrentCulture;
                // Timer on report scheduler
                if (!runNow)
                {
                    // Elapsed repeats on a thread-pool thread every 301,000 ms (5 min + 1 s). With
                    // runNow set no timer exists, and reports run only through RunReportNow.
                    timerReports = new System.Timers.Timer(5 * 60 * 1000 + 1000);
                    timerReports.Elapsed += timerReports_Elapsed;
                    timerReports.Enabled = true;
                }
                CLogIF.WriteEventLogEntry("Report handler created.", EventLogEntryType.Information, 27000);
                CLogIF.WriteDebugLine("Report handler created.");
            }
            catch (NullReferenceException ex)
            {
                // Only NullReferenceException is caught; other exceptions reach the caller.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 1112);
            }
        }

        ~CReportHandler()
        {
            Dispose(false);
        }

        private void InitialiseReportPlugIns()
        {
            try
            {
                // Get the current report implementation
                var catalog = new AggregateCatalog();

                // require that this class is declared MEF
                catalog.Catalogs.Add(new AssemblyCatalog(typeof(CReportHandler).Assembly));

                var importCatalog = new DirectoryCatalog(sExePath, REPORT_PATTERN);   // add this directory of plugins

                catalog.Catalogs.Add(importCatalog);

                // create a list of the loaded DLLs so we can detect new ones
                DLLs = importCatalog.LoadedFiles.ToList();

                // DLLs is set before composing, so if composition fails the same files are not
                // retried until the folder changes again. Reports is cleared only after
                // composition succeeds, so the earlier plug-ins stay in use.
                compositionContainer = new CompositionContainer(catalog);
                compositionContainer.ComposeParts(this);

                Reports.Clear();
                // Types whose reportName matches no plug-in are left out. A duplicate idReportType
                // throws ArgumentException, which is caught below and leaves Reports partly
                // filled.
                foreach (DataAccess.ReportListItem rep in DataAccess.GetReports(dbConnection))
                {
                    IReportInterface Report;
                    if ((Report = GetReport(rep.reportName)) != null)
                        Reports.Add(rep.idReportType, Report);
                }
            }
            catch (ArgumentException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 27001);
            }
            catch (CompositionException ex1)
            {
                CLogIF.WriteEventLogEntry(ex1.Message, EventLogEntryType.Error, 27001);
            }
            catch (ReflectionTypeLoadException ex2)
            {
                CLogIF.WriteEventLogEntry(ex2.Message, EventLogEntryType.Error, 27001);
            }
        }

        private IReportInterface GetReport(string sReportName)
        {
            foreach (var lazy in reportImports)
            {
                /* choose the report to use from a database table */
                if (lazy.Metadata.ReportName.Equals(sReportName))
                {
                    CLogIF.WriteEventLogEntry("Found Report " + sReportName, EventLogEntryType.Information, 27100);
                    return lazy.Value;
                }
            }
            return null;
        }

        private void timerReports_Elapsed(object sender, ElapsedEventArgs e)
        {
            var newDLLs = new DirectoryCatalog(sExePath, REPORT_PATTERN).LoadedFiles.ToList();

            if (bDisposed)
            {
                return;
            }
            // needed due to this being a different thread to the caller
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = this.culture;

            CLogIF.WriteDebugLine("Reports scheduler run.");

            // Equal counts with a name missing means a file was swapped, and a different count
            // means one was added or removed. Any change reloads every plug-in.
            if (DLLs.Count == newDLLs.Count)
            {
                foreach (string DLL in DLLs)
                {
                    if (!newDLLs.Contains(DLL))
                    {
                        CLogIF.WriteDebugLine("New DLL: " + DLL);
                        InitialiseReportPlugIns();

                        break;
                    }
                }
            }
            else
            {
                InitialiseReportPlugIns();
            }

            lock (lockObject)
            {
                // One timestamp is the cut-off both for choosing due reports and for rescheduling
                // them. A report that falls due mid-run is neither run nor advanced until the next
                // tick.
                DateTime time = DateTime.UtcNow;
                Dictionary<int, int> reportList;
                reportList = DataAccess.ReportsToRun(dbConnection, time);
                List<int> startedReports = new List<int>();
                try
                {
                    foreach (KeyValuePair<int, int> pair in reportList)
                    {
                        CLogIF.WriteDebugLine("Report type ID: " + pair.Value.ToString());

                        if (Reports.ContainsKey(pair.Value))
                        {
                            IReportInterface Report = Reports[pair.Value];
                            CLogIF.WriteDebugLine("Start Report.");
                            startedReports.Add(pair.Key);
                            Report.RunReport(dbConnection, pair.Key);
                        }
                    }
                }
                finally
                {
                    // Rescheduling runs even when a plug-in throws, so the failing report still
                    // moves on. Only started reports are advanced: reports after the failing one,
                    // and due reports whose type has no loaded plug-in, stay due for a later tick.
                    UpdateRunReports(time, startedReports);
                }
            }

            CLogIF.WriteDebugLine("Reports scheduler end.");
        }
        /// <summary>
        /// run the report for a single report entry only, used to test the report configuration
        /// </summary>
        /// <returns>true if successful</returns>
        public bool RunReportNow(int customReportID, int customReportType)
        {
            var newDLLs = new DirectoryCatalog(sExePath, REPORT_PATTERN).LoadedFiles.ToList();

            if (bDisposed)
            {
                return false;
            }

            // Returns false when disposed, when the type has no loaded plug-in, or on
            // SqlException. The schedule is not changed.
            try
            {
                if (DLLs.Count == newDLLs.Count)
                {
                    foreach (string DLL in DLLs)
                    {
                        if (!newDLLs.Contains(DLL))
                        {
                            CLogIF.WriteDebugLine("New DLL: " + DLL);
                            InitialiseReportPlugIns();

                            break;
                        }
                    }
                }
                else
                {
                    InitialiseReportPlugIns();
                }

                // run a single report
                bool ReportFound = false;
                if (Reports.ContainsKey(customReportType))
                {
                    Reports[customReportType].RunReport(dbConnection, customReportID);
                    ReportFound = true;
                }

                CLogIF.WriteDebugLine("Reports scheduler end.");

                return ReportFound;
            }
            catch (SqlException ex)
            {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 27005);
                return false;
            }
        }

        #region database access methods

        /// <summary>
        /// Correct the report schedules in case any corrupted ones are found & log the failed ones
        /// </summary>
        private void FixCorruptedSchedules()
        {
            //check that the report scheduler hasn't stopped working
            string sUserReport = DataAccess.FixCorruptedSchedules(dbConnection);
            if (!string.IsNullOrEmpty(sUserReport))
            {
                // two separate sting variables for short description and long description
                string sLongReport = string.Format(LocRM.GetString("RepStopWarn", CultureInfo.InvariantCulture), sUserReport);
                // sLongReport used the invariant-culture text; this one uses the current UI
                // culture.
                sUserReport = string.Format(LocRM.GetString("RepStopWarn"), sUserReport);
                if (sUserReport.Length > 200)
                {
                    // Remove(197) plus three dots gives exactly 200 characters.
                    sUserReport = sUserReport.Remove(197) + "...";
                }

                if (sLongReport.Length > 200)
                {
                    sLongReport = sLongReport.Remove(197) + "...";
                }
                CommonDataAccess.ActivityLogEntry(dbConnection, sUserReport, sLongReport, DateTime.UtcNow, LocRM.GetString("AutomatedActivity"), 2, -1, -1, -1);
            };
        }


        /// <summary>
        /// Set the next report run time for report runs stopped by switching off the reports feature
        /// </summary>
        public void UpdateRunReports(DateTime time, List<int> startedReports = null)
        {
            // Each due report (of startedReports, when given) moves on by exactly one interval.
            // If it is still before time, it is due again on the next tick.
            var CompletedList = DataAccess.GetRunReports(dbConnection, time);

            foreach (var runReport in CompletedList)
            {
                if (startedReports != null && !startedReports.Contains(runReport.idReport))
                    continue;
                // A report with no interval is a one-off; MinValue is stored as NULL.
                if (runReport.reportInterval == DateTime.MinValue)
                {
                    runReport.nextReportRun = DateTime.MinValue;
                }
                else
                {
                    runReport.nextReportRun = NewReportTime(runReport.nextReportRun, runReport.reportInterval, runReport.timeZone);
                }
                DataAccess.UpdateRunReport(dbConnection, runReport);
            }
        }


        /// <summary>
        /// Calculate the next report datetime from the last run time and the report interval
        /// </summary>
        /// <param name="nextReportRun"></param>
        /// <param name="reportInterval"></param>
        /// <returns></returns>
        public static DateTime NewReportTime(DateTime nextReportRun, DateTime reportInterval, string timeZone)
        {
            // 1900-01-01 is the base value for the report interval.
            int iYears = reportInterval.Year - 1900;

            int iMonths = reportInterval.Month - 1;
            int iDays = reportInterval.Day - 1;

            // The interval's date fields count from 1900-01-01, so 1900-02-08 06:00 adds 1 month,
            // 7 days and 6 hours. Minutes and seconds are ignored. AddMonths clamps to the month
            // end, so 31 January plus one month lands on the last day of February.
            var newTime = nextReportRun.AddYears(iYears);
            newTime = newTime.AddMonths(iMonths);
            newTime = newTime.AddDays(iDays);
            DateTime newDateTime = newTime.AddHours(reportInterval.Hour);

            // A blank zone id falls back to the machine's zone. An unknown id throws
            // TimeZoneNotFoundException out of UpdateRunReports. nextReportRun is read as UTC.
            TimeZoneInfo timeZoneInfo = string.IsNullOrWhiteSpace(timeZone) ? TimeZoneInfo.Local : TimeZoneInfo.FindSystemTimeZoneById(timeZone);

            DateTime schedule = TimeZoneInfo.ConvertTimeFromUtc(nextReportRun, timeZoneInfo);
            DateTime nextRun = TimeZoneInfo.ConvertTimeFromUtc(newDateTime, timeZoneInfo);

            // The shift by the change in UTC offset keeps the local wall-clock time. For example,
            // take an offset of +0 at the old run and +1 h at the new one: 08:00 UTC plus one day
            // becomes 07:00 UTC, which is still 08:00 local.
            if (timeZoneInfo.IsDaylightSavingTime(schedule) != timeZoneInfo.IsDaylightSavingTime(nextRun))
            {
                // adjust for dst
                newDateTime = newDateTime - (timeZoneInfo.GetUtcOffset(nextRun) - timeZoneInfo.GetUtcOffset(schedule));
            }

            return newDateTime;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose of this class, Dispose from IDisposable
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Finalise and dispose of object resources, Dispose from IDisposable
        /// </summary>
        public void Dispose(bool bDisposing)
        {
            // bDisposed is set first, so repeat calls and later ticks do nothing. A tick already
            // running is not stopped. From the finalizer the timer is only dropped, not closed.
            if (!bDisposed)
            {
                bDisposed = true;
                if (bDisposing)
                {
                    // Dispose managed resources.
                    if (timerReports != null)
                    {
                        timerReports.Close();
                    }
                }
                timerReports = null;
            }
        }

        #endregion
    }
}
