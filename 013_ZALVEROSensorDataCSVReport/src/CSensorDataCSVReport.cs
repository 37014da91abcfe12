/*
 * Builds a CSV report of sensor readings over the report's date range and exports it as a report
 * plugin under a display name. RunReport first loads the report's sensors and their
 * non-compensation channels over two connections, then queries each sensor's readings in turn and
 * lays each sensor's block of columns beside the previous ones, row by row. A header row, an
 * empty-data marker when needed, a footer and per-sensor alarm limits follow, and the result is
 * saved to file and/or emailed. Any failure is logged and reported as false.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using ZALVERO.AlarmNotificationsHandlerLib;
using ZALVERO.ReportInterface;
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;

namespace ZALVERO.SensorDataCSVReport
{
	[Export(typeof(IReportInterface))]
	[ExportMetadata("ReportName", "Sensor Data CSV Report")]
	public class CSensorDataCSVReport : CCSVReport, IReportInterface
	{
		/// <summary>
		/// The channel column list is prefixed to this, so captureTime comes after every channel
		/// column; the start bound is inclusive and the end bound exclusive.
		/// </summary>
		protected const string WEEK_QUERY = ", captureTime FROM dbo.sensordata WHERE Sensor_sensorSerialNo = {0} AND captureTime >= '{1}' AND captureTime < '{2}' ORDER BY captureTime";

		/// <summary>
		/// Registers the two resource sets that RunReport later fetches for report text and alarm
		/// text.
		/// </summary>
		protected override void SetTranslationResources(CTranslateHelper translationHelper)
		{
			translationHelper.SetTranslationResource(typeof(CSensorDataCSVReport), "ZALVERO.SensorDataCSVReport.SensorDataCSVReportStrings");
			translationHelper.SetTranslationResource(typeof(CAlarmNotificationsHandlerLib), "ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings");
		}

		public override bool RunReport(string sDBConnection, int iReportID)
		{
			bool bSave;
			List<string> Columns;
			List<object> TheValues;
			List<string> TheCSV;
			int iTotalRows;
			List<CSensorDesc> Sensors = new List<CSensorDesc>();
			string CSVNewLine = string.Empty;

			// The base run must succeed first; the fields used below, such as the dates, site time
			// zone and file name, are read after Initialise.
			if (!base.RunReport(sDBConnection, iReportID))
			{
				return false;
			}

            try
            {
                ReportResourceManager RM = TranslationHelper.GetTranslationResource(typeof(CSensorDataCSVReport), "ZALVERO.SensorDataCSVReport.SensorDataCSVReportStrings");
                ReportResourceManager rmAlarmStrings = TranslationHelper.GetTranslationResource(typeof(CAlarmNotificationsHandlerLib), "ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings");
				Initialise(sDBConnection, iReportID, RM.GetString("Title"));

				// Caps the range at one year from the start, e.g. a 400-day request becomes
				// dtStart plus one year.
				if((dtEnd - dtStart) > TimeSpan.FromDays(365.0)){
					dtEnd = dtStart.AddYears(1);
				}

				string StartDate = dtStart.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
				string EndDate = dtEnd.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

				TheCSV = base.CSVTitleRecords(sReportName, sSite, group, false);
				// The count of title lines marks where data rows begin and where the header row is
				// inserted later.
				iTotalRows = TheCSV.Count;

				Columns = new List<string>(); 
				Columns.Clear();

				using (SqlConnection conn0 = new SqlConnection(sDBConnection))
				using (SqlCommand cmdList = new SqlCommand($"SELECT RS.sensorSerialNo, SN.sensorName, SN.idSensorType FROM dbo.reportSettings RS JOIN dbo.Sensor SN ON RS.sensorSerialNo = SN.sensorSerialNo WHERE idReport = {iReportID.ToString(CultureInfo.InvariantCulture)}{ZALVERO.ReportInterface.DataAccess.ReportOrderArguments(dbConnection, iReportID)}", conn0)) 
				using (SqlConnection conn1 = new SqlConnection(sDBConnection))
				using (SqlCommand cmdChnls = new SqlCommand("", conn1))
				{
					conn0.Open();
					conn1.Open();

					using (SqlDataReader readList = cmdList.ExecuteReader()) {
						while(readList.Read()) {
							var sensor = new CSensorDesc(readList.GetInt32(0), readList.GetInt32(2), readList.GetString(1));

							cmdChnls.CommandText = $"SELECT channelNumber, SP.propertyName, SP.defaultUnits FROM dbo.sensortypeproperties STP JOIN dbo.channelType CT ON STP.idChannelType = CT.idChannelType JOIN dbo.sensorproperties SP ON STP.sensorProperties_idSensorProperties = SP.idSensorProperties WHERE STP.sensorType_idSensorType = {sensor.SensorType.ToString(CultureInfo.InvariantCulture)} AND STP.compensationChannel = 0 ORDER BY channelNumber;";
							var channelUnits = DataReportHelper.GetSensorUnitParameters(sDBConnection, sensor.SensorDBSN);

							using (var reader = cmdChnls.ExecuteReader()) {
								while(reader.Read()) {
									int channel = reader.GetInt32(0);
									CHANNELDESC channelDesc = channelUnits.ContainsKey(channel) ? channelUnits[channel] : new CHANNELDESC(){SParametre = "", sUnits = ""};
									var titleResult = ZALVERO.ReportInterface.DataAccess.GetChannelParameterTitle(dbConnection, sensor.SensorDBSN, channel, channelDesc.SParametre);
									// A looked-up title replaces the parameter name unless it is
									// blank or unchanged, in which case the parameter name is
									// translated instead.
									channelDesc.SParametre = String.IsNullOrWhiteSpace(titleResult) || titleResult.Equals(channelDesc.SParametre) ? TranslationHelper.TranslateUnitType(channelDesc.SParametre) : titleResult;
									// This compares against the already updated parameter name, so
									// units equal to the title are translated rather than kept.
									channelDesc.sUnits = String.IsNullOrWhiteSpace(channelDesc.sUnits) || channelDesc.sUnits.Equals(channelDesc.SParametre) ? TranslationHelper.TranslateUnitType(channelDesc.sUnits) : channelDesc.sUnits;
									sensor.Channels.Add(channel, channelDesc);
								}
							}

							Sensors.Add(sensor);
						}
					}

					conn0.Close();
					conn1.Close();

					const int TASKS_MULTIPLIER = 60;
					// The cast applies before the multiply: 30 days gives (int)1.33 = 1, so 60 s;
					// 365 days gives (int)5.06 = 5, so 300 s.
					int iCmdTimeout = (int)(((dtEnd - dtStart).TotalDays / 90) + 1) * TASKS_MULTIPLIER;
					if (iCmdTimeout > 10 * TASKS_MULTIPLIER)
					{
						iCmdTimeout = 10 * TASKS_MULTIPLIER;
					}
					cmdList.CommandTimeout = iCmdTimeout;

					foreach(var sensor in Sensors) {
						string cmdStr = null;
						// This starts with one separator plus one per channel, matching a sensor
						// block of date plus n channels joined to the row by one separator.
						string commaStr = CSVSeparator;
						Columns.Add(RM.GetString("HDRDateTime"));
						List<CommonDataAccess.ParameterUnits> channelUnitConversions = new List<CommonDataAccess.ParameterUnits>();
						foreach(var channel in sensor.Channels) {
							Columns.Add(String.Format(RM.GetString("HDRField"), sensor.Name, channel.Key,
								String.IsNullOrWhiteSpace(channel.Value.sUnits) ? channel.Value.SParametre : channel.Value.sUnits));
							if(string.IsNullOrWhiteSpace(cmdStr)) {
								cmdStr = string.Format("SELECT channel{0}_Data", channel.Key.ToString(CultureInfo.InvariantCulture));
							} else {
								cmdStr += string.Format(", channel{0}_Data", channel.Key.ToString(CultureInfo.InvariantCulture));
							}
	
							commaStr += CSVSeparator;
							// Conversions are added in the same loop as the SELECT columns, so
							// reader column j matches channelUnitConversions[j].
							channelUnitConversions.Add(ZALVERO.ReportInterface.DataAccess.GetUnitsFromChannel(dbConnection, sensor.SensorDBSN, channel.Key, iIDSite));
						}

						cmdList.CommandText = cmdStr + string.Format(WEEK_QUERY, sensor.SensorDBSN.ToString(CultureInfo.InvariantCulture), StartDate, EndDate);

						int i = iTotalRows;
						
						int iRowCountIF = TheCSV.Count;
						conn0.Open();
						using (var reader = cmdList.ExecuteReader()) {
							while(reader.Read()) {
								TheValues = new List<object>();
								// Readings are stored in UTC and shown in the site's time zone;
								// captureTime's index equals the channel count because it follows
								// the channel columns.
								DateTime dt = TimeZoneInfo.ConvertTimeFromUtc(reader.GetDateTime(sensor.Channels.Count),tziSite);
								TheValues.Add(dt);
								for (int j = 0; j < sensor.Channels.Count; j++) {
									if(reader.IsDBNull(j)) {
										TheValues.Add("-");
									} else {
										TheValues.Add(UnitConversion(reader.GetFloat(j), channelUnitConversions[j]).ToString("f2"));
									}
								}
								
								// Rows that earlier sensors already created get this sensor's
								// block appended; extra rows are new lines led by blank fields for
								// the earlier sensors.
								if (i < iRowCountIF) {
									TheCSV[i] += CSVSeparator + CSVRecord(TheValues);
								} else {
									TheCSV.Add(CSVNewLine + CSVRecord(TheValues));
								}

								i++;
							}
						}

						conn0.Close();

						// Pad the remaining ones with separators
						while(i < iRowCountIF) {
							// Rows longer than this sensor's data get empty fields so later
							// sensors' columns stay aligned.
							TheCSV[i++] += commaStr;
						}

						// New rows for later sensors must skip all earlier blocks, so the blank
						// lead-in grows by this sensor's width.
						CSVNewLine += commaStr;
					}
				}
				// The header goes right after the title lines, and iTotalRows then counts it too.
				TheCSV.Insert(iTotalRows++, CSVRecord(Columns));
				// Check if None Found and Add a Record Anyway
				if(TheCSV.Count == iTotalRows) {
					TheCSV.Add(EmptyCSVRecord);
				}

				// Add footer
				TheCSV.Add(CSVRecord(new List<string> { Environment.NewLine }));

				foreach(var sensor in Sensors) {
					// Alarm limits are appended after the footer, one section per sensor, in
					// report order.
					base.AddCsvAlarmLimits(TheCSV, sensor, rmAlarmStrings, (s, c) => ZALVERO.AlarmsHandlerLib.DataAccess.GetAlarmLimits(dbConnection, s, c));
				}

				bSave = base.CSVSaveReport(TheCSV, sReportFileName, sUser);
				// A successful email makes the run succeed even if saving to file failed.
				if (EmailReport(TheCSV, sReportFileName, sDBConnection, iReportID))
				{
					// Either File or Email works
					bSave = true;
				}
				if (!bSave)
				{
					// When neither save nor email succeeds, a warning is logged, and the run
					// returns false.
					CLogIF.WriteEventLogEntry("No File locations or Email addresses found for idReport: " + iReportID.ToString(CultureInfo.InvariantCulture) + " in reportDestinations.", System.Diagnostics.EventLogEntryType.Warning, 55005);
					return false;
				}
			}
			catch (ArgumentException e)
			{
				// Every catch logs only the message under the same event id and reports failure
				// instead of rethrowing.
				CLogIF.WriteEventLogEntry(e.Message, System.Diagnostics.EventLogEntryType.Error, 55005);
				return false;
			}
			catch (SqlException e)
			{
				CLogIF.WriteEventLogEntry(e.Message, System.Diagnostics.EventLogEntryType.Error, 55005);
				return false;
			}
			catch(Exception e)
            {
				CLogIF.WriteEventLogEntry(e.Message, System.Diagnostics.EventLogEntryType.Error, 55005);
				return false;
			}

			return true;
		}
	}
}
