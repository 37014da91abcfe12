/*
 * User-scoped settings for the archive service's host and port, with defaults taken from their
 * attributes, read through the shared Default instance.
 */
namespace ZALVERO.ArchiveCommandClient.Properties
{
    /// <summary>
    /// User settings: where the archive service runs.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance so that access from several threads is
        /// serialized.
        /// </summary>
        private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("TELLERAServer")]
        public string ArchiveServiceHost
        {
            // The indexer stores values by property name, and the cast expects the stored value to
            // be a string.
            get { return (string)this["ArchiveServiceHost"]; }
            set { this["ArchiveServiceHost"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8080")]
        public int ArchiveServicePort
        {
            // Defaults to 8080 until a user value is saved.
            get { return (int)this["ArchiveServicePort"]; }
            set { this["ArchiveServicePort"] = value; }
        }
    }
}
