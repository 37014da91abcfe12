using System;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Threading;
using System.Xml;
using ServicePaths;

namespace ServiceLogging
{

    /// <summary>
    /// Static logging front end for the service. The static constructor runs on first use, so the
    /// event source, debug output and VerboseLog setting are fixed before any write; SetAppName
    /// sets them again under its name.
    /// </summary>
    public static class CLogIF
    {
        // Ensures Only one instance of EventViewer
        private static EventLog eventLogWebLogger = null;

        // Ensures Only one instance of this class
        private static CDebug Debug = null;

        const string VLogFile = "VerboseLog.txt";
        private static bool bDisposed = false;

        private static bool VerboseLog { get; set; } = false;

        /// <summary>
        /// Repeat counters and last-entry state are shared by all callers with no lock, so
        /// concurrent writers can skew the suppression counts.
        /// </summary>
        private static int iEntryRepeatCount = 0;
        private static int iLastEventID = -1;
        private static string sLastEventEntry = string.Empty;
        private static int iIDRepeatCount = 0;

        /// <summary>
        /// The event source is registered under DataPaths.sAppName here. Calling SetAppName runs
        /// this first, so SetAppName sets the source and the settings up again under the new name.
        /// </summary>
        static CLogIF()
        {
            // Does the Application Event Source need to be created in the Windows Event Log Registry 
            // If Registry is Locked it is not possible to 'Create'. Use an installer to create this. 
            if (!EventLog.SourceExists(DataPaths.sAppName))
            {
                EventLog.CreateEventSource(DataPaths.sAppName, "Application");
            }

            eventLogWebLogger = new EventLog("Application", ".", DataPaths.sAppName);

            Debug = new CDebug();

            //  'Using' is used to ensure the File Stream is disposed in the event of an exception being thrown.

            // File Stream allows the file to be opened for Read by more than one application at a time.
            // If File Stream is not used Setup will be locked out at startup.
            if (File.Exists(DataPaths.AppData + "Setup.XML"))
            {
                using (var steam = File.Open(DataPaths.AppData + "Setup.xml", FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (XmlReader reader = XmlReader.Create(steam))
                    {
                        // VerboseLog is only read from Setup.xml when a VerboseLog element sits
                        // under a Debug element; otherwise it stays false and no text file is
                        // written.
                        if (reader.ReadToDescendant("Debug") && reader.ReadToDescendant("VerboseLog"))
                        {
                            VerboseLog = reader.ReadElementContentAsBoolean();
                        }
                    }
                }
            }
            // This line goes through WriteVerboseLog, so it only appears when the setting was
            // enabled above.
            WriteVerboseLog("******************************** Start Log ********************************");
        }


        /// <summary>
        /// Sets the name used for the event source and the AppData folder. The static constructor
        /// has already run under the old name, so the event source, debug output and VerboseLog
        /// setting are set up again from the new name's Setup.xml.
        /// </summary>
        public static void SetAppName(string appName)
        {
            DataPaths.sAppName = appName;

            if (!EventLog.SourceExists(DataPaths.sAppName))
            {
                EventLog.CreateEventSource(DataPaths.sAppName, "Application");
            }

            eventLogWebLogger.Close();
            eventLogWebLogger = new EventLog("Application", ".", DataPaths.sAppName);

            if (Debug != null)
            {
                Debug.Dispose();
            }
            Debug = new CDebug();

            VerboseLog = false;
            if (File.Exists(DataPaths.AppData + "Setup.XML"))
            {
                using (var steam = File.Open(DataPaths.AppData + "Setup.XML", FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (XmlReader reader = XmlReader.Create(steam))
                    {
                        if (reader.ReadToDescendant("Debug") && reader.ReadToDescendant("VerboseLog"))
                        {
                            VerboseLog = reader.ReadElementContentAsBoolean();
                        }
                    }
                }
            }
        }


        public static void StartDebug()
        {
            if (Debug == null)
            {
                Debug = new CDebug();
            }
        }


        /// <summary>
        /// Guarded by bDisposed so repeated calls close the event log only once. Nothing stops
        /// later writes from using the closed EventLog.
        /// </summary>
        public static void Dispose()
        {
            if (!bDisposed)
            {
                bDisposed = true;
                eventLogWebLogger.Close();

                if (Debug != null)
                {
                    Debug.Dispose();
                    Debug = null;
                }
            }
        }


        // Write an Entry to the Event Log and also to the Debug Log:

        public static void WriteEventLogEntry(string sEntry, EventLogEntryType eEventLogEntryType, int iEventID)
        {
            // Trap for the Service being Disabled in the Services System Tool.
            // Service may be in process of Stopping.
            try
            {
                string sOriginalEntry = sEntry;
                // Identical text is written 20 times, and the 20th is prefixed with a limit
                // notice. From the 21st on it is dropped until a different entry arrives.
                if (sEntry == sLastEventEntry)
                {
                    if (++iEntryRepeatCount > 20)
                    {
                        return;
                    }

                    if (iEntryRepeatCount == 20)
                    {
                        sEntry = "Consecutive repeat Entry limit reached. " + Environment.NewLine + sEntry;
                    }
                }
                else
                {
                    iEntryRepeatCount = 0;
                    // Different text with the same ID follows the same rule: the 20th in a row
                    // gets a notice and later ones are dropped.
                    if (iEventID == iLastEventID)
                    {
                        if (++iIDRepeatCount > 20)
                        {
                            return;
                        }

                        if (iIDRepeatCount == 20)
                        {
                            sEntry = "Consecutive repeat ID limit reached. " + Environment.NewLine + sEntry;
                        }

                    }
                    else
                    {
                        iIDRepeatCount = 0;
                    }
                }
                // The stored text is the entry without any limit prefix, so the next identical call
                // compares against it and keeps the count.
                sLastEventEntry = sOriginalEntry;
                iLastEventID = iEventID;

                eventLogWebLogger.WriteEntry(sEntry, eEventLogEntryType, iEventID);
            }
            catch (System.ComponentModel.Win32Exception Exc)
            {
                // A failed event log write is still reported, and the entry is still written to
                // the debug output below.
                WriteDebugLine(Exc.Message);
            }

            // Must be in both Event Log and Debug log using this method.
            WriteDebugLine(sEntry);
        }


        public static void WriteDebugLine(string message)
        {
            WriteDebugLine(message, true);
        }

        private static void WriteDebugLine(string message, bool verbose)
        {
            // Write to Verbose Log
            // Write to Debug Log

            if (verbose)
            {
                WriteVerboseLog(message);
            }

            CDebug debug = Debug;
            if (debug != null && debug.IsInitialised && debug.DebugMode)
            {
                // Each debug write runs on its own thread, so lines may reach the debug output out
                // of order.
                new Thread(() =>
                {
                    debug.WriteDebug(message + Environment.NewLine);
                }).Start();
            }
        }


        public static void WriteVerboseLog(string message)
        {
            if (!VerboseLog)
            {
                return;
            }

            try
            {
                // Locking on the interned constant string serialises writes to the text file
                // within the process.
                lock (VLogFile)
                {
                    string logFile = DataPaths.AppData + VLogFile;
                    // If File exists and is too large; Copy to old and delete. If exists; Delete.
                    if (File.Exists(logFile) && new FileInfo(logFile).Length > 50 * 1024 * 1024)
                    {
                        if (File.Exists(logFile + ".old"))
                        {
                            File.Delete(logFile + ".old");
                        }

                        File.Copy(logFile, logFile + ".old");
                        File.Delete(logFile);
                    }

                    using (StreamWriter logFileStream = File.Exists(logFile) ? File.AppendText(logFile) : File.CreateText(logFile))
                    {
                        logFileStream.WriteLine(DateTime.Now.ToString("G") + " : " + message);
                        logFileStream.Flush();
                    }
                }
            }
            catch (FileNotFoundException Exc)
            {
                // The false flag stops a failed file write from calling WriteVerboseLog again and
                // recursing.
                WriteDebugLine("VerboseLog Exception: " + Exc.Message, false);
            }
            catch (SecurityException Exc)
            {
                WriteDebugLine("VerboseLog Exception: " + Exc.Message, false);
            }
            catch (UnauthorizedAccessException Exc)
            {
                WriteDebugLine("VerboseLog Exception: " + Exc.Message, false);
            }

        }
    }
}
