-- The product's database (T-SQL, SQL Server). Tables with the columns, keys and identities that the
-- code's statements and readers use, then the stored procedures the code calls.
-- One block per table; each part adds the tables its jobs use.

-- 053 CommonDataAccess.ActivityLogEntry; activity-log reports
CREATE TABLE dbo.activitylog (
    idActivityLog int IDENTITY(1,1) NOT NULL,
    activityName nvarchar(400) NOT NULL,
    activityDateTime datetime NOT NULL,
    activityBy nvarchar(100) NULL,
    idActivityType int NULL,
    idSites int NULL,
    idUser int NULL,
    idCounterSignature int NULL,
    activityNameLoc nvarchar(400) NULL,
    CONSTRAINT PK_activitylog PRIMARY KEY CLUSTERED (idActivityLog)
)
GO

-- 053 CommonDataAccess.AlarmNoteEntry; 001 AlarmNote
CREATE TABLE dbo.alarmNotes (
    idAlarmNotes int IDENTITY(1,1) NOT NULL,
    noteDescription nvarchar(200) NOT NULL,
    noteEntryDateTime datetime2 NULL,
    idAlarmLog int NULL,
    noteBy nvarchar(50) NOT NULL,
    CONSTRAINT PK_alarmNotes PRIMARY KEY CLUSTERED (idAlarmNotes)
)
GO

-- 053 CommonDataAccess.WriteSMSLogEntry
CREATE TABLE dbo.SMSLog (
    idSMSLog int IDENTITY(1,1) NOT NULL,
    smsEntry nvarchar(255) NOT NULL,
    smsDateTime datetime NOT NULL,
    smsEntryLoc nvarchar(255) NULL,
    CONSTRAINT PK_SMSLog PRIMARY KEY CLUSTERED (idSMSLog)
)
GO

-- 053 CommonDataAccess.WriteSensorStatus; 049 ChannelCalibration (broken thermocouple)
CREATE TABLE dbo.sensor (
    sensorSerialNo int IDENTITY(1,1) NOT NULL,
    sensorStatus nvarchar(max) NULL,
    CONSTRAINT PK_sensor PRIMARY KEY CLUSTERED (sensorSerialNo)
)
GO

-- 053 CommonDataAccess.GetDeviceNameFromSerialNo, GetSiteFromControlDevice
CREATE TABLE dbo.controldevice (
    idControlDevice int IDENTITY(1,1) NOT NULL,
    controlDeviceName nvarchar(50) NOT NULL,
    controlDeviceSerialNo nvarchar(50) NULL,
    idSites int NULL,
    idHardwareServices int NULL,
    cdIpAddress nvarchar(50) NULL,
    lastConnectionTime datetime NULL,
    CONSTRAINT PK_controldevice PRIMARY KEY CLUSTERED (idControlDevice)
)
GO

-- 053 CommonDataAccess.GetEntraSettings (one row)
CREATE TABLE dbo.entraSettings (
    enableEntra bit NOT NULL DEFAULT (0),
    tenantId nvarchar(100) NOT NULL DEFAULT (''),
    clientId nvarchar(100) NOT NULL DEFAULT (''),
    clientSecret nvarchar(max) NULL,
    fromAddress nvarchar(256) NOT NULL DEFAULT (''),
    BCCAddress nvarchar(256) NULL
)
GO

-- 049 ChannelCalibration.CalDescs; 053 CommonDataAccess.ReplaceWithCalUnits
CREATE TABLE dbo.calibrationdescription (
    idCalibrationDescription int IDENTITY(1,1) NOT NULL,
    description nvarchar(50) NOT NULL,
    CONSTRAINT PK_calibrationdescription PRIMARY KEY CLUSTERED (idCalibrationDescription)
)
GO

-- 049 ChannelCalibration.CalData (value read as real); 053 ReplaceWithCalUnits (alternateValue)
CREATE TABLE dbo.calibrationdata (
    idCalibrationData int IDENTITY(1,1) NOT NULL,
    Sensor_sensorSerialNo int NOT NULL,
    idCalibrationDescription int NOT NULL,
    idSensorProperties int NULL,
    channelNo int NOT NULL,
    value real NULL,
    alternateValue nvarchar(50) NULL,
    displayOrder int NULL,
    CONSTRAINT PK_calibrationdata PRIMARY KEY CLUSTERED (idCalibrationData)
)
GO

-- 012 CReportHandler (plug-in per reportName); 033 DataAccess.GetReportTypeName
CREATE TABLE dbo.reportTypes (
    idReportType int NOT NULL,
    reportName nvarchar(100) NOT NULL,
    CONSTRAINT PK_reportTypes PRIMARY KEY CLUSTERED (idReportType)
)
GO

-- 012 CReportHandler schedules (reportInterval is an offset from 1900-01-01); 033 CReport.Initialise
CREATE TABLE dbo.customReports (
    idReport int IDENTITY(1,1) NOT NULL,
    idReportType int NOT NULL,
    idUser int NOT NULL,
    reportInterval datetime NULL,
    reportUserTitle nvarchar(100) NULL,
    reportStart datetime NULL,
    reportEnd datetime NULL,
    nextReportRun datetime NULL,
    granularity nvarchar(200) NULL,
    CONSTRAINT PK_customReports PRIMARY KEY CLUSTERED (idReport)
)
GO

-- 033 CReport.Initialise, DataAccess.HasSensorOrder; the report plug-ins' sensor lists
CREATE TABLE dbo.reportSettings (
    idReportSettings int IDENTITY(1,1) NOT NULL,
    idReport int NOT NULL,
    sensorSerialNo int NULL,
    idSite int NULL,
    idLogicalGroup int NULL,
    sensorOrder int NOT NULL DEFAULT (0),
    CONSTRAINT PK_reportSettings PRIMARY KEY CLUSTERED (idReportSettings)
)
GO

-- 033 CReport.GetEmailAddresses, DataAccess.GetUserIds
CREATE TABLE dbo.reportDestinations (
    idReportDestinations int IDENTITY(1,1) NOT NULL,
    idReport int NOT NULL,
    idUser int NULL,
    pathOrEmail nvarchar(256) NULL,
    CONSTRAINT PK_reportDestinations PRIMARY KEY CLUSTERED (idReportDestinations)
)
GO

-- 033 ReportSettingsData.GetLanguage (settingType 1: ReportLanguage)
CREATE TABLE dbo.reportSettingsGlobal (
    id int IDENTITY(1,1) NOT NULL,
    settingType int NOT NULL,
    setting int NOT NULL,
    CONSTRAINT PK_reportSettingsGlobal PRIMARY KEY CLUSTERED (id)
)
GO

-- 033 CReport.Initialise (admin is 'Y' or 'N'), GetEmailAddresses; 037 SMS log report
CREATE TABLE dbo.users (
    idUser int IDENTITY(1,1) NOT NULL,
    userName nvarchar(50) NOT NULL,
    userFullName nvarchar(100) NULL,
    admin nchar(1) NULL,
    userEmail nvarchar(256) NULL,
    userTelephoneNo nvarchar(50) NULL,
    -- 006 CheckAdminLogin (salted hash), RunBackup (the archive user is inserted without a salt and reads its default back)
    userPassword nvarchar(max) NULL,
    salt nvarchar(50) NULL DEFAULT (NEWID()),
    passwordNeverExpires bit NULL,
    firstTimeLogin bit NULL,
    CONSTRAINT PK_users PRIMARY KEY CLUSTERED (idUser)
)
GO

-- 033 CReport.Initialise (timeZone goes to FindSystemTimeZoneById); 012 CReportHandler.UpdateRunReports
CREATE TABLE dbo.sites (
    idSites int IDENTITY(1,1) NOT NULL,
    siteName nvarchar(100) NOT NULL,
    timeZone nvarchar(100) NULL,
    CONSTRAINT PK_sites PRIMARY KEY CLUSTERED (idSites)
)
GO

