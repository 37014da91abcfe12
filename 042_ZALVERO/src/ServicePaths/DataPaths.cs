using System;
using System.Collections;

namespace ServicePaths
{
	internal class DataPaths
	{
		/// <summary>
		/// The app name is the domain's friendly name up to its first dot, and unit test hosts are
		/// mapped to a fixed name. A friendly name with no dot is used whole.
		/// </summary>
		private static string sAppName = AppDomain.CurrentDomain.FriendlyName.StartsWith("UnitTestAdapter") 
			                                 ? "ObviVan" 
			                                 : AppDomain.CurrentDomain.FriendlyName.Split('.')[0];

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
			get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TELLERAArchiveService\\"; }
		}

		internal static string TELLERAConfig
		{
			get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Selmetra\\TELLERAConfig\\"; }
		}

		#region Nested Classes

		/// <summary>
		/// Sorts DateTime values newest first, for use with non-generic sorts such as Array.Sort.
		/// </summary>
		public class FileDateComparer : IComparer
		{
			#region IComparer Members

			/// <summary>
			/// Both arguments must be boxed DateTime values. Any other type throws
			/// InvalidCastException, and null throws NullReferenceException.
			/// </summary>
			int IComparer.Compare(Object dt1, Object dt2)
			{
				return (Compare((DateTime)dt1, (DateTime)dt2));
			}

			#endregion

			private int Compare(DateTime dt1, DateTime dt2)
			{
				if (dt1 == dt2)
				{
					return (0);
				}

				return (dt1 > dt2 ? -1 : 1);   //Will give descending order.
			}
		}

		#endregion
	}

}
