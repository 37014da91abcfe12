// Stand-in for the SoftwareKey licensing client's helpers (com.softwarekey.Client.Utils).
// No network is touched: no proxy is detected and the test request never succeeds.
using System.Net;
using System.Reflection;

namespace com.softwarekey.Client.Utils
{
    public static class IOHelper
    {
        /// <summary>
        /// The assembly's file version, else its assembly version; empty for no assembly.
        /// </summary>
        public static string GetAssemblyFileVersion(Assembly assembly)
        {
            if (assembly == null)
            {
                return string.Empty;
            }
            AssemblyFileVersionAttribute attribute = (AssemblyFileVersionAttribute)System.Attribute.GetCustomAttribute(assembly, typeof(AssemblyFileVersionAttribute));
            return attribute != null ? attribute.Version : assembly.GetName().Version.ToString();
        }
    }

    public class InternetConnectionInformation
    {
        public InternetConnectionInformation(string url)
        {
            Url = url;
        }

        public string Url { get; private set; }

        public bool ProxyRequired { get { return false; } }

        public bool ProxyAuthenticationRequired { get { return false; } }

        public WebProxy Proxy { get; } = new WebProxy();

        /// <summary>
        /// Sends nothing, so it never succeeds.
        /// </summary>
        public bool RunTestRequest()
        {
            return false;
        }
    }
}
