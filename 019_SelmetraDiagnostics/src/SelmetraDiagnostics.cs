namespace Selmetra.Diagnostics
{
   using System;
   using System.Diagnostics;
   using System.Globalization;
   using System.IO;
   using System.Net.Sockets;
   using System.Security.AccessControl;
   using System.Security.Principal;
   using System.Text;
   using TELLERAUtils;
   using Selmetra.Diagnostics.Properties;

   /// <summary>
   /// Provides a logging interface.
   /// </summary>
   public class SelmetraDiagnostics : TcpServer<TcpNetworkClient>
   {
      #region Events

      /// <summary>
      /// Occurs when a new log message is added.
      /// </summary>
      public static event EventHandler<DiagnosticEventArgs> MessageAvailable;
      #endregion

      #region Properties

      /// <summary>
      /// Gets the instance.
      /// </summary>
      private static SelmetraDiagnostics Instance { get; set; }

      /// <summary>
      /// Gets the source.
      /// </summary>
      private string Source { get; set; }

      /// <summary>
      /// Gets the event log.
      /// </summary>
      private string Log { get; set; }

      /// <summary>
      /// Gets the last message.
      /// </summary>
      private string LastMessage { get; set; }

      /// <summary>
      /// Gets the retries.
      /// </summary>
      private int Retries { get; set; }

      /// <summary>
      /// Gets whether TCP logging is enabled.
      /// </summary>
      private bool TcpLoggingEnabled { get; set; }

      /// <summary>
      /// Gets the TCP logging port.
      /// </summary>
      private int Port { get; set; }

      /// <summary>
      /// Gets the archive days.
      /// </summary>
      private int ArchiveDays { get; set; }

      /// <summary>
      /// Gets the number of hours a log file is kept before it is archived.
      /// </summary>
      private int ArchiveFileDuration { get; set; }

      /// <summary>
      /// Gets the level of logging to record messages in log.
      /// </summary>
      private EventLogEntryType LoggingLevel { get; set; }

      /// <summary>
      /// Gets the log file path.
      /// </summary>
      private string ArchivePath
      {
         get
         {
            return string.Format("{0}Logs", ServiceConfiguration.ApplicationData);
         }
      }
      #endregion

      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="SelmetraDiagnostics"/> class.
      /// </summary>
      public SelmetraDiagnostics()
      {
         ClientAdded += OnClientAdded;
         ArchiveDays = Selmetra.Diagnostics.Properties.Settings.Default.ArchiveDays;
         ArchiveFileDuration = Selmetra.Diagnostics.Properties.Settings.Default.ArchiveFileDuration;
         TcpLoggingEnabled = Selmetra.Diagnostics.Properties.Settings.Default.TcpLoggingEnabled;
         Port = Selmetra.Diagnostics.Properties.Settings.Default.TcpLoggingPort;
         LoggingLevel = Selmetra.Diagnostics.Properties.Settings.Default.LoggingLevel;
      }

      /// <summary>
      /// Sends a connection message to the listening client.
      /// </summary>
      /// <param name="sender">
      /// Specifies the sender.
      /// </param>
      /// <param name="e">
      /// Specifies the event arguments.
      /// </param>
      private void OnClientAdded(object sender, ServerClientEventArgs<TcpNetworkClient> e)
      {
         WriteToTerminal("Logging started. Thank you for viewing " + ServiceConfiguration.ApplicationName);
      }
      #endregion

      #region Methods

      /// <summary>
      /// create new instance and set the source and log values.
      /// </summary>
      private static void NewInstance()
      {
         Instance = new SelmetraDiagnostics
         {
            Log = "Selmetra Logging Service",
            Source = ServiceConfiguration.ApplicationName
         };
      }

      /// <summary>
      /// Starts the diagnostic services.
      /// </summary>
      public static void Start()
      {
         try
         {
            if (Instance == null)
            {
               NewInstance();
            }

            if (Instance.TcpLoggingEnabled)
            {
               Instance.StartServer(Instance.Port);
            }
         }
         catch (SocketException ex)
         {
            Error("Socket Exception: " + ex.Message, true);
         }
      }

      /// <summary>
      /// Logs an error event.
      /// </summary>
      /// <param name="message">
      /// Specifies the message.
      /// </param>
      /// <param name="writeToEventLog">
      /// Specifies whether this <paramref name="message"/> should be written to the event viewer.
      /// </param>
      public static void Error(string message, bool writeToEventLog = true)
      {
         Write(message, writeToEventLog, EventLogEntryType.Error);
      }

      /// <summary>
      /// Logs a warning event.
      /// </summary>
      /// <param name="message">
      /// Specifies the message.
      /// </param>
      /// <param name="writeToEventLog">
      /// Specifies whether this <paramref name="message"/> should be written to the event viewer.
      /// </param>
      public static void Warning(string message, bool writeToEventLog = false)
      {
         Write(message, writeToEventLog, EventLogEntryType.Warning);
      }

      /// <summary>
      /// Logs an information event.
      /// </summary>
      /// <param name="message">
      /// Specifies the message.
      /// </param>
      /// <param name="writeToEventLog">
      /// Specifies whether this <paramref name="message"/> should be written to the event viewer.
      /// </param>
      public static void Information(string message, bool writeToEventLog = false)
      {
         Write(message, writeToEventLog, EventLogEntryType.Information);
      }

      /// <summary>
      /// Logs a <paramref name="message"/> of a specified <paramref name="eventType"/>.
      /// </summary>
      /// <param name="message">
      /// Specifies the message.
      /// </param>
      /// <param name="eventType">
      /// Specifies the type of event.
      /// </param>
      public static void Write(string message, EventLogEntryType eventType = EventLogEntryType.Information)
      {
         Write(message, false, eventType);
      }

      /// <summary>
      /// Logs a <paramref name="message"/> of a specified <paramref name="eventType"/>.
      /// </summary>
      /// <param name="message">
      /// Specifies the message.
      /// </param>
      /// <param name="writeToEventLog">
      /// Specifies whether this <paramref name="message"/> should be written to the event viewer.
      /// </param>
      /// <param name="eventType">
      /// Specifies the type of event.
      /// </param>
      public static void Write(string message, bool writeToEventLog, EventLogEntryType eventType = EventLogEntryType.Information)
      {
         if (Instance == null)
         {
            NewInstance();
         }

         if (Instance != null)
         {
            if (eventType <= Instance.LoggingLevel)
            {
               Instance.WriteFile(eventType, message);
               if (Instance.TcpLoggingEnabled)
               {
                  Instance.WriteToTerminal(message);
               }

               if (writeToEventLog == true)
               {
                  Instance.WriteEvent(message, eventType);
               }
            }
         }

         MessageAvailable?.Invoke(Instance, new DiagnosticEventArgs(message, eventType));
      }

      /// <summary>
      /// Stops the diagnostic services.
      /// </summary>
      public static void Stop()
      {
         Instance?.Dispose();
      }

      /// <summary>
      /// Writes a <paramref name="message"/> to listening clients.
      /// </summary>
      /// <param name="message">
      /// Specifies a <see cref="string"/> to write.
      /// </param>
      private void WriteToTerminal(string message)
      {
         try
         {
            if (TcpLoggingEnabled)
            {
               message = string.Format(new CultureInfo("en-us"), "{0} @ {1} : {2}{3}", AppDomain.CurrentDomain.FriendlyName, DateTime.Now.ToString("ddd MMM dd yyyy HH:mm:ss.fff"), message, Environment.NewLine);

               foreach (TcpNetworkClient connection in Connections)
               {
                  connection.Send(System.Text.Encoding.ASCII.GetBytes(message));
               }
            }
         }
         catch (SocketException ex)
         {
            WriteFile(EventLogEntryType.Error, "Sorry Terminal Errored: " + ex.Message);
         }
      }

      /// <summary>
      /// Writes to event view manager.
      /// </summary>
      /// <param name="message">
      /// Specifies the message to be written to the event manager.
      /// </param>
      /// <param name="eventType">
      /// Specifies the event that should be written.
      /// </param>
      private void WriteEvent(string message, EventLogEntryType eventType)
      {
         try
         {
            if (LastMessage == message)
            {
               LastMessage = message;
               message = "Repeated message: " + message;
               Retries++;
            }
            else
            {
               Retries = 0;
            }

            if (Retries < 5)
            {
               if (!EventLog.SourceExists(Source))
               {
                  EventLog.CreateEventSource(Source, Log);
               }

               EventLog.WriteEntry(Source, message, eventType);
            }
         }
         catch (System.Security.SecurityException ex)
         {
            Write(string.Format("Error writing entry to event manager: {0}", ex.Message), false, EventLogEntryType.Error);
         }
         catch (System.ComponentModel.Win32Exception ex)
         {
            Write(string.Format("Error writing entry to event manager: {0}", ex.Message), false, EventLogEntryType.Error);
         }
      }

      /// <summary>
      /// Writes to log file.
      /// </summary>
      /// <param name="eventLevel">
      /// Provides the type of event that has occured.
      /// </param>
      /// <param name="message">
      /// Specifies the message to be written to the log file.
      /// </param>
      private void WriteFile(EventLogEntryType eventLevel, string message)
      {
         string fileName = string.Format("#{0}#", ServiceConfiguration.ApplicationName);
         string fileContent = string.Format("{0} [{1}] {2}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture), eventLevel.ToString(), message.Replace("\n", string.Empty));
         string eventLevelMessage = string.Format("{0}\\{1}.log", ArchivePath, fileName);

         lock (Instance)
         {
            if (!Directory.Exists(ArchivePath))
            {
               try
               {
                  FileSystemAccessRule rule = new FileSystemAccessRule(new NTAccount(ServiceUtils.DataServiceLogin()).Translate(typeof(SecurityIdentifier)), FileSystemRights.FullControl, InheritanceFlags.None, PropagationFlags.None, AccessControlType.Allow);
                  Directory.CreateDirectory(ArchivePath);
                  DirectorySecurity directorySecurity = Directory.GetAccessControl(ArchivePath);
                  directorySecurity.AddAccessRule(rule);
                  Directory.SetAccessControl(ArchivePath, directorySecurity);
               }
               catch (IOException ex)
               {
                  WriteEvent("Failed to create directory:" + ex.Message, EventLogEntryType.Error);
               }
               catch (System.UnauthorizedAccessException)
               {
                  WriteEvent("Failed to create directory! Unauthorized access!", EventLogEntryType.Error);
               }
            }

            if (Directory.Exists(ArchivePath))
            {
               if (!File.Exists(eventLevelMessage))
               {
                  File.AppendAllText(eventLevelMessage, "Log Initiated. WARNING: Reaching MAX SIZE on individual log files will cause shutdown of the class system!\r\n", Encoding.UTF8);
                  File.AppendAllText(eventLevelMessage, fileContent, Encoding.UTF8);
                  File.SetCreationTime(eventLevelMessage, DateTime.Now);
               }
               else
               {
                  File.AppendAllText(eventLevelMessage, fileContent, Encoding.UTF8);
               }

               ArchiveFile(eventLevelMessage);
            }
         }
      }

      /// <summary>
      /// Archives and removes old files
      /// </summary>
      /// <param name="filePath">
      /// path of file.
      /// </param>
      private void ArchiveFile(string filePath)
      {
         DateTime fileCreationDate = File.GetCreationTime(filePath);
         DateTime nextArchiveDate = fileCreationDate.AddHours(Selmetra.Diagnostics.Properties.Settings.Default.ArchiveFileDuration);

         if (DateTime.Now > nextArchiveDate)
         {
            string archive = string.Format("{0}\\Archive", ArchivePath);
            string archiveTimeStamp = "{0}\\{1}_{2}.log";

            if (!Directory.Exists(archive))
            {
               Directory.CreateDirectory(archive);
            }

            if (Directory.Exists(archive))
            {
               string fileName = string.Format("{0}\\{1}.log", archive, DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
               int index = 1;
               while (File.Exists(fileName))
               {
                  fileName = string.Format(archiveTimeStamp, archive, DateTime.UtcNow.ToString("yyyyMMddHHmmss"), index);
                  index++;
               }

               File.Copy(filePath, fileName);
               File.Delete(filePath);

               string[] archivedFiles = Directory.GetFiles(archive);
               for (int i = 0; i < archivedFiles.Length; i++)
               {
                  string fileToCheck = archivedFiles[i];

                  if (File.GetCreationTime(fileToCheck).AddDays(Selmetra.Diagnostics.Properties.Settings.Default.ArchiveDays) < DateTime.UtcNow)
                  {
                     File.Delete(fileToCheck);
                  }
               }
            }
         }
      }

      /// <summary>
      /// Stops the server and releases the shared instance.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (Instance != null)
         {
            Instance.StopServer();
            Instance = null;
         }

         base.Dispose(disposing);
      }
      #endregion
   }
}
