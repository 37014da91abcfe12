/*
 * Checks a sensor's new samples and status events against alarm settings stored in SQL Server,
 * writes new alarm-log rows, and re-enables alarms whose reset conditions are met. NewData first
 * runs the channel auto-reset, then UpdateAlarmLogs, which loads the sensor's alarm rows, filters
 * them by site schedule and sends each channel to the door, level, range and rate-of-change
 * checks. Those checks share one WebLogger dataset: they refill its sensordata table as scratch
 * space, append to its alarmlog table and queue alarms to disable. Pending rows are then saved,
 * the queued alarms disabled, outputs updated and recent rows passed to the notifications handler.
 */
using TELLERA.FeatureService;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Resources;
using System.Text;
using System.Xml;
using ZALVERO.WebLogDatabaseTypes;
using WebLoggerDataService;
using WebLoggerTableAdapters = WebLoggerDataService.WebLoggerTableAdapters;
using ZALVERO.SensorDefinitions;
using ServiceLogging;
using ZALVERO.AlarmNotificationsHandlerLib;

namespace ZALVERO.AlarmsHandlerLib
{
	/// <summary>
	/// Owns the alarm-output object passed to the constructor, which Dispose disposes. The instance
	/// lock is taken by UpdateAlarmLogs; the other public methods run without it.
	/// </summary>
	public class DataAlarms : IDisposable
	{
		/// <summary>
		/// StatusAlarm passes the integer value of this enum to the duplicate check, so the aliases
		/// below share a value with their targets: LOST_COMMS and Digital both give 0, SENSOR_FAULT
		/// and BatteryWarnning both give 1.
		/// </summary>
		public enum STATUSALARM
		{
			Digital,
			BatteryWarnning,
			BatteryOK,
			SerialNumber,
			// Names 008 uses: a lost link raises the digital (contact) alarm, a sensor fault the
			// battery warning, a replaced sensor is a serial-number change, a joined sensor
			// clears the battery alarm.
			LOST_COMMS = Digital,
			SENSOR_FAULT = BatteryWarnning,
			SENSOR_REPLACED = SerialNumber,
			SENSOR_JOINED = BatteryOK,
			// Name 025 uses for a low battery.
			Battery = BatteryWarnning
		}

		/// <summary>
		/// Pairs an alarm-log type with an alarm id. The checks queue these while they run, and
		/// UpdateAlarmLogs applies them with DisableChanAlarm only after the new alarm-log rows are
		/// saved.
		/// </summary>
		private struct ALARMDISABLE
		{
			public WebLogDatabaseTypes.DBAlarmlogAlarmType eDBAlarmlogAlarmType;
			public int iIdAlarm;

			public ALARMDISABLE(WebLogDatabaseTypes.DBAlarmlogAlarmType eDBAlarmlogAlarmType, int iIdAlarm)
			{
				this.eDBAlarmlogAlarmType = eDBAlarmlogAlarmType;
				this.iIdAlarm = iIdAlarm;
			}
		}

		/// <summary>
		/// Serializes UpdateAlarmLogs on this instance, so concurrent NewData calls do their
		/// database work one after another.
		/// </summary>
		private object obLock = new object();
		/// <summary>
		/// Makes Dispose act only on its first call.
		/// </summary>
		private bool bDisposed;

		#region Properties
		private CAlarmNotificationsHandlerLib AlarmNotificationsHandlerLib;
		/// <summary>
		/// Held as a negative hour count so it can be added straight to UtcNow: only alarm-log rows
		/// activated after UtcNow plus this value are sent to the notifications handler.
		/// </summary>
		private int iMaxNotificationHours;
		/// <summary>
		/// Source of the localized texts written as automated alarm-log notes when an alarm is
		/// reset.
		/// </summary>
		private System.Resources.ResourceManager LocRM;
		/// <summary>
		/// Each query below builds its own SqlConnection from this string, so no connection is kept
		/// open between calls.
		/// </summary>
		private string sDBConnection;
		/// <summary>
		/// Used to set or refresh the alarm outputs after alarms are written; Dispose disposes it
		/// and clears the field.
		/// </summary>
		private CSR2AlarmOutput sr2AlarmOutput;
		#endregion

		// Constructor
		internal DataAlarms(string sDBConnection, CAlarmNotificationsHandlerLib AlarmNotificationsHandlerLib, CSR2AlarmOutput sr2AlarmOutput)
		{
			this.AlarmNotificationsHandlerLib = AlarmNotificationsHandlerLib;
			this.sDBConnection = sDBConnection;
			this.sr2AlarmOutput = sr2AlarmOutput;
			// The resource base name and the assembly of the notifications handler type together
			// decide which resource set GetString reads.
			LocRM = new System.Resources.ResourceManager("ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings", typeof(CAlarmNotificationsHandlerLib).Assembly);
			// This must match the same string as in the notifications handler.

			this.iMaxNotificationHours = -12; // If there is no setup file, then set this to -12.  Let all alarms go to the email system.
			// With no setup file, or no MaxNotificationHours element in it, the default set above
			// stays in effect.
			if (File.Exists(ServicePaths.DataPaths.AppData + "Setup.XML"))
			{
				using (FileStream fileStream = File.Open(ServicePaths.DataPaths.AppData + "Setup.xml", FileMode.Open, FileAccess.Read, FileShare.Read))
				using (XmlReader setupReader = XmlReader.Create(fileStream))
				{
					// Only the first MaxNotificationHours element is read, and its integer value
					// is negated: a setup value of 24 gives -24, so an alarm activated 30 hours
					// ago is not notified. Content that is not an integer makes the read throw and
					// the constructor fail.
					if (setupReader.ReadToDescendant("MaxNotificationHours"))
						this.iMaxNotificationHours = -setupReader.ReadElementContentAsInt();
				}
			}
		}

		/// <summary>
		/// Checks and enacts any alarm conditions for new log data.
		/// </summary>
		/// <param name="sensorDBSN">Sensor serial number</param>
		/// <param name="sampleTime">Datetime of the sensorData record</param>
		/// <param name="channelTypes">Active channels</param>
		/// <param name="dataValues">log data values</param>
		/// <param name="immediateAlarms"></param>
		public void NewData(int sensorDBSN, DateTime sampleTime, ChannelType[] channelTypes, double[] dataValues, bool[] immediateAlarms)
		{
			// Resets run first and write to the database, so an alarm re-enabled by this sample is
			// already re-enabled when UpdateAlarmLogs reloads the alarm rows.
			AutoResetChannelAlarms(sensorDBSN, dataValues);
			UpdateAlarmLogs(sensorDBSN, sampleTime, channelTypes, dataValues, immediateAlarms);
		}

		/// <summary>
		/// NOTE: If no port number is given, a 0 port number is passed on.
		/// </summary>
		/// <param name="sr2">IP address of Agent basestation log SR2</param>
		public void RefreshAlarmOutputs(string sr2)
		{
			// Text such as "host:502" gives port 502; text without a colon gives port 0. An
			// unparsable address or port makes Parse throw to the caller.
			var parts = sr2.Split(':');
			RefreshAlarmOutputs(new IPEndPoint(IPAddress.Parse(parts[0]), parts.Length > 1 ? int.Parse(parts[1]) : 0));
		}

		public void RefreshAlarmOutputs(IPEndPoint sr2)
		{
			// Both overloads end here; the alarm-output object does the actual work.
			sr2AlarmOutput.RefreshAlarmOutputs(sr2);
		}

