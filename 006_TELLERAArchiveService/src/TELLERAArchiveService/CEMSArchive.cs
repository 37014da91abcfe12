/*
 * Hosts the archive command service over WCF on net.tcp and passes each remote command to a
 * CSQLProcessor built from connection strings in Setup.xml. Create builds the instance, reads the
 * port, adds one endpoint and opens the host; the owner must later call Dispose, which aborts the
 * host and disposes the scheduler. Every command except Login first checks that the caller's WCF
 * session id is in a shared login set. The archive and restore commands then return Busy while the
 * processor is locked. A client must therefore call Login on the same session before any other
 * command.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using ZALVERO.ArchiveCommandInterface;

namespace TELLERAArchiveService
{
  /// <summary>
  /// One instance serves every session, which ServiceHost requires when it is given an existing
  /// object, so the login set is shared across concurrent calls and locked.
  /// </summary>
  [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
  class CEMSArchive : IArchiveCommandInterface, IDisposable
  {
    /// <summary>
    /// Built from SQLProcessor in the constructor and disposed in Dispose; stays null when
    /// Setup.xml is missing.
    /// </summary>
    private CArchiveScheduler ArchiveScheduler;
    private bool bDisposed;
    /// <summary>
    /// Session ids that passed Login; an id leaves on a failed Login or when its session's channel
    /// closes or faults.
    /// </summary>
    private readonly System.Collections.Generic.HashSet<string> LoggedInSessions = new System.Collections.Generic.HashSet<string>();

    private ServiceHost selfHost;
    private CSQLProcessor SQLProcessor;

    internal CEMSArchive()
    {
      var sArchiveDBConnection = string.Empty;
      var sDBConnection = string.Empty;

      try
      {
        if (File.Exists(DataPaths.AppData + "Setup.xml"))
        {
          using (var stream = File.Open(DataPaths.AppData + "Setup.xml", FileMode.Open, FileAccess.Read, FileShare.Read))
          using (var reader = XmlReader.Create(stream))
          {
            // The reader only moves forward, so EMSDBConnection is found only if it follows
            // ArchiveDBConnection in the file; a value not found stays an empty string.
            if (reader.ReadToDescendant("ArchiveDBConnection"))
            {
              sArchiveDBConnection = reader.ReadElementContentAsString();
            }

            if (reader.ReadToFollowing("EMSDBConnection"))
            {
              sDBConnection = reader.ReadElementContentAsString();
            }
          }

          SQLProcessor = new CSQLProcessor(sArchiveDBConnection, sDBConnection);
          ArchiveScheduler = new CArchiveScheduler(SQLProcessor);
        }
        else
        {
          // Without Setup.xml neither SQLProcessor nor ArchiveScheduler is created, yet the object
          // is still returned.
          ServiceLogging.CLogIF.WriteEventLogEntry(DataPaths.AppData + "Setup.XML not found.", EventLogEntryType.Error, 1000);
        }
      }
      catch (System.Security.SecurityException Ex)
      {
        // Access errors are logged with event id 1000 and do not stop construction.
        ServiceLogging.CLogIF.WriteEventLogEntry(Ex.Message, EventLogEntryType.Error, 1000);
      }
      catch (UnauthorizedAccessException Ex)
      {
        ServiceLogging.CLogIF.WriteEventLogEntry(Ex.Message, EventLogEntryType.Error, 1000);
      }
    }

    ~CEMSArchive()
    {
      Dispose(false);
    }

    internal static CEMSArchive Create()
    {
      // Used when Setup.xml or its ArchiveServicePort element is absent.
      var iArchiveServicePort = 8080;
      var CEMSArchive = new CEMSArchive();

      CEMSArchive.selfHost = null;

      try
      {
        if (File.Exists(DataPaths.AppData + "Setup.xml"))
        {
          using (var stream = File.Open(DataPaths.AppData + "Setup.xml", FileMode.Open, FileAccess.Read, FileShare.Read))
          using (var reader = XmlReader.Create(stream))
          {
            if (reader.ReadToDescendant("ArchiveServicePort"))
            {
              iArchiveServicePort = reader.ReadElementContentAsInt();
            }
          }
        }

        var baseAddress = new Uri("net.tcp://localhost:" + iArchiveServicePort.ToString(CultureInfo.InvariantCulture) + "/TELLERAArchiveService");

        CEMSArchive.selfHost = new ServiceHost(CEMSArchive, baseAddress);

        // Login tracking needs a binding that supplies a session id; without one SessionId is null
        // and every call fails authentication. TCP without security gives one on .NET and on Mono.
        var binding = new NetTcpBinding(SecurityMode.None);
        // 10 minutes 10 seconds; an idle session is dropped after this, and its login goes with it
        // through the handlers attached in Login.
        binding.ReceiveTimeout = new TimeSpan(0, 10, 10);
        // Lists such as the job log travel in one message, which must stay under these 20,000,000
        // limits.
        binding.MaxReceivedMessageSize = 20000000;
        binding.MaxBufferPoolSize = 20000000;
        binding.ReaderQuotas.MaxArrayLength = 20000000;
        binding.ReaderQuotas.MaxStringContentLength = 20000000;

        CEMSArchive.selfHost.AddServiceEndpoint(typeof(IArchiveCommandInterface), binding, "CommandProcessor");

        // Open binds the port; a port already in use raises AddressAlreadyInUseException, which is
        // a CommunicationException and is caught below.
        CEMSArchive.selfHost.Open();

        return CEMSArchive;
      }
      catch (CommunicationException CommEx)
      {
        // The half-built instance is disposed and null is returned; other exception types, such as
        // a port value that is not an integer, propagate to the caller.
        ServiceLogging.CLogIF.WriteEventLogEntry(CommEx.Message, EventLogEntryType.Error, 1005);
        Console.WriteLine("An exception occurred: {0}", CommEx.Message);
        CEMSArchive.Dispose();
        return null;
      }
    }

    // Mono's WCF server cannot return a Task; the operation waits for it instead, with the same
    // message on the wire.
    public Result Archive(string sName, bool bWait) => ArchiveAsync(sName, bWait).GetAwaiter().GetResult();

    /// <summary>
    /// With bWait true the client gets Success or Error from the backup itself; with false the
    /// backup runs on the thread pool, Started is returned at once and the outcome is not reported
    /// to the client.
    /// </summary>
    private async Task<Result> ArchiveAsync(string sName, bool bWait)
    {
      ServiceLogging.CLogIF.WriteDebugLine("Archive command from remote client.");

      if (!IsLoggedIn())
      {
        return Result.AuthenticationFailure;
      }

      if (SQLProcessor.IsLocked == true)
      {
        return Result.Busy;
      }

      if (bWait == true)
      {
        try
        {
          if (await SQLProcessor.Backup(sName, CancellationToken.None))
          {
            return Result.Success;
          }
          else
          {
            return Result.Error;
          }
        }
        catch (ObjectDisposedException)
        {
          return Result.Error;
        }
      }
      else
      {
        var tTask = Task.Run(async () => await SQLProcessor.Backup(sName, CancellationToken.None));
        return Result.Started;
      }
    }

    /// <summary>
    /// The out list is set to null on failed authentication, otherwise to whatever Joblog returns;
    /// a null list is reported as Error.
    /// </summary>
    public Result GetJobLog(out System.Collections.Generic.List<CJobLogEntry> JobLog)
    {
      ServiceLogging.CLogIF.WriteDebugLine("Get Job Log command from remote client.");

      if (!IsLoggedIn())
      {
        JobLog = null;
        return Result.AuthenticationFailure;
      }

      JobLog = SQLProcessor.Joblog();
      if (JobLog != null)
      {
        return Result.Success;
      }
      else
      {
        return Result.Error;
      }
    }

    public Result GetSchedule(out System.Collections.Generic.List<CScheduleEntry> Schedule)
    {
      ServiceLogging.CLogIF.WriteDebugLine("Get Schedule command from remote client.");

      if (!IsLoggedIn())
      {
        Schedule = null;
        return Result.AuthenticationFailure;
      }

      Schedule = SQLProcessor.Schedule();
      if (Schedule != null)
      {
        return Result.Success;
      }
      else
      {
        return Result.Error;
      }
    }

    /// <summary>
    /// Credentials are checked even without a session id, but a null session id always yields
    /// AuthenticationFailure. On a session, success adds its id and failure removes it, so a wrong
    /// password logs out a session that was logged in.
    /// </summary>
    public Result Login(string sUser, string sPassword)
    {
      ServiceLogging.CLogIF.WriteDebugLine("Login command from remote client.");

      var context = OperationContext.Current;
      var sSessionId = context != null ? context.SessionId : null;
      var bLoggedIn = SQLProcessor.CheckAdminLogin(sUser, sPassword);

      if (sSessionId != null)
      {
        lock (LoggedInSessions)
        {
          if (bLoggedIn)
          {
            // Add returns false for a session already logged in, so the Closed and Faulted
            // handlers are attached only once per session.
            if (LoggedInSessions.Add(sSessionId))
            {
              context.Channel.Closed += (s, e) => EndSession(sSessionId);
              context.Channel.Faulted += (s, e) => EndSession(sSessionId);
            }
          }
          else
          {
            LoggedInSessions.Remove(sSessionId);
          }
        }
      }

      if (bLoggedIn == false || sSessionId == null)
      {
        return Result.AuthenticationFailure;
      }
      else
      {
        return Result.Success;
      }
    }

    /// <summary>
    /// True only when the current call has a session id that Login has stored; a call outside an
    /// operation context has none.
    /// </summary>
    private bool IsLoggedIn()
    {
      var context = OperationContext.Current;
      var sSessionId = context != null ? context.SessionId : null;

      if (sSessionId == null)
      {
        return false;
      }

      lock (LoggedInSessions)
      {
        return LoggedInSessions.Contains(sSessionId);
      }
    }

    /// <summary>
    /// Runs from the channel's Closed or Faulted event; removing an id that is absent does nothing.
    /// </summary>
    private void EndSession(string sSessionId)
    {
      lock (LoggedInSessions)
      {
        LoggedInSessions.Remove(sSessionId);
      }
    }

    public Result RestoreArchive(string sFileName, string sDataBase, bool bWait) => RestoreArchiveAsync(sFileName, sDataBase, bWait).GetAwaiter().GetResult();

    /// <summary>
    /// Same pattern as ArchiveAsync: waiting returns the restore's own result, otherwise the
    /// restore runs on the thread pool and Started is returned.
    /// </summary>
    private async Task<Result> RestoreArchiveAsync(string sFileName, string sDataBase, bool bWait)
    {
      bool bResult;

      ServiceLogging.CLogIF.WriteDebugLine("Restore Archive command from remote client.");

      if (!IsLoggedIn())
      {
        return Result.AuthenticationFailure;
      }

      if (SQLProcessor.IsLocked == true)
      {
        return Result.Busy;
      }

      if (bWait == true)
      {
        bResult = await SQLProcessor.RestoreArchive(sFileName, sDataBase);
        return bResult ? Result.Success : Result.Error;
      }

      var tTask = Task.Run(async () => await SQLProcessor.RestoreArchive(sFileName, sDataBase));
      return Result.Started;
    }

    /// <summary>
    /// RestoreBackup is synchronous; without waiting it runs on a new dedicated thread rather than
    /// the thread pool, and its boolean result is not reported.
    /// </summary>
    public Result RestoreBackup(string sFileName, bool bWait)
    {
      bool bResult;

      ServiceLogging.CLogIF.WriteDebugLine("Restore Backup command from remote client.");

      if (!IsLoggedIn())
      {
        return Result.AuthenticationFailure;
      }

      if (SQLProcessor.IsLocked == true)
      {
        return Result.Busy;
      }

      if (bWait == true)
      {
        bResult = SQLProcessor.RestoreBackup(sFileName);
        return bResult ? Result.Success : Result.Error;
      }

      var tThread = new Thread(() =>
        {
          SQLProcessor.RestoreBackup(sFileName);
        });
      tThread.Start();

      return Result.Started;
    }
    
    /// <summary>
    /// Only authentication is checked here; the processor's lock state does not block schedule
    /// writes.
    /// </summary>
    public Result WriteSchedule(CScheduleEntry ScheduleEntry)
    {
      ServiceLogging.CLogIF.WriteDebugLine("Write Schedule command from remote client.");
      
      if (!IsLoggedIn())
      {
        return Result.AuthenticationFailure;
      }

      if (SQLProcessor.UpdateSchedule(ScheduleEntry) == false)
      {
        return Result.Error;
      }
      else
      {
        return Result.Success;
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// bDisposed is set first so later calls, including the finalizer's, do nothing. Abort shuts
    /// the host without waiting for calls in progress; a host in any other state is only released.
    /// </summary>
    private void Dispose(bool disposing)
    {
      if (!bDisposed)
      {
        bDisposed = true;

        if (selfHost != null)
        {
          if (selfHost.State == CommunicationState.Opened ||
              selfHost.State == CommunicationState.Opening)
          {
            selfHost.Abort();
          }
        }

        selfHost = null;

        if (ArchiveScheduler != null)
        {
          ArchiveScheduler.Dispose();
        }

        ArchiveScheduler = null;
      }
    }
  }
}