-- 033 CReport.Initialise (reports on logical groups)
CREATE TABLE dbo.logicalgroups (
    idLogicalGroups int IDENTITY(1,1) NOT NULL,
    logicalGroupName nvarchar(100) NOT NULL,
    CONSTRAINT PK_logicalgroups PRIMARY KEY CLUSTERED (idLogicalGroups)
)
GO

CREATE TABLE dbo.logicalgroupssites (
    idLogicalGroups int NOT NULL,
    idSites int NOT NULL
)
GO

-- the report plug-ins' sensor names and types
ALTER TABLE dbo.sensor ADD sensorName nvarchar(100) NULL, idSensorType int NULL
GO

-- 033 DataReportHelper.GetChannelUnits (the site a sensor sits on)
CREATE TABLE dbo.gridsensor (
    idGridSensor int IDENTITY(1,1) NOT NULL,
    sensorSerialNo int NOT NULL,
    idSites int NOT NULL,
    CONSTRAINT PK_gridsensor PRIMARY KEY CLUSTERED (idGridSensor)
)
GO

-- readings (UTC capture times; the reports read the channels as real)
CREATE TABLE dbo.sensordata (
    idSensorData int IDENTITY(1,1) NOT NULL,
    Sensor_sensorSerialNo int NOT NULL,
    captureTime datetime NOT NULL,
    channel1_Data real NULL,
    channel2_Data real NULL,
    channel3_Data real NULL,
    channel4_Data real NULL,
    CONSTRAINT PK_sensordata PRIMARY KEY CLUSTERED (idSensorData)
)
GO

-- 033 DataAccess / DataReportHelper channel units; 013 channel list
CREATE TABLE dbo.channelType (
    idChannelType int IDENTITY(1,1) NOT NULL,
    channelTypeName nvarchar(50) NULL,
    CONSTRAINT PK_channelType PRIMARY KEY CLUSTERED (idChannelType)
)
GO

CREATE TABLE dbo.sensorproperties (
    idSensorProperties int IDENTITY(1,1) NOT NULL,
    propertyName nvarchar(50) NOT NULL,
    defaultUnits nvarchar(50) NULL,
    CONSTRAINT PK_sensorproperties PRIMARY KEY CLUSTERED (idSensorProperties)
)
GO

CREATE TABLE dbo.sensortypeproperties (
    idSensorTypeProperties int IDENTITY(1,1) NOT NULL,
    sensorType_idSensorType int NOT NULL,
    sensorProperties_idSensorProperties int NOT NULL,
    idChannelType int NOT NULL,
    channelNumber int NOT NULL,
    compensationChannel bit NOT NULL DEFAULT (0),
    CONSTRAINT PK_sensortypeproperties PRIMARY KEY CLUSTERED (idSensorTypeProperties)
)
GO

-- units a property can be shown in, and the one each site chose
CREATE TABLE dbo.senPropAvailableGlobalUnits (
    idAvailableGlobalUnits int IDENTITY(1,1) NOT NULL,
    idSensorProperties int NOT NULL,
    availableGlobalUnits nvarchar(50) NOT NULL,
    CONSTRAINT PK_senPropAvailableGlobalUnits PRIMARY KEY CLUSTERED (idAvailableGlobalUnits)
)
GO

CREATE TABLE dbo.senPropSelectedGlobalUnits (
    idSelectedGlobalUnits int IDENTITY(1,1) NOT NULL,
    idSensorProperties int NOT NULL,
    idSites int NOT NULL,
    idAvailableGlobalUnits int NOT NULL,
    CONSTRAINT PK_senPropSelectedGlobalUnits PRIMARY KEY CLUSTERED (idSelectedGlobalUnits)
)
GO

-- 034 KWhCSV (voltage and power factor read as real)
CREATE TABLE dbo.meterProperties (
    idMeterProperties int IDENTITY(1,1) NOT NULL,
    idSensor int NOT NULL,
    voltage real NOT NULL,
    powerFactor real NOT NULL,
    CONSTRAINT PK_meterProperties PRIMARY KEY CLUSTERED (idMeterProperties)
)
GO

-- 031 activity log report: the record's new and old values, and its notes
ALTER TABLE dbo.activitylog ADD additionalInfo nvarchar(max) NULL, additionalInfoLoc nvarchar(max) NULL, additionalInfoOrig nvarchar(max) NULL, additionalInfoOrigLoc nvarchar(max) NULL
GO

CREATE TABLE dbo.activityLogNotes (
    idActivityLogNotes int IDENTITY(1,1) NOT NULL,
    idActivityLog int NOT NULL,
    activityNotesBy nvarchar(50) NULL,
    actNoteDescription nvarchar(200) NULL,
    activityNotesDateTime datetime NULL,
    CONSTRAINT PK_activityLogNotes PRIMARY KEY CLUSTERED (idActivityLogNotes)
)
GO

-- 037 SMS log report: recipients ("id|id") and site of each message
ALTER TABLE dbo.SMSLog ADD idUsers nvarchar(1000) NULL, idSite int NULL
GO

-- 033 DataAccess.WriteEmailLogEntry (idUsers "id|id", at most 1000 characters)
CREATE TABLE dbo.emailLog (
    idEmailLog int IDENTITY(1,1) NOT NULL,
    emailEntry nvarchar(256) NOT NULL,
    emailDateTime datetime NOT NULL,
    emailEntryLoc nvarchar(256) NULL,
    idUsers nvarchar(1000) NULL,
    idSite int NULL,
    CONSTRAINT PK_emailLog PRIMARY KEY CLUSTERED (idEmailLog)
)
GO

-- 033 CReportEMail (SMTP server as host or host:port; SMTPOverSSL is 023's TlsOption)
CREATE TABLE dbo.notificationEmailGlobalSettings (
    idNotificationEmailGlobalSettings int IDENTITY(1,1) NOT NULL,
    SMTPServer nvarchar(256) NOT NULL,
    fromAddress nvarchar(256) NOT NULL,
    BCCAddress nvarchar(256) NULL,
    SMTPUsername nvarchar(256) NULL,
    SMTPPassword nvarchar(max) NULL,
    SMTPOverSSL int NOT NULL DEFAULT (0),
    CONSTRAINT PK_notificationEmailGlobalSettings PRIMARY KEY CLUSTERED (idNotificationEmailGlobalSettings)
)
GO

-- 033 DataAccess.GetMktEnabled (one row)
CREATE TABLE dbo.databaseProperties (
    noMkt bit NOT NULL DEFAULT (0)
)
GO

-- 006 archive service: the archive database's schedule (intervals and overlaps are offsets from
-- 1900-01-01) and job log (the archive database is made from these scripts like every other)
CREATE TABLE dbo.archiveSchedule (
    idArchiveSchedule int IDENTITY(1,1) NOT NULL,
    scheduleName nvarchar(50) NOT NULL,
    archive bit NOT NULL,
    archiveOverlap datetime NULL,
    nextScheduledRun datetime NULL,
    scheduleInterval datetime NULL,
    overwriteFile bit NOT NULL,
    CONSTRAINT PK_archiveSchedule PRIMARY KEY CLUSTERED (idArchiveSchedule)
)
GO

CREATE TABLE dbo.archiveJobLog (
    idArchiveJobLog int IDENTITY(1,1) NOT NULL,
    idArchiveSchedule int NOT NULL,
    archiveTime datetime NOT NULL,
    jobStatus int NOT NULL,
    jobResult nvarchar(max) NULL,
    archiveFileName nvarchar(260) NULL,
    CONSTRAINT PK_archiveJobLog PRIMARY KEY CLUSTERED (idArchiveJobLog)
)
GO

-- 006 CSQLProcessor.RunBackup (set while a backup runs)
ALTER TABLE dbo.databaseProperties ADD archiving bit NOT NULL DEFAULT (0)
GO

-- 006 the archive user's permissions (every permission but two keys)
CREATE TABLE dbo.permissions (
    ID int IDENTITY(1,1) NOT NULL,
    permKey nvarchar(100) NOT NULL,
    CONSTRAINT PK_permissions PRIMARY KEY CLUSTERED (ID)
)
GO

CREATE TABLE dbo.user_perms (
    userID int NOT NULL,
    permID int NOT NULL,
    addDate datetime NULL
)
GO

