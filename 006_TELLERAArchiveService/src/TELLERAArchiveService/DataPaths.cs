using System;
using System.Collections.Generic;

namespace TELLERAArchiveService
{
    /// <summary>
    /// A convenient class of Application directories.
    /// </summary>
    class DataPaths
    {
        /// <summary>
        /// The SR2 data folder.
        /// </summary>
        internal static string SR2Data
        {
            // The app name is the domain friendly name cut at its last dot. For example, "Svc.exe"
            // gives "...\Svc\SR2Data\". A name without a dot makes the type initializer throw.
            get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\" + sAppName + "\\SR2Data\\"; }
        }

        /// <summary>
        /// The CR2 data folder.
        /// </summary>
        internal static string CR2Data
        {
            get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\" + sAppName + "\\CR2Data\\"; }
        }

        /// <summary>
        /// The generic application data folder.
        /// </summary>
        internal static string AppData
        {
            // Every path here ends in a backslash, so callers append file names directly.
            get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\" + sAppName + "\\"; }
        }

        /// <summary>
        /// The image backup folder.
        /// </summary>
        internal static string ImageBackup
        {
            get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\" + sAppName + "\\ImageBackup\\"; }
        }

        /// <summary>
        /// Gets rid of any pesky ".exe" extensions from our app domain name.
        /// </summary>
        private static string sAppName = System.IO.Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName);
    }
}
