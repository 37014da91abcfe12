/*
 * Builds the service's alarm-handling parts from one connection string and disposes them together.
 * A single CSR2AlarmOutput is shared by the elapsed-time and data alarm handlers, and both report
 * through the same notifications handler.
 */
using System;
using ZALVERO.AlarmNotificationsHandlerLib;
using ServiceLogging;

namespace ZALVERO.AlarmsHandlerLib
{
    public class CAlarmsHandlerLib : IDisposable
    {
        /// <summary>
        /// Set once Dispose has run, so that repeat calls do nothing.
        /// </summary>
        private bool bDisposed;
        public CAlarmNotificationsHandlerLib AlarmNotificationsHandlerLib; 
        public DataAlarms dataAlarms;
        private CElaspedTimeAlarms ElaspedTimeAlarms;
        private string dbConnection;

        public CAlarmsHandlerLib(string dbConnection, string ServiceName, IntPtr ServiceHandle, ServiceMessageHandlerDelegate OnStop, ServiceMessageHandlerDelegate OnShutDown)
        {
            // Subscribes to the whole AppDomain, so an unhandled exception from any code in the
            // process is logged with event id 0. Each new instance adds another subscription.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExEvHandler);
            
            this.dbConnection = dbConnection;
            AlarmNotificationsHandlerLib = new CAlarmNotificationsHandlerLib(dbConnection, ServiceName,
                ServiceHandle, OnStop, OnShutDown);
            // One output instance, passed to both alarm handlers below.
            CSR2AlarmOutput AlarmOutput = new CSR2AlarmOutput(dbConnection);
            ElaspedTimeAlarms = new CElaspedTimeAlarms(dbConnection, AlarmNotificationsHandlerLib, AlarmOutput);
            dataAlarms = new DataAlarms(dbConnection, AlarmNotificationsHandlerLib, AlarmOutput);
        }

        void UnhandledExEvHandler(object sender, UnhandledExceptionEventArgs args)
        {
            Exception e = (Exception)args.ExceptionObject;
            ServiceLogging.CLogIF.WriteEventLogEntry("Exception: " + e.ToString(), System.Diagnostics.EventLogEntryType.Error, 0);
        }

        public void Dispose()
        {
            // Components are disposed in this order: elapsed-time alarms, notifications, then data
            // alarms.
            if (!bDisposed)
            {
                if (ElaspedTimeAlarms != null) { ElaspedTimeAlarms.Dispose(); }
                if (AlarmNotificationsHandlerLib != null) { AlarmNotificationsHandlerLib.Dispose(); }
                if (dataAlarms != null) { dataAlarms.Dispose(); }
                bDisposed = true;
            }
        }
    }
}