-- 006 DataAccess.CopyAdminToArchive / CopyUsersToArchive (the two copies insert without a column
-- list, so the column order is the one their SELECTs give)
CREATE TABLE dbo.userGroups (
    idUserGroup int IDENTITY(1,1) NOT NULL,
    CONSTRAINT PK_userGroups PRIMARY KEY CLUSTERED (idUserGroup)
)
GO

CREATE TABLE dbo.userUserGroups (
    idUser int NOT NULL,
    idUserGroup int NOT NULL
)
GO

CREATE TABLE dbo.userGroupGrids (
    idUserGroup int NOT NULL,
    idSite int NOT NULL,
    idGrid int NOT NULL
)
GO

CREATE TABLE dbo.siteDashboardConfig (
    idUserGroup int NOT NULL,
    idSite int NOT NULL,
    dashboardDisplay bit NULL
)
GO

-- 006 CSQLProcessor.ZipImages (the images of sites, grids and sensor groups); 001 grid names
CREATE TABLE dbo.grid (
    idGrid int IDENTITY(1,1) NOT NULL,
    gridName nvarchar(100) NULL,
    grid_idSites int NULL,
    mapImagePath nvarchar(260) NULL,
    CONSTRAINT PK_grid PRIMARY KEY CLUSTERED (idGrid)
)
GO

ALTER TABLE dbo.sites ADD siteImagePath nvarchar(260) NULL
GO

ALTER TABLE dbo.logicalgroups ADD logicalGroupImagePath nvarchar(260) NULL
GO

-- 006 CSQLProcessor.DeleteOldData (what an archive run deletes up to its cut-off); 001 alarm log
CREATE TABLE dbo.calibrationhistory (
    idCalibrationHistory int IDENTITY(1,1) NOT NULL,
    calibration_date datetime NOT NULL,
    CONSTRAINT PK_calibrationhistory PRIMARY KEY CLUSTERED (idCalibrationHistory)
)
GO

CREATE TABLE dbo.passwordrecoveryemails (
    idPasswordRecoveryEmails int IDENTITY(1,1) NOT NULL,
    expdate datetime NOT NULL,
    CONSTRAINT PK_passwordrecoveryemails PRIMARY KEY CLUSTERED (idPasswordRecoveryEmails)
)
GO

CREATE TABLE dbo.alarmlog (
    idAlarmLog int IDENTITY(1,1) NOT NULL,
    sensorSerialNo int NOT NULL,
    alarmType int NOT NULL,
    alarmActivationDateTime datetime NULL,
    alarmAcknowledged bit NOT NULL DEFAULT (0),
    alarmAcknowledgedDateTime datetime NULL,
    alarmAcknowledgedBy nvarchar(50) NULL,
    alarmStatus int NOT NULL DEFAULT (1),
    alarmRead bit NULL,
    Alarm_idAlarm int NULL,
    SensorData_idSensorData int NULL,
    AdvanceAlarmProperties_idAdvanceAlarmProperty int NULL,
    threshold nvarchar(max) NULL,
    CONSTRAINT PK_alarmlog PRIMARY KEY CLUSTERED (idAlarmLog)
)
GO

-- 008 ObviVan: DataCollector listens on every dbLoggerPortNo; DeviceSyncService reads hardwareservices
CREATE TABLE dbo.dbloggerservice (
    idDbLoggerService int IDENTITY(1,1) NOT NULL,
    dbLoggerPortNo int NULL,
    notionDataListenPortNo int NULL,
    CONSTRAINT PK_dbloggerservice PRIMARY KEY CLUSTERED (idDbLoggerService)
)
GO

CREATE TABLE dbo.hardwareservices (
    idHardwareServices int IDENTITY(1,1) NOT NULL,
    idDbLoggerService int NULL,
    hwServiceIpAddress nvarchar(50) NULL,
    hwServicePortNo int NULL,
    acceptLegacy bit NULL,
    CONSTRAINT PK_hardwareservices PRIMARY KEY CLUSTERED (idHardwareServices)
)
GO

-- 008 CGprsCollector: the GPRS data routing services (RemoteServerType 103) and their devices
CREATE TABLE dbo.RemoteServers (
    RemoteServerID int IDENTITY(1,1) NOT NULL,
    RemoteServerGUID nvarchar(40) NOT NULL,
    RemoteServerType int NOT NULL,
    RecordState int NOT NULL DEFAULT (0),
    CONSTRAINT PK_RemoteServers PRIMARY KEY CLUSTERED (RemoteServerID)
)
GO

CREATE TABLE dbo.ControlDevices (
    ControlDeviceID int IDENTITY(1,1) NOT NULL,
    ControlDeviceName nvarchar(50) NOT NULL,
    SiteID int NOT NULL,
    ControlDeviceGUID nvarchar(40) NOT NULL,
    LogIntervalOffline int NULL,
    LastCommunication datetime NULL,
    RemoteServerID int NULL,
    ControlDeviceType int NOT NULL DEFAULT (0),
    RecordState int NOT NULL DEFAULT (0),
    CONSTRAINT PK_ControlDevices PRIMARY KEY CLUSTERED (ControlDeviceID)
)
GO

ALTER TABLE dbo.sites ADD SiteID int NULL, PortalAccess bit NOT NULL DEFAULT (0), ProductType int NOT NULL DEFAULT (0), RecordState int NOT NULL DEFAULT (0)
GO

-- 008 CXMLDataHandler: loggers by serial (metersERT.vchSerialNumber gives the control device group),
-- health-reporting devices by MId (iDDevice is the sensor serial their readings are stored under)
CREATE TABLE dbo.metersERT (
    ixERT int IDENTITY(1,1) NOT NULL,
    ixMeter int NOT NULL,
    vchSerialNumber nvarchar(50) NOT NULL,
    vchIMEI nvarchar(50) NULL,
    lastActivity real NULL,
    CONSTRAINT PK_metersERT PRIMARY KEY CLUSTERED (ixERT)
)
GO

CREATE TABLE dbo.Device (
    iDDevice int NOT NULL,
    MId nvarchar(50) NOT NULL,
    siteName nvarchar(100) NULL,
    digital int NOT NULL DEFAULT (0),
    iDSite int NULL,
    digData bit NOT NULL DEFAULT (0),
    sensorType int NOT NULL,
    iDGroup int NULL,
    active bit NOT NULL DEFAULT (1),
    hicom bit NOT NULL DEFAULT (0),
    CONSTRAINT PK_Device PRIMARY KEY CLUSTERED (iDDevice)
)
GO

CREATE TABLE dbo.DevicePack (
    iDDevice int NOT NULL,
    digital int NULL,
    lastsenserr int NULL,
    CONSTRAINT PK_DevicePack PRIMARY KEY CLUSTERED (iDDevice)
)
GO

CREATE TABLE dbo.dev_info (
    iDDevice int NOT NULL,
    condflginit bit NULL,
    condstratcde nvarchar(10) NULL,
    CONSTRAINT PK_dev_info PRIMARY KEY CLUSTERED (iDDevice)
)
GO

CREATE TABLE dbo.TComms (
    ixComms int NOT NULL,
    dtSubmerge datetime NULL,
    dtEmerge datetime NULL,
    dtSentEnd datetime NULL,
    iCounterA int NULL,
    CONSTRAINT PK_TComms PRIMARY KEY CLUSTERED (ixComms)
)
GO

CREATE TABLE dbo.SensorEvent (
    idSensorEvent int IDENTITY(1,1) NOT NULL,
    eventTime datetime NOT NULL,
    eventType int NOT NULL,
    sensDBSN int NOT NULL,
    CONSTRAINT PK_SensorEvent PRIMARY KEY CLUSTERED (idSensorEvent)
)
GO

-- 008 SensorDecoder: calibration field names and their indices
CREATE TABLE dbo.DownSampleXMLKey (
    inputstringvalue nvarchar(50) NOT NULL,
    inputnumericvalue int NOT NULL
)
GO

