/*
 * Derives the application name and the folders under the machine-wide common application data
 * folder. A name given through the setter wins; otherwise the name comes from the app domain's
 * friendly name. Each path property is rebuilt from sAppName on every read, so setting the name
 * moves all paths with it.
 */
using System;

namespace ServicePaths
{
    class DataPaths
    {
        private static string appName;
        internal static string sAppName
        {
            get
            {
                if (appName != null)
                {
                    return appName;
                }

                // Used by the Event Viewer; so, the full Client name must be used to identify it.
                int idx = AppDomain.CurrentDomain.FriendlyName.LastIndexOf('.');
                // Strips only the last dot and what follows, so "Svc.Host.exe" gives "Svc.Host"; a
                // name with no dot is returned whole.
                if (idx < 0)
                {
                    return AppDomain.CurrentDomain.FriendlyName;
                }
                else
                {
                    return AppDomain.CurrentDomain.FriendlyName.Remove(idx);
                }
            }
            set
            {
                appName = value;
            }
        }

        internal static string SR2Data
        {
            get
            {
                return $"{Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)}\\" +
                    $"{DataPaths.sAppName}\\SR2Data\\";
            }
        }

        internal static string CR2Data
        {
            get
            {
                return $"{Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)}\\" +
                    $"{DataPaths.sAppName}\\CR2Data\\";
            }
        }

        internal static string AppData
        {
            get
            {
                // Ends with a backslash so callers can append a file name such as "Setup.XML"
                // directly.
                return $"{Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)}\\" +
                    $"{DataPaths.sAppName}\\";
            }
        }
    }
}
