/*
 * Builds folder paths under the machine-wide common application data folder, where data, sensor
 * and configuration files are kept. Most of these paths include a name taken from the running
 * application domain. It also supplies a comparer that orders dates newest first.
 */
using System;

namespace ServicePaths
{
	internal class DataPaths
	{
		/// <summary>
		/// Under the unit test host the name is fixed. Otherwise everything from the first dot is
		/// cut; a name without a dot is used whole.
		/// </summary>
		private static string sAppName = AppDomain.CurrentDomain.FriendlyName.StartsWith("UnitTestAdapter") 
			            ? "ObviVan" : AppDomain.CurrentDomain.FriendlyName.Split('.')[0];

		internal static string SR2Data
		{
			// Each getter builds its path again on every read and ends it with a backslash, so
			// callers append a file name directly, e.g. AppData + "SensorDefs.XML".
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
			// Unlike the getters above, this path and the next do not depend on the application
			// name.
			get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TELLERAArchiveService\\"; }
		}

		internal static string TELLERAConfig
		{
			get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Selmetra\\TELLERAConfig\\"; }
		}

		public class FileDateComparer : System.Collections.IComparer
		{
			int System.Collections.IComparer.Compare(Object dt1, Object dt2)
			{
				// Both arguments are unboxed to DateTime, so a null argument throws
				// NullReferenceException and a non-DateTime argument throws InvalidCastException.
				return Compare((DateTime)dt1, (DateTime)dt2);
			}
			private int Compare(DateTime dt1, DateTime dt2)
			{
				if (dt1 == dt2)
					return 0;

				// Sorts in descending order, so a later date counts as smaller. E.g. when dt1 is
				// later than dt2 this returns -1, so a sorted list starts with the newest date.
				return dt1 > dt2 ? -1 : 1;
			}
		}

	}

}