-- 021 DataAlarms, CAlarmEnables, 020 notifications, 047 GetChannelsOutOfService: one row per
-- sensor channel with its level, range and rate-of-change limits and the day/time enable window
CREATE TABLE dbo.alarm (
    idAlarm int IDENTITY(1,1) NOT NULL,
    Sensor_sensorSerialNo int NOT NULL,
    channelNumber int NOT NULL,
    idSensorProperties int NULL,
    channelOutOfService bit NOT NULL DEFAULT (0),
    globalEnable bit NOT NULL DEFAULT (0),
    highAlarmEnable bit NOT NULL DEFAULT (0),
    lowAlarmEnable bit NOT NULL DEFAULT (0),
    highAlarm real NULL,
    lowAlarm real NULL,
    alarmAfterMinutes int NULL,
    globalRangeEnable bit NOT NULL DEFAULT (0),
    highRangeEnable bit NOT NULL DEFAULT (0),
    lowRangeEnable bit NOT NULL DEFAULT (0),
    highRange real NULL,
    lowRange real NULL,
    rangeAlarmAfterMinutes int NULL,
    rateOfChangeEnable bit NOT NULL DEFAULT (0),
    rateOfChange real NULL,
    rateOfChangePeriod int NULL,
    alarmDisableStartTime time NULL,
    alarmDisableEndTime time NULL,
    enableOnMonday bit NOT NULL DEFAULT (1),
    enableOnTuesday bit NOT NULL DEFAULT (1),
    enableOnWednesday bit NOT NULL DEFAULT (1),
    enableOnThursday bit NOT NULL DEFAULT (1),
    enableOnFriday bit NOT NULL DEFAULT (1),
    enableOnSaturday bit NOT NULL DEFAULT (1),
    enableOnSunday bit NOT NULL DEFAULT (1),
    autoReset bit NOT NULL DEFAULT (0),
    alarmReactivationTime datetime NULL,
    CONSTRAINT PK_alarm PRIMARY KEY CLUSTERED (idAlarm)
)
GO

-- 021 status alarms (battery, digital, elapsed time) per sensor
CREATE TABLE dbo.advancealarmproperties (
    idAdvanceAlarmProperty int IDENTITY(1,1) NOT NULL,
    sensorSerialNo int NOT NULL,
    elapsedTimeEnable bit NOT NULL DEFAULT (0),
    elapsedTimeWarning int NULL,
    autoReset bit NOT NULL DEFAULT (0),
    autoResetFromLimbo bit NOT NULL DEFAULT (0),
    autoResetOverride bit NOT NULL DEFAULT (0),
    globalDigitalEnable bit NOT NULL DEFAULT (0),
    digitalEnable bit NOT NULL DEFAULT (0),
    batteryWarnEnable bit NOT NULL DEFAULT (0),
    alarmReactivationTime int NULL,
    alarmReactivationTimeOverride datetime NULL,
    CONSTRAINT PK_advancealarmproperties PRIMARY KEY CLUSTERED (idAdvanceAlarmProperty)
)
GO

-- 020 notification groups (groupType 1 system events, 2 heartbeat, 3 alarms), their recipients
-- and the sensor alarm types each group is told about
CREATE TABLE dbo.notificationGroup (
    idNotificationGroup int IDENTITY(1,1) NOT NULL,
    groupName nvarchar(100) NOT NULL,
    emailSubject nvarchar(256) NULL,
    groupType int NOT NULL DEFAULT (3),
    emailTypeGroup bit NOT NULL DEFAULT (1),
    acknowledgeTimeout time NULL,
    resetOnAck bit NOT NULL DEFAULT (0),
    confirmAcknowledge bit NOT NULL DEFAULT (0),
    roundRobinEnable bit NOT NULL DEFAULT (0),
    roundRobinTimeout time NULL,
    idSite int NULL,
    CONSTRAINT PK_notificationGroup PRIMARY KEY CLUSTERED (idNotificationGroup)
)
GO

CREATE TABLE dbo.notificationRecipient (
    idNotificationRecipient int IDENTITY(1,1) NOT NULL,
    Notification_idNotificationGroup int NOT NULL,
    Users_idUser int NOT NULL,
    roundRobinPriority int NOT NULL DEFAULT (0),
    CONSTRAINT PK_notificationRecipient PRIMARY KEY CLUSTERED (idNotificationRecipient)
)
GO

CREATE TABLE dbo.notificationAlarm (
    idNotificationAlarm int IDENTITY(1,1) NOT NULL,
    Notification_idNotificationGroup int NOT NULL,
    Sensor_sensorSerialNo int NOT NULL,
    AlarmLog_alarmType int NOT NULL,
    CONSTRAINT PK_notificationAlarm PRIMARY KEY CLUSTERED (idNotificationAlarm)
)
GO

-- 020 the activity types a system-event group is mailed
CREATE TABLE dbo.systemGroupSettings (
    idSystemGroupSettings int IDENTITY(1,1) NOT NULL,
    idNotificationGroup int NOT NULL,
    idActivityType int NOT NULL,
    CONSTRAINT PK_systemGroupSettings PRIMARY KEY CLUSTERED (idSystemGroupSettings)
)
GO

-- 020 CNotificationsHandler: a group's active days and each day's time windows
CREATE TABLE dbo.smsActiveDays (
    idSmsActiveDays int IDENTITY(1,1) NOT NULL,
    idNotificationGroup int NOT NULL,
    enableOnMonday bit NOT NULL DEFAULT (1),
    enableOnTuesday bit NOT NULL DEFAULT (1),
    enableOnWednesday bit NOT NULL DEFAULT (1),
    enableOnThursday bit NOT NULL DEFAULT (1),
    enableOnFriday bit NOT NULL DEFAULT (1),
    enableOnSaturday bit NOT NULL DEFAULT (1),
    enableOnSunday bit NOT NULL DEFAULT (1),
    CONSTRAINT PK_smsActiveDays PRIMARY KEY CLUSTERED (idSmsActiveDays)
)
GO

CREATE TABLE dbo.smsActiveTimes (
    idSmsActiveTimes int IDENTITY(1,1) NOT NULL,
    idSmsActiveDays int NOT NULL,
    startTimeMonday time NULL, endTimeMonday time NULL,
    startTimeTuesday time NULL, endTimeTuesday time NULL,
    startTimeWednesday time NULL, endTimeWednesday time NULL,
    startTimeThursday time NULL, endTimeThursday time NULL,
    startTimeFriday time NULL, endTimeFriday time NULL,
    startTimeSaturday time NULL, endTimeSaturday time NULL,
    startTimeSunday time NULL, endTimeSunday time NULL,
    CONSTRAINT PK_smsActiveTimes PRIMARY KEY CLUSTERED (idSmsActiveTimes)
)
GO

-- 020 SMS settings (one row; AW04 selects the USB modem, else the Zalvero SMS base)
CREATE TABLE dbo.notificationSMSGlobalSettings (
    idNotificationSMSGlobalSettings int IDENTITY(1,1) NOT NULL,
    AW04 bit NOT NULL DEFAULT (0),
    fullMessage bit NOT NULL DEFAULT (0),
    nextConfirmCode int NOT NULL DEFAULT (1),
    zalveroSmsUnitBand int NULL,
    EUPhoneBand int NULL,
    heartbeatEnable bit NOT NULL DEFAULT (0),
    heartbeatTime time NULL,
    lastSystemMessage datetime NULL,
    CONSTRAINT PK_notificationSMSGlobalSettings PRIMARY KEY CLUSTERED (idNotificationSMSGlobalSettings)
)
GO

-- 020 e-mail notifications: the reply mailbox, the heartbeat and the last system message sent
ALTER TABLE dbo.notificationEmailGlobalSettings ADD receiveIMAP bit NOT NULL DEFAULT (1), receiveOverSSL int NOT NULL DEFAULT (0), receiveServer nvarchar(256) NULL, receiveUsername nvarchar(256) NULL, receivePassword nvarchar(max) NULL, heartbeatEnable bit NOT NULL DEFAULT (0), heartbeatTime time NULL, lastSystemMessage datetime NULL
GO

