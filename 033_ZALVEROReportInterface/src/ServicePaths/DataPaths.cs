using System;
using System.Collections.Generic;

using System.Security;

namespace ServicePaths
{
    /// <summary>
    /// Builds data folder paths under the machine-wide common application data folder. Each path
    /// ends with a backslash so file names can be added directly.
    /// </summary>
    class DataPaths
    {
        /// <summary>
        /// Under a unit test host the name is fixed. Otherwise it is the AppDomain name up to its
        /// first dot, so "ObviVan.exe" gives "ObviVan". A name with no dot is
        /// used whole.
        /// </summary>
        static string sAppName = AppDomain.CurrentDomain.FriendlyName.StartsWith("UnitTestAdapter") ?
                                                "ObviVan" : AppDomain.CurrentDomain.FriendlyName.Split('.')[0];
        internal static string SR2Data
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + sAppName + "\\SR2Data\\"; }
        }
        internal static string CR2Data
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + sAppName + "\\CR2Data\\"; }
        }

        internal static string AppData
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + sAppName + "\\"; }
        }

        internal static string ArchiveServicePath
        {
            // Fixed folder name, not based on the running application's name.
            get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TELLERAArchiveService\\"; }
        }

        #region Config
        internal static string TELLERAConfig
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Selmetra\\TELLERAConfig\\"; }
        }

        #endregion Config

        /// <summary>
        /// Sorts dates newest first. For example, 2 May compared with 1 May gives -1, so 2 May
        /// comes first.
        /// </summary>
        public class FileDateComparer : System.Collections.IComparer
        {
            //returns 1 if dt1 is less than dt2 
            //returns -1 if dt1 greater than dt2 
            //returns 0 if they are equal 
            int System.Collections.IComparer.Compare(object dt1, object dt2)
            {
                // Both arguments must be boxed DateTime values, otherwise the cast throws
                // InvalidCastException.
                return Compare((DateTime)dt1, (DateTime)dt2);
            }

            //returns 1 if dt1 is less than dt2 
            //returns -1 if dt1 greater than dt2 
            //returns 0 if they are equal 
            private int Compare(DateTime dt1, DateTime dt2)
            {
                if (dt1 == dt2)
                    return 0;
                else if (dt1 > dt2)
                    return -1;
                else
                    return 1;
            }
        }
    }
}
