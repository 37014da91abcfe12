/*
 * Holds rows read from or written to the logger database in memory, with one strongly typed table
 * class and one row class per table. Each table passes (name, type) pairs to a shared generic
 * base, which adds the columns in that order. That base creates rows of the matching row class by
 * reflection on its internal constructor. The row classes turn every typed property into a
 * named-column read or write through Get and Set in a common row base. The adapters at the end
 * work on two of these tables only: one inserts new alarmlog rows and takes back their ids, and
 * the other fills dbloggerservice.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

namespace WebLoggerDataService
{
    /// <summary>
    /// Typed DataSet of the WebLogger database tables read by the alarms handler (021) and the data
    /// service (008): alarm, alarmlog, sensordata, advancealarmproperties,
    /// logicalgroupscontroldevice, dbloggerservice, hardwareservices and controldevice. The tables
    /// are filled by the callers' own adapters; a column of the result that is not listed here is
    /// added as it comes. Reading a NULL through a typed property throws StrongTypingException, as
    /// the Is...Null methods say beforehand.
    /// </summary>
    public class WebLogger : DataSet
    {
        /// <summary>
        /// Builds all eight tables once and registers them in Tables in this order; the properties
        /// below give typed access to the same instances.
        /// </summary>
        public WebLogger()
        {
            DataSetName = "WebLogger";
            Tables.Add(alarm = new alarmDataTable());
            Tables.Add(alarmlog = new alarmlogDataTable());
            Tables.Add(sensordata = new sensordataDataTable());
            Tables.Add(advancealarmproperties = new advancealarmpropertiesDataTable());
            Tables.Add(logicalgroupscontroldevice = new logicalgroupscontroldeviceDataTable());
            Tables.Add(dbloggerservice = new dbloggerserviceDataTable());
            Tables.Add(hardwareservices = new hardwareservicesDataTable());
            Tables.Add(controldevice = new controldeviceDataTable());
        }

        /// <summary>
        /// The setters are private, so only the constructor assigns these; a caller cannot swap a
        /// table without it leaving the Tables collection out of step.
        /// </summary>
        public alarmDataTable alarm { get; private set; }
        public alarmlogDataTable alarmlog { get; private set; }
        public sensordataDataTable sensordata { get; private set; }
        public advancealarmpropertiesDataTable advancealarmproperties { get; private set; }
        public logicalgroupscontroldeviceDataTable logicalgroupscontroldevice { get; private set; }
        public dbloggerserviceDataTable dbloggerservice { get; private set; }
        public hardwareservicesDataTable hardwareservices { get; private set; }
        public controldeviceDataTable controldevice { get; private set; }

        /// <summary>A table whose rows are of the typed row class TRow.</summary>
        public abstract class WebLoggerDataTable<TRow> : TypedTableBase<TRow> where TRow : WebLoggerRow
        {
            /// <summary>
            /// Columns.Add(name, type) leaves AllowDBNull at its default of true, so any column may
            /// hold DBNull after a fill or an explicit Set(null).
            /// </summary>
            protected WebLoggerDataTable(string tableName, params (string name, Type type)[] columns)
            {
                TableName = tableName;
                foreach (var column in columns)
                    Columns.Add(column.name, column.type);
            }

            /// <summary>
            /// Rows.Count includes rows marked Deleted that have not been accepted yet, so this can
            /// be larger than the number of live rows.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The row comes from the Rows collection and is cast to TRow, which always works for
            /// rows this table created. An index outside 0..Count-1 throws from Rows.
            /// </summary>
            public TRow this[int index] { get { return (TRow)Rows[index]; } }

            /// <summary>
            /// DataTable asks for this type when it needs row arrays of the table's row class.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TRow);
            }

            /// <summary>
            /// DataTable calls this for every new row, from NewRow as well as from an adapter Fill.
            /// NonPublic is included because each row class has an internal constructor taking a
            /// DataRowBuilder. A row class without such a constructor would fail with
            /// MissingMethodException on the first row.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return (TRow)Activator.CreateInstance(typeof(TRow), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new object[] { builder }, null);
            }
        }

        /// <summary>A row whose typed properties read and write its columns by name.</summary>
        public abstract class WebLoggerRow : DataRow
        {
            /// <summary>
            /// The builder comes from NewRowFromBuilder and ties the row to its table.
            /// </summary>
            protected WebLoggerRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Reads the current value by column name. An unknown name throws ArgumentException
            /// from the indexer, and DBNull throws StrongTypingException. The final cast is an
            /// unboxing, so T must be exactly the column's type: e.g. Get&lt;int&gt; on an int
            /// column works, but Get&lt;long&gt; on it throws InvalidCastException.
            /// </summary>
            protected T Get<T>(string column)
            {
                object value = this[column];
                if (value is DBNull)
                    throw new StrongTypingException("The value for column '" + column + "' in table '" + Table.TableName + "' is DBNull.", null);
                return (T)value;
            }

            /// <summary>
            /// A null value is stored as DBNull. Any other value is converted to the column's type
            /// by DataRow, which throws if the conversion fails.
            /// </summary>
            protected void Set(string column, object value)
            {
                this[column] = value ?? DBNull.Value;
            }

            /// <summary>
            /// This is DataRow.IsNull under a protected name, so that the public Is...Null methods
            /// of the row classes can reuse it.
            /// </summary>
            protected bool IsNullColumn(string column)
            {
                return IsNull(column);
            }
        }

        /// <summary>
        /// TimeSpan columns hold the daily alarm-disable window, and the seven bool columns hold
        /// one flag per weekday.
        /// </summary>
        public class alarmDataTable : WebLoggerDataTable<alarmRow>
        {
            public alarmDataTable() : base("alarm",
                ("idAlarm", typeof(int)), ("channelOutOfService", typeof(bool)), ("globalEnable", typeof(bool)),
                ("highAlarmEnable", typeof(bool)), ("lowAlarmEnable", typeof(bool)), ("highAlarm", typeof(float)), ("lowAlarm", typeof(float)),
                ("alarmAfterMinutes", typeof(int)), ("globalRangeEnable", typeof(bool)), ("highRangeEnable", typeof(bool)), ("lowRangeEnable", typeof(bool)),
                ("highRange", typeof(float)), ("lowRange", typeof(float)), ("rangeAlarmAfterMinutes", typeof(int)), ("rateOfChangeEnable", typeof(bool)),
                ("rateOfChange", typeof(float)), ("rateOfChangePeriod", typeof(int)), ("alarmDisableStartTime", typeof(TimeSpan)), ("alarmDisableEndTime", typeof(TimeSpan)),
                ("enableOnMonday", typeof(bool)), ("enableOnTuesday", typeof(bool)), ("enableOnWednesday", typeof(bool)), ("enableOnThursday", typeof(bool)),
                ("enableOnFriday", typeof(bool)), ("enableOnSaturday", typeof(bool)), ("enableOnSunday", typeof(bool)), ("channelNumber", typeof(int)), ("autoReset", typeof(bool)))
            {
            }
        }

        /// <summary>
        /// Only some columns have an Is...Null method. For the others, such as globalEnable, a NULL
        /// can only be found through the base DataRow.IsNull, and reading it throws.
        /// </summary>
        public class alarmRow : WebLoggerRow
        {
            /// <summary>
            /// This constructor is internal and is reached only through the reflection call in
            /// NewRowFromBuilder.
            /// </summary>
            internal alarmRow(DataRowBuilder builder) : base(builder) { }
            public int idAlarm { get { return Get<int>("idAlarm"); } set { Set("idAlarm", value); } }
            public bool channelOutOfService { get { return Get<bool>("channelOutOfService"); } set { Set("channelOutOfService", value); } }
            public bool globalEnable { get { return Get<bool>("globalEnable"); } set { Set("globalEnable", value); } }
            public bool highAlarmEnable { get { return Get<bool>("highAlarmEnable"); } set { Set("highAlarmEnable", value); } }
            public bool lowAlarmEnable { get { return Get<bool>("lowAlarmEnable"); } set { Set("lowAlarmEnable", value); } }
            public float highAlarm { get { return Get<float>("highAlarm"); } set { Set("highAlarm", value); } }
            public float lowAlarm { get { return Get<float>("lowAlarm"); } set { Set("lowAlarm", value); } }
            public int alarmAfterMinutes { get { return Get<int>("alarmAfterMinutes"); } set { Set("alarmAfterMinutes", value); } }
            public bool globalRangeEnable { get { return Get<bool>("globalRangeEnable"); } set { Set("globalRangeEnable", value); } }
            public bool highRangeEnable { get { return Get<bool>("highRangeEnable"); } set { Set("highRangeEnable", value); } }
            public bool lowRangeEnable { get { return Get<bool>("lowRangeEnable"); } set { Set("lowRangeEnable", value); } }
            public float highRange { get { return Get<float>("highRange"); } set { Set("highRange", value); } }
            public float lowRange { get { return Get<float>("lowRange"); } set { Set("lowRange", value); } }
            public int rangeAlarmAfterMinutes { get { return Get<int>("rangeAlarmAfterMinutes"); } set { Set("rangeAlarmAfterMinutes", value); } }
            public bool rateOfChangeEnable { get { return Get<bool>("rateOfChangeEnable"); } set { Set("rateOfChangeEnable", value); } }
            public float rateOfChange { get { return Get<float>("rateOfChange"); } set { Set("rateOfChange", value); } }
            public int rateOfChangePeriod { get { return Get<int>("rateOfChangePeriod"); } set { Set("rateOfChangePeriod", value); } }
            /// <summary>
            /// A NULL in either disable time throws here, so check IsalarmDisableStartTimeNull or
            /// IsalarmDisableEndTimeNull first.
            /// </summary>
            public TimeSpan alarmDisableStartTime { get { return Get<TimeSpan>("alarmDisableStartTime"); } set { Set("alarmDisableStartTime", value); } }
            public TimeSpan alarmDisableEndTime { get { return Get<TimeSpan>("alarmDisableEndTime"); } set { Set("alarmDisableEndTime", value); } }
            public bool enableOnMonday { get { return Get<bool>("enableOnMonday"); } set { Set("enableOnMonday", value); } }
            public bool enableOnTuesday { get { return Get<bool>("enableOnTuesday"); } set { Set("enableOnTuesday", value); } }
            public bool enableOnWednesday { get { return Get<bool>("enableOnWednesday"); } set { Set("enableOnWednesday", value); } }
            public bool enableOnThursday { get { return Get<bool>("enableOnThursday"); } set { Set("enableOnThursday", value); } }
            public bool enableOnFriday { get { return Get<bool>("enableOnFriday"); } set { Set("enableOnFriday", value); } }
            public bool enableOnSaturday { get { return Get<bool>("enableOnSaturday"); } set { Set("enableOnSaturday", value); } }
            public bool enableOnSunday { get { return Get<bool>("enableOnSunday"); } set { Set("enableOnSunday", value); } }
            public int channelNumber { get { return Get<int>("channelNumber"); } set { Set("channelNumber", value); } }
            public bool autoReset { get { return Get<bool>("autoReset"); } set { Set("autoReset", value); } }
            public bool IschannelOutOfServiceNull() { return IsNullColumn("channelOutOfService"); }
            public bool IshighAlarmNull() { return IsNullColumn("highAlarm"); }
            public bool IslowAlarmNull() { return IsNullColumn("lowAlarm"); }
            public bool IsalarmAfterMinutesNull() { return IsNullColumn("alarmAfterMinutes"); }
            public bool IshighRangeNull() { return IsNullColumn("highRange"); }
            public bool IslowRangeNull() { return IsNullColumn("lowRange"); }
            public bool IsrangeAlarmAfterMinutesNull() { return IsNullColumn("rangeAlarmAfterMinutes"); }
            public bool IsrateOfChangeNull() { return IsNullColumn("rateOfChange"); }
            public bool IsrateOfChangePeriodNull() { return IsNullColumn("rateOfChangePeriod"); }
            public bool IsalarmDisableStartTimeNull() { return IsNullColumn("alarmDisableStartTime"); }
            public bool IsalarmDisableEndTimeNull() { return IsNullColumn("alarmDisableEndTime"); }
        }

        public class alarmlogDataTable : WebLoggerDataTable<alarmlogRow>
        {
            /// <summary>
            /// The columns are the ones alarmlogTableAdapter.Update binds by name, plus idAlarmLog,
            /// which it receives back.
            /// </summary>
            public alarmlogDataTable() : base("alarmlog",
                ("idAlarmLog", typeof(int)), ("Alarm_idAlarm", typeof(int)), ("SensorData_idSensorData", typeof(int)),
                ("AdvanceAlarmProperties_idAdvanceAlarmProperty", typeof(int)), ("alarmActivationDateTime", typeof(DateTime)), ("alarmType", typeof(int)),
                ("alarmAcknowledged", typeof(bool)), ("sensorSerialNo", typeof(int)), ("alarmStatus", typeof(int)), ("alarmRead", typeof(bool)), ("threshold", typeof(string)))
            {
                // New rows get temporary negative ids until the insert returns the database's.
                Columns["idAlarmLog"].AutoIncrement = true;
                Columns["idAlarmLog"].AutoIncrementSeed = -1;
                // Three new rows get -1, -2 and -3, in that order.
                Columns["idAlarmLog"].AutoIncrementStep = -1;
            }

            /// <summary>
            /// The row is created for this table but is detached until AddalarmlogRow is called;
            /// Update only sends rows that were added.
            /// </summary>
            public alarmlogRow NewalarmlogRow()
            {
                return (alarmlogRow)NewRow();
            }

            /// <summary>
            /// The row must come from NewalarmlogRow on this same table. Adding a row from another
            /// table, or the same row twice, throws ArgumentException.
            /// </summary>
            public void AddalarmlogRow(alarmlogRow row)
            {
                Rows.Add(row);
            }
        }

        public class alarmlogRow : WebLoggerRow
        {
            internal alarmlogRow(DataRowBuilder builder) : base(builder) { }
            public int idAlarmLog { get { return Get<int>("idAlarmLog"); } set { Set("idAlarmLog", value); } }
            public int Alarm_idAlarm { get { return Get<int>("Alarm_idAlarm"); } set { Set("Alarm_idAlarm", value); } }
            public int SensorData_idSensorData { get { return Get<int>("SensorData_idSensorData"); } set { Set("SensorData_idSensorData", value); } }
            public int AdvanceAlarmProperties_idAdvanceAlarmProperty { get { return Get<int>("AdvanceAlarmProperties_idAdvanceAlarmProperty"); } set { Set("AdvanceAlarmProperties_idAdvanceAlarmProperty", value); } }
            public DateTime alarmActivationDateTime { get { return Get<DateTime>("alarmActivationDateTime"); } set { Set("alarmActivationDateTime", value); } }
            public int alarmType { get { return Get<int>("alarmType"); } set { Set("alarmType", value); } }
            public bool alarmAcknowledged { get { return Get<bool>("alarmAcknowledged"); } set { Set("alarmAcknowledged", value); } }
            public int sensorSerialNo { get { return Get<int>("sensorSerialNo"); } set { Set("sensorSerialNo", value); } }
            public int alarmStatus { get { return Get<int>("alarmStatus"); } set { Set("alarmStatus", value); } }
            public bool alarmRead { get { return Get<bool>("alarmRead"); } set { Set("alarmRead", value); } }
            /// <summary>
            /// There is no IsthresholdNull method, so a NULL threshold can only be checked through
            /// DataRow.IsNull before this getter throws.
            /// </summary>
            public string threshold { get { return Get<string>("threshold"); } set { Set("threshold", value); } }
        }

        public class sensordataDataTable : WebLoggerDataTable<sensordataRow>
        {
            /// <summary>
            /// captureTime plus four float readings, one per channel, each of which may be NULL.
            /// </summary>
            public sensordataDataTable() : base("sensordata",
                ("idSensorData", typeof(int)), ("captureTime", typeof(DateTime)),
                ("channel1_Data", typeof(float)), ("channel2_Data", typeof(float)), ("channel3_Data", typeof(float)), ("channel4_Data", typeof(float)))
            {
            }
        }

        public class sensordataRow : WebLoggerRow
        {
            internal sensordataRow(DataRowBuilder builder) : base(builder) { }
            public int idSensorData { get { return Get<int>("idSensorData"); } set { Set("idSensorData", value); } }
            public DateTime captureTime { get { return Get<DateTime>("captureTime"); } set { Set("captureTime", value); } }
            public float channel1_Data { get { return Get<float>("channel1_Data"); } set { Set("channel1_Data", value); } }
            public float channel2_Data { get { return Get<float>("channel2_Data"); } set { Set("channel2_Data", value); } }
            public float channel3_Data { get { return Get<float>("channel3_Data"); } set { Set("channel3_Data", value); } }
            public float channel4_Data { get { return Get<float>("channel4_Data"); } set { Set("channel4_Data", value); } }
            /// <summary>
            /// A channel without a reading is NULL, so check this before reading channel1_Data, or
            /// the getter throws.
            /// </summary>
            public bool Ischannel1_DataNull() { return IsNullColumn("channel1_Data"); }
            public bool Ischannel2_DataNull() { return IsNullColumn("channel2_Data"); }
            public bool Ischannel3_DataNull() { return IsNullColumn("channel3_Data"); }
            public bool Ischannel4_DataNull() { return IsNullColumn("channel4_Data"); }
        }

        public class advancealarmpropertiesDataTable : WebLoggerDataTable<advancealarmpropertiesRow>
        {
            /// <summary>
            /// Holds per-alarm advanced settings, referenced from alarmlog through
            /// AdvanceAlarmProperties_idAdvanceAlarmProperty.
            /// </summary>
            public advancealarmpropertiesDataTable() : base("advancealarmproperties",
                ("idAdvanceAlarmProperty", typeof(int)), ("elapsedTimeEnable", typeof(bool)), ("elapsedTimeWarning", typeof(int)),
                ("autoReset", typeof(bool)), ("autoResetFromLimbo", typeof(bool)), ("autoResetOverride", typeof(bool)),
                ("globalDigitalEnable", typeof(bool)), ("digitalEnable", typeof(bool)), ("batteryWarnEnable", typeof(bool)), ("alarmReactivationTime", typeof(int)))
            {
            }
        }

        public class advancealarmpropertiesRow : WebLoggerRow
        {
            internal advancealarmpropertiesRow(DataRowBuilder builder) : base(builder) { }
            public int idAdvanceAlarmProperty { get { return Get<int>("idAdvanceAlarmProperty"); } set { Set("idAdvanceAlarmProperty", value); } }
            public bool elapsedTimeEnable { get { return Get<bool>("elapsedTimeEnable"); } set { Set("elapsedTimeEnable", value); } }
            public int elapsedTimeWarning { get { return Get<int>("elapsedTimeWarning"); } set { Set("elapsedTimeWarning", value); } }
            public bool autoReset { get { return Get<bool>("autoReset"); } set { Set("autoReset", value); } }
            public bool autoResetFromLimbo { get { return Get<bool>("autoResetFromLimbo"); } set { Set("autoResetFromLimbo", value); } }
            public bool autoResetOverride { get { return Get<bool>("autoResetOverride"); } set { Set("autoResetOverride", value); } }
            public bool globalDigitalEnable { get { return Get<bool>("globalDigitalEnable"); } set { Set("globalDigitalEnable", value); } }
            public bool digitalEnable { get { return Get<bool>("digitalEnable"); } set { Set("digitalEnable", value); } }
            public bool batteryWarnEnable { get { return Get<bool>("batteryWarnEnable"); } set { Set("batteryWarnEnable", value); } }
            public int alarmReactivationTime { get { return Get<int>("alarmReactivationTime"); } set { Set("alarmReactivationTime", value); } }
            /// <summary>
            /// Only elapsedTimeWarning and alarmReactivationTime have a null check here; the bool
            /// flags have none.
            /// </summary>
            public bool IselapsedTimeWarningNull() { return IsNullColumn("elapsedTimeWarning"); }
            public bool IsalarmReactivationTimeNull() { return IsNullColumn("alarmReactivationTime"); }
        }

        public class logicalgroupscontroldeviceDataTable : WebLoggerDataTable<logicalgroupscontroldeviceRow>
        {
            /// <summary>
            /// Each row pairs a logical group with a control device and carries the sr alarm flags
            /// and channel for that pair.
            /// </summary>
            public logicalgroupscontroldeviceDataTable() : base("logicalgroupscontroldevice",
                ("idLogicalGroups", typeof(int)), ("idControlDevice", typeof(int)), ("srAlarmEnabled", typeof(bool)), ("srAlarmActive", typeof(bool)), ("srChannelID", typeof(int)))
            {
            }
        }

        public class logicalgroupscontroldeviceRow : WebLoggerRow
        {
            internal logicalgroupscontroldeviceRow(DataRowBuilder builder) : base(builder) { }
            public int idLogicalGroups { get { return Get<int>("idLogicalGroups"); } set { Set("idLogicalGroups", value); } }
            public int idControlDevice { get { return Get<int>("idControlDevice"); } set { Set("idControlDevice", value); } }
            public bool srAlarmEnabled { get { return Get<bool>("srAlarmEnabled"); } set { Set("srAlarmEnabled", value); } }
            public bool srAlarmActive { get { return Get<bool>("srAlarmActive"); } set { Set("srAlarmActive", value); } }
            /// <summary>
            /// This row class has no Is...Null methods, so a NULL in any of its columns throws on
            /// read.
            /// </summary>
            public int srChannelID { get { return Get<int>("srChannelID"); } set { Set("srChannelID", value); } }
        }

        public class dbloggerserviceDataTable : WebLoggerDataTable<dbloggerserviceRow>
        {
            /// <summary>
            /// This table has a single column; the row filled by dbloggerserviceTableAdapter.Fill
            /// is read from here.
            /// </summary>
            public dbloggerserviceDataTable() : base("dbloggerservice", ("dbLoggerPortNo", typeof(int)))
            {
            }
        }

        public class dbloggerserviceRow : WebLoggerRow
        {
            internal dbloggerserviceRow(DataRowBuilder builder) : base(builder) { }
            public int dbLoggerPortNo { get { return Get<int>("dbLoggerPortNo"); } set { Set("dbLoggerPortNo", value); } }
            /// <summary>
            /// Check this before reading dbLoggerPortNo if the stored port can be NULL.
            /// </summary>
            public bool IsdbLoggerPortNoNull() { return IsNullColumn("dbLoggerPortNo"); }
        }

        public class hardwareservicesDataTable : WebLoggerDataTable<hardwareservicesRow>
        {
            /// <summary>
            /// idDbLoggerService links each hardware service to a dbloggerservice entry; address
            /// and port may be NULL.
            /// </summary>
            public hardwareservicesDataTable() : base("hardwareservices",
                ("idHardwareServices", typeof(int)), ("idDbLoggerService", typeof(int)), ("hwServiceIpAddress", typeof(string)),
                ("hwServicePortNo", typeof(int)), ("acceptLegacy", typeof(bool)))
            {
            }
        }

        public class hardwareservicesRow : WebLoggerRow
        {
            internal hardwareservicesRow(DataRowBuilder builder) : base(builder) { }
            public int idHardwareServices { get { return Get<int>("idHardwareServices"); } set { Set("idHardwareServices", value); } }
            public int idDbLoggerService { get { return Get<int>("idDbLoggerService"); } set { Set("idDbLoggerService", value); } }
            /// <summary>
            /// The address is kept as a plain string, and nothing here parses or validates it.
            /// </summary>
            public string hwServiceIpAddress { get { return Get<string>("hwServiceIpAddress"); } set { Set("hwServiceIpAddress", value); } }
            public int hwServicePortNo { get { return Get<int>("hwServicePortNo"); } set { Set("hwServicePortNo", value); } }
            public bool acceptLegacy { get { return Get<bool>("acceptLegacy"); } set { Set("acceptLegacy", value); } }
            public bool IshwServiceIpAddressNull() { return IsNullColumn("hwServiceIpAddress"); }
            public bool IshwServicePortNoNull() { return IsNullColumn("hwServicePortNo"); }
        }

        public class controldeviceDataTable : WebLoggerDataTable<controldeviceRow>
        {
            /// <summary>
            /// controlDeviceChanged is a plain bool column; nothing here watches it.
            /// </summary>
            public controldeviceDataTable() : base("controldevice",
                ("idControlDevice", typeof(int)), ("idGroup", typeof(int)), ("cdIpAddress", typeof(string)), ("cdListeningPortNo", typeof(int)),
                ("controlDeviceType", typeof(int)), ("controlDeviceChanged", typeof(bool)))
            {
            }
        }

        public class controldeviceRow : WebLoggerRow
        {
            internal controldeviceRow(DataRowBuilder builder) : base(builder) { }
            public int idControlDevice { get { return Get<int>("idControlDevice"); } set { Set("idControlDevice", value); } }
            public int idGroup { get { return Get<int>("idGroup"); } set { Set("idGroup", value); } }
            public string cdIpAddress { get { return Get<string>("cdIpAddress"); } set { Set("cdIpAddress", value); } }
            public int cdListeningPortNo { get { return Get<int>("cdListeningPortNo"); } set { Set("cdListeningPortNo", value); } }
            public int controlDeviceType { get { return Get<int>("controlDeviceType"); } set { Set("controlDeviceType", value); } }
            public bool controlDeviceChanged { get { return Get<bool>("controlDeviceChanged"); } set { Set("controlDeviceChanged", value); } }
            /// <summary>
            /// idGroup is the only column of this row with a null check.
            /// </summary>
            public bool IsidGroupNull() { return IsNullColumn("idGroup"); }
        }
    }
}

namespace WebLoggerDataService.WebLoggerTableAdapters
{
    /// <summary>
    /// Writes new alarm log rows; each inserted row gets the idAlarmLog the database gave it.
    /// </summary>
    public class alarmlogTableAdapter : Component
    {
        /// <summary>
        /// The connection starts without a connection string, so the caller must set one, or assign
        /// another connection, before calling Update.
        /// </summary>
        public SqlConnection Connection { get; set; } = new SqlConnection();

        /// <summary>
        /// The insert command is built again on each call, and only an InsertCommand is given. Rows
        /// in Added state are inserted, while a Modified or Deleted row makes Update throw
        /// InvalidOperationException. The adapter opens and closes the connection itself if it is
        /// closed. The return value is the number of rows sent.
        /// </summary>
        public int Update(WebLogger.alarmlogDataTable dataTable)
        {
            SqlCommand insert = new SqlCommand(
                "INSERT INTO dbo.alarmlog (Alarm_idAlarm, SensorData_idSensorData, AdvanceAlarmProperties_idAdvanceAlarmProperty, alarmActivationDateTime, alarmType, " +
                "alarmAcknowledged, sensorSerialNo, alarmStatus, alarmRead, threshold) VALUES (@Alarm_idAlarm, @SensorData_idSensorData, " +
                "@AdvanceAlarmProperties_idAdvanceAlarmProperty, @alarmActivationDateTime, @alarmType, @alarmAcknowledged, @sensorSerialNo, @alarmStatus, @alarmRead, @threshold); " +
                "SELECT CAST(SCOPE_IDENTITY() AS int) AS idAlarmLog", Connection);
            // Each parameter takes its value from the named column of the row being inserted; size
            // 0 leaves the length to the value.
            insert.Parameters.Add("@Alarm_idAlarm", SqlDbType.Int, 0, "Alarm_idAlarm");
            insert.Parameters.Add("@SensorData_idSensorData", SqlDbType.Int, 0, "SensorData_idSensorData");
            insert.Parameters.Add("@AdvanceAlarmProperties_idAdvanceAlarmProperty", SqlDbType.Int, 0, "AdvanceAlarmProperties_idAdvanceAlarmProperty");
            insert.Parameters.Add("@alarmActivationDateTime", SqlDbType.DateTime, 0, "alarmActivationDateTime");
            insert.Parameters.Add("@alarmType", SqlDbType.Int, 0, "alarmType");
            insert.Parameters.Add("@alarmAcknowledged", SqlDbType.Bit, 0, "alarmAcknowledged");
            insert.Parameters.Add("@sensorSerialNo", SqlDbType.Int, 0, "sensorSerialNo");
            insert.Parameters.Add("@alarmStatus", SqlDbType.Int, 0, "alarmStatus");
            insert.Parameters.Add("@alarmRead", SqlDbType.Bit, 0, "alarmRead");
            // threshold is sent as NVarChar, and a DBNull in the row is sent as SQL NULL.
            insert.Parameters.Add("@threshold", SqlDbType.NVarChar, 0, "threshold");
            // The SELECT after the INSERT returns one record with an idAlarmLog column.
            // FirstReturnedRecord writes it back onto the row by column name, replacing the
            // negative temporary id.
            insert.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;

            using (SqlDataAdapter adapter = new SqlDataAdapter())
            {
                adapter.InsertCommand = insert;
                // By default the adapter accepts the changes of each inserted row, so a second
                // Update call does not insert those rows again.
                return adapter.Update(dataTable);
            }
        }
    }

    /// <summary>
    /// Reads the data service's settings row (dbo.dbloggerservice).
    /// </summary>
    public class dbloggerserviceTableAdapter : Component
    {
        /// <summary>
        /// As with alarmlogTableAdapter, a connection string must be supplied before Fill.
        /// </summary>
        public SqlConnection Connection { get; set; } = new SqlConnection();

        /// <summary>
        /// The table has no primary key, so a second Fill appends the same rows again; clear the
        /// table first to refill it. The return value is the number of rows added.
        /// </summary>
        public int Fill(WebLogger.dbloggerserviceDataTable dataTable)
        {
            using (SqlDataAdapter adapter = new SqlDataAdapter("SELECT * FROM dbo.dbloggerservice", Connection))
                return adapter.Fill(dataTable);
        }
    }
}