-- 020 acknowledgement by reply: users' roles and the roles' permissions
CREATE TABLE dbo.roles (
    ID int IDENTITY(1,1) NOT NULL,
    roleName nvarchar(100) NOT NULL,
    CONSTRAINT PK_roles PRIMARY KEY CLUSTERED (ID)
)
GO

CREATE TABLE dbo.user_roles (
    userID int NOT NULL,
    roleID int NOT NULL,
    addDate datetime NULL
)
GO

CREATE TABLE dbo.role_perms (
    roleID int NOT NULL,
    permID int NOT NULL,
    addDate datetime NULL
)
GO

-- 047/025/020/021: sensors' hardware serials, inputs and control device group; the devices' types;
-- the site's alarm switch; readings' physical id and control channels
ALTER TABLE dbo.sensor ADD HardwareSerialNo nvarchar(50) NULL, digital int NOT NULL DEFAULT (0), sensorOutOfService bit NOT NULL DEFAULT (0), calibrationMode bit NOT NULL DEFAULT (0), inputType int NOT NULL DEFAULT (0), controlDeviceGroupId int NULL, physical_ID int NULL, deleted bit NOT NULL DEFAULT (0)
GO

ALTER TABLE dbo.controldevice ADD controlDeviceType int NULL, idGroup int NULL, cdListeningPortNo int NULL
GO

ALTER TABLE dbo.sites ADD activateAlarms bit NOT NULL DEFAULT (1)
GO

ALTER TABLE dbo.sensordata ADD physical_id int NULL, channel1_Control nvarchar(10) NULL, channel2_Control nvarchar(10) NULL
GO

-- 047 the last raw value of each channel
CREATE TABLE dbo.lastRawsensorData (
    sensorSerialNo int NOT NULL,
    channelNumber int NOT NULL,
    rawValue float NULL,
    captureTime datetime NULL
)
GO

-- 008/020/025 control device groups (logging interval, ward-monitor printer and alarm note)
CREATE TABLE dbo.controlDeviceGroups (
    idGroup int IDENTITY(1,1) NOT NULL,
    groupName nvarchar(100) NULL,
    interval int NULL,
    alarmPrinter nvarchar(256) NULL,
    alarmNote nvarchar(400) NULL,
    CONSTRAINT PK_controlDeviceGroups PRIMARY KEY CLUSTERED (idGroup)
)
GO

CREATE TABLE dbo.sensornotes (
    idSensorNotes int IDENTITY(1,1) NOT NULL,
    sensorSerialNo int NOT NULL,
    noteDescription nvarchar(400) NULL,
    CONSTRAINT PK_sensornotes PRIMARY KEY CLUSTERED (idSensorNotes)
)
GO

-- 021 CSR2AlarmOutput / 025 outputs: the alarm relays of a logical group's control devices
CREATE TABLE dbo.logicalgroupscontroldevice (
    idLogicalGroups int NOT NULL,
    idControlDevice int NOT NULL,
    srAlarmEnabled bit NOT NULL DEFAULT (0),
    srAlarmActive bit NOT NULL DEFAULT (0),
    alarmPreset bit NOT NULL DEFAULT (0),
    srChannelID int NULL
)
GO

-- 025 the sensors each Notion base hears, with their signal strength
CREATE TABLE dbo.notionBaseSensorList (
    idControlDevice int NOT NULL,
    sensorSerialNo nvarchar(50) NOT NULL,
    signalStrength int NULL,
    entryDateTime datetime NULL
)
GO

-- 025 SpikeFilter limits per sensor property
CREATE TABLE dbo.spikeFilterLimits (
    idSpikeFilterLimits int IDENTITY(1,1) NOT NULL,
    idSensorProperties int NOT NULL,
    filterOn bit NOT NULL DEFAULT (0),
    delta real NULL,
    recovery real NULL,
    CONSTRAINT PK_spikeFilterLimits PRIMARY KEY CLUSTERED (idSpikeFilterLimits)
)
GO

-- 032 Alarm Log CSV report: one row per alarm of the period (14 columns, read by position):
-- idAlarmLog, activation time, alarmType, sensor name, unit serial no, location hierarchy, site,
-- channel property, channel number (text), reading (real), threshold JSON, acknowledged by/time,
-- sensor. @site 0 takes every site; @na stands for missing names.
CREATE PROCEDURE dbo.GetAlarmLogData
    @na nvarchar(100),
    @site int,
    @startTime datetime,
    @endTime datetime,
    @reportId int
AS
BEGIN
    SELECT AL.idAlarmLog,
        AL.alarmActivationDateTime,
        AL.alarmType,
        ISNULL(SN.sensorName, @na),
        SN.HardwareSerialNo,
        NULL,
        ISNULL(S.siteName, @na),
        SP.propertyName,
        CAST(A.channelNumber AS nvarchar(10)),
        CASE A.channelNumber WHEN 1 THEN SD.channel1_Data WHEN 2 THEN SD.channel2_Data WHEN 3 THEN SD.channel3_Data WHEN 4 THEN SD.channel4_Data END,
        AL.threshold,
        AL.alarmAcknowledgedBy,
        AL.alarmAcknowledgedDateTime,
        AL.sensorSerialNo
    FROM dbo.alarmlog AL
    JOIN dbo.sensor SN ON SN.sensorSerialNo = AL.sensorSerialNo
    LEFT JOIN dbo.gridsensor GS ON GS.sensorSerialNo = AL.sensorSerialNo
    LEFT JOIN dbo.sites S ON S.idSites = GS.idSites
    LEFT JOIN dbo.alarm A ON A.idAlarm = AL.Alarm_idAlarm
    LEFT JOIN dbo.sensorproperties SP ON SP.idSensorProperties = A.idSensorProperties
    LEFT JOIN dbo.sensordata SD ON SD.idSensorData = AL.SensorData_idSensorData
    WHERE AL.alarmActivationDateTime >= @startTime AND AL.alarmActivationDateTime <= @endTime
        AND (@site = 0 OR GS.idSites = @site)
    ORDER BY AL.alarmActivationDateTime;
END
GO

-- 040 Calibration report: the sensors whose calibration falls due in the period
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'calibrationDueDate' AND Object_ID = Object_ID(N'dbo.sensor')) ALTER TABLE dbo.sensor ADD calibrationDueDate datetime NULL
GO

