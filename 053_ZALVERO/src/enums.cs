namespace ZALVERO
{
    namespace WebLogDatabaseTypes
    {
        public enum ACTIVITYTYPE
        {
            NotSet = 0,
            Edit = 1,
            SystemStart = 2,
            SystemStop = 3,
            LoginFail = 4,
            HardwareEvent = 5,
            CTLDeviceSvcGrpEdit = 100,
            IllegalEdit = 30
        }

        public enum ALARMSTATUS
        {
            Default = 1,
            Acknowledged = 2,
            Reset = 3,
            Resetting = 5
        }

        public enum CONTROLDEVICETYPE
        {
            UnKnown = 0,
            SR2 = 1,
            CR2IP = 2,
            CR2GPRS = 3,
            CR2USB = 4,
            NotionBase = 5,
            ZalveroAlarm = 6,
            ZalveroSMS = 7,
            WardMonitorBase = 8
        }

        public enum DBAlarmlogAlarmType
        {
            LevelHigh = 1,
            LevelLow = 2,
            RangeHigh = 3,
            RangeLow = 4,
            RateOfChange = 5,
            [ChanAlarm(false)]
            Digital = 6,
            [ChanAlarm(false)]
            Elapsed = 7,
            [ChanAlarm(false)]
            BatteryWarn = 8,
        }

        /// <summary>
        /// Values are stored in the database, so existing numbers must not change. TransportBase
        /// lies outside the sequential range.
        /// </summary>
        public enum INPUTTYPE // Similar to sensor input type except does not include human bug or silver tree
        {
            SelmetraRadio = 0,
            iSense = 1,
            ActiMesh = 2,
            Notion = 3,
            ManualInput = 4,
            Merge = 5,
            Scout = 6,
            TmeBluetooth = 7,
            WardMonitor = 8,
            TransportBase = 0x10000003,
            ML2000 = 9
        }

        public enum ZalveroSmsUnitBand
        {
            Auto = 0,
            GSM900DCS1800 = 1,
            GSM900PCS1900 = 2,
            GSM850DCS1800 = 3,
            GSM850PCS1900 = 4
        }

        public enum NOTIFICATIONGROUPTYPE
        {
            System = 1,
            Heartbeat = 2,
            Alarm = 3,
            PowerCommsFail = 4
        }

        public enum PERMISSIONKEYS
        {
            user_management = 0,
            user_group_management = 1,
            device_configuration = 2,
            system_configuration = 3,
            access_sites = 4,
            access_contol = 5,
            access_settings = 6,
            access_logs = 7,
            access_reports = 8,
            sms_alert_group = 9,
            email_alert_group = 10,
            live_view = 11,
            plan_view = 12,
            edit_view = 13,
            acknowledge_alarms = 14,
            disable_user = 15,
            live_view_sensor_groups = 16,
            access_reports_sensor_groups = 17,
            acknowledge_alarms_in_bulk = 18,
            change_alarm_settings_on_reset = 19,
            access_archive_database = 20,
            password_security_settings = 21,
            counter_signature = 22,
            plan_view_edit = 23,
            control_system_view = 24,
            control_system_edit = 25,
            control_settings_view = 26,
            control_settings_edit = 27,
            control_mixer_view = 28,
            control_mixer_edit = 29,
            add_notes = 30,
            reset_alarms = 31,
            system_check = 32,
            user_scale = 33,
            report_viewer = 34,
            report_admin = 35
        }

        public enum SENSORINPUTTYPE // Similar to input type except does include human bug and silver tree
        {
            SelmetraRadio = 0,
            iSense = 1,
            HumBug = 2,
            SilverTree = 3,
            ManualInput = 4,
            ActiMesh = 5
        }
    }
}
