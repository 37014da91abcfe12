/*
 * Runs the archive service as a Windows service. OnStart reads a start delay from Setup.xml and,
 * once it has passed, creates the CEMSArchive host; OnStop and OnShutdown dispose that host and
 * then the logger. A missing Setup.xml makes OnStart fail. Unhandled exceptions anywhere in the
 * process are written to the event log.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Timers;
using System.Xml;

namespace TELLERAArchiveService
{
  class TELLERAArchiveService : ServiceBase
  {
    private CEMSArchive TELLERAArchive;
    private Timer timerStartDelay;
    private System.ComponentModel.IContainer components;
    internal System.Diagnostics.EventLog eventLogTELLERAArchive;

    public TELLERAArchiveService()
    {
      AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExEvHandler);
      InitializeComponent();
    }

    protected override void OnStart(string[] args)
    {
      // Default delay of 30 s; StartDelay is given in seconds, so a value of 45 becomes 45000 ms.
      int iMilliSecondDelay = 30000;

      if (File.Exists(DataPaths.AppData + "Setup.xml"))
      {
        using (var stream = File.Open(DataPaths.AppData + "Setup.xml", FileMode.Open, FileAccess.Read, FileShare.Read))
        using (var reader = XmlReader.Create(stream))
        {
          if (reader.ReadToDescendant("StartDelay"))
          {
            iMilliSecondDelay = reader.ReadElementContentAsInt() * 1000;
          }
        }
      }
      else
      {
        ServiceLogging.CLogIF.WriteEventLogEntry("Fatal error: " + DataPaths.AppData + "Setup.XML not found; exiting Service.", EventLogEntryType.Error, 1000);
        // Cleanup runs before the exception, and the exception makes the service control manager
        // see the start fail.
        this.OnStop();
        throw new FileNotFoundException("Setup.XML not found.", DataPaths.AppData + "Setup.XML");
      }

      // A delay of zero or less starts the host at once on the calling thread.
      if (iMilliSecondDelay > 0)
      {
        timerStartDelay = new Timer();
        timerStartDelay.Interval = iMilliSecondDelay;
        timerStartDelay.Elapsed += new ElapsedEventHandler(IntervalTimerEventHandler);
        timerStartDelay.Enabled = true;
      }
      else
      {
        StartUp();
      }
    }

    protected override void OnStop()
    {
      if (TELLERAArchive != null)
      {
        TELLERAArchive.Dispose();
      }

      TELLERAArchive = null;
      ServiceLogging.CLogIF.Dispose();
    }

    protected override void OnShutdown()
    {
      if (TELLERAArchive != null)
      {
        TELLERAArchive.Dispose();
      }

      TELLERAArchive = null;
      ServiceLogging.CLogIF.Dispose();

      base.OnShutdown();
    }

    private void IntervalTimerEventHandler(Object sender, ElapsedEventArgs e)
    {
      // The timer would fire again each interval, so it is disabled before the single start-up.
      timerStartDelay.Enabled = false;
      StartUp();
    }

    private void StartUp ()
    {
      // Create returns null when the host cannot open, and OnStop and OnShutdown allow for a null
      // field.
      TELLERAArchive = CEMSArchive.Create();
    }

    private void UnhandledExEvHandler(object sender, UnhandledExceptionEventArgs args)
    {
      var e = (Exception)args.ExceptionObject;
      ServiceLogging.CLogIF.WriteEventLogEntry("Exception: " + e.ToString() + "  " + e.Message + "\n\nStack: " + e.StackTrace,
                                                   EventLogEntryType.Error, 0);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.eventLogTELLERAArchive = new System.Diagnostics.EventLog();
      ((System.ComponentModel.ISupportInitialize)(this.eventLogTELLERAArchive)).BeginInit();
      // 
      // eventLogTELLERAArchive
      // 
      this.eventLogTELLERAArchive.Log = "Application";
      this.eventLogTELLERAArchive.Source = "TELLERAArchiveService";
      // 
      // TELLERAArchiveService
      // 
      this.ServiceName = "TELLERAArchiveService";
      ((System.ComponentModel.ISupportInitialize)(this.eventLogTELLERAArchive)).EndInit();
    }
  }
}
