/*
 * Handles the JSON messages that base units send over a NotionConnection. Each handler
 * deserializes the connection's JSON, finds the base by serial number in dbo.controldevice, and
 * replies with an ack, nack, unknown or built payload. It then stamps the base's connection
 * record. Interval readings are written to a .dat file in the BaseData folder before decoding, and
 * the file is deleted only after ProcessIntervalData succeeds. A timer re-reads leftover files in
 * creation-time order, skipping any that a live connection still lists in currentDecodeData.
 * Backfill blocks collect per sequence number in a BackFillSequence until the last block arrives
 * or its five minute timer discards them.
 */
#pragma warning disable CA1416

using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Resources;
using System.Data;
using System.Data.SqlClient;
using System.Timers;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZALVERO.AlarmsHandlerLib;
using ZALVERO.NotionConnectionLib;
using ZALVERO.NotionProJsonLib;
using ZALVERO.Sensors;
using ServiceLogging;
using ServicePaths;
using ZALVERO.SensorDefinitions;
using ZALVERO.WebLogDatabaseTypes;

namespace ZALVERO.NotionDevicesLib
{
    internal class NotionCommandHandler : IDisposable
    {          
        /// <summary>
        /// Sensor type id range for the count in BuildLimitsResponse: the lower bound is inclusive
        /// and the upper bound is exclusive, so ids 100000 to 100199 qualify.
        /// </summary>
        private const int NotionTypeBase = 100000;
        private const int NotionTypeUpper = 100200;
        /// <summary>
        /// Sentinel meaning "no signal strength known". ProcessIntervalData resets its cached RSSI
        /// to this value whenever the sensor serial changes, and leaves the RSSI status term out
        /// while the value is still -128.
        /// </summary>
        private const sbyte InvalidRSSI = sbyte.MinValue;
        private const ushort LowAlarm = 0;
        private const ushort HighAlarm = ushort.MaxValue;
        private const byte AlarmDelay = 0;
        /// <summary>
        /// Appended to DataPaths.AppData. SaveIntervalData spells the same folder out with its own
        /// backslashes, so both must change together.
        /// </summary>
        private const string BaseFld = @"\BaseData";

        /// <summary>
        /// Receives battery status alarms from ProcessIntervalData and new temperature readings
        /// from ProcessBluetoothData.
        /// </summary>
        private CAlarmsHandlerLib alarmsHandlerLib;
        /// <summary>
        /// Starts signalled and is used as a one-at-a-time gate. SaveIntervalData waits on it
        /// before checking and lazily creating baseDataTimer, so two connections saving at once
        /// create only one timer.
        /// </summary>
        private readonly AutoResetEvent baseDataEvent = new AutoResetEvent(true);
        /// <summary>
        /// Keyed by backfill sequence number and created on the first BackFill call. Entries are
        /// removed either when the sequence is complete or when its expiry timer fires.
        /// </summary>
        private ConcurrentDictionary<int, BackFillSequence> BackFillSequences;
        /// <summary>
        /// Used as a set of .dat paths that a live IntervalData call is still decoding, with each
        /// path stored as both key and value. The retry timer skips these paths so the same file is
        /// not processed twice at once.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> currentDecodeData = new ConcurrentDictionary<string, string>();
        private System.Timers.Timer baseDataTimer;
        /// <summary>
        /// The culture of the constructing thread. Timer callbacks run on pool threads, so they
        /// reapply this culture before formatting or reading resources.
        /// </summary>
        private CultureInfo culture;
        private string dbConnection;
        private bool disposed = false;
        /// <summary>
        /// Holds the UTC time of the latest power-up per base serial number. It rate-limits the
        /// power-up activity log entry.
        /// </summary>
        private readonly ConcurrentDictionary<string, DateTime> lastPowerUp = new ConcurrentDictionary<string, DateTime>();
        private DateTime lastOutputsRequest = DateTime.UtcNow.AddDays(-7);
        private ResourceManager locRM;
        /// <summary>
        /// Created on first use in ProcessIntervalData and disposed in Dispose.
        /// </summary>
        private SpikeFiltering.SpikeFilter spikeFilter;
        private TransmitterDecode transmitterDecode;
         
        /// <summary>
        /// Creates the BaseData folder if it is missing. The retry timer starts here only when .dat
        /// files are already waiting from earlier runs; otherwise SaveIntervalData creates it on
        /// the first save. Initialised is set last, so it is true only if every earlier step
        /// completed without throwing.
        /// </summary>
        public NotionCommandHandler(string dbConnection, CAlarmsHandlerLib alarmsHandlerLib)
        {
            this.dbConnection = dbConnection;
            this.alarmsHandlerLib = alarmsHandlerLib;
            culture = Thread.CurrentThread.CurrentCulture;
            locRM = new ResourceManager("ZALVERO.NotionDevicesLib.NotionDevicesLibStrings", typeof(NotionCommandHandler).Assembly);
            if (!Directory.Exists(DataPaths.AppData + BaseFld)) { Directory.CreateDirectory(DataPaths.AppData + BaseFld); }
            transmitterDecode = new TransmitterDecode(dbConnection, alarmsHandlerLib);
            if (Directory.GetFiles(DataPaths.AppData + BaseFld, "*.dat").Length > 0)
            {
                baseDataTimer = new System.Timers.Timer(9365);
                baseDataTimer.Elapsed += new ElapsedEventHandler(timerBaseData_Elapsed);
                baseDataTimer.Enabled = true;
            }
            Initialised = true;
        }

        public bool Initialised { get; private set; }
        
        #region Timer Methods