-- 007 TELLERAConfig: the columns and tables its dialogs, RadioLog imports and sensor models write
-- (columns are added only where no other part has added them)
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'physical_ID' AND Object_ID = Object_ID(N'dbo.sensor')) ALTER TABLE dbo.sensor ADD physical_ID int NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'controlDeviceGroupId' AND Object_ID = Object_ID(N'dbo.sensor')) ALTER TABLE dbo.sensor ADD controlDeviceGroupId int NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'idSensorType' AND Object_ID = Object_ID(N'dbo.sensor')) ALTER TABLE dbo.sensor ADD idSensorType int NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'channel1_Control' AND Object_ID = Object_ID(N'dbo.sensordata')) ALTER TABLE dbo.sensordata ADD channel1_Control bit NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'controlDeviceType' AND Object_ID = Object_ID(N'dbo.controldevice')) ALTER TABLE dbo.controldevice ADD controlDeviceType int NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'cdListeningPortNo' AND Object_ID = Object_ID(N'dbo.controldevice')) ALTER TABLE dbo.controldevice ADD cdListeningPortNo int NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'idGroup' AND Object_ID = Object_ID(N'dbo.controldevice')) ALTER TABLE dbo.controldevice ADD idGroup int NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'elapsedConnectionAlert' AND Object_ID = Object_ID(N'dbo.controldevice')) ALTER TABLE dbo.controldevice ADD elapsedConnectionAlert int NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'idCompany' AND Object_ID = Object_ID(N'dbo.sites')) ALTER TABLE dbo.sites ADD idCompany int NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'location' AND Object_ID = Object_ID(N'dbo.sites')) ALTER TABLE dbo.sites ADD location nvarchar(100) NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'address' AND Object_ID = Object_ID(N'dbo.sites')) ALTER TABLE dbo.sites ADD address nvarchar(100) NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'postCode' AND Object_ID = Object_ID(N'dbo.sites')) ALTER TABLE dbo.sites ADD postCode nvarchar(20) NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'subSite' AND Object_ID = Object_ID(N'dbo.sites')) ALTER TABLE dbo.sites ADD subSite int NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'hardwareServiceName' AND Object_ID = Object_ID(N'dbo.hardwareservices')) ALTER TABLE dbo.hardwareservices ADD hardwareServiceName nvarchar(100) NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'dbLoggerPortName' AND Object_ID = Object_ID(N'dbo.dbloggerservice')) ALTER TABLE dbo.dbloggerservice ADD dbLoggerPortName nvarchar(50) NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'deleted' AND Object_ID = Object_ID(N'dbo.gridsensor')) ALTER TABLE dbo.gridsensor ADD deleted bit NOT NULL DEFAULT (0)
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'externalContact' AND Object_ID = Object_ID(N'dbo.users')) ALTER TABLE dbo.users ADD externalContact bit NOT NULL DEFAULT (0)
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'isAltValueField' AND Object_ID = Object_ID(N'dbo.calibrationdescription')) ALTER TABLE dbo.calibrationdescription ADD isAltValueField bit NOT NULL DEFAULT (0)
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'databaseMajorVersion' AND Object_ID = Object_ID(N'dbo.databaseProperties')) ALTER TABLE dbo.databaseProperties ADD databaseMajorVersion int NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'databaseMinorVersion' AND Object_ID = Object_ID(N'dbo.databaseProperties')) ALTER TABLE dbo.databaseProperties ADD databaseMinorVersion int NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'OEMType' AND Object_ID = Object_ID(N'dbo.databaseProperties')) ALTER TABLE dbo.databaseProperties ADD OEMType int NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'OEMMajorVersion' AND Object_ID = Object_ID(N'dbo.databaseProperties')) ALTER TABLE dbo.databaseProperties ADD OEMMajorVersion int NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'OEMMinorVersion' AND Object_ID = Object_ID(N'dbo.databaseProperties')) ALTER TABLE dbo.databaseProperties ADD OEMMinorVersion int NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'softwareVersion' AND Object_ID = Object_ID(N'dbo.databaseProperties')) ALTER TABLE dbo.databaseProperties ADD softwareVersion nvarchar(100) NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'noCounterSig' AND Object_ID = Object_ID(N'dbo.databaseProperties')) ALTER TABLE dbo.databaseProperties ADD noCounterSig bit NOT NULL DEFAULT (0)
GO
IF OBJECT_ID(N'dbo.company') IS NULL CREATE TABLE dbo.company (
    idCompany int IDENTITY(1,1) NOT NULL,
    companyName nvarchar(100) NOT NULL,
    GPRSGuid nvarchar(50) NULL,
    CONSTRAINT PK_company PRIMARY KEY CLUSTERED (idCompany)
)
GO
IF OBJECT_ID(N'dbo.gridFields') IS NULL CREATE TABLE dbo.gridFields (
    idGridFields int IDENTITY(1,1) NOT NULL,
    fieldName nvarchar(100) NULL,
    fieldSequenceNo int NOT NULL,
    Grid_idGrid int NOT NULL,
    CONSTRAINT PK_gridFields PRIMARY KEY CLUSTERED (idGridFields)
)
GO
IF OBJECT_ID(N'dbo.marqueeGrid') IS NULL CREATE TABLE dbo.marqueeGrid (
    idMarqueeGrid int IDENTITY(1,1) NOT NULL,
    idGrid int NOT NULL,
    CONSTRAINT PK_marqueeGrid PRIMARY KEY CLUSTERED (idMarqueeGrid)
)
GO
IF OBJECT_ID(N'dbo.filter') IS NULL CREATE TABLE dbo.filter (
    idFilter int IDENTITY(1,1) NOT NULL,
    sensorProperties_idSensorProperties int NOT NULL,
    Sensor_sensorSerialNo int NOT NULL,
    channelNumber int NOT NULL,
    maxValue real NULL,
    minValue real NULL,
    CONSTRAINT PK_filter PRIMARY KEY CLUSTERED (idFilter)
)
GO
IF OBJECT_ID(N'dbo.sensortype') IS NULL CREATE TABLE dbo.sensortype (
    idSensorType int NOT NULL,
    SensorTypeDescription nvarchar(100) NULL,
    validated bit NOT NULL DEFAULT (0),
    CONSTRAINT PK_sensortype PRIMARY KEY CLUSTERED (idSensorType)
)
GO
IF OBJECT_ID(N'dbo.sensormodel') IS NULL CREATE TABLE dbo.sensormodel (
    idSensorModel int IDENTITY(1,1) NOT NULL,
    ModelCode nvarchar(50) NULL,
    ModelName nvarchar(100) NULL,
    SensorType_idSensorType int NOT NULL,
    CONSTRAINT PK_sensormodel PRIMARY KEY CLUSTERED (idSensorModel)
)
GO
IF OBJECT_ID(N'dbo.defaultCalibrationData') IS NULL CREATE TABLE dbo.defaultCalibrationData (
    idDefaultCalibrationData int IDENTITY(1,1) NOT NULL,
    idSensorType int NOT NULL,
    idCalibrationDescription int NOT NULL,
    idSensorProperties int NULL,
    channelNo int NOT NULL,
    displayOrder int NULL,
    value real NULL,
    alternateValue nvarchar(50) NULL,
    CONSTRAINT PK_defaultCalibrationData PRIMARY KEY CLUSTERED (idDefaultCalibrationData)
)
GO
IF OBJECT_ID(N'dbo.passwordSecuritySettings') IS NULL CREATE TABLE dbo.passwordSecuritySettings (
    idPasswordSecuritySettings int IDENTITY(1,1) NOT NULL,
    autoLogOutPeriod int NULL,
    passwordExpiry int NULL,
    retriesAllowed int NULL,
    retriesPeriod int NULL,
    lockoutPeriod int NULL,
    minPasswordLength int NULL,
    minNumbers int NULL,
    minLetters int NULL,
    minUpperCase int NULL,
    CONSTRAINT PK_passwordSecuritySettings PRIMARY KEY CLUSTERED (idPasswordSecuritySettings)
)
GO
IF OBJECT_ID(N'dbo.PPV') IS NULL CREATE TABLE dbo.PPV (
    Id int NOT NULL,
    data nvarchar(max) NULL,
    Description nvarchar(50) NULL
)
GO
IF OBJECT_ID(N'dbo.activeDirectory') IS NULL CREATE TABLE dbo.activeDirectory (
    enabled bit NOT NULL DEFAULT (0),
    domainName nvarchar(256) NULL
)
GO

-- 021 CSR2AlarmOutput: the sensors of a logical group
ALTER TABLE dbo.logicalgroupssites ADD sensorSerialNo int NULL
GO

-- 021 CElaspedTimeAlarms: a device's alerted flag, and when a sensor came back into service
ALTER TABLE dbo.controldevice ADD controlDeviceDisconnected bit NOT NULL DEFAULT (0)
GO

ALTER TABLE dbo.sensor ADD backInService datetime NULL
GO

-- 046 Users report: each user's creation, status, password, lock-out and retirement
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'userCreateDateTime' AND Object_ID = Object_ID(N'dbo.users')) ALTER TABLE dbo.users ADD userCreateDateTime datetime NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'userDisabled' AND Object_ID = Object_ID(N'dbo.users')) ALTER TABLE dbo.users ADD userDisabled bit NOT NULL DEFAULT (0)
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'lockedOut' AND Object_ID = Object_ID(N'dbo.users')) ALTER TABLE dbo.users ADD lockedOut bit NOT NULL DEFAULT (0)
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'lockedOutDateTime' AND Object_ID = Object_ID(N'dbo.users')) ALTER TABLE dbo.users ADD lockedOutDateTime datetime NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'passwordChangeDateTime' AND Object_ID = Object_ID(N'dbo.users')) ALTER TABLE dbo.users ADD passwordChangeDateTime datetime NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'retiredUser' AND Object_ID = Object_ID(N'dbo.users')) ALTER TABLE dbo.users ADD retiredUser bit NOT NULL DEFAULT (0)
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'userRetiredDateTime' AND Object_ID = Object_ID(N'dbo.users')) ALTER TABLE dbo.users ADD userRetiredDateTime datetime NULL
GO

