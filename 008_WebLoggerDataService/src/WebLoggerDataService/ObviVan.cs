/*
 * Runs as a Windows service that reads database and network settings from server.cnf, checks the
 * SQL connection, and then builds the alarm, report, device-sync, data-collection, WCF and
 * device-link handlers, which all share one connection string. OnStart either calls
 * AdditionalOnStart directly or arms a timer whose Elapsed handler disables the timer and then
 * calls it. A login failure re-arms the same timer for another attempt. Payloads from every
 * collector flow into one CXMLDataHandler, which also holds the alarms handler. On stop or
 * shutdown the current UTC time is saved to lastrun.cnf, and the next successful start reports
 * that time in the activity log.
 */
using ZALVERO.AlarmNotificationsHandlerLib;
using ZALVERO.AlarmsHandlerLib;
using ZALVERO.NotionDevicesLib;
using ZALVERO.ReportHandlerLib;
using ZALVERO.Sensors;
using ZALVERO.ChannelCalculations;
using ZALVERO.SensorDecode;
using ZALVERO.SensorDefinitions;
using ZALVERO.WCFService;
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Security;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using System.Xml;
using System.Xml.Serialization;

namespace WebLoggerDataService {
    public class ObviVan : ServiceBase {
        // The app data folder's files, as AdditionalOnStart and AdditionalDisposingTasks name them.
        internal const string SETTINGS_CSDPATH = @"\\";
        internal const string SETTINGS_FILE = "ObviVan.xml";
        internal const string LAST_SHUTDOWN_TIME_FILE = "lastrun.cnf";

        /// <summary>
        /// The handler fields stay null until AdditionalOnStart reaches its construction step,
        /// which is why AdditionalDisposingTasks checks each one for null.
        /// </summary>
        private CAlarmsHandlerLib alarmsHandler = null;
        /// <summary>
        /// Counts database login failures across timer retries. Once it reaches 100, startup stops
        /// rescheduling itself.
        /// </summary>
        private int initErrorCount = 0;
        private CReportHandler rh = null;
        private DeviceSyncService deviceSyncService = null;
        private DataCollector dataCollector = null;
        /// <summary>
        /// Created in OnStart only when PINGTIME is positive. Otherwise it is created on the first
        /// login failure.
        /// </summary>
        private System.Timers.Timer _timer = null;
        private CXMLDataHandler _dh = null;
        private ZALVERO.WCFService.EMSWCFService WCF = null;
        private NotionDevicesLib NotionDevices = null;
        private CGprsCollector gprsCollector = null;
        private Cr2Ethernet r2Ethernet = null;
        private System.ComponentModel.IContainer components = null;
        internal System.Diagnostics.EventLog eventLog;

        public ObviVan() {
            // Subscribed first so that an exception escaping on any thread, including the timer's,
            // is written to the event log before the process ends.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(this.CurrentDomain_UnhandledException);
            this.InitializeComponent();
            this.initErrorCount = 0;
        }

        #region Public Methods

        /// <summary>
        /// This method starts the service.
        /// </summary>
        /// <param name="args">
        /// </param>
        protected override void OnStart(string[] args) {
            // The 30000 ms default applies when server.cnf or its PINGTIME element is missing.
            int interval = 30000;
            int pingtime = interval;
            if (File.Exists(AppPaths.ReportFolderPath + @"\\" + "server.cnf")) {
                using (FileStream fs = File.Open(AppPaths.ReportFolderPath + @"\\" + "server.cnf", FileMode.Open, FileAccess.Read, FileShare.Read))
                using (XmlReader myReader = XmlReader.Create(fs)) {
                    // Read PING Time
                    if (myReader.ReadToDescendant("PINGTIME")) {
                        // PINGTIME is given in seconds, so a value of 45 becomes 45000 ms. Content
                        // that is not an integer makes ReadElementContentAsInt throw.
                        pingtime = myReader.ReadElementContentAsInt() * 1000;
                    }
                }
            }

            // A zero or negative PINGTIME starts the handlers at once on the service thread, with
            // no timer. A later login failure then creates _timer to schedule the retry.
            if (pingtime > 0) {
                // The timer would repeat by default, but OnTimedEvent disables it on its first
                // tick, so it fires once each time it is armed.
                this._timer = new System.Timers.Timer();
                this._timer.Interval = pingtime;
                this._timer.Elapsed += this.OnTimedEvent;
                this._timer.Enabled = true;
            }
            else {
                this.AdditionalOnStart();
            }
        }