        /// <summary>
        /// Retries stored interval files. The timer is disabled for the whole pass so ticks cannot
        /// overlap. It is turned back on either when the database probe fails or in the finally
        /// block once the pass ends.
        /// </summary>
        private void timerBaseData_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (disposed) { return; }
            baseDataTimer.Enabled = false;
            try
            {
                // Opening and closing a connection probes the database. If it is unreachable, no
                // file is touched and the next tick tries again.
                using (SqlConnection sqlConnection = new SqlConnection(dbConnection))
                {
                    sqlConnection.Open();
                    sqlConnection.Close();
                }
            }
            catch (SqlException)
            {
                // will resume when service is online
                baseDataTimer.Enabled = true;
                return;
            }
            try
            {
				// Both cultures are set from the captured one, so localized strings and number
				// formatting on this pool thread match the service thread.
				Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = culture;
                // Creation times are gathered so that Array.Sort can reorder fileNames alongside
                // its keys under FileDateComparer. This lets older files be replayed before newer
                // ones.
                DataPaths.FileDateComparer fileDateComparer = new DataPaths.FileDateComparer();
                String[] fileNames = Directory.GetFiles(DataPaths.AppData + BaseFld, "*.dat");
                DateTime[] creationTimes = new DateTime[fileNames.Length];
                for (int i = 0; i < fileNames.Length; i++) { creationTimes[i] = new FileInfo(fileNames[i]).CreationTime; }
                // Arrays.Sort with an object array as the keys and an IComparer object.
                Array.Sort(creationTimes, fileNames, fileDateComparer);

                foreach (String filePath in fileNames)
                {
                    // Paths in currentDecodeData belong to an IntervalData call that is still
                    // running, and that call deletes its own file on success.
                    if (currentDecodeData.ContainsKey(filePath)) { continue; }
                    // ReadIntervalData returns an empty IntervalData instead of throwing. If
                    // Transmitters is null, the file is neither processed nor deleted and is read
                    // again on every tick.
                    NotionProJsonLib.IntervalData intervalData = ReadIntervalData(filePath);
                    if (intervalData.Transmitters != null)
                    {
                        // The group id only matters to ProcessIntervalData for transport bases,
                        // where it supplies the logging interval.
                        int idGroup = DataAccess.GetDeviceGroupID(dbConnection, intervalData.BaseSerialNumer);
                        // ProcessIntervalData returns false after a SqlException, which keeps the
                        // file for the next tick.
                        if (ProcessIntervalData(intervalData.Transmitters.Message, IsTransportBase(intervalData), idGroup)) { DeleteDataFile(filePath); }
                    }
                }
            }
            catch (ArgumentException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 7209); }
            catch (IOException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 7209); }
            catch (System.Security.SecurityException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 7209); }
            finally { baseDataTimer.Enabled = true; }
        }
        
        #endregion Timer Methods

        #region Notion Methods

        /// <summary>
        /// Handles a base power-up. includesVersion selects the PowerUpVersion shape, which also
        /// carries firmware version fields. Any deserialization failure gets a nack, and an
        /// unregistered serial gets UnknownRespose. Otherwise it records the versions, replies,
        /// stamps the connection record and may write an activity log entry.
        /// </summary>
        internal void PowerUp(NotionConnection conn, bool includesVersion)
        {
            NotionProJsonLib.PowerUp command;
            string addressField = null;
            string timeZone = string.Empty;
            // Stays -1 when the base has no group, and BuildLimitsResponse then answers
            // UnknownRespose.
            int idGroup = -1;

            try
            {
                try
                {
                    if (includesVersion) { command = JsonConvert.DeserializeObject<NotionProJsonLib.PowerUpVersion>(conn.jsonEncoding.JSON); }
                    else { command = JsonConvert.DeserializeObject<NotionProJsonLib.PowerUp>(conn.jsonEncoding.JSON); }
                }
                catch (JsonException) { conn.Send(JSONEncoding.NackResponse); return; }
                catch (Exception) { conn.Send(JSONEncoding.NackResponse); return; }

                using (var sqlConn = new SqlConnection(dbConnection))
                using (SqlCommand sqlCmd = new SqlCommand("SELECT CD.controlDeviceName, CD.idSites, CD.cdIpAddress, CD.idGroup, ST.timeZone " +
                    "FROM dbo.controldevice CD JOIN dbo.sites ST ON ST.idSites = CD.idSites " + 
                    "WHERE controlDeviceSerialNo = @serialNo;", sqlConn))
                {
                    // A null serial is replaced with an empty string so the parameter always
                    // carries a value.
                    sqlCmd.Parameters.AddWithValue("@serialNo", command.BaseSerialNumer ?? string.Empty);
                    sqlConn.Open();
                    using (SqlDataReader dataReader = sqlCmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            string nameData = dataReader.GetString(0);
                            int dbIdsites = dataReader.GetInt32(1);
                            addressField = dataReader.GetString(2);
                            // The group column may be null, while the other columns are read
                            // without a null check.
                            if (!dataReader.IsDBNull(3)) { idGroup = dataReader.GetInt32(3); }
                            timeZone = dataReader.GetString(4);
                        }
                        else
                        {
                            CLogIF.WriteDebugLine("Connection from unexpected hardware, SN: " + command.BaseSerialNumer);
                            conn.Send(JSONEncoding.UnknownRespose);
                            return;
                        }
                    }

                    // Parse each of the version numbers separately and output the "PIC: 1.23 TI: 4.56" format of the version string.
                    if (command is PowerUpVersion)
                    {
                        PowerUpVersion puv = (PowerUpVersion)command;
                        // The version is sent as a hex string holding the version times 100. For
                        // example, "7B" is 123, which gives "1.23". "F2" uses the current culture,
                        // so the decimal separator follows the captured culture.
                        string versionPic = (int.Parse(puv.VersionPic, NumberStyles.AllowHexSpecifier) / 100.0).ToString("F2");
                        string versionTexas = (int.Parse(puv.VersionTexas, NumberStyles.AllowHexSpecifier) / 100.0).ToString("F2");
                        this.UpdateVersion(command.BaseSerialNumer, "PIC: " + versionPic + " TI: " + versionTexas);
                    }

                    // A request flag on the power-up makes the reply the limits list instead of a
                    // plain ack.
                    if (command.Request)
                    {
                        // PowerUp event also tells a base to request limits
                        conn.Send(this.BuildLimitsResponse(idGroup));
                    }
                    else { conn.Send(JSONEncoding.AckResponse); }

                    UpdateControlDeviceTable(command.BaseSerialNumer, addressField, conn.socket.RemoteEndPoint);           
                    // An entry is logged only if this base has no recorded power-up or its last
                    // one was over five minutes ago. Because the time is refreshed on every
                    // power-up, a base restarting every three minutes is logged only once.
                    if (!lastPowerUp.ContainsKey(command.BaseSerialNumer) || lastPowerUp[command.BaseSerialNumer] < DateTime.UtcNow.AddMinutes(-5))
                    {
                        // The site's time zone id from the join converts the power-up time to site
                        // local time for the log text.
                        PowerUpActivityEntry(command, TimeZoneInfo.FindSystemTimeZoneById(timeZone));                       
                    }
                    // The time is recorded whether or not an entry was written.
                    lastPowerUp.AddOrUpdate(command.BaseSerialNumer, DateTime.UtcNow,(key,value) => DateTime.UtcNow);
                }
            }
            catch (SqlException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 7211); }
            catch (SocketException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 7211); }            
        }

        /// <summary>
        /// Sends the limits list for the base's group. The connection record is stamped only after
        /// the reply is sent without a socket error.
        /// </summary>
        internal void GetSettings(NotionConnection conn)
        {
            NotionProJsonLib.GetSettings getSettings;

            try { getSettings = JsonConvert.DeserializeObject<NotionProJsonLib.GetSettings>(conn.jsonEncoding.JSON); }
            catch (JsonException) { conn.Send(JSONEncoding.NackResponse); return; }
            catch (Exception) { conn.Send(JSONEncoding.NackResponse); return; }
            
            string addressField = null;
            int idGroup = -1;
            if (GetCtrlGroupData(getSettings.BaseSerialNumer, out idGroup, out addressField) == false)
            {
                conn.Send(JSONEncoding.UnknownRespose);
                return;
            }
            
            try
            {
                conn.Send(this.BuildLimitsResponse(idGroup));
                UpdateControlDeviceTable(getSettings.BaseSerialNumer, addressField, conn.socket.RemoteEndPoint);                
            }
            catch (SocketException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 7212); }
        }

        /// <summary>
        /// The reply is the current UTC time in sortable "s" format, yyyy-MM-ddTHH:mm:ss, with a Z
        /// suffix. No lookup of the base is made.
        /// </summary>
        internal void GetDateTime(NotionConnection conn)
        {
            try
            {
                string response = "{\"utc\":\"" + DateTime.UtcNow.ToString("s") + "Z\"}";
                conn.Send(response);
            }
            catch (SocketException ex) { CLogIF.WriteEventLogEntry(ex.Message,EventLogEntryType.Error,72013); }
        }

        /// <summary>
        /// Handles live interval readings. The message is persisted to disk before any decoding, so
        /// a failure part way leaves the file for the retry timer. The path is registered in
        /// currentDecodeData to keep the timer off it while this call works. The finally block
        /// always unregisters the path, and the file is deleted only when processing succeeded.
        /// </summary>
        internal void IntervalData(NotionConnection conn)
        {
            NotionProJsonLib.IntervalData intervalData;
            string addressField = null;
            string currentDecode;
            int idGroup = -1;

            try { intervalData = JsonConvert.DeserializeObject<NotionProJsonLib.IntervalData>(conn.jsonEncoding.JSON); }
            catch (JsonException) { conn.Send(JSONEncoding.NackResponse); return; }
            catch (Exception) { conn.Send(JSONEncoding.NackResponse); return; }
            
            if (GetCtrlGroupData(intervalData.BaseSerialNumer, out idGroup, out addressField) == false)
            {
                conn.Send(JSONEncoding.UnknownRespose);
                return;
            }
            // Messages that fail IsValidDataMessage are answered UnknownRespose and are neither
            // saved nor decoded.
            if (!NotionBaseMessage.IsValidDataMessage(intervalData.Transmitters))
            {
                CLogIF.WriteDebugLine("Interval data CRC failure");
                conn.Send(JSONEncoding.UnknownRespose);
                return;
            }

            // Returns the intended path even if the write failed. In that case DeleteDataFile
            // later finds no file and does nothing.
            currentDecode = SaveIntervalData(intervalData);
            currentDecodeData.TryAdd(currentDecode, currentDecode);
            try
            {
                // Same hex-to-version conversion as in PowerUp, using the version fields carried
                // in the Transmitters block.
                string versionPic = (int.Parse(intervalData.Transmitters.VersionPic, NumberStyles.AllowHexSpecifier) / 100.0).ToString("F2");
                string versionTexas = (int.Parse(intervalData.Transmitters.VersionTexas, NumberStyles.AllowHexSpecifier) / 100.0).ToString("F2");
                this.UpdateVersion(intervalData.BaseSerialNumer, "PIC: " + versionPic + " TI: " + versionTexas);

                // Data is decoded and stored before the reply. If the group is unknown (-1), the
                // readings are still written, but the base is answered UnknownRespose.
                bool dataProcessed = ProcessIntervalData(intervalData.Transmitters.Message, IsTransportBase(intervalData), idGroup);
                // A request flag gets the limits list, which itself becomes UnknownRespose when
                // there is no group. Otherwise the reply is an ack when the group is known and
                // UnknownRespose when it is not.
                if (intervalData.Request) { conn.Send(BuildLimitsResponse(idGroup)); }
                else if (idGroup > 0) { conn.Send(JSONEncoding.AckResponse); }
                else { conn.Send(JSONEncoding.UnknownRespose); }
                // The connection record is stamped only for bases assigned to a group.
                if (idGroup > 0) { UpdateControlDeviceTable(intervalData.BaseSerialNumer, addressField, conn.socket.RemoteEndPoint); }
                // A failed decode leaves the .dat file, and once the finally block unregisters it
                // the timer will retry it.
                if (dataProcessed == true) { DeleteDataFile(currentDecode); }
            }
            catch (SocketException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17414); }
            finally { RemoveFromCurrentDecode(currentDecode); }
        }
        
        /// <summary>
        /// Chooses transport handling in ProcessIntervalData, where the group's logging interval
        /// and the personal monitor input type are used instead of the defaults.
        /// </summary>
        private bool IsTransportBase(NotionProJsonLib.IntervalData wrapper)
        {
            // As no other type is currently known about, this assumes all base with 70 serials are transport units
            return wrapper.BaseSerialNumer.StartsWith("70");
        }
        
        /// <summary>
        /// Ignores a null or empty path. Removing a path that is not present does nothing.
        /// </summary>
        private void RemoveFromCurrentDecode(string filePath)
        {
            if (String.IsNullOrEmpty(filePath)) { return; }
            string s;
            currentDecodeData.TryRemove(filePath, out s);
        }

        /// <summary>
        /// A missing file is ignored, so this can be called for a save that never produced a file.
        /// </summary>
        private void DeleteDataFile(string filePath)
        {
            if (String.IsNullOrEmpty(filePath)) { return; }
            if (File.Exists(filePath)) { File.Delete(filePath); }
        }
        
        /// <summary>
        /// Serializes the whole interval message to a new file with a 32-hex-digit GUID name.
        /// FileShare.None keeps readers out while it is written. Afterwards it makes sure the retry
        /// timer exists, because the constructor only starts it when files were already waiting. IO
        /// and security errors are logged, and the path is still returned.
        /// </summary>
        private string SaveIntervalData(NotionProJsonLib.IntervalData wrapper)
        {            
            string filepath = DataPaths.AppData + @"\BaseData\" + Guid.NewGuid().ToString("N") + ".dat";
            try
            {
                using (StreamWriter writer = new StreamWriter(new FileStream(filepath, FileMode.Create, FileAccess.Write, FileShare.None))) { writer.Write(JsonConvert.SerializeObject(wrapper)); }
                // If the write threw, WaitOne is skipped but the finally Set still runs, which
                // leaves the event signalled as it already was.
                baseDataEvent.WaitOne();
                if (baseDataTimer == null)
                {
                    baseDataTimer = new System.Timers.Timer(9365);
                    baseDataTimer.Elapsed += new ElapsedEventHandler(timerBaseData_Elapsed);
                    baseDataTimer.Enabled = true;
                }
            }
            catch (IOException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17417); }
            catch (System.Security.SecurityException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17417); }
            finally { baseDataEvent.Set(); }
            return filepath;
        }

        /// <summary>
        /// Never throws for IO, security or JSON errors. Those errors and a null deserialization
        /// result all yield a new empty IntervalData, so callers test Transmitters rather than
        /// catching.
        /// </summary>
        private NotionProJsonLib.IntervalData ReadIntervalData(string filepath)
        {
            try
            {
                using (StreamReader reader = new StreamReader(new FileStream(filepath, FileMode.Open)))
                {
                    return JsonConvert.DeserializeObject<NotionProJsonLib.IntervalData>(reader.ReadToEnd()) ?? new NotionProJsonLib.IntervalData();
                }
            }
            catch (IOException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17418); return new NotionProJsonLib.IntervalData(); }
            catch (System.Security.SecurityException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17418); return new NotionProJsonLib.IntervalData(); }
            catch (JsonException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17418); return new NotionProJsonLib.IntervalData(); }
        }

        /// <summary>
        /// Acknowledges without reading or storing the message body.
        /// </summary>
        internal void AlarmDataSend(NotionConnection conn) { conn.Send(JSONEncoding.AckResponse); }

        /// <summary>
        /// Records the signal strength of each sensor a base reports hearing. The base is acked
        /// before any sensor rows are written. Rows for this base older than five minutes are then
        /// deleted, and each reported sensor is inserted or updated. Serials that match no
        /// dbo.sensor row are skipped inside the SQL batch.
        /// </summary>
        internal void SensorList(NotionConnection conn)
        {
            SensorList sensorList;

            try { sensorList = JsonConvert.DeserializeObject<NotionProJsonLib.SensorList>(conn.jsonEncoding.JSON); }
            catch (JsonException) { conn.Send(JSONEncoding.NackResponse); return; }
            catch (Exception) { conn.Send(JSONEncoding.NackResponse); return; }

            try
            {
                DateTime utcNow = DateTime.UtcNow;
                // Seconds are forced to 00, so a UTC time of 10:42:37 is stored as 10:42:00 on
                // every row of this list.
                string nowTime = utcNow.ToString("yyyy-MM-ddTHH:mm:00", CultureInfo.InvariantCulture);
                int idControlDevice;
                DateTime ackTime;
                using (SqlConnection sqlConnection = new SqlConnection(dbConnection))
                using (SqlCommand sqlCommand = new SqlCommand("SELECT idControlDevice, cdIpAddress, idGroup " +
                      "FROM dbo.controldevice WHERE controlDeviceSerialNo = @serialNo;", sqlConnection))
                {
                    sqlCommand.Parameters.AddWithValue("@serialNo", sensorList.BaseSerialNumer ?? string.Empty);
                    // The connection is closed and reopened once more than a second has passed
                    // since it was last opened. Thread.Sleep(0) in between yields the rest of the
                    // thread's time slice.
                    ackTime = DateTime.Now;
                    DateTime ackTimeout = ackTime.AddSeconds(1);
                    sqlConnection.Open();
                    using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            idControlDevice = dataReader.GetInt32(0);
                            string addressField = dataReader.GetString(1);
                            int idGroup = dataReader.GetInt32(2);
                        }
                        else
                        {
                            CLogIF.WriteDebugLine("Connection from unexpected hardware, SN: " + sensorList.BaseSerialNumer);
                            conn.Send(JSONEncoding.UnknownRespose);
                            return;
                        }
                    }

                    conn.Send(JSONEncoding.AckResponse);
                    // The cutoff is also minute-truncated. At 10:42:37 UTC, rows before 10:37:00
                    // for this base are deleted and fresher ones are kept.
                    sqlCommand.CommandText = "DELETE FROM dbo.notionBaseSensorList WHERE idControlDevice = " + idControlDevice.ToString(CultureInfo.InvariantCulture)
                        + " AND entryDateTime < '" + DateTime.UtcNow.AddMinutes(-5).ToString("yyyy-MM-ddTHH:mm:00", CultureInfo.InvariantCulture) + "';";
                    sqlCommand.ExecuteNonQuery();

                    foreach (SensorSigStr transmitter in sensorList.SensorsSigStrs.Message)
                    {
                        if (ackTimeout < DateTime.Now)
                        {
                            sqlConnection.Close();
                            Thread.Sleep(0);
                            ackTime = DateTime.Now;
                            ackTimeout = ackTime.AddSeconds(1);
                            sqlConnection.Open();
                        }
                        // The command object is reused, so the @serialNo parameter from the lookup
                        // is cleared before each batch.
                        sqlCommand.Parameters.Clear();
                        sqlCommand.Parameters.AddWithValue("@hardwareSerialNo", transmitter.SerialNumber ?? string.Empty);
                        // A single batch resolves the hardware serial to sensorSerialNo. If found,
                        // it inserts a row for this base and sensor or updates the existing one,
                        // keeping one row per pair.
                        sqlCommand.CommandText = String.Format("DECLARE @SerialNo INT; SELECT @SerialNo = sensorSerialNo FROM dbo.sensor WHERE HardwareSerialNo = @hardwareSerialNo; IF (@SerialNo IS NOT NULL) begin " +
                                        "IF NOT EXISTS (SELECT 1 FROM dbo.notionBaseSensorList WHERE idControlDevice = {0} AND sensorSerialNo = @SerialNo) " +
                                            "INSERT INTO dbo.notionBaseSensorList (idControlDevice, sensorSerialNo, signalStrength, entryDateTime) " +
                                            "VALUES ({0}, @SerialNo, {1}, '{2}'); " +
                                        " ELSE UPDATE dbo.notionBaseSensorList SET signalStrength = {1}, entryDateTime = '{2}' " +
                                            "WHERE idControlDevice = {0} AND sensorSerialNo = @SerialNo; end;",
                                        idControlDevice.ToString(CultureInfo.InvariantCulture),
                                        ((sbyte)(transmitter.SignalStrength >> 8)).ToString(CultureInfo.InvariantCulture), nowTime);
                        sqlCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (SocketException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17415); }
            catch (SqlException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17415); }
        }

        /// <summary>
        /// Reassembles a backfill that arrives as numbered blocks of one sequence. Each block is
        /// acked as soon as the base is known. Blocks are stored by number, and the block flagged
        /// lastBlock fixes the final index. When every index from 0 to that index is present, the
        /// bytes are joined in order, decoded by TransmitterDecode.BackfillDecode and processed as
        /// interval data.
        /// </summary>
        internal void BackFill(NotionConnection conn)
        {
            NotionProJsonLib.BackFill backFill;

            try { backFill = JsonConvert.DeserializeObject<NotionProJsonLib.BackFill>(conn.jsonEncoding.JSON); }
            catch (JsonException) { conn.Send(JSONEncoding.NackResponse); return; }
            catch (Exception) { conn.Send(JSONEncoding.NackResponse); return; }
            
            try
            {
                string addressField = null;
                int idGroup = -1;
                if (GetCtrlGroupData(backFill.BaseSerialNumer, out idGroup, out addressField) == false)
                {
                    conn.Send(JSONEncoding.UnknownRespose);
                    return;
                }
                conn.Send(JSONEncoding.AckResponse);
                UpdateControlDeviceTable(backFill.BaseSerialNumer, addressField, conn.socket.RemoteEndPoint);
                
                if (BackFillSequences == null) { BackFillSequences = new ConcurrentDictionary<int, BackFillSequence>(); }
                BackFillSequence bs;
                // A new sequence starts its five minute expiry timer when created, so a backfill
                // that never completes is dropped.
                if (!BackFillSequences.TryGetValue(backFill.sequence, out bs))
                {
                   bs = new BackFillSequence(backFill.sequence, BackfillTimerElapsed);
                   BackFillSequences.TryAdd(backFill.sequence, bs);
                }
                // BackfillTimerElapsed locks the same sequence object, so completion and expiry
                // cannot interleave. A sequence disposed by either one drops any later block.
                lock (bs)
                {
                    if (bs.Disposed) return;
                    // TryAdd keeps the first data received for a block number, and a repeated
                    // block is ignored.
                    bs.TryAdd(backFill.blockNumber, backFill.data);
                    if (backFill.lastBlock) { bs.LastBlock = backFill.blockNumber; }
                    // LastBlock starts at Int32.MinValue, so the test cannot pass before the last
                    // block is known. With blocks 0, 1 and 2, where 2 is last, arriving as 2, 0,
                    // 1, the counts are 1, 2, 3. Only at 3 does the count equal LastBlock + 1.
                    if (bs.Count == bs.LastBlock + 1)
                    {
                        var dataStream = new List<byte>();
                        for (int index = 0; index <= bs.LastBlock; index++)
                        {
                            // The dictionary is not ordered, so each index is looked up explicitly
                            // to keep block order.
                            KeyValuePair<int, byte[]> backfillStream = bs.Where(bfs => bfs.Key == index).First();
                            dataStream.AddRange(backfillStream.Value);
                        }

                        // Uses the defaults of ProcessIntervalData: not a transport base and no
                        // group.
                        ProcessIntervalData(transmitterDecode.BackfillDecode(dataStream.ToArray()));
                        BackFillSequence removed;
                        BackFillSequences.TryRemove(bs.Sequence, out removed);
                        bs.Dispose();
                    }
                }
            }
            catch (SocketException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17416); }
        }

        /// <summary>
        /// Replies with the output states built from the base's logical group rows, then stamps the
        /// connection record.
        /// </summary>
        internal void OutputsRequest(NotionConnection conn)
        {
            NotionProJsonLib.OutputsRequest outputRequest;
            try { outputRequest = JsonConvert.DeserializeObject<NotionProJsonLib.OutputsRequest>(conn.jsonEncoding.JSON); }
            catch (JsonException) { conn.Send(JSONEncoding.NackResponse); return; }
            catch (Exception) { conn.Send(JSONEncoding.NackResponse); return; }

            string addressField = null;
            int idGroup = -1;
            if (GetCtrlGroupData(outputRequest.BaseSerialNumer, out idGroup, out addressField) == false)
            {
                conn.Send(JSONEncoding.UnknownRespose);
                return;
            }
            conn.Send(GetOutputResponse(outputRequest.BaseSerialNumer));
            UpdateControlDeviceTable(outputRequest.BaseSerialNumer, addressField, conn.socket.RemoteEndPoint);            
        }

        /// <summary>
        /// The ack is sent before parsing, so the base is never told whether ProcessBluetoothData
        /// stored the reading.
        /// </summary>
        internal void BluetoothBackfill(NotionConnection conn)
        {
            NotionProJsonLib.BluetoothData btData;

            try { btData = JsonConvert.DeserializeObject<NotionProJsonLib.BluetoothData>(conn.jsonEncoding.JSON); }
            catch (JsonException) { conn.Send(JSONEncoding.NackResponse); return; }
            catch (Exception) { conn.Send(JSONEncoding.NackResponse); return; }

            conn.Send(JSONEncoding.AckResponse);
            ProcessBluetoothData(btData.data);
        }
        
        #endregion Notion Methods

        #region Private Methods

        /// <summary>
        /// Builds the limits reply, a flat byte array of 4-byte sensor identifiers in BitConverter
        /// byte order, which is little-endian on x86/x64. If at most 200 active sensors fall in the
        /// type range, it sends every such sensor with a hardware serial, whatever its group.
        /// Otherwise it sends only the group's sensors of any type. A group id of 0 or less gives
        /// UnknownRespose, and a SqlException gives an empty string.
        /// </summary>
        private string BuildLimitsResponse(int idGroup)
        {
            List<byte> data = new List<byte>();
            LimitsData limitsData = new LimitsData();            
            try
            {
                if (idGroup > 0)
                {
                    using (SqlConnection conn = new SqlConnection(dbConnection))
                    using (SqlCommand sqlCmd = new SqlCommand(
                        "IF (SELECT COUNT(0) FROM dbo.sensor WHERE idSensorType >= " + NotionTypeBase.ToString(CultureInfo.InvariantCulture) +
                        " AND idSensorType < " + NotionTypeUpper.ToString(CultureInfo.InvariantCulture) + " AND deleted = 0 AND sensorOutOfService = 0) <= 200 " +
                        "SELECT HardwareSerialNo, inputType FROM dbo.sensor WHERE idSensorType >= " +
                        NotionTypeBase.ToString(CultureInfo.InvariantCulture) + " AND idSensorType < " + NotionTypeUpper.ToString(CultureInfo.InvariantCulture) +
                        " AND deleted = 0 AND sensorOutOfService = 0 AND HardwareSerialNo IS NOT NULL; ELSE SELECT HardwareSerialNo, inputType FROM dbo.sensor " +
                        "WHERE deleted = 0 AND sensorOutOfService = 0 AND HardwareSerialNo IS NOT NULL AND controlDeviceGroupId = " + idGroup.ToString(CultureInfo.InvariantCulture) + ";", conn))
                    {
                        conn.Open();
                        using (SqlDataReader dataReader = sqlCmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // Hardware serial/MAC addresses use different formats as they are generated by different equipment                            
                                uint serialNum;
                                // For the Bluetooth input type, the first six hex characters of
                                // the MAC go under a 0xFF top byte. "A1B2C3..." becomes
                                // 0xFFA1B2C3. A pair that does not parse leaves 00 in its byte.
                                if (dataReader.GetInt32(1) == (int)INPUTTYPE.MOBILE_BLUETOOTH)
                                {
                                    string macNum = dataReader.GetString(0);
                                    serialNum = 0xff;
                                    // First 3 bytes of mac are for manufacturer ID
                                    for (int i = 0; i < 6; i += 2)
                                    {
                                        serialNum = serialNum << 8;
                                        byte hex;
                                        if (byte.TryParse(macNum.Substring(i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out hex)) { serialNum = serialNum | hex; }
                                    }
                                }
                                else
                                {
                                    // Other sensors use their whole hardware serial as a hex
                                    // number, so "1A2B" becomes 0x00001A2B. Rows that do not parse
                                    // are left out.
                                    if (!uint.TryParse(dataReader.GetString(0), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out serialNum)) { continue; }
                                }
                                // Each identifier adds four bytes. 0xFFA1B2C3 on a little-endian
                                // machine adds C3 B2 A1 FF.
                                data.AddRange(BitConverter.GetBytes(serialNum));
                            }
                        }
                        // The result is "ack" even when no rows matched, in which case data is an
                        // empty array.
                        limitsData.result = "ack";
                        limitsData.data = data.ToArray();
                    }
                    return JsonConvert.SerializeObject(limitsData);
                }
                else { return JSONEncoding.UnknownRespose; }
            }
            catch (SqlException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17430); return string.Empty; }
        }

        private string DeleteBuildLimitsResponse(int idGroup)
        {
            List<byte> data = new List<byte>();
            LimitsData limitsData = new LimitsData();            
            try
            {
                if (idGroup > 0)
                {
                    byte[] format = new byte[36];
                    for (int i = 0; i < 36; i += 3)
                    {
                        if (i % 12 < 6) { Array.Copy(BitConverter.GetBytes((ushort)LowAlarm), 0, format, i, 2); }
                        else { Array.Copy(BitConverter.GetBytes((ushort)HighAlarm), 0, format, i, 2); }
                        format[i + 2] = AlarmDelay;
                    }

                    using (SqlConnection conn = new SqlConnection(dbConnection))
                    using (SqlCommand sqlCmd = new SqlCommand("SELECT HardwareSerialNo " +
                            "FROM dbo.sensor WHERE deleted = 0 AND sensorOutOfService = 0 AND HardwareSerialNo IS NOT NULL " +
                            "AND controlDeviceGroupId = " + idGroup.ToString(CultureInfo.InvariantCulture) + ";", conn))
                    {
                        conn.Open();
                        using (SqlDataReader dataReader = sqlCmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // Hardware serial/MAC addresses use different formats as they are generated by different equipment                            
                                uint serialNum;
                                if (uint.TryParse(dataReader.GetString(0), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out serialNum))
                                {
                                    data.AddRange(BitConverter.GetBytes(serialNum));
                                    data.AddRange(format);
                                    data.Add(0);
                                }
                            }
                        }
                        limitsData.result = "ack";
                        limitsData.data = data.ToArray();
                    }
                    return JsonConvert.SerializeObject(limitsData);
                }
                else { return JSONEncoding.UnknownRespose; }
            }
            catch (SqlException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17431); return string.Empty; }
        }

        /// <summary>
        /// Walks readings in the order given and caches the sensor's database row for each run of
        /// readings that share a serial. For each reading it drops times too far in the future,
        /// rounds to the minute, refreshes battery and signal status when they change, decodes the
        /// data and writes it unless the sensor is in calibration mode. The spike filter then runs
        /// from each sensor's earliest written time. It returns true unless a SqlException occurs,
        /// so callers keep their file on false.
        /// </summary>
        private bool ProcessIntervalData(IEnumerable<NotionProJsonLib.TransmitterData> sensorReadings, bool transportBase = false, int idGroup = -1)
        {
            string currentSerialNo = null;
            double currentBatteryVolts = double.NaN;
            sbyte currentSignalStrength = InvalidRSSI;
            // lowBatteryLimit is an indicator threshold. delayedBatteryLimit stands in for an
            // unknown previous indicator, so a first low reading raises no alarm.
            const int lowBatteryLimit = 1;
            const int delayedBatteryLimit = 5;
            INPUTTYPE currentInputType = INPUTTYPE.RERADIO_MOBILE_TOTALISER;
            bool knownSensor = true;
            bool senSnoozing = false;
            bool filterPrepped = false;
            int currentSensorSerialNo = -1;
            int currentIdSensorType = -1;
            string currentDisplaySt = string.Empty;

            try
            {
                if (spikeFilter == null) { spikeFilter = new SpikeFiltering.SpikeFilter(dbConnection); }
                // Holds the earliest written DeviceTime per sensorSerialNo, which is where spike
                // filtering starts after the loop.
                Dictionary<int, DateTime> filterDates = new Dictionary<int, DateTime>();
                using (SqlConnection conn = new SqlConnection(dbConnection))
                {
                    DateTime ackTimeout = DateTime.Now.AddSeconds(1);                    
                    conn.Open();
                    foreach (NotionProJsonLib.TransmitterData transmitterData in sensorReadings)
                    {
                        // PHYSICAL - protect against bad decodes creating large sequential database reads
                        if (transmitterData.DeviceTime > DateTime.UtcNow.AddMinutes(10))
                        {
                            CLogIF.WriteDebugLine("Sensor data in the future: " + transmitterData.DeviceTime.ToString("dd/MMM/yyyy HH:mm:ss"));
                            continue;
                        }

                        // Notion needs to have aligned streams for spikes processing
                        int correction = (transmitterData.DeviceTime.Second > 29) ? 60 - transmitterData.DeviceTime.Second : -transmitterData.DeviceTime.Second;
                        // Rounds to the nearest minute. Seconds up to 29 round down and 30 or more
                        // round up. For example, 10:41:45 gets +15 to reach 10:42:00, and 10:41:20
                        // gets -20 to reach 10:41:00. Any sub-second part is kept.
                        transmitterData.DeviceTime = transmitterData.DeviceTime.AddSeconds(correction);
                        
                        // Same once-a-second close and reopen as in SensorList.
                        if (DateTime.Now > ackTimeout)
                        {
                            conn.Close();
                            Thread.Sleep(0);
                            ackTimeout = DateTime.Now.AddSeconds(1);
                            conn.Open();
                        }

                        // Readings for one sensor must be contiguous to reuse the cached row, and
                        // every change of serial runs the lookup again. Resetting the battery and
                        // RSSI cache makes the first reading of each run update the status.
                        if (transmitterData.SerialNumber != currentSerialNo)
                        {
                            // Get sensor data if it changed.
                            currentSerialNo = transmitterData.SerialNumber;
                            currentBatteryVolts = double.NaN;
                            currentSignalStrength = InvalidRSSI;
                            using (SqlCommand sensorCmd = new SqlCommand("SELECT sensorSerialNo, sensorStatus, sensorOutOfService, idSensorType, inputType, " + 
                                "calibrationMode FROM dbo.sensor WHERE HardwareSerialNo = @hardwareSerialNo AND deleted = 0;", conn))
                            {
                                sensorCmd.Parameters.AddWithValue("@hardwareSerialNo", transmitterData.SerialNumber ?? string.Empty);
                                using (SqlDataReader reader = sensorCmd.ExecuteReader())
                                {
                                    if (!reader.Read())
                                    {
                                        knownSensor = false;
                                        CLogIF.WriteDebugLine(string.Format("Notion Sensor Serial Number {0} not found in sensor table.", transmitterData.SerialNumber));
                                        // continue leaves the using blocks and skips this reading.
                                        // knownSensor stays false, so the rest of the run for this
                                        // serial is skipped by the else branch below.
                                        continue;
                                    }
                                    knownSensor = true;
                                    // The value comes from the sensorOutOfService column. When it
                                    // is set, this reading and the rest of the run for the serial
                                    // are skipped, and the earlier cached fields are left
                                    // unchanged.
                                    filterPrepped = reader.GetBoolean(2);
                                    if (filterPrepped)
                                    {
                                        // Sensor is prepped for a calibration event, no data processing
                                        continue;
                                    }
                                    // These fields are cached for every following reading with the
                                    // same serial.
                                    currentSensorSerialNo = reader.GetInt32(0);
                                    currentDisplaySt = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                                    currentIdSensorType = reader.GetInt32(3);
                                    currentInputType = (INPUTTYPE)reader.GetInt32(4);
                                    senSnoozing = reader.GetBoolean(5);
                                }
                            }
                        }
                        else if (!knownSensor || filterPrepped) { continue; }

                        // int.MinValue in either field means the value is missing, and status
                        // updating is skipped.
                        if (transmitterData.Battery != int.MinValue && transmitterData.SignalStrength != int.MinValue)
                        {
                            // Always update signal strength and battery voltage + indicator on these events
                            double batteryVolts = Math.Round((transmitterData.Battery * 2.8) / 255.0, 1);
                            sbyte signalStrength = (sbyte)(transmitterData.SignalStrength >> 8);
                            // Status is refreshed only when voltage or RSSI differs from the
                            // cached value, so repeated identical readings in a run do not repeat
                            // the update or the alarm check.
                            if ((batteryVolts != currentBatteryVolts) || (signalStrength != currentSignalStrength))
                            {
                                currentBatteryVolts = batteryVolts;
                                currentSignalStrength = signalStrength;
                                // Alarm thresholds are always based on battery voltage
                                int batteryIndicator = (int)(batteryVolts * 10) - 9;
                                if (batteryIndicator > 5) { batteryIndicator = 5; }
                                else if (batteryIndicator < 0) { batteryIndicator = 0; }
                                // Battery voltage included in the device status
                                string stTerm = "Battery:" + string.Format(locRM.GetString("BattVolts"), batteryVolts);
                                // currentDisplaySt is rebuilt in memory for every input type, but
                                // only the two re-radio types below write it back.
                                currentDisplaySt = CommonDataAccess.SensorStatusFormat(currentDisplaySt, stTerm, (int)SENSORSTATUSPOS.BATTERY);
                                // A raw high byte of 0x80 gives -128, the sentinel, so no RSSI
                                // term is added in that case.
                                if (currentSignalStrength != InvalidRSSI)
                                {
                                    stTerm = string.Format(locRM.GetString("SignalStrength"), currentSignalStrength);
                                    currentDisplaySt = CommonDataAccess.SensorStatusFormat(currentDisplaySt, stTerm, (int)SENSORSTATUSPOS.RSSI);
                                }
                                if (currentInputType == INPUTTYPE.RERADIO_MOBILE_TOTALISER || currentInputType == INPUTTYPE.RERADIO_GENERAL_MOBILE_I_O)
                                {
                                    int currentBatteryIndicator = delayedBatteryLimit;
                                    // One batch writes the new indicator and status and returns
                                    // the indicator it replaced through OUTPUT DELETED. This
                                    // avoids a separate read before the update.
                                    using (SqlDataReader reader = new SqlCommand("DECLARE @OldBattery TABLE (batteryIndicator INT);\r\n" +
                                        "                                        UPDATE dbo.sensor\r\n" +
                                        "                                        SET batteryIndicator = " + batteryIndicator.ToString(CultureInfo.InvariantCulture) + ",\r\n" +
                                        "                                            sensorStatus = N'" + BaseDataAccess.EscapeQuotationMarks(currentDisplaySt) + "'\r\n" +
                                        "                                        OUTPUT DELETED.batteryIndicator INTO @OldBattery(batteryIndicator)\r\n" +
                                        "                                        WHERE sensorSerialNo = " + currentSensorSerialNo.ToString(CultureInfo.InvariantCulture) + ";\r\n" +
                                        "                                        SELECT batteryIndicator FROM @OldBattery;", conn).ExecuteReader())
                                    {
                                        // No row or a null indicator falls back to
                                        // delayedBatteryLimit (5), which is above the low limit.
                                        if (reader.Read()) { currentBatteryIndicator = reader.IsDBNull(0) ? delayedBatteryLimit : reader.GetInt32(0); }
                                    }
                                    // An alarm needs two low readings in a row. If the stored
                                    // value is 3 and the new one is 1, there is no alarm and 1 is
                                    // stored. If the next change is also 1 or less, the alarm is
                                    // raised.
                                    if (batteryIndicator <= lowBatteryLimit && currentBatteryIndicator <= lowBatteryLimit)
                                    {
                                        alarmsHandlerLib.dataAlarms.StatusAlarm(currentSensorSerialNo, transmitterData.DeviceTime, DataAlarms.STATUSALARM.Battery);
                                    }
                                }
                            }
                        }                       
                        // Decoded for every reading of a known, in-service sensor, including
                        // sensors in calibration mode.
                        SensorData sensorData = transmitterDecode.GetSensorData(transmitterData, currentSensorSerialNo, currentIdSensorType, transmitterData.DeviceTime, currentInputType);
                        // The value comes from the calibrationMode column. When it is set,
                        // readings are decoded but neither written nor spike filtered.
                        if (!senSnoozing)
                        {
                            // Ordinary bases log at 30. Transport bases take the group's interval,
                            // or 540 when the group has none, and are written as the personal
                            // monitor input type.
                            int? loggingPeriod = new int?(30);
                            INPUTTYPE writeInputType = currentInputType;
                            if (transportBase)
                            {
                                loggingPeriod = DataAccess.GetControlDeviceGroupInterval(dbConnection, idGroup);
                                if (!loggingPeriod.HasValue) { loggingPeriod = 540; }
                                writeInputType = INPUTTYPE.RERADIO_GENERAL_PERSONAL_MONITOR;
                            }
                            transmitterDecode.WriteSensorData(sensorData, transmitterData.DeviceTime, -1, currentSensorSerialNo, writeInputType, loggingPeriod.Value);
                            
                            // Only the earliest time is kept per sensor. If readings for a sensor
                            // come at 10:05 then 10:01, filtering starts at 10:01.
                            if (!filterDates.ContainsKey(currentSensorSerialNo)) { filterDates.Add(currentSensorSerialNo,transmitterData.DeviceTime); }
                            else if ( DateTime.Compare(transmitterData.DeviceTime, filterDates[currentSensorSerialNo]) < 0) 
                            { filterDates[currentSensorSerialNo] = transmitterData.DeviceTime; }
                        }
                       
                    }
                }

                // Runs after the connection is closed and only when every reading got through
                // without a SqlException.
                foreach (KeyValuePair< int, DateTime > filterItem in filterDates) { spikeFilter.Filter(filterItem.Key, filterItem.Value); }
                return true;
            }
            catch (SqlException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17432); return false; }
        }
      
        /// <summary>
        /// Returns true when the serial is registered, with idGroup set to -1 when the group column
        /// is null. It returns false for an unregistered serial or a SqlException, and callers
        /// answer both with UnknownRespose.
        /// </summary>
        private bool GetCtrlGroupData(string baseSerialNumer, out int idGroup, out string addressField)
        {
            idGroup = -1;
            addressField = null;
            try
            {
                using (SqlConnection conn = new SqlConnection(dbConnection))
                using (SqlCommand sqlCmd = new SqlCommand("SELECT cdIpAddress, idGroup " +
                    "FROM dbo.controldevice WHERE controlDeviceSerialNo = @serialNo;", conn))
                {
                    sqlCmd.Parameters.AddWithValue("@serialNo", baseSerialNumer ?? string.Empty);
					conn.Open();
                    using (SqlDataReader dataReader = sqlCmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            addressField = dataReader.GetString(0);
                            if (!dataReader.IsDBNull(1)) { idGroup = dataReader.GetInt32(1); }
                            else { idGroup = -1; }
                            return true;
                        }
                        CLogIF.WriteDebugLine("Connection from unexpected hardware, SN: " + baseSerialNumer);
                        return false;
                    }
                }
            }
            catch (SqlException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17440); return false; }            
        }
              
        /// <summary>
        /// Writes the power-up activity entry in the current culture and again with invariant
        /// resources and date formatting. When no device name is found, the serial shown in the
        /// text is replaced by the localized "Unknown", which changes the command object itself.
        /// The site is found from the device name.
        /// </summary>
        private void PowerUpActivityEntry(NotionProJsonLib.PowerUp powerUp, TimeZoneInfo timeZone)
        {
            DateTime localTime = TimeZoneInfo.ConvertTimeFromUtc(powerUp.Date, timeZone);
            string deviceName = CommonDataAccess.GetDeviceNameFromSerialNo(dbConnection, powerUp.BaseSerialNumer);
            if (String.IsNullOrWhiteSpace(deviceName)) { powerUp.BaseSerialNumer = locRM.GetString("Unknown"); }
            string entryStExact = string.Format(locRM.GetString("PowerUpActivity"), powerUp.BaseSerialNumer, localTime.ToString("dd/MMM/yyyy HH:mm:ss"), deviceName);
            string entryEnExact = string.Format(locRM.GetString("PowerUpActivity", CultureInfo.InvariantCulture), powerUp.BaseSerialNumer, localTime.ToString("dd/MMM/yyyy HH:mm:ss", CultureInfo.InvariantCulture), deviceName);
            ActivityEntry(entryStExact, entryEnExact, CommonDataAccess.GetSiteFromControlDevice(dbConnection, deviceName));
        }
               
        /// <summary>
        /// Every entry from this class is logged as an automated activity with the current UTC
        /// time.
        /// </summary>
        private void ActivityEntry(string entryLoc, string entryEng, int idSite)
        {
            CommonDataAccess.ActivityLogEntry(dbConnection, entryLoc, entryEng, DateTime.UtcNow, locRM.GetString("AutomatedActivity"), 5, idSite);
        }
       
        /// <summary>
        /// Marks the base connected and stores the current UTC time to the second. cdIpAddress is
        /// rewritten only when the socket's remote address differs from the stored text. The
        /// endpoint is cast to IPEndPoint to get its address.
        /// </summary>
        private void UpdateControlDeviceTable(string baseSerialNumer, string addressField, EndPoint endPoint)
        {
            IPEndPoint endPointIPEnd = (IPEndPoint)endPoint;
            try
            {
                using (SqlConnection conn = new SqlConnection(dbConnection))
                {
                    if (IPFunctions.CIPFunctions.IsIPAddress(addressField)) { IPFunctions.CIPFunctions.GetAddress(addressField, true); }
                    string sql = "UPDATE dbo.controldevice SET controlDeviceDisconnected = 0, lastConnectionTime = '" + DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'";
                    // The comparison is by exact text, so any spelling of the stored address that
                    // differs from IPAddress.ToString counts as a change.
                    if (addressField != endPointIPEnd.Address.ToString()) { sql = sql + ", cdIpAddress = '" + endPointIPEnd.Address.ToString() + "'"; }
                    sql = sql + " WHERE controlDeviceSerialNo = @serialNo;";
                    using (SqlCommand sqlCmd = new SqlCommand(sql, conn))
                    {
                        sqlCmd.Parameters.AddWithValue("@serialNo", baseSerialNumer ?? string.Empty);
                        conn.Open();
                        sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (SqlException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17434); }            
        }
        
        /// <summary>
        /// Returns the outputs serialized as JSON for sending as is.
        /// </summary>
        private string GetOutputResponse(string baseSerialNumer)
        {
            NotionProJsonLib.Outputs outputs = BuildOutputResponse(baseSerialNumer);
            string response = JsonConvert.SerializeObject(outputs);
            return response;
        }
        /// <summary>
        /// Builds a 73-byte output map from the base's logical group rows. Byte 0 holds flags. A
        /// row whose group n is greater than 0 sets byte 1 + (n - 1) / 4, so groups 1 to 4 share
        /// byte 1. An alarmed or preset row sets byte 9 + (n - 1) * 2. Groups 1 to 32 fit in the
        /// array, with group 32 using bytes 8 and 71. A SqlException returns whatever was filled so
        /// far, still marked "ack".
        /// </summary>
        private NotionProJsonLib.Outputs BuildOutputResponse(string baseSerialNumer)
        {            
            NotionProJsonLib.Outputs tmpOutputs = new NotionProJsonLib.Outputs();
            bool hasAlarmPreset = false;
            List<int> channelsAlarmActive = new List<int>();
            try
            {
                tmpOutputs.result = "ack";
                tmpOutputs.outputs = new byte[73];
                tmpOutputs.outputs.Initialize();
                using (var sqlConn = new SqlConnection(dbConnection))
                using (SqlCommand sqlCmd = new SqlCommand("SELECT LGC.srAlarmActive, LGC.srChannelID, LGC.alarmPreset" +
                    " FROM dbo.logicalgroupscontroldevice LGC JOIN dbo.controldevice CD ON LGC.idControlDevice = CD.idControlDevice" +
                    " WHERE CD.controlDeviceSerialNo = @serialNo;", sqlConn))
                {
                    sqlCmd.Parameters.AddWithValue("@serialNo", baseSerialNumer ?? string.Empty);
                    sqlConn.Open();
                    using (SqlDataReader dataReader = sqlCmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            int logicalGroup = dataReader.GetInt32(1);
                            bool alarmTriggered = dataReader.GetBoolean(0);
                            bool alarmPreset = dataReader.GetBoolean(2);
                            hasAlarmPreset = hasAlarmPreset || alarmPreset;
                            if (logicalGroup > 0)
                            {
                                // Internal device pointer to hardware
                                tmpOutputs.outputs[1 + ((logicalGroup - 1) / 4)] = 1;
                            }
                            if (alarmTriggered || alarmPreset)
                            {
                                // Any alarmed or preset row sets bit 0. For group 0, adding 12 and
                                // then 18 for a preset gives 31, while a triggered group 0 without
                                // a preset gives 13.
                                tmpOutputs.outputs[0] = (byte)(tmpOutputs.outputs[0] | 1);
                                if (logicalGroup == 0)
                                {
                                    tmpOutputs.outputs[0] = (byte)(tmpOutputs.outputs[0] | 12);
                                    if (alarmPreset)
                                    {
                                        tmpOutputs.outputs[0] = (byte)(tmpOutputs.outputs[0] | 18);
                                    }
                                }
                                else
                                {
                                    tmpOutputs.outputs[9 + ((logicalGroup - 1) * 2)] = 1;
                                }
                            }
                        }
                    }

                    // Base has reset it's alarm; reset logical group table
                    if (hasAlarmPreset)
                    {
                        sqlCmd.CommandText = "UPDATE LGC SET LGC.srAlarmActive = 1, LGC.alarmPreset = 0" +
                            " FROM dbo.logicalgroupscontroldevice LGC JOIN dbo.controldevice CD ON LGC.idControlDevice = CD.idControlDevice" +
                            " WHERE CD.controlDeviceSerialNo = @serialNo AND LGC.alarmPreset = 1;";
                        sqlCmd.ExecuteNonQuery();
                    }
                }
                return tmpOutputs;
            }
            catch (SqlException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17440); return tmpOutputs; }
        }

        /// <summary>
        /// Parses one Bluetooth temperature record held as fixed-position ASCII text, with the last
        /// two bytes dropped before decoding. It reads a date, a barcode, a value and a unit
        /// letter. It converts the value to Celsius, finds the sensor by barcode, converts the time
        /// to UTC by the site zone and inserts the reading if it is new. Parse, index, unit and SQL
        /// failures are logged and return false.
        /// </summary>
        private bool ProcessBluetoothData(byte[] data)
        {
            bool success;
            string strData = Encoding.ASCII.GetString(data, 0, data.Length - 2);
            try
            {
                if (strData.Length < 128)
                {
                    // Current obseved is 151 full, I.e. 34 reading
                    return false;
                }

                string transactionType = strData.Substring(9, 7);
                // Characters 17 to 33 split on ':', ',' and '/' into hour, minute, second, day,
                // month and a two-digit year that is then offset by 2000.
                string[] date = strData.Substring(17, 17).Split(new char[] { ':', ',', '/' });
                if (date.Length < 6) { return false; }
                DateTime dateTime = new DateTime(int.Parse(date[5]) + 2000, int.Parse(date[4]), int.Parse(date[3]),
                    int.Parse(date[0]), int.Parse(date[1]), int.Parse(date[2]));
                // Find end of prior segment which is terminated by a carriage return and line feed
                int barStart = -1;
                // Commas are counted from the start of the text, including those in the date and
                // readings. The barcode starts after the fifth comma and runs to the next carriage
                // return.
                int commaCount = 0;
                int barAfter = 0;
                for (; barAfter < strData.Length; barAfter++)
                {
                    if (strData[barAfter] == ',') { if (commaCount++ == 4) { barStart = barAfter + 1; } }
                    else if ( barStart >= 0 && strData[barAfter] == '\r') { break; }
                }
                // If no fifth comma exists, or no carriage return follows it, the record has no
                // barcode.
                if (barStart == -1 || barAfter <= barStart || barAfter >= strData.Length)
                {
                    CommonDataAccess.ActivityLogEntry(dbConnection, locRM.GetString("NoTMEBarcode"), locRM.GetString("NoTMEBarcode", CultureInfo.InvariantCulture), DateTime.UtcNow, locRM.GetString("AutomatedActivity"), 5);
                    CLogIF.WriteDebugLine("MM7000 data has no Barcode " + strData);
                    return false;
                }
                string barCode = strData.Substring(barStart, barAfter - barStart);
                // Characters 35 to 98 hold comma-separated fields, with the reading first and a
                // unit letter second.
                string[] values = strData.Substring(35, 64).Split(new char[] { ',' });
                double reading;
                if (!double.TryParse(values[0].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out reading))
                {
                    CommonDataAccess.ActivityLogEntry(dbConnection, string.Format(locRM.GetString("InvalidTMEReading"), values[0].Trim(), barCode),
                        string.Format(locRM.GetString("InvalidTMEReading", CultureInfo.InvariantCulture), values[0].Trim(), barCode), DateTime.UtcNow, locRM.GetString("AutomatedActivity"), 5);
                    CLogIF.WriteDebugLine("Invalid MM7000 Reading " + values[0].Trim() + " barcode " + barCode);
                    return false;
                }
                string reportFormat = values[1];
                // "A" subtracts 273.1 and "F" applies (F - 32) * 5 / 9, so 98.6 becomes 37.0. Both
                // then jump to the Celsius branch. Any other letter throws, and the throw is
                // caught below as a failure.
                switch (reportFormat)
                {
                    // Kelvin
                    case "A": reading = reading - 273.1; goto case "C";

                    // Fahrenheit
                    case "F": reading = (reading - 32) * 5 / 9; goto case "C";

                    case "C":
                        // Looks for the barcode among active sensors of the mobile input type
                        // only.
                        using (SqlConnection sqlConn = new SqlConnection(dbConnection))
                        using (SqlCommand sqlCmd = new SqlCommand("SELECT sensorSerialNo FROM dbo.sensor WHERE inputType = " +
                            ((int)INPUTTYPE.MOBILE_MM7000).ToString(CultureInfo.InvariantCulture) + " AND deleted = 0 AND sensorOutOfService = 0 AND barCode = @barCode;", sqlConn))
                        {
                            sqlCmd.Parameters.AddWithValue("@barCode", barCode);
                            sqlConn.Open();
                            object serialNum = sqlCmd.ExecuteScalar();
                            // An unknown barcode is logged and returns true, and nothing is
                            // stored.
                            if (serialNum == null || serialNum is DBNull)
                            {
                                CommonDataAccess.ActivityLogEntry(dbConnection, string.Format(locRM.GetString("UnknowTMEBarcode"), barCode), string.Format(locRM.GetString("UnknowTMEBarcode", CultureInfo.InvariantCulture), barCode), DateTime.UtcNow, locRM.GetString("AutomatedActivity"), 5);
                                CLogIF.WriteDebugLine("MM7000 Bluetooth data received for unknown barcode: " + barCode);
                                return true;
                            }
                            int sensorSerialNo = (int)serialNum;
                            // The site's zone comes through the sensor's grid placement. If no row
                            // is found, the parsed time is stored unconverted.
                            sqlCmd.CommandText = "SELECT ST.timeZone, ST.idSites FROM dbo.sites ST JOIN dbo.gridsensor GS ON ST.idSites = GS.idSites" +
                                " WHERE GS.sensorSerialNo = " + sensorSerialNo.ToString(CultureInfo.InvariantCulture) + ";";
                            using (SqlDataReader dataReader = sqlCmd.ExecuteReader())
                            {
                                if (dataReader.Read())
                                {
                                    // ConvertTimeToUtc throws ArgumentException for a local time
                                    // that the zone skips, such as the hour lost at a daylight
                                    // saving change.
                                    try { dateTime = TimeZoneInfo.ConvertTimeToUtc(dateTime, TimeZoneInfo.FindSystemTimeZoneById(dataReader.GetString(0))); }
                                    catch (ArgumentException)
                                    {
                                        CommonDataAccess.ActivityLogEntry(dbConnection, string.Format(locRM.GetString("TMEDateError"), barCode, dateTime), 
                                            string.Format(locRM.GetString("TMEDateError", CultureInfo.InvariantCulture), barCode, dateTime), DateTime.UtcNow, locRM.GetString("AutomatedActivity"), 5, dataReader.GetInt32(1));
                                        // The fallback subtracts the zone's standard offset and
                                        // ignores daylight saving, so with a +2:00 base offset,
                                        // 10:00 becomes 08:00.
                                        dateTime -= TimeZoneInfo.FindSystemTimeZoneById(dataReader.GetString(0)).BaseUtcOffset;
                                    }
                                }
                            }
                            // The batch inserts only if no row exists for this sensor and capture
                            // time and returns 1 when it inserted, so a resent reading is stored
                            // once.
                            sqlCmd.CommandText = string.Format("IF NOT EXISTS ( SELECT Sensor_sensorSerialNo FROM dbo.sensordata WHERE Sensor_sensorSerialNo = {0} AND captureTime = '{1}')" +
                                "BEGIN INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime, channel1_Data, physical_id) VALUES({0}, '{1}', {2}, -1); SELECT 1; END ELSE SELECT 0;",
                                sensorSerialNo.ToString(CultureInfo.InvariantCulture), dateTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture), reading.ToString(CultureInfo.InvariantCulture));
                            // Alarm evaluation runs only for a newly stored reading.
                            if (1 == (int)sqlCmd.ExecuteScalar())
                            {
                                alarmsHandlerLib.dataAlarms.NewMobileData(sensorSerialNo, dateTime, ChannelType.GENERAL_TEMPERATURE_CTN, reading);
                            }
                        }
                        break;

                    default:
                        throw new ArgumentException("Unknown MM7000 temperature reading units");
                }
                success = true;
            }
            catch (ArgumentException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17441); success = false; }
            catch (IndexOutOfRangeException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17441); success = false; }
            catch (FormatException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17441); success = false; }
            catch (SqlException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17441); success = false; }
            return success;
        }

        /// <summary>
        /// Removes the backfill sequence from the list of backfill sequences
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackfillTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // The sender is the expiring BackFillSequence, which its timer lambda passes as
            // itself. Locking it matches the lock in BackFill, and the Disposed check skips a
            // sequence that BackFill has already completed. Blocks received so far are discarded.
            lock (sender)
            {
                BackFillSequence seq = (BackFillSequence)sender;
                if (seq.Disposed) return;
                BackFillSequence removed;
                BackFillSequences.TryRemove(seq.Sequence, out removed);
                seq.Dispose();
            }
        }

        /// <summary>
        /// Stores the version text, such as "PIC: 1.23 TI: 4.56", in the base's versions column.
        /// SQL errors are logged, not thrown.
        /// </summary>
        private void UpdateVersion(string baseSerialNumer, string versionDescription)
        {
            try
            {
                using (var sqlConn = new SqlConnection(this.dbConnection))
                using (SqlCommand sqlCmd = new SqlCommand(string.Format("UPDATE dbo.controldevice SET versions = '{0}' WHERE controlDeviceSerialNo = @serialNo;",
                    versionDescription), sqlConn))
                {
                    sqlCmd.Parameters.AddWithValue("@serialNo", baseSerialNumer ?? string.Empty);
                    sqlConn.Open();
                    sqlCmd.ExecuteNonQuery();
                }
            }
            catch (SqlException ex) { CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 17445); }
        }
        

        #endregion Private Methods

        #region Disposal

        /// <summary>
        /// Maps block numbers to their data for one backfill sequence. The timer fires 5 * 1000 *
        /// 60 ms, which is five minutes, after creation. LastBlock stays at Int32.MinValue until
        /// the block flagged as last arrives.
        /// </summary>
        private class BackFillSequence : ConcurrentDictionary<int, byte[]>, IDisposable
        {
            private System.Timers.Timer expireTimer;

            public bool Disposed { get; private set; }
            public int LastBlock { get; set; }
            public int Sequence { get; private set; }
            public BackFillSequence(int sequence, ElapsedEventHandler del)
            {
                Disposed = false;
                Sequence = sequence;
                expireTimer = new System.Timers.Timer(5 * 1000 * 60);
                // The lambda passes the sequence itself as sender, so the shared handler can lock
                // it and remove it by Sequence.
                expireTimer.Elapsed += (timerSender, args) => del(this, args);
                LastBlock = Int32.MinValue;
                expireTimer.Enabled = true;
            }

            /// <summary>
            /// Sets Disposed and stops the expiry timer. The stored blocks are not cleared.
            /// </summary>
            public void Dispose()
            {
                Disposed = true;
                if (expireTimer != null)
                {
                    expireTimer.Dispose();
                    expireTimer = null;
                }
            }
        }

           /// <summary>
           /// Disposes managed resources and suppresses finalization.
           /// </summary>
           public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Runs only once. The disposed flag also makes later timerBaseData_Elapsed ticks return at
        /// once. Only spikeFilter is released here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed) { return; }
            disposed = true;
            if (disposing)
            {
                if (spikeFilter != null) { spikeFilter.Dispose(); }
                spikeFilter = null;
            }
        }

        #endregion
    }
}