-- 041 Extended exception report: when an alarm was reset
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'alarmResetDateTime' AND Object_ID = Object_ID(N'dbo.alarmlog')) ALTER TABLE dbo.alarmlog ADD alarmResetDateTime datetime NULL
GO

-- 041 Extended exception report: the sensor's alarms raised in the period, in order (12 columns,
-- read by position): type, raise, acknowledge and reset times (UTC), min, max and mean of the
-- alarm's channel from raise to reset (or now), acknowledged by, idAlarm, property name,
-- idAlarmLog, threshold.
CREATE PROCEDURE dbo.GetExtendedExceptionData
    @sensorSerialNo int,
    @startTime datetime,
    @endTime datetime
AS
BEGIN
    SELECT AL.alarmType,
        AL.alarmActivationDateTime,
        AL.alarmAcknowledgedDateTime,
        AL.alarmResetDateTime,
        (SELECT CAST(MIN(CASE A.channelNumber WHEN 1 THEN SD.channel1_Data WHEN 2 THEN SD.channel2_Data WHEN 3 THEN SD.channel3_Data WHEN 4 THEN SD.channel4_Data END) AS real)
            FROM dbo.sensordata SD WHERE SD.Sensor_sensorSerialNo = AL.sensorSerialNo AND SD.captureTime >= AL.alarmActivationDateTime AND SD.captureTime <= ISNULL(AL.alarmResetDateTime, GETUTCDATE())),
        (SELECT CAST(MAX(CASE A.channelNumber WHEN 1 THEN SD.channel1_Data WHEN 2 THEN SD.channel2_Data WHEN 3 THEN SD.channel3_Data WHEN 4 THEN SD.channel4_Data END) AS real)
            FROM dbo.sensordata SD WHERE SD.Sensor_sensorSerialNo = AL.sensorSerialNo AND SD.captureTime >= AL.alarmActivationDateTime AND SD.captureTime <= ISNULL(AL.alarmResetDateTime, GETUTCDATE())),
        (SELECT CAST(AVG(CASE A.channelNumber WHEN 1 THEN SD.channel1_Data WHEN 2 THEN SD.channel2_Data WHEN 3 THEN SD.channel3_Data WHEN 4 THEN SD.channel4_Data END) AS real)
            FROM dbo.sensordata SD WHERE SD.Sensor_sensorSerialNo = AL.sensorSerialNo AND SD.captureTime >= AL.alarmActivationDateTime AND SD.captureTime <= ISNULL(AL.alarmResetDateTime, GETUTCDATE())),
        AL.alarmAcknowledgedBy,
        AL.Alarm_idAlarm,
        SP.propertyName,
        AL.idAlarmLog,
        AL.threshold
    FROM dbo.alarmlog AL
    LEFT JOIN dbo.alarm A ON A.idAlarm = AL.Alarm_idAlarm
    LEFT JOIN dbo.sensorproperties SP ON SP.idSensorProperties = A.idSensorProperties
    WHERE AL.sensorSerialNo = @sensorSerialNo AND AL.alarmActivationDateTime >= @startTime AND AL.alarmActivationDateTime < @endTime
    ORDER BY AL.alarmActivationDateTime;
END
GO

-- 045 Summary report: the share (per cent, of the channel's readings in the period) below the low
-- level, above the high level, below the low range and above the high range; NULL for a period
-- without readings (the caller shows only the shares of limits that are set).
CREATE PROCEDURE dbo.GetPercentageTimeOutOfRange
    @startTime datetime2,
    @endTime datetime2,
    @lowLevel float,
    @highLevel float,
    @lowRange float,
    @highRange float,
    @channel int,
    @sensorSerialNo int
AS
BEGIN
    SELECT CAST(100.0 * SUM(CASE WHEN V.value < @lowLevel THEN 1 ELSE 0 END) / NULLIF(COUNT(V.value), 0) AS decimal(5, 2)),
        CAST(100.0 * SUM(CASE WHEN V.value > @highLevel THEN 1 ELSE 0 END) / NULLIF(COUNT(V.value), 0) AS decimal(5, 2)),
        CAST(100.0 * SUM(CASE WHEN V.value < @lowRange THEN 1 ELSE 0 END) / NULLIF(COUNT(V.value), 0) AS decimal(5, 2)),
        CAST(100.0 * SUM(CASE WHEN V.value > @highRange THEN 1 ELSE 0 END) / NULLIF(COUNT(V.value), 0) AS decimal(5, 2))
    FROM (SELECT CASE @channel WHEN 1 THEN channel1_Data WHEN 2 THEN channel2_Data WHEN 3 THEN channel3_Data WHEN 4 THEN channel4_Data END AS value
          FROM dbo.sensordata
          WHERE Sensor_sensorSerialNo = @sensorSerialNo AND captureTime >= @startTime AND captureTime < @endTime) V;
END
GO

-- 002/003 Mobile App Data Service: the change queue it pushes to the middleware (001 AppUpdate)
CREATE TABLE dbo.AppUpdates (
    AppUpdateId int IDENTITY(1,1) NOT NULL,
    SourceId nvarchar(50) NULL,
    TargetType nvarchar(50) NOT NULL,
    TargetId nvarchar(255) NULL,
    Content nvarchar(max) NULL,
    CreatedAt datetime2 NULL,
    UpdatedAt datetime2 NULL,
    DeletedAt datetime2 NULL,
    CheckedAt datetime2 NULL,
    Priority smallint NULL,
    CONSTRAINT PK_AppUpdates PRIMARY KEY CLUSTERED (AppUpdateId)
)
GO

-- 002 Mobile App Data Service: its registration with the middleware (001 SystemAppStatus; Entity Framework 6 keeps the class name as the table name)
CREATE TABLE dbo.SystemAppStatus (
    Id int IDENTITY(1,1) NOT NULL,
    Enabled bit NOT NULL,
    LastUpdate datetime2 NULL,
    AppKey nvarchar(255) NULL,
    AppId nvarchar(150) NULL,
    TargetUrl nvarchar(max) NULL,
    CONSTRAINT PK_SystemAppStatus PRIMARY KEY CLUSTERED (Id)
)
GO

-- the zone (grid) a sensor sits in and a group's sensor sits in (007's inserts; 001 zone and group states)
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'idGrid' AND Object_ID = Object_ID(N'dbo.gridsensor')) ALTER TABLE dbo.gridsensor ADD idGrid int NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'idGrid' AND Object_ID = Object_ID(N'dbo.logicalgroupssites')) ALTER TABLE dbo.logicalgroupssites ADD idGrid int NULL
GO

-- 016 Exception report: one row per alarm of the report's sensors (those listed in reportSettings,
-- else those on its sites) raised in the period, read by position: idAlarmLog, sensor name,
-- activation (UTC), end (UTC; the reset, NULL while active), duration in seconds, alarmType,
-- @yes/@no for acknowledged, @note when the alarm has notes (else ''), then the max, min and mean
-- (real) of the alarm's channel from activation to its end (or @endTime), and the channel's
-- property name.
CREATE PROCEDURE dbo.GetExceptionData
    @reportID int,
    @note nvarchar(100),
    @yes nvarchar(100),
    @no nvarchar(100),
    @startTime datetime,
    @endTime datetime
