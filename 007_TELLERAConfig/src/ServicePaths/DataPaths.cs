using System;
using System.Windows.Forms;

namespace ServicePaths
{
    internal class DataPaths
    {
        private static string product = "\\TELLERA";
        /// <summary>
        /// Strips the extension from the executable name. A name without a dot is used whole.
        /// </summary>
        private static string sAppName = System.IO.Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName);

        internal static string AppData
        {
            get
            {
                // Drops the last folder of CommonAppDataPath, the version folder, and keeps the
                // trailing backslash that callers append file names to.
                string m = Application.CommonAppDataPath.Remove(Application.CommonAppDataPath.LastIndexOf('\\') + 1);
                return m;
            }
        }

        internal static string ExportData
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + product + "\\Export\\";
            }
        }
    }
}
