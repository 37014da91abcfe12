/*
 * Appends timestamped lines to one log file under the application data folder and counts errors
 * and warnings since the last reset. Every write goes through one private method, which takes a
 * lock, opens the file for each line and closes it again. Once the file grows past 50 MB, that
 * method first moves its contents to a ".old" copy.
 */
namespace LogFile
{
    using ServicePaths;
    using System;
    using System.IO;

    internal static class CLogFile
    {
        private static string sAppName = Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName);
        private static string sLogFile;
        private static int iErrorCount = 0;
        private static int iWarningCount = 0;
        private static object fileLockObject = new object();

        static CLogFile()
        {
            sLogFile = ServicePaths.DataPaths.AppData + @"\Log.txt";
        }

        internal static void ClearCounts()
        {
            iErrorCount = iWarningCount = 0;
        }

        internal static int Errors
        {
            get { return (iErrorCount); }
        }

        internal static int Warnings
        {
            get { return (iWarningCount); }
        }

        internal static void WriteError(string sText)
        {
            WriteLine(DateTime.Now.ToString("G") + " Error: " + sText);			// Want to include the date & time here
            // The count goes up only after the write returns, so a write that throws leaves the
            // count unchanged.
            iErrorCount++;
        }

        internal static void WriteWarning(string sText)
        {
            WriteLine(DateTime.Now.ToString("G") + " Warning: " + sText);		// Want to include the date & time here
            iWarningCount++;
        }

        internal static void WriteEntry(string sText)
        {
            WriteLine(DateTime.Now.ToString("G") + " : " + sText);			// Want to include the date & time here
        }

        private static void WriteLine(string sText)
        {
            lock (fileLockObject)
            {
                StreamWriter stream = null;
                try
                {
                    if (!File.Exists(sLogFile))
                    {
                        stream = File.CreateText(sLogFile);
                    }
                    else
                    {
                        FileInfo f = new FileInfo(sLogFile);
                        // 52428800 is 50 × 1024 × 1024 bytes.
                        if (f.Length > 52428800L)        //50MB
                        {
                            // Overwriting replaces any earlier ".old" file, so only one older
                            // generation is kept.
                            File.Copy(sLogFile, sLogFile + ".old", true);
                            File.Delete(sLogFile);
                            stream = File.CreateText(sLogFile);
                        }
                        else //append 
                        {
                            stream = File.AppendText(sLogFile);
                        }
                    }
                    stream.WriteLine(sText);
                    stream.Flush();
                }
                finally
                {
                    // The stream stays null when opening or creating the file throws, and then
                    // there is nothing to close.
                    if (stream != null)
                        stream.Close();
                }
            }
        }

        internal static string Filename
        {
            get { return (sLogFile); }
        }
    }
}
