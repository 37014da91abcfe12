namespace TELLERAConfig.Properties
{
    using System.Configuration;

    /// <summary>
    /// The program's settings. RootPath (the RadioLog 8 installation folder) is the user's and is
    /// saved. The management login (ManuAppCon, ManpAppCon) is in the program's app.config. The
    /// SQL-script settings (avrpts, sstrsd, sstrvd, rvrpts) are read from the program's
    /// configuration data, which is not in the tree: without it they are null and the jobs that
    /// run them fail there.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string RootPath
        {
            get { return (string)this["RootPath"]; }
            set { this["RootPath"] = value; }
        }

        [ApplicationScopedSetting]
        public string ManuAppCon
        {
            get { return (string)this["ManuAppCon"]; }
        }

        [ApplicationScopedSetting]
        public string ManpAppCon
        {
            get { return (string)this["ManpAppCon"]; }
        }

        [ApplicationScopedSetting]
        public string avrpts
        {
            get { return (string)this["avrpts"]; }
        }

        [ApplicationScopedSetting]
        public string sstrsd
        {
            get { return (string)this["sstrsd"]; }
        }

        [ApplicationScopedSetting]
        public string sstrvd
        {
            get { return (string)this["sstrvd"]; }
        }

        [ApplicationScopedSetting]
        public string rvrpts
        {
            get { return (string)this["rvrpts"]; }
        }
    }
}
