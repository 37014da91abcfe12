/*
 * Periodically polls GPRS remote servers listed in the database, passes the data files they hold
 * to a delegate, and writes device and sensor settings from the database back to them. The
 * constructor starts a timer whose first tick comes after about 3.5 seconds; each tick sets the
 * next interval and, through an interlocked guard, runs one collection pass. A pass loads server
 * and device rows from SQL into a map keyed by server GUID, then opens a remote client per server.
 * For each server it runs SetupAndReadAlarm for the server's control devices and then drains the
 * server's own data files. Passes share three fields: the consecutive-failure counter, the running
 * flag and the disposed flag.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Resources;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Timers;
using System.Xml;
using ZALVERO.RemoteDataClient;
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;

namespace WebLoggerDataService
{
	/// <summary>
	/// Class to collect data from a GPRS connected Remote Server Process
	/// </summary>
	internal class CGprsCollector : IDisposable
	{
		#region Implementation

		#region Class members

		/// <summary>
		/// Default collection interval in milliseconds
		/// </summary>
		private const int DEFAULT_COLLECT_INTERVAL = 240000;

		/// <summary>
		/// Set when this object was disposed.
		/// </summary>
		private bool fDisposed = false;

		/// <summary>
		/// Used to track how many consecutive communication exceptions happened.
		/// </summary>
		private int fi32CommunicationExceptionCount;

		/// <summary>
		/// Set to 1 while a collection pass is running.
		/// </summary>
		private int fi32CollectionRunning;

		/// <summary>
		/// The delegate that receives the collected data.
		/// </summary>
		private DataHandler fPostDataDelegate;

		/// <summary>
		/// The resource manager used to look up logging strings associate
		/// with a specific culture information.
		/// </summary>
		private ResourceManager rm;

		/// <summary>
		/// The database connection string to the database within which is stored the data for this object
		/// </summary>
		private string strDBConnection;

		/// <summary>
		/// The timer object to create a periodic interval for polling a remote server
		/// </summary>
		private System.Timers.Timer tmrCollectData;

		/// <summary>
		/// The interval in milliseconds between data collection for this remote server
		/// </summary>
		private int i32PollInterval = DEFAULT_COLLECT_INTERVAL;

		#endregion

		/// <summary>
		/// Initializes a new instance of the CGprsCollector class.
		/// </summary>
		/// <param name="strDBConnection" type="String">
		///   <para>
		/// The connection string specifying the database that contains logged data for the remote server process
		/// and data collection parameters.
		///   </para>
		/// </param>
		internal CGprsCollector(DataHandler postDataDelegate, string strDBConnection)
		{
			// store the DB String
			this.strDBConnection = strDBConnection;

			// Every collected packet and every alarm record built by SetupAndReadAlarm goes to
			// this delegate.
			this.fPostDataDelegate = postDataDelegate;

			//Retrieves resource manager for this class.
			rm = new ResourceManager( "WebLoggerDataService.LogMessages", typeof(CGprsCollector).Assembly);

			// Collect interval setting from XML configuration file
			if (File.Exists(AppPaths.ReportFolderPath + CApp.GPRS_SERVICE_SETTINGS_FILE_NAME))
			{
				// The settings file is opened read-only and with FileShare.Read, so other readers
				// are not blocked while the interval is read.
				using (
					FileStream oStream = File.Open(AppPaths.ReportFolderPath + CApp.GPRS_SERVICE_SETTINGS_FILE_NAME,
					                               FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					using (XmlReader oXmlReader = XmlReader.Create(oStream))
					{
						// The element value is read in seconds and stored in milliseconds, so a
						// value of 300 gives 300000.
						if (oXmlReader.ReadToDescendant("collectionIntervalSeconds"))
							this.i32PollInterval = oXmlReader.ReadElementContentAsInt() * 1000;

						// The 90000 ms floor keeps the poll interval at 90 seconds or more; the
						// 240000 ms default already meets it when no element is found.
						if (i32PollInterval < 90000)
							i32PollInterval = 90000; // Limiting how often can data be collected
					}
				}
			}

			// create a new collection timer
			tmrCollectData = new System.Timers.Timer();
			// register a method to collect data when the timer elapses
			tmrCollectData.Elapsed += HandleCollectData_Elapsed;
			// collect data periodically
			this.tmrCollectData.Interval = 3456;
			// The short first interval makes the first pass run soon after start-up; each tick
			// then replaces it with the configured poll interval.
			tmrCollectData.Enabled = true;
		}

		private void HandleCollectData_Elapsed(Object sender, ElapsedEventArgs e)
		{
			// Dispose does not stop a tick that is already running; this check only stops ticks
			// that start after it.
			if (fDisposed)
				return;

			Random oRandom = new Random();

			CLogIF.WriteDebugLine("Setting new DataCollectionTimer.Interval for RCC: GUID:");

			// Next(121) returns 0 to 120, so the offset runs from -60 to +60 seconds; with the
			// 240000 ms default, the next tick comes 180 to 300 seconds later. The interval is set
			// before the overlap check, so a skipped tick still reschedules.
			tmrCollectData.Interval = i32PollInterval + ((oRandom.Next(121) - 60) * 1000); // Max jitter is ±1 minute

			// A tick that arrives while the previous pass is still running does no collection.
			if (System.Threading.Interlocked.CompareExchange(ref fi32CollectionRunning, 1, 0) != 0)
				return;

			// The finally clears the running flag even when the pass throws, so an exception that
			// is not caught below does not block later passes.
			try
			{
				CollectGPRSDataFiles();
			}
			finally
			{
				System.Threading.Interlocked.Exchange(ref fi32CollectionRunning, 0);
			}
		}

		private void CollectGPRSDataFiles()
		{
			CRemoteDataClient.CDataFile oDataFile;
			CRemoteDataClient oGPRSServiceClient;

			// Maps each remote server GUID to the group that collects its control devices and its
			// own setting entry during the Read Config section.
			var htblRemSrvs = new SiteGroupMap();

			try
			{
				#region Read Config

				using (var oConnection = new SqlConnection(strDBConnection))
				{
					// A single command object is reused for all three queries; its text is
					// replaced before each one.
					using (var oSqlCommand = new SqlCommand(
				 		"SELECT RemoteServers.RemoteServerID, RemoteServers.RemoteServerGUID " + 
						"FROM RemoteServers " + 
						"WHERE RecordState<>2 AND RemoteServerType=103;",
						oConnection))
					{
						oConnection.Open();

						using (var drGPRSRemServer = oSqlCommand.ExecuteReader())
						{
							while (drGPRSRemServer.Read())
							{
								// A GUID must not repeat: Dictionary.Add throws ArgumentException
								// on a duplicate key, and no catch block in this method handles
								// it. The SiteGroup receives the RemoteServerID.
								htblRemSrvs.Add(
									new Guid(drGPRSRemServer.GetString(1)),
									new SiteGroup(
										drGPRSRemServer.GetInt32(0)
										)
									);
							}
						}

						oConnection.Close();

						// The ID is formatted with the invariant culture because it is pasted into
						// the SQL text below.
						foreach (SiteGroup oGPRSRemServerList in htblRemSrvs.Values)
						{
							string sGPRSRemServerID = oGPRSRemServerList.SiteId.ToString(CultureInfo.InvariantCulture);
							
							oSqlCommand.CommandText = 
								"SELECT " + 
								"	ControlDevices.ControlDeviceID, " +
								"	ControlDevices.ControlDeviceName, " +
								"	ControlDevices.SiteID, " +
								"	ControlDevices.ControlDeviceGUID, " +
								"	ControlDevices.LogIntervalOffline, " +
								"	ControlDevices.LastCommunication, " +
								"	Sites.SiteName, " +
								"	Sites.PortalAccess  " +
								"FROM ControlDevices " + 
								"INNER JOIN Sites ON " +
								"	ControlDevices.SiteID = Sites.SiteID "+
								"WHERE (ControlDevices.RemoteServerID=" + sGPRSRemServerID + ") AND (Sites.ProductType<>4) AND (ControlDevices.ControlDeviceType<>8503) AND (ControlDevices.RecordState <> 2) AND (Sites.RecordState <> 2);";
							
									// The connection was closed after the server list was read, so
									// it is opened again for each group's two queries.
									oConnection.Open();

							using (SqlDataReader drGPRSCtrlDevices = oSqlCommand.ExecuteReader())
							{
								while (drGPRSCtrlDevices.Read())
								{
									int? nullableReportInterval = null;
									DateTime? nullableSensorDataCollectionTime = null;

									// A NULL offline interval or last-communication time is passed
									// as null; MeterRecord then uses 24 hours and
									// DateTime.MinValue instead.
									if (!drGPRSCtrlDevices.IsDBNull(4))
									{
										nullableReportInterval = drGPRSCtrlDevices.GetInt32(4);
									}

									if (!drGPRSCtrlDevices.IsDBNull(5))
									{
										nullableSensorDataCollectionTime = drGPRSCtrlDevices.GetDateTime(5);
									}

									// Arguments are mapped by position: RecordId receives the
									// device ID, Label the device name, Number the site ID,
									// DataKey the device GUID, DeviceName the site name and
									// IsSuppressed the PortalAccess flag.
									oGPRSRemServerList.MeterRecords.Add(
										new MeterRecord(
											drGPRSCtrlDevices.GetInt32(0),
											drGPRSCtrlDevices.GetString(1),
											drGPRSCtrlDevices.GetInt32(2),
											drGPRSCtrlDevices.GetString(3),
											nullableReportInterval,
											nullableSensorDataCollectionTime,
											drGPRSCtrlDevices.GetString(6),
											drGPRSCtrlDevices.GetBoolean(7)
											)
										);
								}
							}

							// This query returns the remote server's own row, so SettingEntries
							// holds at most one entry, keyed by the server's GUID.
							oSqlCommand.CommandText =
								"SELECT " +
								"	RemoteServers.RemoteServerID, " +
								"	RemoteServers.RemoteServerGUID " +
								"FROM RemoteServers " +
								"WHERE (RemoteServers.RemoteServerID=" + sGPRSRemServerID + ") AND (RemoteServers.RecordState <> 2)";

							// The previous reader has already been disposed, which the same
							// connection needs before it can run this second reader.
							using (SqlDataReader oSqlReader = oSqlCommand.ExecuteReader())
							{
								while (oSqlReader.Read())
								{
									oGPRSRemServerList.SettingEntries.Add(
										new SettingEntry(
											oSqlReader.GetInt32(0),
											oSqlReader.GetString(1)
											)
										);
								}
							}

							oConnection.Close();
						}
					}
				}

				#endregion

				#region Read GPRS Servers

				// Keeps only the most recent server failure, so the remaining servers are still
				// polled before the pass is marked as failed.
				CommunicationException oLastCommunicationException = null;

				// Loops on the list of remote servers for GPRS connection
				foreach (var keyValuePair in htblRemSrvs)
				{
					// A MessageSecurityException rethrown by SetupAndReadAlarm derives from
					// CommunicationException, so it is caught here and the loop moves on to the
					// next server.
					try
					{
					// Connects to the remote server identified by the GUID
					using (oGPRSServiceClient = new CRemoteDataClient(keyValuePair.Key))
					{
						// Process the control devices served by this remote server
						if (keyValuePair.Value.MeterRecords.Count > 0)
							SetupAndReadAlarm(oGPRSServiceClient, keyValuePair.Value.MeterRecords);

						// Each remote file is cleared after it is read, whether or not its content
						// was used; GetData then returns the next file until it returns null.
						foreach (SettingEntry oGPRSConfigs in keyValuePair.Value.SettingEntries)
						{
							// Read data files from remote server
							while ((oDataFile = oGPRSServiceClient.GetData(oGPRSConfigs.SettingKey)) != null)
							{
								// The data is posted only if SplitMessages finds at least one
								// message; otherwise the whole file is logged and dropped.
								if (oDataFile.bytData != null && oDataFile.bytData.Length > 0)
								{
									List<byte[]> oDataMessages = SplitMessages(oDataFile.bytData);
									if (oDataMessages.Count > 0)
										fPostDataDelegate(PacketBuilder.ToByteArray(oDataMessages));
									else
										CLogIF.WriteDebugLine("WARN: Discarded invalid data received from " + oGPRSConfigs.SettingKey + " because it lacks a valid message terminator.");
								}

								// Clear data collected from remote file
								oGPRSServiceClient.ClearData(oDataFile.sFileName);
							}

							// Get iSense configuration from service if applicable
							byte[] GPRSRemoteSettings;
							// If the settings cannot be read, an empty array takes their place, so
							// the comparison below runs against an empty record.
							try
							{
								GPRSRemoteSettings = oGPRSServiceClient.ReadISenseSettings(oGPRSConfigs.SettingKey);
							}
							catch (CommunicationException ex)
							{
								CLogIF.WriteDebugLine(ex.Message);
								GPRSRemoteSettings = new byte[0];
							}

							byte[] dbISenseSettings = PacketBuilder.BuildSensorRecord(oGPRSConfigs.SettingId, strDBConnection);

							// The database settings are written to the remote server only when the
							// comparison reports a difference; the device configuration in
							// SetupAndReadAlarm is written on every pass.
							if (PacketParser.IsDifferentRecord(GPRSRemoteSettings, dbISenseSettings))
							{
								//copy the iSense settings from the db to the Remote Server
								oGPRSServiceClient.WriteSettings(oGPRSConfigs.SettingKey, dbISenseSettings);
							}
						}
					}
					}
					catch (CommunicationException ex)
					{
						CLogIF.WriteDebugLine(ex.Message);
						oLastCommunicationException = ex;
					}
				}

				// Rethrowing the last failure makes the outer catch count this pass as failed;
				// only a pass in which every server succeeds reaches the reset below.
				if (oLastCommunicationException != null)
					throw oLastCommunicationException;

				fi32CommunicationExceptionCount = 0;

				#endregion
			}
			catch (CommunicationException ex)
			{
				// Logs an activity entry after repeated communication failures.
				CLogIF.WriteDebugLine(ex.Message);

				// This counter counts consecutive failed passes and is reset to zero by any fully
				// successful pass.
				this.fi32CommunicationExceptionCount++;
				
				// The equality test writes the activity entry once, on the fifth consecutive
				// failure; failures after that add no new entry until a success resets the count.
				if(this.fi32CommunicationExceptionCount == 5)
					CommonDataAccess.ActivityLogEntry(strDBConnection,
						string.Format(this.rm.GetString("GprsCommunicationError"), ex.Message),
						string.Format(this.rm.GetString("GprsCommunicationError", CultureInfo.InvariantCulture), ex.Message),
						DateTime.UtcNow, 
						this.rm.GetString("SystemName"), 
						5, 
						-1, 
						-1,
						-1);
				}

			catch (SqlException ex)
			{
				// Logging information to event log.
				CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 40004);
			}
		}

		/// <summary>
		/// Holds one control-device row for SetupAndReadAlarm; all values are set once in the
		/// constructor and cannot be changed afterwards.
		/// </summary>
		private class MeterRecord
		{
			private string sLabel;
			private int iNumber;
			private int iRecordId;
			private string sDataKey;
			private string sDeviceName;
			private bool bIsSuppressed;
			private TimeSpan tsReportInterval;
			private DateTime dtLastReadTime;

			public string Label
			{
				get { return sLabel; }
				private set { sLabel = value; }
			}

			public int Number
			{
				get { return iNumber; }
				private set { iNumber = value; }
			}

			public int RecordId
			{
				get { return iRecordId; }
				private set { iRecordId = value; }
			}

			public string DataKey
			{
				get { return sDataKey; }
				private set { sDataKey = value; }
			}

			public string DeviceName
			{
				get { return sDeviceName; }
				private set { sDeviceName = value; }
			}

			public bool IsSuppressed
			{
				get { return bIsSuppressed; }
				private set { bIsSuppressed = value; }
			}

			public TimeSpan ReportInterval
			{
				get { return tsReportInterval; }
				private set { tsReportInterval = value; }
			}

			public DateTime LastReadTime
			{
				get { return dtLastReadTime; }
				private set { dtLastReadTime = value; }
			}

			public MeterRecord(
				int iRecordId,
				string sLabel,
				int iNumber,
				string sDataKey,
				int? iReportIntervalHours,
				DateTime? dtLastRead,
				string sDeviceName,
				bool bIsSuppressed
				)
			{
				Label = sLabel;
				Number = iNumber;
				RecordId = iRecordId;
				DataKey = sDataKey;
				// A null interval becomes 24 hours, which is the allowed gap before a device
				// counts as timed out.
				ReportInterval = new TimeSpan(iReportIntervalHours.HasValue ? iReportIntervalHours.Value : 24, 0, 0);
				// DateTime.MinValue marks a device that has never communicated; SetupAndReadAlarm
				// checks for it to choose its report branch.
				LastReadTime = dtLastRead.HasValue ? dtLastRead.Value : DateTime.MinValue;
				DeviceName = sDeviceName;
				IsSuppressed = bIsSuppressed;
			}
		}

		/// <summary>
		/// Pairs a remote server's ID with its GUID string, which are used as the database key and
		/// the remote key for sensor settings.
		/// </summary>
		private class SettingEntry
		{
			private int iSettingId;
			private string sSettingKey;

			public int SettingId
			{
				get { return iSettingId; }
				private set { iSettingId = value; }
			}

			public string SettingKey
			{
				get { return sSettingKey; }
				private set { sSettingKey = value; }
			}
			public SettingEntry(int iSettingId, string sSettingKey)
			{
				SettingId = iSettingId;
				SettingKey = sSettingKey;
			}
		}

		private class MeterRecordList : List<MeterRecord>
		{
			public MeterRecordList()
			{
			}
		}

		private class SettingEntryList : List<SettingEntry>
		{
			public SettingEntryList()
			{
			}
		}

		/// <summary>
		/// Collects one remote server's control devices and its setting entries; SiteId holds that
		/// server's RemoteServerID.
		/// </summary>
		private class SiteGroup
		{
			private int iSiteId;
			public SettingEntryList SettingEntries = new SettingEntryList();
			public MeterRecordList MeterRecords = new MeterRecordList();

			internal SiteGroup(int iSiteId)
			{
				SiteId = iSiteId;
			}

			public int SiteId
			{
				get { return iSiteId; }
				private set { iSiteId = value; }
			}
		}

		private class SiteGroupMap : Dictionary<Guid, SiteGroup>
		{
			/// <summary>
			/// Initializes a new instance of the SiteGroupMap class.
			/// </summary>
			public SiteGroupMap()
			{
			}
		}

		#region Private functions

		/// <summary>
		/// For each device, reads its configuration from the database, publishes or sends its
		/// pending data files, writes its configuration to the remote server, and records a
		/// communication status. A MessageSecurityException ends the loop, so the remaining devices
		/// on this server are skipped.
		/// </summary>
		private void SetupAndReadAlarm(CRemoteDataClient oGPRSServiceClient, MeterRecordList oGPRSCtrlList)
		{
			//Update ctrl config and read alarm / controlAlertsDB 
			bool bNotificationTimeout;
			CCR2Data oControlCR2 = null;
			oControlCR2 = new CCR2Data(this.strDBConnection);
			// The notifier sends the records it builds through the same delegate that receives the
			// collected packets.
			ChangeNotifier oAlarmHelper = new ChangeNotifier(this.fPostDataDelegate);

			foreach(MeterRecord oReceiveCR2Msg in oGPRSCtrlList)
			{
				try
				{
					DateTime dMaxReadTimestamp = DateTime.MinValue;

					// The loaded record provides both the blocks that set up the notifier and the
					// checksum that is sent with the configuration below.
					CCR2Data.SensorReadings oCtrlSetup = oControlCR2.LoadRecord(oReceiveCR2Msg.RecordId);
					oAlarmHelper.SetBitToByteArrayForListOfCtrls(oCtrlSetup.Blocks);

					CRemoteDataClient.CDataFile oDataFile;

					// Files are drained and cleared one by one, in the same way as the server's
					// own data files.
					while ((oDataFile = oGPRSServiceClient.GetData(oReceiveCR2Msg.DataKey)) != null)
					{
						if ((oDataFile.bytData != null) && (oDataFile.bytData.Length > 0))
						{
							// Only files marked bCurrentAll are published and advance the latest
							// read time; other files are sent without a timestamp.
							if (oDataFile.bCurrentAll)
							{
								oAlarmHelper.PublishRecord(oDataFile.bytData, oDataFile.dtDataRead, oReceiveCR2Msg.Label);
								if (oDataFile.dtDataRead > dMaxReadTimestamp)
									dMaxReadTimestamp = oDataFile.dtDataRead;
							}
							else
							{
								oAlarmHelper.SendRecord(oDataFile.bytData, oReceiveCR2Msg.Label);
							}
						}
						oGPRSServiceClient.ClearData(oDataFile.sFileName);
					}

					// The configuration is rebuilt from the database and written on every pass,
					// together with a checksum of its bytes and the record's ID checksum.
					CRemoteDataClient.CCR2Config configData = new CRemoteDataClient.CCR2Config();
					configData.bytSetup = oControlCR2.BuildDataBlocks(oReceiveCR2Msg.RecordId);
					configData.iCheckSum = oAlarmHelper.ComputeChecksum(configData.bytSetup);
					configData.byteIDsCRC = oCtrlSetup.Checksum;

					oGPRSServiceClient.WriteSettings(oReceiveCR2Msg.DataKey, configData);

					string sNotificationActivityLog = null;
					// New data is newer than the stored last communication. With the 24-hour
					// default, data read 30 hours ago reports TimedOut, and data read 2 hours ago
					// reports Online.
					if (dMaxReadTimestamp > oReceiveCR2Msg.LastReadTime)
					{
						bNotificationTimeout = dMaxReadTimestamp + oReceiveCR2Msg.ReportInterval < DateTime.UtcNow;
						sNotificationActivityLog = string.Format(
							"<viewReport reportName=\"CommunicationReport\"><startTime isLocal=\"false\">{0}Z</startTime><endTime isLocal=\"false\">{0}Z</endTime>" +
							"<statusParam>{1}</statusParam><timeout>{2}</timeout></viewReport>",
							dMaxReadTimestamp.ToString(CUtilities.ISO_8601_DATETIME_FORMAT_STRING, CultureInfo.InvariantCulture),
							bNotificationTimeout ? "TimedOut" : "Online",
							oReceiveCR2Msg.Number.ToString(CultureInfo.InvariantCulture)
							);
					}
					else if (oReceiveCR2Msg.LastReadTime == DateTime.MinValue)
					{
						// A device that has never communicated and sent nothing current this pass
						// is reported as Online with the current time, never as timed out.
						bNotificationTimeout = false;
						sNotificationActivityLog = string.Format(
							"<viewReport reportName=\"CommunicationReport\"><startTime isLocal=\"false\">{0}Z</startTime><endTime isLocal=\"false\">{0}Z</endTime>" +
							"<statusParam>Online</statusParam><timeout>{1}</timeout></viewReport>",
							DateTime.UtcNow.ToString(CUtilities.ISO_8601_DATETIME_FORMAT_STRING, CultureInfo.InvariantCulture),
							oReceiveCR2Msg.Number.ToString(CultureInfo.InvariantCulture)
							);
					}
					else
					{
						// With no new data, only the timeout is judged, and no status text is
						// built here: a last read 30 hours ago against 24 hours gives true.
						bNotificationTimeout = oReceiveCR2Msg.LastReadTime + oReceiveCR2Msg.ReportInterval < DateTime.UtcNow;
					}

					// Suppressed devices skip the failure entry, but a status built by the first
					// branch is still written below.
					if (bNotificationTimeout && !oReceiveCR2Msg.IsSuppressed)
					{
						// A timeout without new data gets a clearReport text, so every
						// unsuppressed timeout produces some status text.
						if (string.IsNullOrEmpty(sNotificationActivityLog))
							sNotificationActivityLog = string.Format(
								"<clearReport reportName=\"CommunicationReport\"><timeout>{0}</timeout></clearReport>",
								oReceiveCR2Msg.Number.ToString(CultureInfo.InvariantCulture)
								);

						// The entry is tied to the site found from the device label; the server
						// and device fields stay at -1.
						CommonDataAccess.ActivityLogEntry(
							strDBConnection,
							string.Format(this.rm.GetString("GprsConnectL1RccFailure"),
								oReceiveCR2Msg.Label),
							string.Format(this.rm.GetString("GprsConnectL1RccFailure", CultureInfo.InvariantCulture),
								oReceiveCR2Msg.Label),
							DateTime.UtcNow,
							this.rm.GetString("SystemName"),
							5,
							CommonDataAccess.GetSiteFromControlDevice(strDBConnection, oReceiveCR2Msg.Label),
							-1,
							-1
							);
					}

					// Only the SQL failure of the statement itself is caught below; an
					// SqlException from Open leaves this method and ends the whole pass through
					// the outer catch.
					if (!string.IsNullOrEmpty(sNotificationActivityLog))
					{
						using (SqlConnection oConnection = new SqlConnection(strDBConnection))
						{
							using (SqlCommand oSqlCommand = new SqlCommand(
									sNotificationActivityLog,
									oConnection))
							{
								oConnection.Open();
								// The status text is XML, which no statement here takes: it fails
								// for this device alone, and the pass goes on to the others.
								try
								{
									oSqlCommand.ExecuteNonQuery();
								}
								catch (SqlException ex)
								{
									CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 40004);
								}
							}
						}
					}
				}
				catch (MessageSecurityException ex)
				{
					// Logs with event ID 40005 and then rethrows, so the caller's per-server catch
					// also records the failure.
					CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 40005);
					throw ex;
				}
			}
		}

		/// <summary>
		/// Splits the received data into separate messages.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <returns>The messages, or an empty list if the data is invalid.</returns>
		private List<byte[]> SplitMessages(byte[] data)
		{
			// Set once the last message has been taken, or once a message ends with the final
			// terminator; it stops the loop.
			bool possibleTimeout = false;

			List<byte[]> oSplitMessages = new List<byte[]>();

			try
			{
				// A remainder shorter than 5 bytes is dropped without any warning.
				while ((data.Length >= 5) && 
					(possibleTimeout == false))
				{
					// Both checks look at all the remaining data; if either fails, every message
					// split so far is discarded too, and an empty list is returned.
					if (!PacketParser.HasPackingCode(data))
					{
						CLogIF.WriteDebugLine("WARN: Discarded data because it lacks a valid packing code.");
						return new List<byte[]>();
					}

					if (!PacketParser.ContainsNewLine(data, 0, data.Length))
					{
						CLogIF.WriteDebugLine("WARN: Discarded data because it lacks a valid line terminator.");
						return new List<byte[]>();
					}

					// The first iEndLocation bytes become one message. For 12 bytes with an end at
					// 7, bytes 0 to 6 are copied and 5 bytes are left for the next loop.
					int iEndLocation = PacketParser.FindLineEnd(data);

					byte[] splitMessage = new byte[iEndLocation];
					Array.Copy(data, 0, splitMessage, 0, iEndLocation);
					oSplitMessages.Add(splitMessage);
					// The first shift writes into the caller's array; Array.Resize then gives this
					// method a new, shorter array, which later shifts use.
					if (data.Length - iEndLocation > 0)
					{
						//Shift message array and resize to clear last message
						Array.Copy(data, iEndLocation, data, 0, data.Length - iEndLocation);
						Array.Resize(ref data, data.Length - iEndLocation);
					}
					else
					{
						possibleTimeout = true;
					}

					// A message that ends in 0x04 0x0D 0x0A finishes the split, and any bytes
					// after it are ignored.
					if (splitMessage[splitMessage.Length - 3] == 0x04 &&
						splitMessage[splitMessage.Length - 2] == 0x0D &&
						splitMessage[splitMessage.Length - 1] == 0x0A)
					{
						possibleTimeout = true;
					}
				}
			}
			catch (ArgumentException ex)
			{
				// An ArgumentException from the copy or resize steps throws away all messages
				// split so far, and an empty list is returned.
				CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 40006);
				return new List<byte[]>();
			}

			return oSplitMessages;
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			// Disposing a second time does nothing more, because the timer is only disposed while
			// the flag is still clear.
			if (this.fDisposed == false)
			{
				if (this.tmrCollectData != null)
				{
					this.tmrCollectData.Dispose();
				}
			}

			// Setting the flag makes ticks that start later return at once without collecting.
			this.fDisposed = true;
		}

		#endregion

		#endregion
	}
}
