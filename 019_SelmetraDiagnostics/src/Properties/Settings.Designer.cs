namespace Selmetra.Diagnostics.Properties {
    
    
    /// <summary>
    /// Application-scoped settings are read-only at run time, so values come from the config file
    /// or, failing that, from each property's DefaultSettingValue.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.7.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so concurrent readers of Default share one thread-safe
        /// settings object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public Settings() {
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int ArchiveDays {
            get {
                // The key comes from c.dk and must match the property name the base class
                // registered, or the indexer finds no setting.
                return ((int)(this[c.dk(22331)]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("24")]
        public int ArchiveFileDuration {
            get {
                return ((int)(this[c.dk(22319)]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Information")]
        public global::System.Diagnostics.EventLogEntryType LoggingLevel {
            get {
                // The stored string is parsed into EventLogEntryType; a config value outside that
                // enum's names fails to load rather than falling back to Information.
                return ((global::System.Diagnostics.EventLogEntryType)(this[c.dk(22235)]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TcpLoggingEnabled {
            get {
                return ((bool)(this[c.dk(22220)]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("11950")]
        public int TcpLoggingPort {
            get {
                // Used only when TcpLoggingEnabled is true; the default is 11950.
                return ((int)(this[c.dk(22266)]));
            }
        }
    }
}