AS
BEGIN
    SELECT AL.idAlarmLog,
        SN.sensorName,
        AL.alarmActivationDateTime,
        AL.alarmResetDateTime,
        DATEDIFF(SECOND, AL.alarmActivationDateTime, AL.alarmResetDateTime),
        AL.alarmType,
        CASE WHEN AL.alarmAcknowledged = 1 THEN @yes ELSE @no END,
        CASE WHEN EXISTS (SELECT 1 FROM dbo.alarmNotes NT WHERE NT.idAlarmLog = AL.idAlarmLog) THEN @note ELSE N'' END,
        CAST(MAX(CASE A.channelNumber WHEN 1 THEN SD.channel1_Data WHEN 2 THEN SD.channel2_Data WHEN 3 THEN SD.channel3_Data WHEN 4 THEN SD.channel4_Data END) AS real),
        CAST(MIN(CASE A.channelNumber WHEN 1 THEN SD.channel1_Data WHEN 2 THEN SD.channel2_Data WHEN 3 THEN SD.channel3_Data WHEN 4 THEN SD.channel4_Data END) AS real),
        CAST(AVG(CASE A.channelNumber WHEN 1 THEN SD.channel1_Data WHEN 2 THEN SD.channel2_Data WHEN 3 THEN SD.channel3_Data WHEN 4 THEN SD.channel4_Data END) AS real),
        SP.propertyName
    FROM dbo.alarmlog AL
    JOIN dbo.sensor SN ON SN.sensorSerialNo = AL.sensorSerialNo
    LEFT JOIN dbo.alarm A ON A.idAlarm = AL.Alarm_idAlarm
    LEFT JOIN dbo.sensorproperties SP ON SP.idSensorProperties = A.idSensorProperties
    LEFT JOIN dbo.sensordata SD ON SD.Sensor_sensorSerialNo = AL.sensorSerialNo
        AND SD.captureTime >= AL.alarmActivationDateTime
        AND SD.captureTime <= ISNULL(AL.alarmResetDateTime, @endTime)
    WHERE AL.alarmActivationDateTime >= @startTime AND AL.alarmActivationDateTime <= @endTime
        AND AL.sensorSerialNo IN (
            SELECT RS.sensorSerialNo FROM dbo.reportSettings RS WHERE RS.idReport = @reportID AND RS.sensorSerialNo IS NOT NULL
            UNION
            SELECT GS.sensorSerialNo FROM dbo.gridsensor GS JOIN dbo.reportSettings RS ON RS.idSite = GS.idSites
            WHERE RS.idReport = @reportID AND RS.sensorSerialNo IS NULL)
    GROUP BY AL.idAlarmLog, SN.sensorName, AL.alarmActivationDateTime, AL.alarmResetDateTime, AL.alarmType, AL.alarmAcknowledged, SP.propertyName
    ORDER BY AL.alarmActivationDateTime;
END
GO

-- 025 Notion bases: the firmware versions a base reports; a transmitter's battery indicator; the
-- MM7000 probe's bar code
ALTER TABLE dbo.controldevice ADD versions nvarchar(100) NULL
GO

ALTER TABLE dbo.sensor ADD batteryIndicator int NULL, barCode nvarchar(50) NULL
GO

-- 038 System configuration report: user roles, user-group names, SMS group texts and the sensors'
-- logging settings
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'calibrationTechnician' AND Object_ID = Object_ID(N'dbo.users')) ALTER TABLE dbo.users ADD calibrationTechnician bit NOT NULL DEFAULT (0)
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'groupName' AND Object_ID = Object_ID(N'dbo.userGroups')) ALTER TABLE dbo.userGroups ADD groupName nvarchar(100) NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'personalGroup' AND Object_ID = Object_ID(N'dbo.userGroups')) ALTER TABLE dbo.userGroups ADD personalGroup bit NOT NULL DEFAULT (0)
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'smsTextDescription' AND Object_ID = Object_ID(N'dbo.notificationGroup')) ALTER TABLE dbo.notificationGroup ADD smsTextDescription nvarchar(400) NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'location' AND Object_ID = Object_ID(N'dbo.sensor')) ALTER TABLE dbo.sensor ADD location nvarchar(100) NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'loggingInterval' AND Object_ID = Object_ID(N'dbo.sensor')) ALTER TABLE dbo.sensor ADD loggingInterval int NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'sendInterval' AND Object_ID = Object_ID(N'dbo.sensor')) ALTER TABLE dbo.sensor ADD sendInterval int NULL
GO
IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'units' AND Object_ID = Object_ID(N'dbo.sensor')) ALTER TABLE dbo.sensor ADD units nvarchar(50) NULL
GO

-- 025 SpikeFilter: noise spikes in a sensor's readings from @CaptureTime on and the two readings
-- before it (a spike just before the new data is judged by the reading after it). A reading that
-- jumps by more than LimitD<n> from the one before while the one after is back within LimitR<n>
-- of it is a spike and takes the value before it. A channel whose limits are not sent is left
-- alone. Returns the number of values replaced, or -n when LimitD<n> < LimitR<n>.
CREATE PROCEDURE dbo.NoiseSpikeFilter
    @SensorSerialNo int,
    @CaptureTime datetime,
    @LimitD1 real = NULL, @LimitR1 real = NULL,
    @LimitD2 real = NULL, @LimitR2 real = NULL,
    @LimitD3 real = NULL, @LimitR3 real = NULL,
    @LimitD4 real = NULL, @LimitR4 real = NULL
AS
BEGIN
    SET NOCOUNT ON;
    IF @LimitD1 < @LimitR1 RETURN -1;
    IF @LimitD2 < @LimitR2 RETURN -2;
    IF @LimitD3 < @LimitR3 RETURN -3;
    IF @LimitD4 < @LimitR4 RETURN -4;

    DECLARE @filtered int = 0;
    DECLARE @start datetime;
    SELECT @start = MIN(captureTime) FROM (SELECT TOP 2 captureTime FROM dbo.sensordata
        WHERE Sensor_sensorSerialNo = @SensorSerialNo AND captureTime < @CaptureTime ORDER BY captureTime DESC) B;

    DECLARE @readings TABLE (n int IDENTITY(1,1), idSensorData int, c1 real, c2 real, c3 real, c4 real);
    INSERT INTO @readings (idSensorData, c1, c2, c3, c4)
        SELECT idSensorData, channel1_Data, channel2_Data, channel3_Data, channel4_Data FROM dbo.sensordata
        WHERE Sensor_sensorSerialNo = @SensorSerialNo AND captureTime >= ISNULL(@start, @CaptureTime)
        ORDER BY captureTime;

    UPDATE SD SET channel1_Data = P.c1 FROM dbo.sensordata SD
        JOIN @readings R ON R.idSensorData = SD.idSensorData JOIN @readings P ON P.n = R.n - 1 JOIN @readings N ON N.n = R.n + 1
        WHERE ABS(R.c1 - P.c1) > @LimitD1 AND ABS(N.c1 - P.c1) <= @LimitR1;
    SET @filtered = @filtered + @@ROWCOUNT;
    UPDATE SD SET channel2_Data = P.c2 FROM dbo.sensordata SD
        JOIN @readings R ON R.idSensorData = SD.idSensorData JOIN @readings P ON P.n = R.n - 1 JOIN @readings N ON N.n = R.n + 1
        WHERE ABS(R.c2 - P.c2) > @LimitD2 AND ABS(N.c2 - P.c2) <= @LimitR2;
    SET @filtered = @filtered + @@ROWCOUNT;
    UPDATE SD SET channel3_Data = P.c3 FROM dbo.sensordata SD
        JOIN @readings R ON R.idSensorData = SD.idSensorData JOIN @readings P ON P.n = R.n - 1 JOIN @readings N ON N.n = R.n + 1
        WHERE ABS(R.c3 - P.c3) > @LimitD3 AND ABS(N.c3 - P.c3) <= @LimitR3;
    SET @filtered = @filtered + @@ROWCOUNT;
    UPDATE SD SET channel4_Data = P.c4 FROM dbo.sensordata SD
        JOIN @readings R ON R.idSensorData = SD.idSensorData JOIN @readings P ON P.n = R.n - 1 JOIN @readings N ON N.n = R.n + 1
        WHERE ABS(R.c4 - P.c4) > @LimitD4 AND ABS(N.c4 - P.c4) <= @LimitR4;
    SET @filtered = @filtered + @@ROWCOUNT;
    RETURN @filtered;
END
GO