        protected override void OnStop() {
            // OnStop and OnShutdown run the same teardown. OnShutdown is called only because
            // InitializeComponent sets CanShutdown.
            this.AdditionalDisposingTasks();
            CLogIF.Dispose();
        }

        protected override void OnShutdown() {
            this.AdditionalDisposingTasks();
            CLogIF.Dispose();
            base.OnShutdown();
        }

        private void AdditionalDisposingTasks() {
            // Add time to time when service stops to activity log for future reference
            XmlSerializer serializer = new XmlSerializer(typeof(DateTime));
            // The file is overwritten on each stop (append is false) with a DateTime serialized as
            // XML, which AdditionalOnStart reads back with a serializer of the same type.
            using (StreamWriter writer = new StreamWriter(AppPaths.ReportFolderPath + @"\\" + "lastrun.cnf", false)) {
                serializer.Serialize(writer, DateTime.UtcNow);
            }

            // A field is still null if startup never reached the step that creates it, for example
            // after a login-failure return.
            if (this._timer != null) {
                this._timer.Dispose();
            }

            if (this.deviceSyncService != null) {
                this.deviceSyncService.Dispose();
            }

            if (this.dataCollector != null) {
                this.dataCollector.Dispose();
            }

            if (this.alarmsHandler != null) {
                this.alarmsHandler.Dispose();
            }

            if (this._dh != null) {
                this._dh.Dispose();
            }

            if (this.rh != null) {
                this.rh.Dispose();
            }

            if (this.NotionDevices != null) {
                this.NotionDevices.Dispose();
            }

            if (this.gprsCollector != null) {
                this.gprsCollector.Dispose();
            }
            if (this.r2Ethernet != null) {
                this.r2Ethernet.Dispose();
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Reads server.cnf in document order, tests the database and, unless a login failure
        /// reschedules it, creates every handler and writes a start entry to the activity log. It
        /// can run several times, once per timer tick.
        /// </summary>
        private void AdditionalOnStart() {
            // Resources
            ResourceManager rm = new ResourceManager("WebLoggerDataService.WLDataSrvStrings", typeof(ObviVan).Assembly);

            string connectionString = string.Empty;
            string dbserver = string.Empty;
            // Port 8083 is used when PORT is absent. dbserver stays empty when DBSERVER is absent.
            int port = 8083;
            try {
                CLogIF.StartDebug();
                // Load Database settings
                if (File.Exists(AppPaths.ReportFolderPath + @"\\" + "server.cnf")) {
                    using (FileStream fs = File.Open(AppPaths.ReportFolderPath + @"\\" + "server.cnf", FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (XmlReader myReader = XmlReader.Create(fs)) {
                        // Load connection string
                        if (myReader.ReadToDescendant("DBCONNECT")) {
                            // Move to the element
                            connectionString = myReader.ReadElementContentAsString();
                        }

                        // Set Culture settings
                        if (myReader.Name == "CULTURE" || myReader.ReadToFollowing("CULTURE")) {
                            // The reader only moves forward, and ReadElementContentAsString leaves
                            // it on the node after DBCONNECT, so the Name check catches a CULTURE
                            // element that follows immediately. A culture name that is not
                            // recognised throws an exception that neither catch below handles.
                            Thread.CurrentThread.CurrentCulture = new CultureInfo(myReader.ReadElementContentAsString());
                        }
                        else {
                            // Fallback to English from Finland (decimal dot)
                            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-FI");
                        }

                        // The empty loop advances one node at a time until it reaches DBSERVER or
                        // PORT, or until Read returns false at the end of the file. The current
                        // node is tested before reading, so an element already under the reader is
                        // not skipped.
                        do {
                            // Read until the end of the settings found
                        }
                        while (myReader.Name != "DBSERVER" && myReader.Name != "PORT" && myReader.Read());

                        // dbserver move to the element
                        if (myReader.Name == "DBSERVER") {
                            // Reading DBSERVER moves the reader past it, so the Name test below
                            // finds a PORT element that comes directly after.
                            dbserver = myReader.ReadElementContentAsString();
                        }

                        // port move to the element
                        if (myReader.Name == "PORT" || myReader.ReadToFollowing("PORT")) {
                            port = myReader.ReadElementContentAsInt();
                        }
                    }
                }
                else {
                    // Fallback to English from Finland (decimal dot)
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-FI");
                }

                // Set the culture to UI culture also.
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

                // Test DB connection
                try {
                    // Runs a trivial query only to learn whether the connection and its
                    // credentials work. The result is discarded.
                    using (SqlConnection conn = new SqlConnection(connectionString))
                    using (SqlCommand cmd = new SqlCommand("SELECT GETUTCDATE()", conn)) {
                        // open connection
                        conn.Open();

                        // test the connection
                        cmd.ExecuteScalar();
                    }
                }
                catch (SqlException ex) {
                    // Only messages containing "login failed" are retried, compared in lowercase
                    // with the invariant culture. Other SqlExceptions are logged as event 102, and
                    // startup goes on.
                    if (ex.Message.ToLower(CultureInfo.InvariantCulture).Contains("login failed")) {
                        this.initErrorCount = this.initErrorCount + 1;
                        // Failures 1 to 99 reschedule. On the 100th failure the count is 100, so
                        // the error is logged and the handlers are built anyway.
                        if (this.initErrorCount < 100) {
                            CLogIF.WriteEventLogEntry(@"Service will be run again : " + this.initErrorCount, EventLogEntryType.Information, 100);
                            if (this._timer == null) {
                                this._timer = new System.Timers.Timer(15000);
                                this._timer.Elapsed += this.OnTimedEvent;
                            }

                            // A PINGTIME of 5 seconds, for example, is raised to 15000 ms so that
                            // retries are at least 15 seconds apart. A 30000 ms interval is kept.
                            if (this._timer.Interval < 15000) {
                                this._timer.Interval = 15000;
                            }

                            this._timer.Enabled = true;
                            // Returning before any handler is constructed means the next attempt
                            // does not create duplicates.
                            return;
                        }
                    }

                    CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 102);
                }

                // Init data handler classes
                this.alarmsHandler = new CAlarmsHandlerLib(connectionString, this.ServiceName, ServiceHandle, this.OnStop, this.OnShutdown);
                // alarmsHandler, created just above with OnStop and OnShutdown as callbacks, must
                // exist before _dh, the WCF service and NotionDevices, which each receive it.
                this.deviceSyncService = new DeviceSyncService(connectionString);
                this._dh = new CXMLDataHandler(this.alarmsHandler, connectionString);
                // The collector routes status notifications to deviceSyncService and payloads to
                // _dh.ProcessPayload. gprsCollector and r2Ethernet later feed the same
                // ProcessPayload.
                this.dataCollector = new DataCollector(new StatusProvider(this.deviceSyncService.HandleNotification), new DataHandler(this._dh.ProcessPayload), connectionString);
                this.rh = new CReportHandler(connectionString, false);

                // Load wcf service
                WCF = EMSWCFService.Create(connectionString, dbserver, port, Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName), alarmsHandler);

                this.NotionDevices = new NotionDevicesLib(connectionString, this.alarmsHandler);

                // add gprs service
                this.gprsCollector = new CGprsCollector(new DataHandler(this._dh.ProcessPayload), connectionString);
                this.r2Ethernet = new Cr2Ethernet(new DataHandler(this._dh.ProcessPayload), connectionString);

                CLogIF.WriteEventLogEntry("...........Service started", EventLogEntryType.Information, 100);

                // Read last service stopped time
                DateTime serviceStopTime;
                // lastrun.cnf exists only after an earlier stop or shutdown wrote it. When it is
                // absent, the first-run message is logged instead.
                if (File.Exists(AppPaths.ReportFolderPath + @"\\" + "lastrun.cnf")) {
                    // Create XmlSerializer to read file
                    XmlSerializer serializer = new XmlSerializer(typeof(DateTime));
                    using (StreamReader reader = File.OpenText(AppPaths.ReportFolderPath + @"\\" + "lastrun.cnf")) {
                        // The time was stored from DateTime.UtcNow. It is formatted with "g"
                        // twice: in the current culture for the localized text and in the
                        // invariant culture for the second text.
                        serviceStopTime = (DateTime)serializer.Deserialize(reader);
                    }

                    // Write activity log
                    CommonDataAccess.ActivityLogEntry(
             connectionString,
             string.Format(rm.GetString("ActivityLogServiceDownTime"), serviceStopTime.ToString("g")),
             string.Format(rm.GetString("ActivityLogServiceDownTime", CultureInfo.InvariantCulture), serviceStopTime.ToString("g", CultureInfo.InvariantCulture)),
             DateTime.UtcNow,
             rm.GetString("ActivityLogCategoryService"),
             LogImportance.Normal,
             -1,
             -1,
             -1);
                }
                else {
                    CommonDataAccess.ActivityLogEntry(
                        connectionString,
                        rm.GetString("ActivityLogServiceRunningFirst"),
                        rm.GetString("ActivityLogServiceRunningFirst", CultureInfo.InvariantCulture),
                        DateTime.UtcNow,
                        rm.GetString("ActivityLogCategoryService"),
                        LogImportance.Normal,
                        -1,
                        -1,
                        -1);
                }
            }
            catch (SecurityException ex) {
                // Only these two exception types are caught. They are logged, and startup ends
                // with whatever handlers have been created so far.
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 100);
            }
            catch (UnauthorizedAccessException ex) {
                CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 100);
            }
        }