		/// <summary>
		/// This member checks and enacts alarm logs based upon new data, updating all channels in one logging loop.
		/// </summary>
		/// <param name="sensorDBSN"></param>
		/// <param name="sampleTime"></param>
		/// <param name="channelTypes"></param>
		/// <param name="dataValues"></param>
		/// <param name="immediateAlarms"></param>
		private void UpdateAlarmLogs(int sensorDBSN, DateTime sampleTime, ChannelType[] channelTypes, double[] dataValues, bool[] immediateAlarms)
		{
			// Filled by the checks and applied only after the alarm-log rows are saved; when no
			// check added a row, the queued disables are dropped.
			List<ALARMDISABLE> alarmDisables = new List<ALARMDISABLE>();

			try
			{
				// The lock covers every query and write in the method, including the notification
				// calls.
				lock (obLock)
				{
					string commandText;
					WebLogger webLogger;

					using (webLogger = new WebLogger())
					{
						// The typed tables are filled from queries that select only some columns
						// and no parent rows, so constraint checking is switched off to let Fill
						// load them.
						webLogger.EnforceConstraints = false;

						using (SqlConnection connection = new SqlConnection(sDBConnection))
						{
							using (SqlCommand sqlCommand = new SqlCommand(
								"SELECT timeZone, activateAlarms FROM dbo.sites S JOIN dbo.gridsensor GS ON S.idSites = GS.idSites WHERE GS.sensorSerialNo = @SensorSerialNo",
								connection))
							{
								// The site row is reached through the gridsensor table, so a
								// sensor not linked to a site there gives no row.
								sqlCommand.Parameters.AddWithValue("@SensorSerialNo", sensorDBSN);
								connection.Open();
								using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
								{
									// The query should return one row per sensor; only the first
									// row read is used.
									if (sqlDataReader.Read())
									{
										// When the site has alarms switched off, the method
										// returns before loading any alarm row, so nothing is
										// checked or written; the auto-reset in NewData has
										// already run.
										if (!sqlDataReader.GetBoolean(1))
											return;

										// The commandText variable is reused to hold the site's
										// time-zone id; a NULL timeZone column becomes null here
										// and the site is then treated as UTC.
										commandText = sqlDataReader.IsDBNull(0) ? null : sqlDataReader.GetString(0);
									}
									else
										throw new ArgumentNullException(string.Format("Sensor {0} must have entry in gridsensor table.",
											sensorDBSN.ToString(CultureInfo.InvariantCulture)));
								}
								// The connection is closed before the adapter below runs; Fill
								// opens a closed connection itself and closes it again afterwards.
								connection.Close();
							}

							// The site's timeZone column must hold a Windows time-zone id, or be
							// NULL for UTC; otherwise the TimeZoneNotFoundException handler below logs it.
							TimeZoneInfo tziSite = commandText == null ? TimeZoneInfo.Utc : TimeZoneInfo.FindSystemTimeZoneById(commandText);

							// Loads every alarm row of this sensor whose channel number does not
							// exceed the number of values received, so a sample with two values
							// only checks channels 1 and 2.
							using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(
								new StringBuilder().AppendFormat("SELECT")
													.AppendFormat(" idAlarm,")
													.AppendFormat(" channelOutOfService,")
													.AppendFormat(" globalEnable,")
													.AppendFormat(" highAlarmEnable,")
													.AppendFormat(" lowAlarmEnable,")
													.AppendFormat(" highAlarm,")
													.AppendFormat(" lowAlarm,")
													.AppendFormat(" alarmAfterMinutes,")
													.AppendFormat(" globalRangeEnable,")
													.AppendFormat(" highRangeEnable,")
													.AppendFormat(" lowRangeEnable,")
													.AppendFormat(" highRange,")
													.AppendFormat(" lowRange,")
													.AppendFormat(" rangeAlarmAfterMinutes,")
													.AppendFormat(" rateOfChangeEnable,")
													.AppendFormat(" rateOfChange,")
													.AppendFormat(" rateOfChangePeriod,")
													.AppendFormat(" alarmDisableStartTime,")
													.AppendFormat(" alarmDisableEndTime,")
													.AppendFormat(" enableOnMonday,")
													.AppendFormat(" enableOnTuesday,")
													.AppendFormat(" enableOnWednesday,")
													.AppendFormat(" enableOnThursday,")
													.AppendFormat(" enableOnFriday,")
													.AppendFormat(" enableOnSaturday,")
													.AppendFormat(" enableOnSunday,")
													.AppendFormat(" channelNumber")
													.AppendFormat(" FROM dbo.alarm WHERE Sensor_sensorSerialNo = @SensorSerialNo")
													.AppendFormat(" AND channelNumber <= @ChannelCount").ToString(),
								connection))
							{
								sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@SensorSerialNo", sensorDBSN);
								// The number of values decides how many channels are checked; a
								// channel number below 1, or a channelTypes array shorter than
								// dataValues, gives an index out of range, which the handler below
								// logs.
								sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@ChannelCount", dataValues.Length);
								// Clearing keeps rows from any earlier fill of this table out of
								// the loop.
								webLogger.alarm.Clear();
								sqlDataAdapter.Fill(webLogger.alarm);

								foreach (WebLogger.alarmRow alarmRow in webLogger.alarm)
								{
									// Rows that are disabled, out of service, or outside their
									// active day or time window are skipped before any history is
									// read.
									if (!EnabledActive(alarmRow, tziSite, sampleTime))
										continue;

									// Channel numbers are 1-based, so channel 3 reads index 2 of
									// dataValues, channelTypes and immediateAlarms.
									int iChannel = alarmRow.channelNumber;

									// A door channel's value is handed over as cumulative minutes
									// and is checked only by DoorAlarm; other channels go through
									// the level, range and rate-of-change checks in turn, each of
									// which clears and refills the shared sensordata table before
									// using it.
									if (channelTypes[iChannel - 1] == ChannelType.Door)
										DoorAlarm(sensorDBSN, alarmRow, dataValues[iChannel - 1], ref webLogger, ref alarmDisables);
									else
									{
										LevelAlarms(sensorDBSN, sampleTime, iChannel, alarmRow, dataValues, immediateAlarms, channelTypes[iChannel - 1], ref webLogger, ref alarmDisables);
										RangeAlarms(sensorDBSN, sampleTime, iChannel, alarmRow, dataValues, immediateAlarms, ref webLogger, ref alarmDisables);
										RateOfChangeAlarm(sensorDBSN, iChannel, alarmRow, ref webLogger, ref alarmDisables);
									}
								} // foreach (WebLogger.alarmRow alarmRow in webLogger.alarm)
							} // using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(

							// The save, the queued disables, the output update and the
							// notifications all run only when at least one alarm-log row was added
							// during this call.
							if (webLogger.alarmlog.Count > 0)
							{
								using (WebLoggerTableAdapters.alarmlogTableAdapter alarmlogTableAdapter = new WebLoggerTableAdapters.alarmlogTableAdapter())
								{
									// The table adapter is given the connection already used in
									// this method, and Update writes the rows added to the
									// alarmlog table.
									alarmlogTableAdapter.Connection = connection;
									alarmlogTableAdapter.Update(webLogger.alarmlog);
								}

								// The disables come after the save, so each alarm is switched off
								// only once its alarm-log row has been written.
								foreach (ALARMDISABLE alarmDisable in alarmDisables)
									CAlarmEnables.DisableChanAlarm(alarmDisable.eDBAlarmlogAlarmType, alarmDisable.iIdAlarm, sDBConnection);

								//Update the alarm SR2's.
								sr2AlarmOutput.SetAlarmOutput(sensorDBSN);

								//Notify email notifications
								foreach (WebLogger.alarmlogRow alarmlogRow in webLogger.alarmlog)
									if (alarmlogRow.alarmActivationDateTime > DateTime.UtcNow.AddHours(iMaxNotificationHours))
										AlarmNotificationsHandlerLib.NewAlarm(alarmlogRow.idAlarmLog);
							}
						} // using (SqlConnection connection = new SqlConnection(sDBConnection))
					} // using (webLogger = new WebLogger())
				} // lock (obLock) 
			}
			catch (ArgumentException argEx)
			{
				//sensorSerialNo there, but no record in the gridsensor table
				CLogIF.WriteEventLogEntry(argEx.Message, EventLogEntryType.Error, 9002);
			}
			catch (IndexOutOfRangeException rangeEx)
			{
				//Mismatched channelData array
				CLogIF.WriteEventLogEntry(rangeEx.Message, EventLogEntryType.Error, 9002);
			}
			catch (InvalidTimeZoneException ztEx)
			{
				//This should not happen
				CLogIF.WriteEventLogEntry(ztEx.Message, EventLogEntryType.Error, 9002);
			}
			catch (TimeZoneNotFoundException ztEx)
			{
				//This should not happen
				CLogIF.WriteEventLogEntry(ztEx.Message, EventLogEntryType.Error, 9002);
			}
			catch (SqlException eSQL)
			{
				// SQL errors are logged and swallowed, so NewData returns normally; exception
				// types not listed in these handlers reach the caller.
				CLogIF.WriteEventLogEntry(eSQL.Message, EventLogEntryType.Error, 9002);
			}
		}
		// UpdateAlarmLogs()

