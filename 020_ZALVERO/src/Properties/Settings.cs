namespace ZALVERO.AlarmNotificationsHandlerLib.Properties
{
    /// <summary>
    /// User-scoped settings of the e-mail notifications handler: the server ID quoted in alarm
    /// e-mails and the read positions of the reply mailbox, kept across service restarts.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00000000-0000-0000-0000-000000000000")]
        public global::System.Guid EmailServerID
        {
            get
            {
                return ((global::System.Guid)(this["EmailServerID"]));
            }
            set
            {
                this["EmailServerID"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int IMAPSequenceNo
        {
            get
            {
                return ((int)(this["IMAPSequenceNo"]));
            }
            set
            {
                this["IMAPSequenceNo"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01T00:00:00")]
        public global::System.DateTime EmailLastReceiveDate
        {
            get
            {
                return ((global::System.DateTime)(this["EmailLastReceiveDate"]));
            }
            set
            {
                this["EmailLastReceiveDate"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01T00:00:00")]
        public global::System.DateTime EmailLastAcknowledgedAlarmDate
        {
            get
            {
                return ((global::System.DateTime)(this["EmailLastAcknowledgedAlarmDate"]));
            }
            set
            {
                this["EmailLastAcknowledgedAlarmDate"] = value;
            }
        }
    }
}