        /// <summary>
        /// Disabling the timer first stops further ticks while AdditionalOnStart runs. The
        /// login-failure path enables it again.
        /// </summary>
        private void OnTimedEvent(object sender, ElapsedEventArgs e) {
            // Disable
            this._timer.Enabled = false;

            this.AdditionalOnStart();
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            Exception ex = (Exception)e.ExceptionObject;
            // Uses event id 0, separate from the 100 and 102 that startup uses.
            CLogIF.WriteEventLogEntry("Unhandled exception: " + ex.ToString() + " Message: " + ex.Message + " StackTrace: " + ex.StackTrace, EventLogEntryType.Error, 0);
        }

        #endregion

        /// <summary>
        /// Only the components container is released here. The handlers are released by
        /// AdditionalDisposingTasks from OnStop or OnShutdown.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Names both the service and its event log source "ObviVan", and sets CanShutdown so the
        /// service control manager calls OnShutdown at system shutdown.
        /// </summary>
        private void InitializeComponent() {
            this.eventLog = new System.Diagnostics.EventLog();
            ((System.ComponentModel.ISupportInitialize)(this.eventLog)).BeginInit();
            this.eventLog.Log = "Application";
            this.eventLog.Source = "ObviVan";
            this.CanShutdown = true;
            this.ServiceName = "ObviVan";
            ((System.ComponentModel.ISupportInitialize)(this.eventLog)).EndInit();
        }
    }
}
