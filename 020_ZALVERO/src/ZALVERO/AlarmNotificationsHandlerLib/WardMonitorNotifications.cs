/*
 * Prints an alarm ticket for a ward monitor printer. It looks up the printer assigned to the
 * sensor, reads sensor and alarm details through DataAccess, and builds a list of LINETEXT lines,
 * each with its own font, which it hands to AlarmPrint. Channel alarms add lines for channel,
 * parameter, reading and limit. Other alarm types add a category line instead. The activation time
 * is converted from UTC into the sensor's own time zone before it is printed.
 */
namespace ZALVERO.AlarmNotificationsHandlerLib
{
	using System;
	using System.Drawing;
	using System.Resources;
	using System.Diagnostics;
	using System.Data;
    using System.Collections.Generic;

    using ZALVERO.WebLogDatabaseTypes;
	using ZALVERO.EmailClient;
	using ZALVERO.SensorDefinitions;
    
    using ServiceLogging;

    internal class WardMonitorNotifications
	{
		/// <summary>
		/// Day, abbreviated month name, four-digit year and 24-hour time, used for the printed
		/// activation time.
		/// </summary>
		private const string DATE_FORMAT = "dd/MMM/yyyy HH:mm:ss";
		
		string dbConnection;
		ResourceManager locRM;
		SensorDefinitions.SensorDefs sensorDefs;

        internal WardMonitorNotifications(string dbConnection)
		{
			this.dbConnection = dbConnection; 
			
			// Each key read from this manager returns a format string that string.Format fills
			// with the sensor or alarm values below.
			locRM = new ResourceManager("ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings",
				typeof(WardMonitorNotifications).Assembly);
				
			sensorDefs = new SensorDefinitions.SensorDefs();
		}

		// <summary>
		// WardMonitor - generate an alarm print ticket for printer for this print daemon
		// </summary>
		internal void NewAlarm(Int32 sensorDBSN, Int32 idAlarm, Int32 idAlarmLog, Int32 idSensorData, DBAlarmlogAlarmType alarmType, DateTime alarmActivationDateTime)
		{
			try
			{
				string printerName = DataAccess.WmPrinterFromSensor(dbConnection, sensorDBSN);
				// With no printer configured, no ticket is built and no further database queries
				// are made.
				if (string.IsNullOrWhiteSpace(printerName)) return;

				var sensorInfo = DataAccess.WmSensorInfo(dbConnection, sensorDBSN);

				// header, spacing and footer lines all go into one list

				var headerText = new List<LINETEXT>();
				var font = new Font("Arial", 14, FontStyle.Regular);
				headerText.Add(new LINETEXT(string.Format(locRM.GetString("WMControlDeviceGroup"), sensorInfo.controlDeviceGroup), new Font("Arial", 18, FontStyle.Bold | FontStyle.Underline)));
				headerText.Add(new LINETEXT(" ", font));
				headerText.Add(new LINETEXT(string.Format(locRM.GetString("SiteName"), sensorInfo.site), font));
				headerText.Add(new LINETEXT(string.Format(locRM.GetString("SensorName"), sensorInfo.name), font));
				headerText.Add(new LINETEXT(string.Format(locRM.GetString("SensorSN"), sensorInfo.hardwareSerialNumber), font));

				// This prefix is joined with the alarmType name to form a resource key. It stays
				// unchanged except for relay-status and digital channels, which switch it to
				// "DBDAT".
				string alarmTypeText = "DBNAT"; // no alarm type

				if (DatabaseTypes.IsChannelAlarm(alarmType))
				{
					var alarmInfo = DataAccess.WmAlarmInfo(dbConnection, sensorDBSN, idAlarm, idSensorData, alarmType);

					headerText.Add(new LINETEXT(string.Format(locRM.GetString("EmailChanNo"), alarmInfo.channel), font));
					headerText.Add(new LINETEXT(string.Format(locRM.GetString("Parameter"), alarmInfo.parameter), font));

					// The channel number is 1-based while the channel definitions are indexed from
					// zero, so channel 3 reads index 2.
					ChannelType channelType = sensorDefs[sensorInfo.sensorType][(int)(alarmInfo.channel - 1)].type;

					// Relay-status and digital channels have no numeric reading or limit, so their
					// reading and level lines are left out.
					bool isIOorC_FChannel =
						channelType == ChannelType.RELAYSTATUS || channelType == ChannelType.DIGITAL;

					if (isIOorC_FChannel)
					{
						alarmTypeText = "DBDAT";
					}
					else
					{
						headerText.Add(new LINETEXT(string.Format(locRM.GetString("SensorReading"), alarmInfo.reading.ToString("F2"), alarmInfo.units), font));
					}

					headerText.Add(new LINETEXT(string.Format(locRM.GetString("AlarmType"), locRM.GetString(alarmTypeText + alarmType.ToString())), font));

					if (!isIOorC_FChannel)
					{
						string alarmLevelText = string.Format(locRM.GetString("AlarmLevel"), alarmInfo.limit.ToString("f2"), alarmInfo.units);
						// When roc has a value, the period text is appended to the same alarm
						// level line rather than printed as a separate line.
						if (alarmInfo.roc != null)
						{
							alarmLevelText += string.Format(locRM.GetString("Period"), alarmInfo.roc.Value.ToString());
						}
						headerText.Add(new LINETEXT(alarmLevelText, font));
					}
				}
				else
				{
					// For non-channel alarms, digital and diagnostic types get a category line.
					// Every other type gets only the alarm type line.
					if (alarmType == DBAlarmlogAlarmType.ENABLEDDIGITAL_ACTIVE)
					{
						headerText.Add(new LINETEXT(locRM.GetString("Digital"), font));
					}
					else if (alarmType == DBAlarmlogAlarmType.DIAGNOSTIC_ACTIVE || alarmType == DBAlarmlogAlarmType.DIAGNOSTIC_INACTIVE)
					{
						headerText.Add(new LINETEXT(locRM.GetString("Hardware"), font));
					}
					headerText.Add(new LINETEXT(string.Format(locRM.GetString("AlarmType"), locRM.GetString(alarmTypeText + alarmType.ToString())), font));
				}
				// A null time zone id throws ArgumentNullException, which is caught below. An
				// unknown id throws a different exception that is not caught here.
				var timeConv = TimeZoneInfo.ConvertTimeFromUtc(alarmActivationDateTime, TimeZoneInfo.FindSystemTimeZoneById(sensorInfo.timeZone));
				headerText.Add(new LINETEXT(string.Format(locRM.GetString("DateTime"), timeConv.ToString(DATE_FORMAT)), font));

				// spacing
				var spacer1font = new Font("Arial", 45, FontStyle.Regular);
				// Two tall blank lines leave space between the alarm details and the
				// action-required footer.
				headerText.Add(new LINETEXT(" ", spacer1font));
				headerText.Add(new LINETEXT(" ", spacer1font));

				// footer
				headerText.Add(new LINETEXT(locRM.GetString("WMActionRequired"), new Font("Arial", 18, FontStyle.Bold | FontStyle.Underline)));
				headerText.Add(new LINETEXT(" ", font));
				headerText.Add(new LINETEXT(DataAccess.WmAlarmDescription(dbConnection, sensorDBSN), new Font("Arial", 14, FontStyle.Bold)));

				// fire off the print
				new AlarmPrint(headerText, printerName);
			}
			catch (ArgumentNullException ex)
			{
				// Only ArgumentNullException is logged, under event id 25202. Any other exception
				// propagates to the caller.
				CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 25202);
			}
		}
	}
}