		#region Range Alarms
		private void RangeAlarms(int sensorDBSN, DateTime sampleTime, int channel,
								WebLogger.alarmRow alarmRow, double[] dDataValues, bool[] immediateAlarms, ref WebLogger webLogger, ref List<ALARMDISABLE> alarmDisables)
		{
			try
			{
				// The current value is tested first; only when it is beyond an enabled range limit
				// is the history read to see whether the breach has lasted.
				if (alarmRow.globalRangeEnable)
					if ((alarmRow.highRangeEnable && (!alarmRow.IshighRangeNull()) && (dDataValues[channel - 1] > alarmRow.highRange))
						||
						(alarmRow.lowRangeEnable && (!alarmRow.IslowRangeNull()) && (dDataValues[channel - 1] < alarmRow.lowRange)))
					{
						double loVal, hiVal; // Low and High of the Values

						using (SqlConnection connection = new SqlConnection(sDBConnection))
						{
							using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(string.Empty, connection))
							using (SqlCommand sqlCommand = new SqlCommand(string.Empty, connection))
							{
								// Clearing first keeps samples loaded by LevelAlarms for the same
								// channel out of this check.
								webLogger.sensordata.Clear();

								// With a delay set, all non-null samples from sampleTime minus the
								// delay up to sampleTime are loaded; a delay of 30 at 10:00 reads
								// 09:30 to 10:00. At most 50000 rows are taken before null values
								// are filtered.
								if ((!alarmRow.IsrangeAlarmAfterMinutesNull()) && (alarmRow.rangeAlarmAfterMinutes > 0))
								{
									DateTime rangeDelay = sampleTime.AddMinutes(-alarmRow.rangeAlarmAfterMinutes);
									// The column name is built from the channel number, e.g.
									// channel2_Data; the queries filter NULL values of that column
									// so the typed getters later read only rows that have one.
									string sChannel = "channel" + channel.ToString(CultureInfo.InvariantCulture) + "_Data";
									sqlDataAdapter.SelectCommand.CommandText =
										@"
										SELECT idSensorData, " + sChannel + @", captureTime 
										FROM (
											SELECT TOP (50000) idSensorData, " + sChannel + @", captureTime 
											FROM [dbo].[sensordata] 
											WHERE Sensor_sensorSerialNo = @SensorSerialNo 
											  AND captureTime BETWEEN @rangeDelay AND @SampleTime 
											ORDER BY captureTime DESC
											) AS sd 
										WHERE " + sChannel + " IS NOT NULL";

									sqlDataAdapter.SelectCommand.Parameters.Clear();
									sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@SensorSerialNo", sensorDBSN);
									sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@rangeDelay", rangeDelay);
									sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@SampleTime", sampleTime);
									sqlDataAdapter.Fill(webLogger.sensordata);
								}

								/*
                                 * A single immediate sample could break the range alarm criteria and force an alarm
                                 * or a single new sample for a sensor that had not reported new data for longer than
                                 * the AlarmAfter delay could fill the entire table with a single record, so first we make
                                 * sure we are actually filling an array of the required size.
                                 */
								int iSamples = immediateAlarms[channel - 1] ? 1 : 2;

								// When the window holds fewer samples than needed, the latest
								// non-null samples up to sampleTime are fetched instead, ignoring
								// the delay: a non-immediate channel with one sample in the window
								// reloads its latest two.
								if (webLogger.sensordata.Count < iSamples)
								{
									string sChannel = "channel" + channel.ToString(CultureInfo.InvariantCulture) + "_Data";
									sqlDataAdapter.SelectCommand.CommandText =
										@"
										SELECT TOP (@RequiredSamples) idSensorData, " + sChannel + @", captureTime 
										FROM (
											SELECT TOP (50000) idSensorData, " + sChannel + @", captureTime 
											FROM [dbo].[sensordata] 
											WHERE Sensor_sensorSerialNo = @SensorSerialNo 
											  AND captureTime <= @SampleTime 
											ORDER BY captureTime DESC
											) AS sd 
										WHERE " + sChannel + " IS NOT NULL";

									sqlDataAdapter.SelectCommand.Parameters.Clear();
									sqlDataAdapter.SelectCommand.Parameters.Add("@RequiredSamples", SqlDbType.Int).Value = iSamples;
									sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@SensorSerialNo", sensorDBSN);
									sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@SampleTime", sampleTime);
									webLogger.sensordata.Clear();
									sqlDataAdapter.Fill(webLogger.sensordata);
								}

								// Still too few samples (for example a sensor with only one stored
								// value and no immediate flag) means no range alarm is raised.
								if (webLogger.sensordata.Count < iSamples)
									return;

								// Every loaded sample must lie beyond the limit: with samples 12,
								// 15 and 14 the low is 12, so a highRange of 11 raises an alarm
								// and a highRange of 13 does not.
								GetLowHigh(webLogger.sensordata, channel, out loVal, out hiVal);

								// A low-range alarm needs lowRange above the highest loaded value,
								// meaning each sample in the window was below the limit.
								if ((alarmRow.lowRangeEnable) && (!alarmRow.IslowRangeNull()) && (alarmRow.lowRange > hiVal))
									if (DataAccess.CheckIfAlarmExists(sDBConnection, sensorDBSN, alarmRow.channelNumber, alarmRow.idAlarm, DBAlarmlogAlarmType.AlarmLowRange) == 0) // Don't allow logging duplicate alarms
									{
										// CreateLevelAlarm links the alarm to the last row of the
										// sensordata table as it is now, and stores the limit as
										// the threshold value.
										webLogger.alarmlog.AddalarmlogRow(CreateLevelAlarm(sensorDBSN, webLogger, alarmRow.idAlarm, DBAlarmlogAlarmType.AlarmLowRange, alarmRow.lowRange));
										// The range alarm is queued for disabling; unlike the
										// level checks, the in-memory enable flag is left
										// unchanged here.
										alarmDisables.Add(new ALARMDISABLE(DBAlarmlogAlarmType.AlarmLowRange, alarmRow.idAlarm));
									}

								if ((alarmRow.highRangeEnable) && (!alarmRow.IshighRangeNull()) && (alarmRow.highRange < loVal))
									if (DataAccess.CheckIfAlarmExists(sDBConnection, sensorDBSN, alarmRow.channelNumber, alarmRow.idAlarm, DBAlarmlogAlarmType.AlarmHighRange) == 0)// Don't allow logging duplicate alarms 
									{
										webLogger.alarmlog.AddalarmlogRow(CreateLevelAlarm(sensorDBSN, webLogger, alarmRow.idAlarm, DBAlarmlogAlarmType.AlarmHighRange, alarmRow.highRange));
										alarmDisables.Add(new ALARMDISABLE(DBAlarmlogAlarmType.AlarmHighRange, alarmRow.idAlarm));
									}
							}
						} // using (SqlConnection connection = new SqlConnection(sDBConnection))
					} // if ((alarmRow.highRangeEnable && (!alarmRow.IshighRangeNull()) && (dDataValues[channel - 1] > alarmRow.highRange))...
			}
			catch (SqlException eSQL)
			{
				// Only SQL errors are handled here; any other exception reaches the handlers in
				// UpdateAlarmLogs or the caller.
				CLogIF.WriteEventLogEntry(eSQL.Message, EventLogEntryType.Error, 9010);
			}
		}
		#endregion

		#region Level Alarms
		private void LevelAlarms(int sensorDBSN, DateTime sampleTime, int channel, WebLogger.alarmRow alarmRow, double[] dataValues,
								bool[] imediateAlarm, ChannelType channelType, ref WebLogger webLogger, ref List<ALARMDISABLE> alarmDisables)
		{
			// True only when the digital path loaded the window oldest-first, so First() gives the
			// value at the start of the window; any fallback query below clears it so Last() is
			// used instead.
			bool lastValSet = false;

			try
			{
				// As with ranges, the current value is tested first and history is read only while
				// it is beyond an enabled level limit.
				if ((alarmRow.highAlarmEnable && (!alarmRow.IshighAlarmNull()) && (dataValues[channel - 1] > alarmRow.highAlarm))
					||
					(alarmRow.lowAlarmEnable && (!alarmRow.IslowAlarmNull()) && (dataValues[channel - 1] < alarmRow.lowAlarm)))
				{
					double loVal, hiVal;
					// A digital channel with both limits set is checked for a change of state
					// between the previous value and this one, not for a sustained breach.
					bool DigitalChan = channelType == ChannelType.Digital && !alarmRow.IshighAlarmNull() && !alarmRow.IslowAlarmNull();

					using (SqlConnection connection = new SqlConnection(sDBConnection))
					{
						using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(string.Empty, connection))
						using (SqlCommand sqlCommand = new SqlCommand(string.Empty, connection))
						{
							webLogger.sensordata.Clear();

							if ((!alarmRow.IsalarmAfterMinutesNull()) && (alarmRow.alarmAfterMinutes > 0))
							{
								// This connection is opened by hand for ExecuteScalar and closed
								// again before the adapter fills on the same connection.
								connection.Open();

								// With alarmAfterMinutes 15 and a sample at 10:00, the window
								// starts at 09:45.
								DateTime alarmDelay = sampleTime.AddMinutes(-alarmRow.alarmAfterMinutes);
								string sChannel = "channel" + channel.ToString(CultureInfo.InvariantCulture) + "_Data";
								// Returns the earliest non-null value after the window start, used
								// only to find out whether the window holds any sample at all.
								sqlCommand.CommandText =
									@"
										SELECT TOP (1) " + sChannel + @" 
										FROM (
											SELECT TOP (50000) " + sChannel + @" 
											FROM [dbo].[sensordata] 
											WHERE Sensor_sensorSerialNo = @SensorSerialNo 
											  AND captureTime > @alarmDelay 
											ORDER BY captureTime
											) AS sd 
										WHERE " + sChannel + " IS NOT NULL";
								sqlCommand.Parameters.Clear();
								sqlCommand.Parameters.AddWithValue("@SensorSerialNo", sensorDBSN);
								sqlCommand.Parameters.AddWithValue("@alarmDelay", alarmDelay);
								object lastVal = sqlCommand.ExecuteScalar();
								connection.Close();

								//There are no records within the AlarmAfter window of delay
								if ((lastVal == null) || (lastVal is DBNull))
									return;
								else
								{
									// Digital channels load the window oldest-first so the state
									// at its start is available; other channels load newest-first.
									lastValSet = DigitalChan;
									string order = @"ASC";
									if (!DigitalChan)
										order = @"DESC";
									sqlDataAdapter.SelectCommand.CommandText =
										@"
										SELECT 
                                            idSensorData, 
                                            " + sChannel + @", 
                                            captureTime 
										FROM (
											SELECT TOP (50000) 
                                                idSensorData, 
                                                " + sChannel + @", 
                                                captureTime 
											FROM [dbo].[sensordata] 
											WHERE Sensor_sensorSerialNo = @SensorSerialNo 
											  AND captureTime >= @alarmDelay 
											ORDER BY captureTime " + order + @"
											) AS sd 
										WHERE " + sChannel + " IS NOT NULL";

									sqlDataAdapter.SelectCommand.Parameters.Clear();
									sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@SensorSerialNo", sensorDBSN);
									sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@alarmDelay", alarmDelay);
									webLogger.sensordata.Clear();
									sqlDataAdapter.Fill(webLogger.sensordata);
								}
							}

							// A non-digital channel flagged immediate needs one stored sample;
							// digital channels and non-immediate channels need two.
							if (imediateAlarm[channel - 1] && !DigitalChan)
							{
								if (webLogger.sensordata.Count < 1)
								{
									// The fallback fetches the newest stored value regardless of
									// the delay window.
									lastValSet = false;
									//Get the last sample prior time regardless of alarmAfter
									string sChannel = "channel" + channel.ToString(CultureInfo.InvariantCulture) + "_Data";
									sqlDataAdapter.SelectCommand.CommandText =
										@"
										SELECT 
                                            TOP (1) idSensorData, 
                                            " + sChannel + @", 
                                            captureTime
										FROM (
											SELECT TOP (50000) 
                                                idSensorData, 
                                                " + sChannel + @", 
                                                captureTime 
											FROM [dbo].[sensordata]
											WHERE Sensor_sensorSerialNo = @SensorSerialNo
											ORDER BY captureTime DESC
											) AS sd
										WHERE " + sChannel + " IS NOT NULL";

									sqlDataAdapter.SelectCommand.Parameters.Clear();
									sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@SensorSerialNo", sensorDBSN);
									webLogger.sensordata.Clear();
									sqlDataAdapter.Fill(webLogger.sensordata);

									//There are no other records, there is no need to log an immediate alarm.
									if (webLogger.sensordata.Count < 1)
										return;
								}
							}
							else
							{
								// The fallback fetches the two newest non-null values; with
								// newest-first order, Last() then gives the sample before the
								// newest one.
								if (webLogger.sensordata.Count < 2)
								{
									lastValSet = false;
									string sChannel = "channel" + channel.ToString(CultureInfo.InvariantCulture) + "_Data";
									sqlDataAdapter.SelectCommand.CommandText =
										@"
										SELECT 
                                            TOP (2) idSensorData, 
                                            " + sChannel + @", 
                                            captureTime
										FROM (
											SELECT TOP (50000) 
                                                idSensorData, 
                                                " + sChannel + @", 
                                                captureTime 
											FROM [dbo].[sensordata]
											WHERE Sensor_sensorSerialNo = @SensorSerialNo
											ORDER BY captureTime DESC
											) AS sd
										WHERE "  + sChannel + " IS NOT NULL";

									sqlDataAdapter.SelectCommand.Parameters.Clear();
									sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@SensorSerialNo", sensorDBSN);
									webLogger.sensordata.Clear();
									sqlDataAdapter.Fill(webLogger.sensordata);

									//There are not enough records to compare against.
									if (webLogger.sensordata.Count < 2)
										return;
								}
							}

							// A digital alarm fires only on a transition: with both limits 0.5, a
							// previous value of 1 and a current value of 0 raise the low alarm,
							// while 0 followed by 0 raises nothing.
							if (DigitalChan)
							{
								// Get the last log value for the alarm to compare against
								double lastChannelValue = GetChannelValue(lastValSet ? webLogger.sensordata.First() : webLogger.sensordata.Last(), channel);

								// The low state is tested first; the high state is only tested
								// when the current value is not below the low limit.
								if ((alarmRow.lowAlarmEnable) && (dataValues[channel - 1] < alarmRow.lowAlarm))// New state of alarm
								{
									if (lastChannelValue > alarmRow.lowAlarm)// Last State of alarm, ensure we don't write an alarm for last occurrence
									{
										if (DataAccess.CheckIfAlarmExists(sDBConnection, sensorDBSN, alarmRow.channelNumber, alarmRow.idAlarm, DBAlarmlogAlarmType.AlarmLowLevel) == 0) // Don't allow logging duplicate alarms
										{
											// Generate the low alarm
											webLogger.alarmlog.AddalarmlogRow(CreateLevelAlarm(sensorDBSN, webLogger, alarmRow.idAlarm, DBAlarmlogAlarmType.AlarmLowLevel, null, "{\"digital\":\"Low\"}"));
											alarmDisables.Add(new ALARMDISABLE(DBAlarmlogAlarmType.AlarmLowLevel, alarmRow.idAlarm));
											// Only the in-memory row changes here; the stored
											// enable flag is changed later through the queued
											// disable.
											alarmRow.lowAlarmEnable = false;
										}
									}
								}
								else if ((alarmRow.highAlarmEnable) && (dataValues[channel - 1] > alarmRow.highAlarm)
									&& lastChannelValue < alarmRow.highAlarm)
								{
									if (DataAccess.CheckIfAlarmExists(sDBConnection, sensorDBSN, alarmRow.channelNumber, alarmRow.idAlarm, DBAlarmlogAlarmType.AlarmHighLevel) == 0) // Don't allow logging duplicate alarms
									{
										// Generate the High alarm
										webLogger.alarmlog.AddalarmlogRow(CreateLevelAlarm(sensorDBSN, webLogger, alarmRow.idAlarm, DBAlarmlogAlarmType.AlarmHighLevel, null, "{\"digital\":\"High\"}"));
										alarmDisables.Add(new ALARMDISABLE(DBAlarmlogAlarmType.AlarmHighLevel, alarmRow.idAlarm));
										alarmRow.highAlarmEnable = false;
									}
								}
							}
							else
							{
								// Non-digital channels alarm on a sustained breach: with lowAlarm
								// 5 and loaded values 3, 4 and 2, the high is 4 and a low alarm is
								// raised; one value of 6 in the window would prevent it.
								GetLowHigh(webLogger.sensordata, channel, out loVal, out hiVal);

								if ((alarmRow.lowAlarmEnable) && (!alarmRow.IslowAlarmNull()) && (alarmRow.lowAlarm > hiVal))
									if (DataAccess.CheckIfAlarmExists(sDBConnection, sensorDBSN, alarmRow.channelNumber, alarmRow.idAlarm, DBAlarmlogAlarmType.AlarmLowLevel) == 0) // Don't allow logging duplicate alarms
									{
										webLogger.alarmlog.AddalarmlogRow(CreateLevelAlarm(sensorDBSN, webLogger, alarmRow.idAlarm, DBAlarmlogAlarmType.AlarmLowLevel, alarmRow.lowAlarm));
										alarmDisables.Add(new ALARMDISABLE(DBAlarmlogAlarmType.AlarmLowLevel, alarmRow.idAlarm));
										alarmRow.lowAlarmEnable = false;
									}

								// Both directions are tested independently here, so a window can
								// raise a low and a high alarm in the same call only if both limit
								// tests hold.
								if ((alarmRow.highAlarmEnable) && (!alarmRow.IshighAlarmNull()) && (alarmRow.highAlarm < loVal))
									if (DataAccess.CheckIfAlarmExists(sDBConnection, sensorDBSN, alarmRow.channelNumber, alarmRow.idAlarm, DBAlarmlogAlarmType.AlarmHighLevel) == 0) // Don't allow logging duplicate alarms
									{
										webLogger.alarmlog.AddalarmlogRow(CreateLevelAlarm(sensorDBSN, webLogger, alarmRow.idAlarm, DBAlarmlogAlarmType.AlarmHighLevel, alarmRow.highAlarm));
										alarmDisables.Add(new ALARMDISABLE(DBAlarmlogAlarmType.AlarmHighLevel, alarmRow.idAlarm));
										alarmRow.highAlarmEnable = false;
									}
							}
						}
					} // using (SqlConnection connection = new SqlConnection(sDBConnection)) 
				} // if ((alarmRow.highAlarmEnable && (!alarmRow.IshighAlarmNull()...
			}
			catch (SqlException eSQL)
			{
				// SQL errors are logged under this method's own event id and the remaining checks
				// for the channel still run.
				CLogIF.WriteEventLogEntry(eSQL.Message, EventLogEntryType.Error, 9011);
			}
		}
		#endregion

		#region Rate of change
		private void RateOfChangeAlarm(int sensorDBSN, int channel, WebLogger.alarmRow alarmRow, ref WebLogger webLogger, ref List<ALARMDISABLE> alarmDisables)
		{
			try
			{
				if (alarmRow.rateOfChangeEnable)
				{
					// Missing settings throw ArgumentNullException, which the ArgumentException
					// handler of this method logs.
					if ((alarmRow.IsrateOfChangePeriodNull()) || (alarmRow.IsrateOfChangeNull()))
						throw new ArgumentNullException("Rate of change alarms must have both rateOfChangePeriod and rateOfChange set. Alarm ID: "
																		+ alarmRow.idAlarm.ToString(CultureInfo.InvariantCulture));
					// A period of zero or less gives no usable span, so the check ends without an
					// alarm.
					if (alarmRow.rateOfChangePeriod < 1)
						return; // cannot proceed unless a positive time span is input, no system alarms are generated

					/*
                     * rateOfChange is specified by the user as a positive or negative Rate in config units per minute.
                     */
					double minOfChange, maxOfChange, threshMaxOfChange;
					string commandText;
					DateTime lastTzo;
					int lastIdLog;

					using (SqlConnection connection = new SqlConnection(sDBConnection))
					{
						using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(string.Empty, connection))
						using (SqlCommand sqlCommand = new SqlCommand(string.Empty, connection))
						{
							DateTime capAfter, capFirst; // rate of change application window is calculated on the timed log data.

							// The window is anchored on the newest stored non-null sample of this
							// channel, not on the sample time of the current call.
							string sChannel = "channel" + channel.ToString(CultureInfo.InvariantCulture) + "_Data";
							sqlCommand.CommandText =
								@"
									SELECT TOP (1) captureTime 
									FROM (
										SELECT TOP (50000) captureTime, " + sChannel + @" 
										FROM [dbo].[sensordata] 
										WHERE Sensor_sensorSerialNo = @SensorSerialNo 
										ORDER BY [captureTime] DESC
										) AS sd 
									WHERE " + sChannel + " IS NOT NULL";
							sqlCommand.Parameters.Clear();
							sqlCommand.Parameters.AddWithValue("@SensorSerialNo", sensorDBSN);
							connection.Open();
							object val = sqlCommand.ExecuteScalar();
							connection.Close();

							if ((val == null) || (val is DBNull))
								return; // there is no base reference period to compute a rateOfChange alarm

							capFirst = (DateTime)val;
							// With the newest sample at 10:00 and a period of 15 minutes, the
							// window starts at 09:45.
							capAfter = capFirst - new TimeSpan(0, alarmRow.rateOfChangePeriod, 0);

							sqlDataAdapter.SelectCommand.CommandText =
								@"
										SELECT idSensorData, " + sChannel + @", captureTime 
										FROM (
											SELECT TOP (50000) idSensorData, " + sChannel + @", captureTime 
											FROM [dbo].[sensordata] 
											WHERE Sensor_sensorSerialNo = @SensorSerialNo 
											  AND captureTime >= @rateOfChange 
											ORDER BY captureTime DESC
											) AS sd 
										WHERE " + sChannel + " IS NOT NULL";

							sqlDataAdapter.SelectCommand.Parameters.Clear();
							sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@SensorSerialNo", sensorDBSN);
							sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@rateOfChange", capAfter);
							webLogger.sensordata.Clear();
							// Loads every non-null sample of the channel from the window start
							// onward, up to 50000 rows.
							sqlDataAdapter.Fill(webLogger.sensordata);

							//Read the current Low and High values and record the great and least of them for the change value.
							if (webLogger.sensordata.Count < 2)
								return;
							else
							{
								// The loop finds the earliest and latest capture times in the
								// window, the id of the latest sample and the lowest and highest
								// values.
								capFirst = DateTime.MaxValue;
								lastTzo = DateTime.MinValue;
								minOfChange = double.MaxValue;
								maxOfChange = double.MinValue;
								// Starts from the last table row so lastIdLog has a value before
								// the loop replaces it with the id of the latest capture time.
								lastIdLog = webLogger.sensordata.Last().idSensorData;
								foreach (WebLogger.sensordataRow dataRow in webLogger.sensordata)
								{
									if (capFirst > dataRow.captureTime)
										capFirst = dataRow.captureTime;
									if (lastTzo < dataRow.captureTime)
									{
										lastIdLog = dataRow.idSensorData;
										lastTzo = dataRow.captureTime;
									} // this records the ending log for the point to point difference
									GetIfLowHigh(dataRow, channel, ref minOfChange, ref maxOfChange);
								}

								//The alarm first capture time is later than the start of the rateOfChange period,
								//so test that there is no earlier log record for this channel.
								if (capFirst > capAfter)
								{
									// Finds the earliest sample this channel has ever stored; the
									// window already holds rows, so the result is not NULL here.
									commandText = @"SELECT MIN(captureTime) from dbo.sensordata WHERE Sensor_sensorSerialNo = @SensorSerialNo"
																			+ @" AND channel" + channel.ToString(CultureInfo.InvariantCulture)
																			+ @"_Data IS NOT NULL;";
									sqlCommand.CommandText = commandText;
									sqlCommand.Parameters.Clear();
									sqlCommand.Parameters.AddWithValue("@SensorSerialNo", sensorDBSN);
									connection.Open();
									val = sqlCommand.ExecuteScalar();
									connection.Close();

									//The earliest available log record is not before the earliest capture time; therefore no rateOfChange alarm
									//can be generated.
									if ((DateTime)val >= capFirst)
										return;
								}

								// The change is the spread between lowest and highest value in the
								// window, with no sign, so rises and falls are treated alike.
								double highRateOfChange = Math.Abs(maxOfChange - minOfChange);
								// The allowed change is scaled to the time the samples actually
								// cover: rateOfChange 3, period 15 and samples spanning 10 minutes
								// give 3 × 10 / 15 = 2, so values from 20.0 to 23.0 (spread 3)
								// raise an alarm.
								threshMaxOfChange = Math.Abs(alarmRow.rateOfChange) * (lastTzo - capFirst).TotalMinutes / alarmRow.rateOfChangePeriod;
								//check that the computed rate does not exceed the limit

								if (highRateOfChange > threshMaxOfChange)
								{
									if (DataAccess.CheckIfAlarmExists(sDBConnection, sensorDBSN, alarmRow.channelNumber, alarmRow.idAlarm, DBAlarmlogAlarmType.AlarmRateOfChange) == 0) // Don't allow logging duplicate alarms
									{
										// The alarm is tied to the latest sample in the window;
										// the threshold records period and change with invariant
										// formatting so decimals use a point.
										webLogger.alarmlog.AddalarmlogRow(CreateAlarm(sensorDBSN, webLogger, alarmRow.idAlarm, DBAlarmlogAlarmType.AlarmRateOfChange, lastIdLog, lastTzo, string.Format(CultureInfo.InvariantCulture, "{{\"period\":{0}, \"change\":{1}}}", alarmRow.rateOfChangePeriod, alarmRow.rateOfChange)));
									}

									/*
                                     * We want to stop checking for rate of change while it is already active, so we disable this alarm until
                                     * the state is cleared
                                     */
									alarmDisables.Add(new ALARMDISABLE(DBAlarmlogAlarmType.AlarmRateOfChange, alarmRow.idAlarm));
								}
							}
						}
					} // using (SqlConnection connection = new SqlConnection(sDBConnection)) 
				} // if (alarmRow.rateOfChangeEnable)
			}
			catch (ArgumentException argEx)
			{
				// Catches the ArgumentNullException raised above for missing settings, since it
				// derives from ArgumentException.
				CLogIF.WriteEventLogEntry(argEx.Message, EventLogEntryType.Error, 9012);
			}
			catch (SqlException eSQL)
			{
				CLogIF.WriteEventLogEntry(eSQL.Message, EventLogEntryType.Error, 9012);
			}
		}
		#endregion

		/// <summary>
		/// The alarm is linked to the last row of webLogger.sensordata, so that table must hold at
		/// least one row or Last() throws. A value of 12.5 becomes the threshold text
		/// {"value":12.5}; without a value the given threshold text is used as is.
		/// </summary>
		public static WebLogger.alarmlogRow CreateLevelAlarm(int sensorDBSN, WebLogger webLogger, int idAlarm, DBAlarmlogAlarmType dBAlarmlogAlarmType, float? thresholdValue = null, string threshold = null)
		{
			WebLogger.sensordataRow lastLog = webLogger.sensordata.Last();
			if (thresholdValue != null)
				threshold = string.Format(CultureInfo.InvariantCulture, "{{\"value\":{0}}}", thresholdValue);
			return CreateAlarm(sensorDBSN, webLogger, idAlarm, dBAlarmlogAlarmType, lastLog.idSensorData, lastLog.captureTime, threshold);
		}

		/// <summary>
		/// Builds a new, unacknowledged and unread alarm-log row with status 1 linked to a channel
		/// alarm and a sample, but does not add it; the caller adds it to the alarmlog table.
		/// </summary>
		public static WebLogger.alarmlogRow CreateAlarm(int sensorDBSN, WebLogger webLogger, int idAlarm, DBAlarmlogAlarmType dBAlarmlogAlarmType, int idSensorData, DateTime alarmTime, string threshold)
		{
			WebLogger.alarmlogRow alarmlogRow = webLogger.alarmlog.NewalarmlogRow();

			alarmlogRow.Alarm_idAlarm = idAlarm;
			alarmlogRow.SensorData_idSensorData = idSensorData;
			alarmlogRow.alarmActivationDateTime = alarmTime;
			alarmlogRow.alarmType = (int)dBAlarmlogAlarmType;
			alarmlogRow.alarmAcknowledged = false;
			alarmlogRow.sensorSerialNo = sensorDBSN;
			alarmlogRow.alarmStatus = 1;
			alarmlogRow.alarmRead = false;
			alarmlogRow.threshold = threshold;
			return alarmlogRow;
		}

		/// <summary>
		/// Reads the typed column for channels 1 to 4; rows come from queries that exclude NULL
		/// values of that column.
		/// </summary>
		private double GetChannelValue(WebLogger.sensordataRow row, int channel)
		{
			switch (channel)
			{
				case 1:
					return row.channel1_Data;
				case 2:
					return row.channel2_Data;
				case 3:
					return row.channel3_Data;
				case 4:
					return row.channel4_Data;
				default:
					throw new ArgumentOutOfRangeException("GetChannelValue channel parameter must be 1 to 4");
			}
		}

		// Another LINQ in WebLogger dataset would be the way to do this but this is just as easy.
		private void GetLowHigh(WebLogger.sensordataDataTable sensordataDataTable, int channel, out double loVal, out double hiVal)
		{
			// Starting values are the opposite extremes, so an empty table leaves low at MaxValue
			// and high at MinValue, and then every range or level comparison that uses them is
			// false.
			hiVal = double.MinValue;
			loVal = double.MaxValue;

			for (int i = 0; i < sensordataDataTable.Count; i++)
			{
				WebLogger.sensordataRow dataRow = sensordataDataTable[i];

				GetIfLowHigh(dataRow, channel, ref loVal, ref hiVal);
			}
		}

		/// <summary>
		/// NULL values are skipped, and a channel other than 1 to 4 leaves both bounds unchanged.
		/// </summary>
		private void GetIfLowHigh(WebLogger.sensordataRow dataRow, int channel, ref double loVal, ref double hiVal)
		{
			switch (channel)
			{
				case 1:
					if (!dataRow.Ischannel1_DataNull())
					{
						if (hiVal < dataRow.channel1_Data)
							hiVal = dataRow.channel1_Data;
						if (loVal > dataRow.channel1_Data)
							loVal = dataRow.channel1_Data;
					}
					break;
				case 2: if (!dataRow.Ischannel2_DataNull())
					{
						if (hiVal < dataRow.channel2_Data)
							hiVal = dataRow.channel2_Data;
						if (loVal > dataRow.channel2_Data)
							loVal = dataRow.channel2_Data;
					}
					break;
				case 3: if (!dataRow.Ischannel3_DataNull())
					{
						if (hiVal < dataRow.channel3_Data)
							hiVal = dataRow.channel3_Data;
						if (loVal > dataRow.channel3_Data)
							loVal = dataRow.channel3_Data;
					}
					break;
				case 4: if (!dataRow.Ischannel4_DataNull())
					{
						if (hiVal < dataRow.channel4_Data)
							hiVal = dataRow.channel4_Data;
						if (loVal > dataRow.channel4_Data)
							loVal = dataRow.channel4_Data;
					}
					break;
				default:
					return;
			}
		}

		/*
         * Local to the service is the determination of whether an alarm is currently Enabled and Active
         * 
         * The site time zone offset for the last update is used to determine the AlarmActiveDay of the week and the
         * time of day that the alarm is Active.
         */
		private bool EnabledActive(WebLogger.alarmRow alarmRow, TimeZoneInfo tziSite, DateTime sampleTime)
		{
			// A NULL channelOutOfService counts as in service; a disabled or out-of-service alarm
			// is skipped before the schedule is looked at.
			if ((!alarmRow.globalEnable) || ((!alarmRow.IschannelOutOfServiceNull()) && (alarmRow.channelOutOfService)))
				return false;
			if (!IsActiveDay(alarmRow, tziSite, sampleTime))
				return false;
			else if (!IsActiveTime(alarmRow, tziSite, sampleTime))
				return false;

			return true;
		}

		private bool IsActiveDay(WebLogger.alarmRow alarmRow, TimeZoneInfo tziSite, DateTime sampleTime)
		{
			// sampleTime is treated as UTC and converted to the site's local day; 23:30 on Sunday
			// UTC at a site two hours ahead is Monday 01:30, so enableOnMonday decides. A
			// sampleTime of Local kind makes ConvertTimeFromUtc throw ArgumentException.
			switch (TimeZoneInfo.ConvertTimeFromUtc(sampleTime, tziSite).DayOfWeek)
			{
				case DayOfWeek.Monday: return alarmRow.enableOnMonday;
				case DayOfWeek.Tuesday: return alarmRow.enableOnTuesday;
				case DayOfWeek.Wednesday: return alarmRow.enableOnWednesday;
				case DayOfWeek.Thursday: return alarmRow.enableOnThursday;
				case DayOfWeek.Friday: return alarmRow.enableOnFriday;
				case DayOfWeek.Saturday: return alarmRow.enableOnSaturday;
				case DayOfWeek.Sunday:
				default: return alarmRow.enableOnSunday;
			}
		}

		private bool IsActiveTime(WebLogger.alarmRow alarmRow, TimeZoneInfo tziSite, DateTime sampleTime)
		{
			// A quiet period applies only when both bounds are set; with either one NULL the alarm
			// is active all day.
			if (!alarmRow.IsalarmDisableStartTimeNull() && !alarmRow.IsalarmDisableEndTimeNull())
			{
				TimeSpan sampleTimeOfDay = TimeZoneInfo.ConvertTimeFromUtc(sampleTime, tziSite).TimeOfDay;
				// An end before the start means the quiet period crosses midnight: with 22:00 to
				// 06:00, 23:00 and 03:00 are quiet and 12:00 is active. Both bounds are exclusive,
				// so exactly 22:00 stays active.
				if (alarmRow.alarmDisableEndTime < alarmRow.alarmDisableStartTime)
				{
					if ((sampleTimeOfDay > alarmRow.alarmDisableStartTime) || (sampleTimeOfDay < alarmRow.alarmDisableEndTime))
						return false;
				}
				else if ((sampleTimeOfDay > alarmRow.alarmDisableStartTime) && (sampleTimeOfDay < alarmRow.alarmDisableEndTime))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Re-enables level and range alarms that are pending reset once the current value is back
		/// within the limit and a reset condition is met, writing an automated note to the latest
		/// matching alarm-log row.
		/// </summary>
		private void AutoResetChannelAlarms(int iSensorDBSN, double[] dDataValues)
		{
			try
			{
				bool resetValue;
				WebLogger webLogger;
				bool autoResetFromLimbo;

				//get the alarms that must be checked
				using (webLogger = new WebLogger())
				{
					webLogger.EnforceConstraints = false;

					using (SqlConnection connection = new SqlConnection(sDBConnection))
					{
						string commandText =
										@"
										SELECT TOP 1 
                                            autoResetFromLimbo, 
                                            autoReset 
                                        FROM dbo.advancealarmproperties 
                                        WHERE sensorSerialNo = @SensorSerialNo";

						using (SqlCommand sqlCommand = new SqlCommand(commandText, connection))
						{
							sqlCommand.Parameters.AddWithValue("@SensorSerialNo", iSensorDBSN);
							connection.Open();
							using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
							{
								// NULL flags count as false, and a sensor without an
								// advance-properties row gets both flags false, leaving only each
								// alarm's own autoReset to allow a reset.
								if (sqlDataReader.Read())
								{
									if (sqlDataReader.IsDBNull(0))
										autoResetFromLimbo = false;
									else
										autoResetFromLimbo = sqlDataReader.GetBoolean(0);

									if (sqlDataReader.IsDBNull(1))
										resetValue = false;
									else
										resetValue = sqlDataReader.GetBoolean(1);
								}
								else
								{
									// This should never happen, but just in case:
									autoResetFromLimbo = resetValue = false;
								}
							}
							connection.Close();
						}

						commandText =
									@"
									SELECT
                                       idAlarm,
                                       highAlarmEnable,
                                       lowAlarmEnable,
                                       highAlarm,
                                       lowAlarm,
                                       highRangeEnable,
                                       lowRangeEnable,
                                       highRange,
                                       lowRange,
                                       rateOfChangeEnable,
                                       rateOfChange,
                                       rateOfChangePeriod,
                                       autoReset,
                                       channelNumber
                                   FROM dbo.alarm
                                   WHERE Sensor_sensorSerialNo = @SensorSerialNo"
                                   + @" AND channelNumber <= @ChannelCount";


						using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(commandText, connection))
						{
							sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@SensorSerialNo", iSensorDBSN);
							sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@ChannelCount", dDataValues.Length);
							// As in UpdateAlarmLogs, only alarm rows for channels present in the
							// received values are loaded.
							sqlDataAdapter.Fill(webLogger.alarm);
						}

						// Only the four level and range types can be reset from channel data.
						// Rate-of-change and status alarms are left to other paths.
						// Once per type: the enum gives some values several names.
						foreach (DBAlarmlogAlarmType alarmType in Enum.GetValues(typeof(DBAlarmlogAlarmType)).Cast<DBAlarmlogAlarmType>().Distinct())
						{
							// Each of the four types is checked against every loaded alarm row, so
							// one alarm row can be reset for several types in one call.
							if ((alarmType == DBAlarmlogAlarmType.AlarmHighLevel) || (alarmType == DBAlarmlogAlarmType.AlarmLowLevel)
								|| (alarmType == DBAlarmlogAlarmType.AlarmHighRange) || (alarmType == DBAlarmlogAlarmType.AlarmLowRange))
							{
								foreach (WebLogger.alarmRow alarmRow in webLogger.alarm)
								{
									/*
                                     * skip if the channel value being tested is still beyond
                                     * the alarm triggered value, or if the alarm is not pending reset.
                                     */
									if (IsAlarmLevel(alarmType, alarmRow, dDataValues) || CAlarmEnables.IsNotPendingResetChanAlarm(alarmType, alarmRow))
										continue;
									else
									{
										// Reads only the newest alarm-log row of this alarm and
										// type; with no such row nothing is reset and the alarm
										// stays pending.
										commandText =
													@"
													SELECT
                                                         TOP 1
                                                         alarmAcknowledged
                                                         ,idAlarmLog
                                                    FROM dbo.alarmlog
                                                    WHERE Alarm_idAlarm = @idAlarm"
                                                    + @"
													AND alarmType = @alarmType"
													+ @" ORDER BY alarmActivationDateTime DESC";

										// Each alarm opens its own connection for this lookup and
										// closes it when the using block ends.
										using (SqlConnection newConnection = new SqlConnection(sDBConnection))
										using (SqlCommand sqlCommand = new SqlCommand(commandText, newConnection))
										{
											sqlCommand.Parameters.AddWithValue("@idAlarm", alarmRow.idAlarm);
											sqlCommand.Parameters.AddWithValue("@alarmType", (int)alarmType);
											newConnection.Open();
											using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
											{
												if (sqlDataReader.Read())
												{
													bool alarmAcknowledged = sqlDataReader.GetBoolean(0);

													// Any one condition resets: the sensor-wide
													// autoReset, the alarm's own autoReset, or an
													// acknowledged newest alarm when autoResetFromLimbo
													// is on. With only autoResetFromLimbo set, an
													// unacknowledged alarm stays pending.
													if (resetValue || alarmRow.autoReset || (alarmAcknowledged && autoResetFromLimbo))
													{
														// The reset flag conditions are met, remove the pending reset condition

														CAlarmEnables.EnableChanAlarm(alarmType, alarmRow.idAlarm, sDBConnection);
														// The note is attached to the newest alarm-log row
														// read above, using the localized reset and
														// automated-entry texts.
														CommonDataAccess.AlarmNoteEntry(sDBConnection, sqlDataReader.GetInt32(1), LocRM.GetString("AlarmResetNormal"), LocRM.GetString("AutomatedEntry"));
													}
												}
											}
										}
									} // if - else
								} // foreach (WebLogger.alarmRow alarmRow in webLogger.alarm)
							} // if HighLevel || LowLevel || HighRange || LowRange
						} // foreach (DBAlarmlogAlarmType alarmType in Enum.GetValues(typeof(DBAlarmlogAlarmType)))
					} // using (SqlConnection connection = new SqlConnection(sDBConnection)) 
				} // using (webLogger = new WebLogger())
			}
			catch (ArgumentException argEx)
			{
				// Logs argument errors from the reset calls; the remaining alarms of this sensor
				// are not checked after such an error.
				CLogIF.WriteEventLogEntry(argEx.Message, EventLogEntryType.Error, 9005);
			}
			catch (SqlException eSQL)
			{
				CLogIF.WriteEventLogEntry(eSQL.Message, EventLogEntryType.Error, 9005);
			}
		}

		/// <summary>
		/// Returns true while the value is still beyond the limit of the given type, whatever the
		/// enable flags say; the default branch logs the type and returns false.
		/// </summary>
		private bool IsAlarmLevel(DBAlarmlogAlarmType eAlarmType, WebLogger.alarmRow alarmRow, double[] dDataValues)
		{
			switch (eAlarmType)
			{
				case DBAlarmlogAlarmType.AlarmHighLevel:
					return (!alarmRow.IshighAlarmNull()) && (dDataValues[alarmRow.channelNumber - 1] > alarmRow.highAlarm);
				case DBAlarmlogAlarmType.AlarmLowLevel:
					return (!alarmRow.IslowAlarmNull()) && (dDataValues[alarmRow.channelNumber - 1] < alarmRow.lowAlarm);
				case DBAlarmlogAlarmType.AlarmHighRange:
					return (!alarmRow.IshighRangeNull()) && (dDataValues[alarmRow.channelNumber - 1] > alarmRow.highRange);
				case DBAlarmlogAlarmType.AlarmLowRange:
					return (!alarmRow.IslowRangeNull()) && (dDataValues[alarmRow.channelNumber - 1] < alarmRow.lowRange);
				default:
					CLogIF.WriteEventLogEntry("Unexpected alarm type:" + eAlarmType.ToString(), EventLogEntryType.Error, 9007);
					return false;
			}
		}

		/// <summary>
		/// Re-enables status (non-channel) alarms that are pending reset once their reset
		/// conditions are met, and adds an automated note to the alarm log.
		/// </summary>
		/// <param name="iSensorDBSN"></param>
		public void AutoResetStatusAlarms(int iSensorDBSN)
		{
			// Status alarms use the sensor's single advance-properties row instead of per-channel
			// alarm rows, and each reset condition is checked against the sensor's current status
			// or latest sample.
			try
			{
				bool ackConsistent;
				DateTime capTime;
				int lastIdLog;
				WebLogger webLogger;

				using (webLogger = new WebLogger())
				{
					webLogger.EnforceConstraints = false;

					using (SqlConnection connection = new SqlConnection(sDBConnection))
					{
						string commandText =
										@"
                                SELECT TOP 1
                                    idAdvanceAlarmProperty,
                                    elapsedTimeEnable,
                                    elapsedTimeWarning,
                                    autoReset,
                                    autoResetFromLimbo,
                                    digitalEnable,
                                    batteryWarnEnable,
                                    autoResetOverride
                                FROM dbo.advancealarmproperties
                                WHERE sensorSerialNo = @SensorSerialNo";

						using (SqlDataAdapter chargerAlarmAdapter = new SqlDataAdapter(commandText, connection))
						{
							chargerAlarmAdapter.SelectCommand.Parameters.AddWithValue("@SensorSerialNo", iSensorDBSN);
							chargerAlarmAdapter.Fill(webLogger.advancealarmproperties);

							// A sensor without advance properties has no status alarms, so the
							// method ends here.
							if (webLogger.advancealarmproperties.Count == 0)
								return;

							commandText =
							@"
                                    SELECT
                                       idAlarm,
                                       highAlarmEnable,
                                       lowAlarmEnable,
                                       highAlarm,
                                       lowAlarm,
                                       highRangeEnable,
                                       lowRangeEnable,
                                       highRange,
                                       lowRange,
                                       rateOfChangeEnable,
                                       rateOfChange,
                                       rateOfChangePeriod,
                                       autoReset,
                                       channelNumber
                                    FROM dbo.alarm
                                    WHERE Sensor_sensorSerialNo = @SensorSerialNo";


							// The same adapter and its @SensorSerialNo parameter are reused to
							// load the alarm rows.
							chargerAlarmAdapter.SelectCommand.CommandText = commandText;
							chargerAlarmAdapter.Fill(webLogger.alarm);
						}

						// Once per type: the enum gives some values several names.
						foreach (DBAlarmlogAlarmType alarmType in Enum.GetValues(typeof(DBAlarmlogAlarmType)).Cast<DBAlarmlogAlarmType>().Distinct())
						{
							//the Alarm attribute defines what can and cannot be done for reactivation of 
							//State enabled alarms
							ChanAlarm[] chanAlarms = typeof(DBAlarmlogAlarmType).GetField(alarmType.ToString())
																				  .GetCustomAttributes(typeof(ChanAlarm), false) as ChanAlarm[];

							//there is no state alarm for this attribute
							if ((chanAlarms.Length == 0) || (chanAlarms[0].ChannelDataAlarm))
								continue;

							// Work is done only for types that are pending reset in the
							// advance-properties row.
							if (!CAlarmEnables.IsNotPendingResetAdvAlarm(alarmType, webLogger.advancealarmproperties[0]))
							{
								commandText =
												@"
									SELECT
                                         TOP 1
                                         alarmAcknowledged
                                         ,idAlarmLog
                                    FROM dbo.alarmlog
                                    WHERE AdvanceAlarmProperties_idAdvanceAlarmProperty = @idAdvanceAlarmProperty"
									+ @" AND alarmType = @alarmType"
									+ @" ORDER BY alarmActivationDateTime DESC";

								using (SqlConnection newConnection = new SqlConnection(sDBConnection))
								using (SqlCommand sqlCommand = new SqlCommand(commandText, newConnection))
								{
									sqlCommand.Parameters.AddWithValue("@idAdvanceAlarmProperty", webLogger.advancealarmproperties[0].idAdvanceAlarmProperty);
									sqlCommand.Parameters.AddWithValue("@alarmType", (int)alarmType);
									newConnection.Open();
									using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
									{
										if (sqlDataReader.Read())
										{
											// The newest alarm-log row of this type supplies the
											// acknowledgement state and the id the note is
											// attached to; with no row the type is skipped.
											ackConsistent = sqlDataReader.GetBoolean(0);
											lastIdLog = sqlDataReader.GetInt32(1);
										}
										else
											continue;
									}

									// The command is reused on the same open connection after the
									// first reader has been disposed.
									sqlCommand.CommandText = "SELECT sensorStatus, digital FROM sensor WHERE sensorSerialNo = @SensorSerialNo";
									sqlCommand.Parameters.Clear();
									sqlCommand.Parameters.AddWithValue("@SensorSerialNo", iSensorDBSN);

									using (SqlDataReader newSqlDataReader = sqlCommand.ExecuteReader())
									{
										newSqlDataReader.Read();

										// autoResetOverride also allows a reset here, besides the
										// sensor autoReset and acknowledgement with
										// autoResetFromLimbo.
										if (webLogger.advancealarmproperties[0].autoReset || webLogger.advancealarmproperties[0].autoResetOverride ||
											(ackConsistent && webLogger.advancealarmproperties[0].autoResetFromLimbo))
										{
											switch (alarmType)
											{
												case DBAlarmlogAlarmType.AlarmDigitalState:
													// The digital alarm resets when it is disabled and
													// the lowest bit of the sensor's digital value is
													// clear: a value of 6 resets, 5 does not.
													if ((!webLogger.advancealarmproperties[0].digitalEnable) && ((newSqlDataReader.GetInt32(1) & 0x00000001) == 0))
													{
														CAlarmEnables.EnableAdvanceAlarm(alarmType, webLogger.advancealarmproperties[0].idAdvanceAlarmProperty, sDBConnection);
														CommonDataAccess.AlarmNoteEntry(sDBConnection, lastIdLog, LocRM.GetString("AlarmResetNormal"), LocRM.GetString("AutomatedEntry"));
													}
													break;

												case DBAlarmlogAlarmType.AlarmElapsedTime:
													// The reader is closed first because the connection
													// can have only one open data reader while the
													// command runs again.
													newSqlDataReader.Close();
													sqlCommand.CommandText =
														"SELECT TOP 1 captureTime FROM dbo.sensordata WHERE"
														+ " Sensor_sensorSerialNo = @SensorSerialNo"
														+ " ORDER BY captureTime DESC";


													// The parameter set above is still attached, so this
													// reads the newest capture time of any channel of
													// this sensor.
													capTime = (DateTime)sqlCommand.ExecuteScalar();

													// Resets when the newest sample is within the
													// warning time: with a warning of 60 minutes, a
													// sample at 09:30 and UtcNow 10:00 gives 10:30,
													// later than now, so the alarm resets; a sample at
													// 08:45 does not.
													if ((!webLogger.advancealarmproperties[0].elapsedTimeEnable)
														&& ((!webLogger.advancealarmproperties[0].IselapsedTimeWarningNull()) && (webLogger.advancealarmproperties[0].elapsedTimeWarning > 0))
														&& ((capTime.AddMinutes(webLogger.advancealarmproperties[0].elapsedTimeWarning) > DateTime.UtcNow)))
													{
														CAlarmEnables.EnableAdvanceAlarm(alarmType, webLogger.advancealarmproperties[0].idAdvanceAlarmProperty, sDBConnection);
														CommonDataAccess.AlarmNoteEntry(sDBConnection, lastIdLog, LocRM.GetString("AlarmResetNormal"), LocRM.GetString("AutomatedEntry"));
													}
													break;

												case DBAlarmlogAlarmType.AlarmBattery: // we could insert a battery read test between the sensor and its data, but don't bother
													// The battery alarm resets when the sensor status is
													// NULL or no longer contains the text "Battery:".
													if ((!webLogger.advancealarmproperties[0].batteryWarnEnable) && ((newSqlDataReader.IsDBNull(0)) ||
														((!newSqlDataReader.IsDBNull(0))
															&& ((newSqlDataReader.GetString(0)).IndexOf(@"Battery:") == -1))))
													{
														CAlarmEnables.EnableAdvanceAlarm(alarmType, webLogger.advancealarmproperties[0].idAdvanceAlarmProperty, sDBConnection);
														CommonDataAccess.AlarmNoteEntry(sDBConnection, lastIdLog, LocRM.GetString("AlarmResetNormal"), LocRM.GetString("AutomatedEntry"));
													}
													break;
											} // switch (alarmType)
										} // if...autoresets
									} // using (SqlDataReader newSqlDataReader = sqlCommand.ExecuteReader())
								} // using (SqlConnection newConnection = new SqlConnection(sDBConnection)) 
							} // if...!CAlarmEnables.IsNotPending
						} // foreach (DBAlarmlogAlarmType alarmType in Enum.GetValues(typeof(DBAlarmlogAlarmType)))
					} // using (SqlConnection connection = new SqlConnection(sDBConnection)) 
				} // using (webLogger = new WebLogger())
			}
			catch (ArgumentException argEx)
			{
				CLogIF.WriteEventLogEntry(argEx.Message, EventLogEntryType.Error, 9008);
			}
			catch (SqlException eSQL)
			{
				// SQL errors are logged and then thrown again to the caller, unlike the
				// data-driven checks, which only log them.
				CLogIF.WriteEventLogEntry(eSQL.Message, EventLogEntryType.Error, 9008);

				throw eSQL;
			}
		}
		// AutoResetStatusAlarms()

		/// <summary>
		/// This subroutine monitors the status of several non-Log data channels:
		/// Battery Low and Door Open.
		/// </summary>
		/// <param name="iSensorDBSN">unique sensor serial no (not the factory serial no)</param>
		/// <param name="dtStatus">status time of sensor battery level, or door open (digital)</param>
		/// <param name="eAlarm">status check requested</param>
		public void StatusAlarm(int iSensorDBSN, DateTime dtStatus, STATUSALARM eAlarm)
		{
			bool siteEnableAlarm = FeatureAuthorisation.Sites; // Check for alarm datachannel processing.

			try
			{
				// A status for the same sensor, time and enum value that is already logged is
				// ignored, so a repeated report does not write a second alarm.
				if (DataAccess.IsDuplicateAlarm(sDBConnection, iSensorDBSN, dtStatus, (int)eAlarm))
				{
					return;
				}

				WebLogger.alarmlogRow alarmlogRow;

				// A null result means no site was found for the sensor and is logged; false means
				// the site's alarms are switched off and the status is ignored without logging.
				bool? siteAlarmsActive = DataAccess.AreSiteAlarmsActive(sDBConnection, iSensorDBSN);
				if (siteAlarmsActive == null)
				{
					CLogIF.WriteEventLogEntry("Site not found for sensorDBSN : " + iSensorDBSN.ToString(CultureInfo.InvariantCulture), EventLogEntryType.Error, 9009);
					return;
				}
				else if (siteAlarmsActive == false)
				{
					return;
				}

				using (WebLogger webLogger = new WebLogger())
				{
					webLogger.EnforceConstraints = false;

					using (SqlConnection connection = new SqlConnection(sDBConnection))
					{
						string commandText =
							"SELECT TOP 1 idAdvanceAlarmProperty, alarmReactivationTime, autoReset, autoResetFromLimbo, "
							+ "globalDigitalEnable, digitalEnable, batteryWarnEnable FROM dbo.advancealarmproperties "
							+ "WHERE sensorSerialNo = @SensorSerialNo";

						using (SqlDataAdapter chargerAlarmAdapter = new SqlDataAdapter(commandText, connection))
						{
							chargerAlarmAdapter.SelectCommand.Parameters.AddWithValue("@SensorSerialNo", iSensorDBSN);
							chargerAlarmAdapter.Fill(webLogger.advancealarmproperties);

							// Without advance properties there is nothing to check or write for
							// this status.
							if (webLogger.advancealarmproperties.Count == 0)
								return;

							switch (eAlarm)
							{
								#region Battery OK
								case STATUSALARM.BatteryOK:
									/*
									 * When the battery alarm is pending reset, re-enable it if autoReset is set,
									 * or autoResetFromLimbo is set and the alarm was acknowledged, or once the
									 * reactivation time after acknowledgement has passed.
									 */
									if (!webLogger.advancealarmproperties[0].batteryWarnEnable)
									{
										// Reads only the newest battery alarm-log row for this
										// sensor's advance properties.
										using (SqlCommand sqlCommand = new SqlCommand(
											"SELECT TOP 1 idAlarmLog, alarmAcknowledged, alarmAcknowledgedDateTime FROM dbo.alarmlog "
													+ "WHERE AdvanceAlarmProperties_idAdvanceAlarmProperty = @idAdvanceAlarmProperty"
													+ " AND alarmType = @alarmType"
													+ " ORDER BY alarmActivationDateTime DESC",
											connection))
										{
											sqlCommand.Parameters.AddWithValue("@idAdvanceAlarmProperty", webLogger.advancealarmproperties[0].idAdvanceAlarmProperty);
											sqlCommand.Parameters.AddWithValue("@alarmType", (int)DBAlarmlogAlarmType.AlarmBattery);
											connection.Open();
											using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
											{
												if (sqlDataReader.Read())
												{
													// autoReset alone, or autoResetFromLimbo with an
													// acknowledged alarm, clears the pending state at
													// once.
													if (webLogger.advancealarmproperties[0].autoReset || (webLogger.advancealarmproperties[0].autoResetFromLimbo && sqlDataReader.GetBoolean(1)))
													{
														// The autoreset or limbo conditions are met, remove the pending reset condition
														CAlarmEnables.EnableAdvanceAlarm(DBAlarmlogAlarmType.AlarmBattery, webLogger.advancealarmproperties[0].idAdvanceAlarmProperty, sDBConnection);
														CommonDataAccess.AlarmNoteEntry(sDBConnection, sqlDataReader.GetInt32(0), LocRM.GetString("AlarmResetNormal"), LocRM.GetString("AutomatedEntry"));
													}
													else if (sqlDataReader.GetBoolean(1) &&
                                                             !webLogger.advancealarmproperties[0].IsalarmReactivationTimeNull() && (webLogger.advancealarmproperties[0].alarmReactivationTime > 0))
													{
														// This ArgumentNullException is caught by the
														// ArgumentException handler below and logged.
														if (sqlDataReader.IsDBNull(2))
															throw new System.ArgumentNullException("Acknowledged alarms must have alarmAcknowledgedDateTime set. alarmlog ID: " + sqlDataReader.GetInt32(0).ToString(CultureInfo.InvariantCulture));

														if ((sqlDataReader.GetDateTime(2)).AddMinutes(webLogger.advancealarmproperties[0].alarmReactivationTime) < dtStatus)
														{
															// The reactivation timeout passed, remove the pending reset condition
															CAlarmEnables.EnableAdvanceAlarm(DBAlarmlogAlarmType.AlarmBattery, webLogger.advancealarmproperties[0].idAdvanceAlarmProperty, sDBConnection);
															CommonDataAccess.AlarmNoteEntry(sDBConnection, sqlDataReader.GetInt32(0), LocRM.GetString("AlarmResetTimeout"), LocRM.GetString("AutomatedEntry"));
														}
													}
												}
											}
										}
									}
									break;
								#endregion

								#region Battery Warnning
								case STATUSALARM.BatteryWarnning:
									/*
                                     * Write a battery alarm when the battery warning is enabled, then
                                     * disable the warning until the alarm is reset.
                                     */
									if (webLogger.advancealarmproperties[0].batteryWarnEnable)
									{
										// A status alarm is linked to the advance-properties row
										// rather than to a channel alarm or a sample, and its
										// activation time is the status time.
										alarmlogRow = webLogger.alarmlog.NewalarmlogRow();

										alarmlogRow.AdvanceAlarmProperties_idAdvanceAlarmProperty = webLogger.advancealarmproperties[0].idAdvanceAlarmProperty;
										alarmlogRow.alarmActivationDateTime = dtStatus;
										alarmlogRow.alarmType = (int)DBAlarmlogAlarmType.AlarmBattery;
										alarmlogRow.alarmAcknowledged = false;
										alarmlogRow.sensorSerialNo = iSensorDBSN;
										alarmlogRow.alarmStatus = 1;
										alarmlogRow.alarmRead = false;
										alarmlogRow.threshold = "{\"digital\":\"UnitSet\"}";
										webLogger.alarmlog.AddalarmlogRow(alarmlogRow);
										// The disable is written to the database straight away,
										// not queued as in the channel checks.
										CAlarmEnables.SetAdvanceAlarmEnable(DBAlarmlogAlarmType.AlarmBattery, webLogger.advancealarmproperties[0].idAdvanceAlarmProperty, sDBConnection, false);
									}
									break;
								#endregion

								#region Digital - Door Open
								case STATUSALARM.Digital:
									/*
									 * Write a digital state alarm when digital alarms are enabled, then
									 * disable the digital alarm until it is reset.
									 */
									if (webLogger.advancealarmproperties[0].globalDigitalEnable && webLogger.advancealarmproperties[0].digitalEnable)
									{
										// Digital alarms need both the global and the per-sensor
										// digital enable flags.
										alarmlogRow = webLogger.alarmlog.NewalarmlogRow();

										alarmlogRow.AdvanceAlarmProperties_idAdvanceAlarmProperty = webLogger.advancealarmproperties[0].idAdvanceAlarmProperty;
										alarmlogRow.alarmActivationDateTime = dtStatus;
										alarmlogRow.alarmType = (int)DBAlarmlogAlarmType.AlarmDigitalState;
										alarmlogRow.alarmAcknowledged = false;
										alarmlogRow.sensorSerialNo = iSensorDBSN;
										alarmlogRow.alarmStatus = 1;
										alarmlogRow.alarmRead = false;
										alarmlogRow.threshold = "{\"digital\": \"Closed\"}";
										webLogger.alarmlog.AddalarmlogRow(alarmlogRow);
										CAlarmEnables.SetAdvanceAlarmEnable(DBAlarmlogAlarmType.AlarmDigitalState, webLogger.advancealarmproperties[0].idAdvanceAlarmProperty, sDBConnection, false);
									}
									break;
								#endregion

								#region SerialNumber
								// A serial-number status writes nothing, so the common block below
								// has no rows to save.
								case STATUSALARM.SerialNumber:
									/*
									* code removed from here because device drivers tend to report that they are not serialized if
									* they are offline when this alarm is checked for, or if the data collections get re-made afresh
									* on a server
									*/
									break;
								#endregion
							} // switch (eAlarm)

							#region Common
							// BatteryOK and SerialNumber add no rows, so only a warning or digital
							// status reaches the save and notification steps.
							if (webLogger.alarmlog.Count > 0)
							{
								using (WebLoggerTableAdapters.alarmlogTableAdapter alarmlogTableAdapter = new WebLoggerTableAdapters.alarmlogTableAdapter())
								{
									alarmlogTableAdapter.Connection = connection;
									alarmlogTableAdapter.Update(webLogger.alarmlog);
								}

								//Update the alarm SR2's.
								if (webLogger.alarmlog.First().alarmType != (int)DBAlarmlogAlarmType.AlarmHighLevel)
								{
									sr2AlarmOutput.SetAlarmOutput(iSensorDBSN);
								}

								//Notify email notifications
								foreach (WebLogger.alarmlogRow notifyAlarmlogRow in webLogger.alarmlog)
									if (notifyAlarmlogRow.alarmActivationDateTime > DateTime.UtcNow.AddHours(iMaxNotificationHours))
										AlarmNotificationsHandlerLib.NewAlarm(notifyAlarmlogRow.idAlarmLog);
							}
							#endregion
						} // using (SqlDataAdapter chargerAlarmAdapter = new SqlDataAdapter(commandText, connection))
					} // using (SqlConnection connection = new SqlConnection(sDBConnection)) 
				} // using (WebLogger webLogger = new WebLogger())
			}
			catch (ArgumentException argEx)
			{
				// Catches the missing-acknowledgement-time error from the BatteryOK branch among
				// other argument errors.
				CLogIF.WriteEventLogEntry(argEx.Message, EventLogEntryType.Error, 9009);
			}
			catch (SqlException eSQL)
			{
				// SQL errors are logged and thrown again, as in AutoResetStatusAlarms.
				CLogIF.WriteEventLogEntry(eSQL.Message, EventLogEntryType.Error, 9009);
				throw eSQL;
			}
		}
		// StatusAlarm()

		#region Door
		private void DoorAlarm(int sensorDBSN, WebLogger.alarmRow alarmRow, double cumulativeMins, ref WebLogger webLogger, ref List<ALARMDISABLE> alarmDisables)
		{
			// The channel value is compared as minutes: with alarmAfterMinutes 15, a value of 20
			// raises the door alarm and 15 does not.
			if ((alarmRow.highAlarmEnable) && (!alarmRow.IsalarmAfterMinutesNull()) && (cumulativeMins > alarmRow.alarmAfterMinutes))
			{
				try
				{
					using (SqlConnection sqlConnection = new SqlConnection(sDBConnection))
					using (SqlCommand sqlCommand = new SqlCommand(
						@"SELECT TOP 1 idSensorData, captureTime FROM dbo.sensordata WHERE Sensor_sensorSerialNo = @SensorSerialNo"
															+ " ORDER BY captureTime DESC;", sqlConnection))
					{
						sqlCommand.Parameters.AddWithValue("@SensorSerialNo", sensorDBSN);
						sqlConnection.Open();
						// The alarm is tied to the newest stored sample of this sensor, whatever
						// channel it carries.
						using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
						{
							sqlDataReader.Read();  // cumulative alarm after minutes is not zero, because there are these records somewhere.
							if (DataAccess.CheckIfAlarmExists(sDBConnection, sensorDBSN, alarmRow.channelNumber, alarmRow.idAlarm, DBAlarmlogAlarmType.AlarmHighLevel) == 0)
								webLogger.alarmlog.AddalarmlogRow(CreateAlarm(sensorDBSN, webLogger, alarmRow.idAlarm, DBAlarmlogAlarmType.AlarmHighLevel,
									sqlDataReader.GetInt32(0), sqlDataReader.GetDateTime(1), "{\"digital\": \"Open\"}"));
						}
					}
					// The disable is queued whether or not a new alarm-log row was added, since a
					// matching alarm may already exist.
					alarmDisables.Add(new ALARMDISABLE(DBAlarmlogAlarmType.AlarmHighLevel, alarmRow.idAlarm));
				}
				catch (SqlException eSQL)
				{
					// Only SQL errors are handled here; other exceptions reach the calling method.
					CLogIF.WriteEventLogEntry(eSQL.Message, EventLogEntryType.Error, 9015);
				}
			}
		}
		#endregion

		/// <summary>
		/// Alarms for cellular only devices.
		/// Only the alarm of channel 1 is checked.
		/// </summary>
		/// <param name="sensorDBSN"></param>
		/// <param name="sampleTime"></param>
		/// <param name="channelType"></param>
		/// <param name="dataValue"></param>
		public void NewMobileData(int sensorDBSN, DateTime sampleTime, ChannelType channelType, double dataValue)
		{
			// Follows the UpdateAlarmLogs pattern for a device with a single value, but without
			// the instance lock.
			List<ALARMDISABLE> alarmDisables = new List<ALARMDISABLE>();
			try
			{
				WebLogger webLogger;
				using (webLogger = new WebLogger())
				{
					webLogger.EnforceConstraints = false;
					using (SqlConnection connection = new SqlConnection(sDBConnection))
					{
						string timeZone;
						using (SqlCommand sqlCommand = new SqlCommand(
							"SELECT timeZone FROM dbo.sites S JOIN dbo.gridsensor GS ON S.idSites = GS.idSites WHERE GS.sensorSerialNo = @SensorSerialNo",
							connection))
						{
							sqlCommand.Parameters.AddWithValue("@SensorSerialNo", sensorDBSN);
							connection.Open();
							// A NULL time zone or a sensor with no site row both give null here.
							timeZone = sqlCommand.ExecuteScalar() as string;
							connection.Close();
						}

						// Only the channel 1 alarm row is loaded, and without the rate-of-change
						// columns, so only door, level and range checks run.
						using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(
							@"SELECT idAlarm, channelOutOfService, globalEnable, highAlarmEnable, lowAlarmEnable, highAlarm, lowAlarm, alarmAfterMinutes, globalRangeEnable, highRangeEnable, lowRangeEnable, highRange, lowRange, " +
							@"alarmDisableStartTime, alarmDisableEndTime, enableOnMonday, enableOnTuesday, enableOnWednesday, enableOnThursday, enableOnFriday, enableOnSaturday, enableOnSunday, channelNumber " +
							@"FROM dbo.alarm WHERE Sensor_sensorSerialNo = @SensorSerialNo"
							+ " AND channelNumber = 1;", connection))
						{
							sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@SensorSerialNo", sensorDBSN);
							webLogger.alarm.Clear();
							sqlDataAdapter.Fill(webLogger.alarm);
							if (webLogger.alarm.Count > 0)
							{
								WebLogger.alarmRow alarmRow = (WebLogger.alarmRow)webLogger.alarm.Rows[0];

								// Here a missing site time zone skips every check, where
								// UpdateAlarmLogs falls back to UTC.
								if ((timeZone == null) || !EnabledActive(alarmRow, TimeZoneInfo.FindSystemTimeZoneById(timeZone), sampleTime))
								{
									// No site time zone, or the alarm is disabled or outside its active schedule.
								}
								else if (channelType == ChannelType.Door)
									DoorAlarm(sensorDBSN, alarmRow, dataValue, ref webLogger, ref alarmDisables);
								else
								{
									// The single value becomes one-element arrays for channel 1,
									// flagged immediate so one stored sample can be enough for the
									// level and range checks.
									double[] dataValues = { dataValue };
									bool[] immediateAlarms = { true };
									LevelAlarms(sensorDBSN, sampleTime, 1, alarmRow, dataValues, immediateAlarms, channelType, ref webLogger, ref alarmDisables);
									RangeAlarms(sensorDBSN, sampleTime, 1, alarmRow, dataValues, immediateAlarms, ref webLogger, ref alarmDisables);
								}
							}
						} // using sqlDataAdaptor
						// Saves and notifies like UpdateAlarmLogs; this path does not update the
						// alarm outputs.
						if (webLogger.alarmlog.Count > 0)
						{
							using (WebLoggerTableAdapters.alarmlogTableAdapter alarmlogTableAdapter = new WebLoggerTableAdapters.alarmlogTableAdapter())
							{
								alarmlogTableAdapter.Connection = connection;
								alarmlogTableAdapter.Update(webLogger.alarmlog);
							}

							//Notify email notifications
							foreach (WebLogger.alarmlogRow alarmlogRow in webLogger.alarmlog)
								if (alarmlogRow.alarmActivationDateTime > DateTime.UtcNow.AddHours(iMaxNotificationHours))
									AlarmNotificationsHandlerLib.NewAlarm(alarmlogRow.idAlarmLog);
						} // if (webLogger.alarmlog.Count > 0)
					} // using connection
				} // using webLogger
			}
			catch (InvalidTimeZoneException ztEx)
			{
				// Time-zone and SQL errors are logged and swallowed; other exceptions reach the
				// caller.
				CLogIF.WriteEventLogEntry(ztEx.Message, EventLogEntryType.Error, 9016);
			}
			catch (TimeZoneNotFoundException ztEx)
			{
				CLogIF.WriteEventLogEntry(ztEx.Message, EventLogEntryType.Error, 9016);
			}
			catch (SqlException eSQL)
			{
				CLogIF.WriteEventLogEntry(eSQL.Message, EventLogEntryType.Error, 9016);
			}
		}
		// NewMobileData()
		public void Dispose()
		{
			// Repeated calls do nothing; the first disposes the alarm-output object and clears the
			// field.
			if (!bDisposed)
			{
				bDisposed = true;
				if (sr2AlarmOutput != null)
				{
					sr2AlarmOutput.Dispose();
					sr2AlarmOutput = null;
				}
			}
		}
	}
}
