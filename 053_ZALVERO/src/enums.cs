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
            IllegalEdit = 30,
            // Names 020 uses.
            APPLICATIONSTARTED_IAS = SystemStart,
            DATAINTEGRITY = IllegalEdit,
            // Name 008 uses for changes the service itself makes on a device.
            CONTROLLED = HardwareEvent,
            // Names 007 uses for imported audit entries and notification system groups.
            Misc = NotSet,
            ManualEdit = Edit,
            Run = SystemStart,
            Completed = SystemStop,
            SmartReceiver = HardwareEvent,
            ATEDIT = Edit,
            ATSTART = SystemStart,
            ATSTOP = SystemStop,
            ATATTEMPT = LoginFail,
            ALARMCONFIGURATION = Edit,
            STARTUP = SystemStart,
            SHUTDOWN = SystemStop,
            ACCESSDENIED = LoginFail,
            LOGIN = LoginFail
        }

        public enum ALARMSTATUS
        {
            Default = 1,
            Acknowledged = 2,
            Reset = 3,
            Resetting = 5,
            // Name 022 uses.
            ALARM_ACKNOWLEDGED = Acknowledged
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
            WardMonitorBase = 8,
            // Name 022 uses for an unknown device.
            CONTROLDEVICE_COMMON = UnKnown,
            // Name 008 uses for the SR2 sensor service asking for its configuration.
            CONTROLDEVICETYPE_SENSORSERVICE = SR2,
            // Names 007 uses for the RadioLog networks it imports; the ones with no counterpart
            // above take the next free values.
            UNSPECIFIED = UnKnown,
            CR2 = CR2IP,
            GPRS = CR2GPRS,
            CR2_SR2 = SR2,
            CR2_SR1 = 9,
            MS1000 = 10,
            PPPGateway = 11,
            LeakfinderST = 12,
            ILOGIC2 = 13,
            CR2BAC = 14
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
            // Alarm types whose thresholds 033's DisplayFormat.Threshold formats (alarmlog.alarmType).
            [ChanAlarm(false)]
            OnOff = 9,
            ClimatemoirThreshold = 10,
            [ChanAlarm(false)]
            HighCommsLatencyThreshold = 11,
            IAQThreshold = 12,
            SoundPressureThreshold = 13,
            RIORef = 14,
            [ChanAlarm(false)]
            UPSLowBatCapacity = 15,
            [ChanAlarm(false)]
            UPSLowBatDuration = 16,
            // Names 020, 021 and 022 use. An alias has its member's value (alarmlog.alarmType) and
            // its ChanAlarm attribute; ToString() of an aliased value may give any of its names.
            AlarmHighLevel = LevelHigh,
            AlarmLowLevel = LevelLow,
            AlarmHighRange = RangeHigh,
            AlarmLowRange = RangeLow,
            AlarmRateOfChange = RateOfChange,
            [ChanAlarm(false)]
            AlarmDigitalState = Digital,
            [ChanAlarm(false)]
            AlarmElapsedTime = Elapsed,
            [ChanAlarm(false)]
            AlarmBattery = BatteryWarn,
            eHighAlarm = LevelHigh,
            eLowAlarm = LevelLow,
            eHighWarn = RangeHigh,
            eLowWarn = RangeLow,
            eROC = RateOfChange,
            [ChanAlarm(false)]
            eDigital = Digital,
            [ChanAlarm(false)]
            eElapsedTime = Elapsed,
            [ChanAlarm(false)]
            eBattery = BatteryWarn,
            HIGH_HIGH = LevelHigh,
            LOW_LOW = LevelLow,
            HIGH = RangeHigh,
            LOW = RangeLow,
            RATE_OF_CHANGE = RateOfChange,
            DBLevelLow = LevelLow,
            [ChanAlarm(false)]
            DBDigital = Digital,
            [ChanAlarm(false)]
            ENABLEDDIGITAL_ACTIVE = Digital,
            [ChanAlarm(false)]
            DBHardwareMulti = 17,
            [ChanAlarm(false)]
            DBHardwareSingle = 18,
            [ChanAlarm(false)]
            DIAGNOSTIC_ACTIVE = DBHardwareMulti,
            [ChanAlarm(false)]
            DIAGNOSTIC_INACTIVE = DBHardwareSingle,
            [ChanAlarm(false)]
            Device_fault = 19,
            [ChanAlarm(false)]
            Ignore_only = 20,
            // Names 007 uses: the audit import's types and the RadioLog alarm-group codes A to H.
            HighAlarm = LevelHigh,
            LowAlarm = LevelLow,
            HighRange = RangeHigh,
            LowRange = RangeLow,
            [ChanAlarm(false)]
            ElapsedTime = Elapsed,
            [ChanAlarm(false)]
            BatteryLow = BatteryWarn,
            SHIFTLIMIT = RateOfChange,
            WARNINGLIMIT = RangeHigh,
            CRITICALLIMIT = LevelHigh,
            [ChanAlarm(false)]
            NOCONTACT = Elapsed,
            [ChanAlarm(false)]
            LOWBATTERY = BatteryWarn,
            [ChanAlarm(false)]
            CONTACTCEASEFAULT = Digital,
            STELWARNING = 21,
            TWAWARNING = 22,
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
            ML2000 = 9,
            // Names 020, 025 and 047 use.
            LOCALADVANCESTATICPRESSURE = WardMonitor,
            MOBILE_BLUETOOTH = TmeBluetooth,
            Door = 10,
            MOBILE_MM7000 = 11,
            RERADIO_MOBILE_TOTALISER = 12,
            RERADIO_GENERAL_MOBILE_I_O = 13,
            RERADIO_GENERAL_PERSONAL_MONITOR = 14,
            TWOINPUTSTANDARD = 15,
            ONEINPUT = 16,
            ONEOUTPUT = 17,
            TWOINPUTANDONEOUTPUT = 18,
            NOINPUTSOROUTPUTS = 19,
            // Names 008 uses: HEALTH for iSense health records, POLL for polled radio data.
            HEALTH = iSense,
            POLL = SelmetraRadio,
            AD_CUSTOMENG = 20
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

        /// <summary>
        /// Event-log ids of the configuration report's data readers (038); they fill the gaps of
        /// the 45000 block its other readers use.
        /// </summary>
        public enum APPLICATIONTAGS
        {
            PDF_DESIGN_RETRIEVE_USERS = 45006,
            PDF_DESIGN_RETRIEVE_HARDWARE_SERVICE = 45012,
            PDF_DESIGN_RETRIEVE_NOTIFICATION_EMAIL_SETTING = 45013,
            PDF_DESIGN_RETRIEVE_NOTIFICATION_SMS_SETTING = 45014,
            PDF_DESIGN_RETRIEVE_GRID_SENSOR = 45015,
            PDF_DESIGN_RETRIEVE_SITE_GRID = 45018,
            PDF_DESIGN_RETRIEVE_SMS_HEARTBEAT_GROUP = 45021,
            PDF_DESIGN_RETRIEVE_SMS_SYSTEM_GROUP = 45022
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

        /// <summary>
        /// Slots of dbo.sensor.sensorStatus, as CommonDataAccess.SensorStatusFormat indexes them.
        /// </summary>
        public enum SENSORSTATUSPOS
        {
            BATTERY = 0,
            RSSI = 2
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
