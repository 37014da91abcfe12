namespace TELLERA.MobileApp.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// The Mobile App Data Service's view of the TELLERA database: the update queue, the
    /// middleware registration and alarm notes as entity sets, and the red/amber/green summaries
    /// read from the sites, zones (grid), groups, sensors and alarm log.
    /// The database is the product's own; this context never creates or migrates it.
    /// </summary>
    [DbConfigurationType(typeof(TelleraDbConfiguration))]
    public class TelleraAppContext : DbContext
    {
        /// <summary>
        /// A sensor's colour: grey out of service, black with no reading, red with an alarm not
        /// yet acknowledged, amber with an acknowledged alarm not yet reset, otherwise green.
        /// Needs the sensor aliased as s.
        /// </summary>
        private const string SensorStateSql =
            "CASE WHEN s.sensorOutOfService = 1 THEN 'Grey' " +
            "WHEN NOT EXISTS (SELECT 1 FROM dbo.sensordata sd WHERE sd.Sensor_sensorSerialNo = s.sensorSerialNo) THEN 'Black' " +
            "WHEN EXISTS (SELECT 1 FROM dbo.alarmlog al WHERE al.sensorSerialNo = s.sensorSerialNo AND al.alarmStatus = 1) THEN 'Red' " +
            "WHEN EXISTS (SELECT 1 FROM dbo.alarmlog al WHERE al.sensorSerialNo = s.sensorSerialNo AND al.alarmStatus IN (2, 5)) THEN 'Amber' " +
            "ELSE 'Green' END";

        /// <summary>
        /// Counts of red, amber and green sensors with the latest alarm, over the live sensors
        /// that {0} selects (a condition on gs, the gridsensor row, and s, the sensor).
        /// </summary>
        private const string CountsSql =
            "SELECT SUM(CASE WHEN t.State = 'Red' THEN 1 ELSE 0 END) AS Red, " +
            "SUM(CASE WHEN t.State = 'Amber' THEN 1 ELSE 0 END) AS Amber, " +
            "SUM(CASE WHEN t.State = 'Green' THEN 1 ELSE 0 END) AS Green, " +
            "MAX(t.LastAlarm) AS LastAlarm " +
            "FROM (SELECT DISTINCT s.sensorSerialNo, " + SensorStateSql + " AS State, " +
            "(SELECT MAX(al.alarmActivationDateTime) FROM dbo.alarmlog al WHERE al.sensorSerialNo = s.sensorSerialNo) AS LastAlarm " +
            "FROM dbo.sensor s JOIN dbo.gridsensor gs ON gs.sensorSerialNo = s.sensorSerialNo " +
            "WHERE s.deleted = 0 AND gs.deleted = 0 AND ({0})) t";

        public TelleraAppContext(string connectionString)
            : base(connectionString)
        {
        }

        public virtual DbSet<AppUpdate> AppUpdates { get; set; }

        public virtual DbSet<SystemAppStatus> SystemAppStatus { get; set; }

        public virtual DbSet<AlarmNote> AlarmNotes { get; set; }

        /// <summary>
        /// True when the database can be opened and answers a query.
        /// </summary>
        public bool TestConnection()
        {
            try
            {
                return Database.SqlQuery<int>("SELECT 1").FirstOrDefault() == 1;
            }
            catch (SqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sensors in service and not deleted; the licence is checked against this number.
        /// </summary>
        public Task<int> GetActiveSensorCount()
        {
            return Database.SqlQuery<int>(
                "SELECT COUNT(*) FROM dbo.sensor WHERE deleted = 0 AND sensorOutOfService = 0").FirstAsync();
        }

        /// <summary>
        /// Counts over every sensor, in the time zone of the first top-level site.
        /// </summary>
        public async Task<SystemState> GetSystemState()
        {
            var state = await Counts<SystemState>("1 = 1");
            state.TimeZone = await Database.SqlQuery<string>(
                "SELECT TOP 1 timeZone FROM dbo.sites WHERE subSite IS NULL ORDER BY idSites").FirstOrDefaultAsync();
            state.IsValidated = await Database.SqlQuery<int>(
                "SELECT COUNT(*) FROM dbo.SystemAppStatus WHERE Enabled = 1").FirstAsync() > 0;
            return state;
        }

        /// <summary>
        /// Counts over the sensors of one site, in that site's time zone.
        /// </summary>
        public async Task<RedAmberGreenState> GetSiteState(int siteId)
        {
            var state = await Counts<RedAmberGreenState>("gs.idSites = @site", new SqlParameter("@site", siteId));
            state.TimeZone = await SiteTimeZone(siteId);
            return state;
        }

        /// <summary>
        /// Counts over the sensors of one zone (grid) of a site, in the site's time zone.
        /// </summary>
        public async Task<RedAmberGreenState> GetZoneState(int siteId, int zoneId)
        {
            var state = await Counts<RedAmberGreenState>("gs.idSites = @site AND gs.idGrid = @zone", new SqlParameter("@site", siteId), new SqlParameter("@zone", zoneId));
            state.TimeZone = await SiteTimeZone(siteId);
            return state;
        }

        /// <summary>
        /// Counts over the sensors of a logical group; the RAG figures count the group's zones by
        /// their worst sensor. Null when the group does not exist.
        /// </summary>
        public async Task<GroupState> GetGroupState(int groupId)
        {
            var group = new SqlParameter("@group", groupId);
            if (await Database.SqlQuery<int>("SELECT COUNT(*) FROM dbo.logicalgroups WHERE idLogicalGroups = @group", group).FirstAsync() == 0)
            {
                return null;
            }

            var state = await Counts<GroupState>(
                "EXISTS (SELECT 1 FROM dbo.logicalgroupssites lgs WHERE lgs.idLogicalGroups = @group AND lgs.sensorSerialNo = s.sensorSerialNo)",
                new SqlParameter("@group", groupId));

            var zones = await Database.SqlQuery<ZoneColour>(
                "SELECT lgs.idSites AS SiteId, lgs.idGrid AS ZoneId, " + SensorStateSql + " AS State " +
                "FROM dbo.logicalgroupssites lgs JOIN dbo.sensor s ON s.sensorSerialNo = lgs.sensorSerialNo " +
                "WHERE lgs.idLogicalGroups = @group AND s.deleted = 0",
                new SqlParameter("@group", groupId)).ToListAsync();
            var worst = zones.GroupBy(z => new { z.SiteId, z.ZoneId })
                .Select(z => z.Any(x => x.State == "Red") ? "Red" : z.Any(x => x.State == "Amber") ? "Amber" : "Green")
                .ToList();
            state.RagTotal = worst.Count;
            state.RagRed = worst.Count(w => w == "Red");
            state.RagAmber = worst.Count(w => w == "Amber");
            state.UseRag = worst.Count > 0;
            state.TimeZone = await Database.SqlQuery<string>(
                "SELECT TOP 1 st.timeZone FROM dbo.logicalgroupssites lgs JOIN dbo.sites st ON st.idSites = lgs.idSites " +
                "WHERE lgs.idLogicalGroups = @group ORDER BY st.idSites", new SqlParameter("@group", groupId)).FirstOrDefaultAsync();
            state.Owner = await Database.SqlQuery<string>(
                "SELECT logicalGroupName FROM dbo.logicalgroups WHERE idLogicalGroups = @group", new SqlParameter("@group", groupId)).FirstOrDefaultAsync();
            return state;
        }

        /// <summary>
        /// A sensor's colour, latest reading of each channel with its units, status text and
        /// site time zone. Null when the sensor does not exist.
        /// </summary>
        public async Task<SensorState> GetSensorState(int sensorId)
        {
            var state = await Database.SqlQuery<SensorState>(
                "SELECT s.sensorSerialNo AS SensorId, s.sensorName AS Name, " + SensorStateSql + " AS State, " +
                "(SELECT MAX(al.alarmActivationDateTime) FROM dbo.alarmlog al WHERE al.sensorSerialNo = s.sensorSerialNo) AS LastAlarm, " +
                "d.captureTime AS CaptureTime, d.channel1_Data AS Channel1, d.channel2_Data AS Channel2, d.channel3_Data AS Channel3, d.channel4_Data AS Channel4, " +
                "CAST(NULL AS INT) AS Dp1, CAST(NULL AS INT) AS Dp2, CAST(NULL AS INT) AS Dp3, CAST(NULL AS INT) AS Dp4, " +
                "CAST(NULL AS NVARCHAR(16)) AS Units1, CAST(NULL AS NVARCHAR(16)) AS Units2, CAST(NULL AS NVARCHAR(16)) AS Units3, CAST(NULL AS NVARCHAR(16)) AS Units4, " +
                "(SELECT TOP 1 st.timeZone FROM dbo.gridsensor gs JOIN dbo.sites st ON st.idSites = gs.idSites WHERE gs.sensorSerialNo = s.sensorSerialNo AND gs.deleted = 0 ORDER BY gs.idSites) AS TimeZone, " +
                "CAST(NULL AS INT) AS Battery, s.sensorStatus AS Status, s.idSensorType AS SensorType, " +
                "CAST(CASE WHEN s.sensorOutOfService = 1 THEN 1 ELSE 0 END AS BIT) AS OutOfService " +
                "FROM dbo.sensor s LEFT JOIN dbo.sensordata d ON d.idSensorData = " +
                "(SELECT TOP 1 x.idSensorData FROM dbo.sensordata x WHERE x.Sensor_sensorSerialNo = s.sensorSerialNo ORDER BY x.captureTime DESC) " +
                "WHERE s.sensorSerialNo = @sensor AND s.deleted = 0",
                new SqlParameter("@sensor", sensorId)).FirstOrDefaultAsync();

            if (state != null)
            {
                var units = await ChannelUnits(sensorId);
                state.Units1 = units.Length > 0 ? units[0] : null;
                state.Units2 = units.Length > 1 ? units[1] : null;
                state.Units3 = units.Length > 2 ? units[2] : null;
                state.Units4 = units.Length > 3 ? units[3] : null;
            }

            return state;
        }

        /// <summary>
        /// The sensor's logged alarms, newest first, with the channel reading that raised each,
        /// its threshold as an alarm-level JSON object and the site time zone.
        /// </summary>
        public async Task<IEnumerable<AlarmState>> GetAlarmState(int sensorId)
        {
            var rows = await Database.SqlQuery<AlarmRow>(
                "SELECT al.idAlarmLog AS AlarmLogId, al.alarmType AS AlarmType, al.alarmActivationDateTime AS AlarmRaisedAt, " +
                "al.alarmAcknowledgedDateTime AS AlarmAcknowledgedAt, al.alarmActivationDateTime AS CreatedAt, " +
                "al.alarmAcknowledgedBy AS AlarmAcknowledgedBy, a.channelNumber AS ChannelNumber, al.threshold AS Threshold, " +
                "a.alarmAfterMinutes AS Minutes, sp.defaultUnits AS Units, " +
                "d.channel1_Data AS Data1, d.channel2_Data AS Data2, d.channel3_Data AS Data3, d.channel4_Data AS Data4, " +
                "sp.propertyName AS ChannelType, " +
                "(SELECT TOP 1 st.timeZone FROM dbo.gridsensor gs JOIN dbo.sites st ON st.idSites = gs.idSites WHERE gs.sensorSerialNo = al.sensorSerialNo AND gs.deleted = 0 ORDER BY gs.idSites) AS TimeZone " +
                "FROM dbo.alarmlog al LEFT JOIN dbo.alarm a ON a.idAlarm = al.Alarm_idAlarm " +
                "LEFT JOIN dbo.sensorproperties sp ON sp.idSensorProperties = a.idSensorProperties " +
                "LEFT JOIN dbo.sensordata d ON d.idSensorData = al.SensorData_idSensorData " +
                "WHERE al.sensorSerialNo = @sensor ORDER BY al.alarmActivationDateTime DESC",
                new SqlParameter("@sensor", sensorId)).ToListAsync();

            return rows.Select(r => new AlarmState
            {
                AlarmLogId = r.AlarmLogId,
                AlarmType = r.AlarmType,
                AlarmRaisedAt = r.AlarmRaisedAt,
                AlarmAcknowledgedAt = r.AlarmAcknowledgedAt,
                CreatedAt = r.CreatedAt ?? DateTime.MinValue,
                AlarmAcknowledgedBy = r.AlarmAcknowledgedBy,
                ChannelNumber = r.ChannelNumber,
                Units = r.Units,
                DecimalPlaces = null,
                Data = r.ChannelNumber == 1 ? r.Data1 : r.ChannelNumber == 2 ? r.Data2 : r.ChannelNumber == 3 ? r.Data3 : r.ChannelNumber == 4 ? r.Data4 : null,
                Level = AlarmLevel(r.Threshold, r.Minutes),
                TimeZone = r.TimeZone,
                ChannelType = r.ChannelType,
                AlarmInstructions = null
            }).ToList();
        }

        /// <summary>
        /// One row for each user and zone the user's groups may see.
        /// </summary>
        public Task<List<ZonePermission>> GetPermissions()
        {
            return Database.SqlQuery<ZonePermission>(
                "SELECT DISTINCT u.userName AS Username, ugg.idSite AS SiteId, ugg.idGrid AS ZoneId FROM dbo.users u " +
                "JOIN dbo.userUserGroups uug ON uug.idUser = u.idUser " +
                "JOIN dbo.userGroupGrids ugg ON ugg.idUserGroup = uug.idUserGroup").ToListAsync();
        }

        /// <summary>
        /// One row for each user and logical group holding a zone the user may see.
        /// </summary>
        public Task<List<GroupPermission>> GetGroupPermissions()
        {
            return Database.SqlQuery<GroupPermission>(
                "SELECT DISTINCT lgs.idLogicalGroups AS GroupId, u.userName AS Username FROM dbo.users u " +
                "JOIN dbo.userUserGroups uug ON uug.idUser = u.idUser " +
                "JOIN dbo.userGroupGrids ugg ON ugg.idUserGroup = uug.idUserGroup " +
                "JOIN dbo.logicalgroupssites lgs ON lgs.idSites = ugg.idSite AND lgs.idGrid = ugg.idGrid").ToListAsync();
        }

        /// <summary>
        /// Serial numbers of the live sensors in a zone (grid).
        /// </summary>
        public Task<List<int>> GetGridSensors(int zoneId)
        {
            return Database.SqlQuery<int>(
                "SELECT gs.sensorSerialNo FROM dbo.gridsensor gs JOIN dbo.sensor s ON s.sensorSerialNo = gs.sensorSerialNo " +
                "WHERE gs.idGrid = @zone AND gs.deleted = 0 AND s.deleted = 0",
                new SqlParameter("@zone", zoneId)).ToListAsync();
        }

        private async Task<T> Counts<T>(string condition, params SqlParameter[] parameters) where T : RedAmberGreenState, new()
        {
            var counts = await Database.SqlQuery<CountsRow>(string.Format(CultureInfo.InvariantCulture, CountsSql, condition), parameters).FirstOrDefaultAsync();
            return new T
            {
                Red = counts?.Red ?? 0,
                Amber = counts?.Amber ?? 0,
                Green = counts?.Green ?? 0,
                LastAlarm = counts?.LastAlarm
            };
        }

        /// <summary>
        /// The alarm log's threshold ({"value":n}, {"change":n,"period":m} or {"digital":text}, as
        /// the alarm handler writes it) as the app's alarm level: the level, with the period or
        /// else the alarm's delay as its minutes. Null without a threshold.
        /// </summary>
        private static string AlarmLevel(string threshold, int? minutes)
        {
            if (string.IsNullOrWhiteSpace(threshold))
            {
                return null;
            }

            JToken parsed;
            try
            {
                parsed = JToken.Parse(threshold);
            }
            catch (JsonReaderException)
            {
                return null;
            }

            var fields = parsed as JObject;
            var level = fields == null ? parsed : fields["value"] ?? fields["change"] ?? fields["digital"];
            if (level == null)
            {
                return null;
            }

            var result = new JObject { ["level"] = (string)level };
            var period = (int?)fields?["period"] ?? minutes;
            if (period != null)
            {
                result["minutes"] = period.Value;
            }

            return result.ToString(Formatting.None);
        }

        private Task<string> SiteTimeZone(int siteId)
        {
            return Database.SqlQuery<string>("SELECT timeZone FROM dbo.sites WHERE idSites = @site", new SqlParameter("@site", siteId)).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Units of channels 1 to 4, from each channel's alarm settings and sensor property.
        /// </summary>
        private async Task<string[]> ChannelUnits(int sensorId)
        {
            var rows = await Database.SqlQuery<ChannelUnit>(
                "SELECT a.channelNumber AS Channel, sp.defaultUnits AS Units FROM dbo.alarm a " +
                "JOIN dbo.sensorproperties sp ON sp.idSensorProperties = a.idSensorProperties WHERE a.Sensor_sensorSerialNo = @sensor",
                new SqlParameter("@sensor", sensorId)).ToListAsync();
            return Enumerable.Range(1, 4).Select(c => rows.FirstOrDefault(r => r.Channel == c)?.Units).ToArray();
        }

        private class CountsRow
        {
            public int? Red { get; set; }
            public int? Amber { get; set; }
            public int? Green { get; set; }
            public DateTime? LastAlarm { get; set; }
        }

        private class ZoneColour
        {
            public int SiteId { get; set; }
            public int ZoneId { get; set; }
            public string State { get; set; }
        }

        private class ChannelUnit
        {
            public int? Channel { get; set; }
            public string Units { get; set; }
        }

        private class AlarmRow
        {
            public int AlarmLogId { get; set; }
            public int AlarmType { get; set; }
            public DateTime? AlarmRaisedAt { get; set; }
            public DateTime? AlarmAcknowledgedAt { get; set; }
            public DateTime? CreatedAt { get; set; }
            public string AlarmAcknowledgedBy { get; set; }
            public int? ChannelNumber { get; set; }
            public string Threshold { get; set; }
            public int? Minutes { get; set; }
            public string Units { get; set; }
            public float? Data1 { get; set; }
            public float? Data2 { get; set; }
            public float? Data3 { get; set; }
            public float? Data4 { get; set; }
            public string ChannelType { get; set; }
            public string TimeZone { get; set; }
        }
    }
}
