namespace TELLERAConfig
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>Turns a path on a mapped network drive into its UNC form (\\server\share\...).</summary>
    internal static class CUNCPath
    {
        private const int UNIVERSAL_NAME_INFO_LEVEL = 1;
        private const int NO_ERROR = 0;
        private const int ERROR_MORE_DATA = 234;

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetGetUniversalName(string lpLocalPath, int dwInfoLevel, IntPtr lpBuffer, ref int lpBufferSize);

        /// <summary>The UNC name of the path, or the path itself when it is not on a network drive.</summary>
        internal static string GetUniversalName(string sLocalPath)
        {
            int iSize = 0;
            // The first call only asks for the buffer size.
            int iResult = WNetGetUniversalName(sLocalPath, UNIVERSAL_NAME_INFO_LEVEL, IntPtr.Zero, ref iSize);
            if (iResult != ERROR_MORE_DATA)
                return sLocalPath;
            IntPtr buffer = Marshal.AllocCoTaskMem(iSize);
            try
            {
                iResult = WNetGetUniversalName(sLocalPath, UNIVERSAL_NAME_INFO_LEVEL, buffer, ref iSize);
                if (iResult != NO_ERROR)
                    return sLocalPath;
                // UNIVERSAL_NAME_INFO holds a pointer to the name at its start.
                return Marshal.PtrToStringUni(Marshal.ReadIntPtr(buffer));
            }
            finally
            {
                Marshal.FreeCoTaskMem(buffer);
            }
        }
    }
}
