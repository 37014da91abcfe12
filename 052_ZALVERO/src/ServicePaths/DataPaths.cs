/*
 * Builds folder paths under the machine-wide common application data folder, so every account on
 * the machine resolves the same locations. Three paths sit under a folder named after the running
 * program, taken once from the AppDomain name when the class is first used. The archive service
 * and configuration paths are fixed and do not depend on that name. Every path ends in a
 * backslash, so callers can append a file name directly. A nested comparer orders DateTime values
 * newest first.
 */
using System;
using System.Collections.Generic;

namespace ServicePaths
{
    internal class DataPaths
    {
        /// <summary>
        /// Uses the AppDomain name up to its first dot, for example "ObviVan.exe" gives
        /// "ObviVan". Unit test hosts get a fixed name. A name with no dot is used
        /// whole.
        /// </summary>
        private static string sAppName = AppDomain.CurrentDomain.FriendlyName.StartsWith("UnitTestAdapter") ? "ObviVan" : AppDomain.CurrentDomain.FriendlyName.Split('.')[0];

        internal static string SR2Data
        {
            get
            {
                return Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\" + sAppName + @"\SR2Data\";
            }
        }

        internal static string CR2Data
        {
            get
            {
                return Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\" + sAppName + @"\CR2Data\";
            }
        }

        internal static string AppData
        {
            get
            {
                return Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\" + sAppName + @"\";
            }
        }

        internal static string ArchiveServicePath
        {
            get
            {
                return Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\TELLERAArchiveService\";
            }
        }

        internal static string TELLERAConfig
        {
            get
            {
                return Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\Selmetra\TELLERAConfig\";
            }
        }

        public class FileDateComparer : System.Collections.IComparer
        {
            /// <summary>
            /// Unboxes both arguments as DateTime, so passing any other type, or null, throws
            /// instead of comparing.
            /// </summary>
            int System.Collections.IComparer.Compare(Object dt1, Object dt2)
            {
                return Compare((System.DateTime)dt1, (System.DateTime)dt2);
            }

            private int Compare(System.DateTime dt1, System.DateTime dt2)
            {
                if (dt1 == dt2)
                    return 0;
                // The order is reversed: a later time against an earlier one returns -1, so a sort
                // with this comparer puts the latest dates first.
                return (dt1 > dt2) ? -1 : 1;
            }


        }
    }
}
