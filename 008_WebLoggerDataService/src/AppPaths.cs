using System;
using System.Collections;
using System.IO;

internal class AppPaths
{
    /// <summary>
    /// The name comes from the AppDomain friendly name up to its first dot. A name with no dot
    /// is used whole. Under w3wp a fixed name is used.
    /// </summary>
    private static string appName = AppDomain.CurrentDomain.FriendlyName.StartsWith("w3wp") ? "Alsaria" : AppDomain.CurrentDomain.FriendlyName.Split('.')[0];

    internal static string DataFolderPath
    {
        get
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                System.IO.Path.DirectorySeparatorChar + appName + System.IO.Path.DirectorySeparatorChar + "WPL_Data";
        }
    }

    internal static string BackupFolderPath
    {
        get
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
               System.IO.Path.DirectorySeparatorChar + appName + System.IO.Path.DirectorySeparatorChar + "CSV_Data";
        }
    }

    internal static string ReportFolderPath
    {
        get
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
         System.IO.Path.DirectorySeparatorChar + appName + System.IO.Path.DirectorySeparatorChar;
        }
    }

    internal static string CommonDataPath
    {
        get
        {
            // Uses a hard-coded backslash, unlike the paths above, which use
            // DirectorySeparatorChar.
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Oden\Config";
        }
    }
    internal static string SharedConfigPath
    {
        get
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\EMSdata\Config";
        }
    }

    /// <summary>
    /// Used to sort the directory info list returned from a GetDirectories call using the items
    /// creation time. Always sorts files in reverse order, with the largest time first.
    /// </summary>
    public class DateTimeComparer : IComparer
    {
        /// <summary>
        /// Both arguments must be boxed DateTime values, or the cast throws InvalidCastException.
        /// </summary>
        int IComparer.Compare(object dt1, object dt2)
        {
            return CompareFileTime((DateTime)dt1, (DateTime)dt2);
        }

        private int CompareFileTime(DateTime fileTime1, DateTime fileTime2)
        {
            if (fileTime1 == fileTime2)
            {
                return 0;
            }
            else if (fileTime1 > fileTime2)
            {
                // The result is inverted so that later times sort first.
                return -1;
            }
            else
            {
                // file2 is greater than 1
                return 1;
            }
        }
    }
}
