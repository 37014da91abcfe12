using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using ServiceLogging;
using ZALVERO.ReportInterface;
using System.Diagnostics;

namespace ZALVERO.KWhCSVReport
{
	/// <summary>
	/// Report to export a csv of the period energy usage. Summary of max min and total and mean also given for all 3 channels
	/// Date and Time: Channel 1, Channel 2, Channel 3
	/// Min, Ch1, Ch2, Ch3
	/// Max, Ch1, Ch2, Ch3
	/// Mean, Ch1, Ch2, Ch3
	/// </summary>
	abstract public class KWhCSV : CCSVReport
	{
		protected KWhCSV(){}

		/// <summary>
		/// Query for the channel data of a sensor over a time range
		/// </summary>
		const string QUERY = @"SELECT channel1_Data, channel2_Data, channel3_Data, captureTime FROM dbo.SensorData WHERE Sensor_sensorSerialNo = @sensorSerialNo AND captureTime >= @startTime AND captureTime < @endTime ORDER BY captureTime;";

		/// <summary>
		/// A generic report function where the timespan is changeable for use in the day kwh and quarter kwh reports.
		/// </summary>
		protected bool RunReport(string sDBConnection, int iReportID, TimeSpan slotTime)
		{
			Dictionary<FOOTER, List<string>> footerRecords = new Dictionary<FOOTER, List<string>>();
			List<string> recordList1 = new List<string>();
			Dictionary<DateTime, string> recordDictionary1 = new Dictionary<DateTime, string>();
			List<string> fileList = new List<string>();
			TimeSpan kwhDataTimeWindow;
			DateTime startDay, endDay;
			List<CSensorDesc> SensorList = new List<CSensorDesc>();
			string strStartTime, strEndTime;
			SqlDataReader dbReader;
			// Dividing volts × amps × minutes by 60000 converts watt-minutes to kWh (60 minutes ×
			// 1000 W).
			double ampFactor = 60000;
			try
			{
				Initialise(sDBConnection, iReportID, TranslationHelper.Translate("Title"));
				footerRecords.Add(FOOTER.Minimum, new List<string>());
				footerRecords.Add(FOOTER.Mean, new List<string>());
				footerRecords.Add(FOOTER.Maximum, new List<string>());
				footerRecords[FOOTER.Minimum].Add(TranslationHelper.Translate("Minimum"));
				footerRecords[FOOTER.Maximum].Add(TranslationHelper.Translate("Maximum"));
				footerRecords[FOOTER.Mean].Add(TranslationHelper.Translate("Average"));

				// Make sure the date range is a whole year or less because the query takes too long otherwise (see IMO-658)
				if (dtEnd - dtStart > TimeSpan.FromDays(365))
					dtEnd = dtStart.AddYears(1);

				//Calculate the number of samples to average for the duration
				if (slotTime > TimeSpan.FromMinutes(30))
				{
					//the kwh buckets can only take at most 30 mins at a time to produce accurate results
					kwhDataTimeWindow = TimeSpan.FromMinutes(30);
				}
				else
				{
					kwhDataTimeWindow = slotTime;
				}
				int iStartHourOffset;
				int iStartMinuteOffset;
				// Alignment depends on the slot unit: whole days align to local midnight in UTC,
				// whole hours or minutes align to multiples of the slot, anything else uses the
				// raw start.
				if (slotTime.TotalDays % 1 == 0)
				{
					// slot time is a multiple of whole days
					startDay = UTCStartOfLocalDay(dtStart);
					strStartTime = startDay.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
					endDay = UTCStartOfLocalDay(dtEnd);
					// One extra data window past the last slot start is fetched so readings
					// timestamped at the end of the final interval are included.
					strEndTime = (endDay + kwhDataTimeWindow).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
				}
				else if (slotTime.TotalHours % 1 == 0)
				{
					// slot time is a multiple of whole hours
					if (24 % (slotTime.TotalHours % 24) != 0)
					{
						// bah! bizarre non-24 hour divisible time, slot day from midnight
						iStartHourOffset = 0;
					}
					else
					{
						// Aligns the start hour down to a multiple of the slot: e.g. a 6 hour slot
						// starting at 14:00 gives offset 2 and a start of 12:00.
						iStartHourOffset = dtStart.Hour % (int)slotTime.TotalHours;
					}
					startDay = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day, dtStart.Hour - iStartHourOffset, 0, 0);
					strStartTime = startDay.ToString("yyyy-MM-ddTHH:mm:00", CultureInfo.InvariantCulture);
					endDay = dtEnd.AddHours(-iStartHourOffset);
					strEndTime = (endDay + kwhDataTimeWindow).ToString("yyyy-MM-ddTHH:mm:00", CultureInfo.InvariantCulture);
				}
				else if (slotTime.TotalMinutes % 1 == 0)
				{
					// slot time is a multiple of whole minutes
					if (60 % (slotTime.TotalMinutes % 60) != 0)
					{
						// bah! bizarre non-60 minute divisible time, slot day from midnight
						iStartMinuteOffset = 0;
					}
					else
					{
						iStartMinuteOffset = dtStart.Minute % (int)slotTime.TotalMinutes;
					}
					startDay = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day, dtStart.Hour, dtStart.Minute - iStartMinuteOffset, 0);
					strStartTime = startDay.ToString("yyyy-MM-ddTHH:mm:00", CultureInfo.InvariantCulture);
					endDay = dtEnd.AddMinutes(-iStartMinuteOffset);
					strEndTime = (endDay + kwhDataTimeWindow).ToString("yyyy-MM-ddTHH:mm:00", CultureInfo.InvariantCulture);
				}
				else
				{
					// slot time is a multiple of whole seconds
					// We don't know what it might be (integer division e.g. 0.5 will give 0) or may just be the short interval requested in the settings, use arbitrary day
					strStartTime = dtStart.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
					endDay = dtEnd;
					strEndTime = (endDay + kwhDataTimeWindow).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
					startDay = dtStart;
				}

				// Title records come first in the file, before the header row added further down.
				fileList = CSVTitleRecords(sReportName, sSite, group, false);

				recordList1.Clear();
				recordList1.Add(TranslationHelper.Translate("HDRDateTime"));
				using (SqlConnection dbConnection = new SqlConnection(sDBConnection))
				{
					//temporary sensor code as defect 4784 fixed version change does not allow current code to be used.
					using (SqlCommand dbCommand = new SqlCommand(@"SELECT RS.sensorSerialNo, SN.sensorName, SN.idSensorType FROM dbo.reportSettings RS JOIN dbo.Sensor SN ON RS.sensorSerialNo = SN.sensorSerialNo WHERE idReport = @idReport" + DataAccess.ReportOrderArguments(base.dbConnection, iReportID), dbConnection))
					{
						dbCommand.Parameters.AddWithValue("@idReport", iReportID);
						dbConnection.Open();
						using (dbReader = dbCommand.ExecuteReader())
						{
							while (dbReader.Read())
							{
								// add temporary version of the sensors
								CSensorDesc desc = new CSensorDesc(dbReader.GetInt32(0), dbReader.GetInt32(2), dbReader.GetString(1));
								//3 phase values
								if (desc.SensorType == (int)ESENSORTYPE.SENSOR_TYPE_TRIPLECT)
								{
									for (int channelIndex = 1; channelIndex <= 3; ++channelIndex)
									{
										CHANNELDESC channel = new CHANNELDESC();
										channel.sUnits = TranslationHelper.Translate("kWh");
										//Adding individual channels to the list of channels
										desc.Channels.Add(channelIndex, channel);
									}
								}
								else
								{
									CHANNELDESC channel = new CHANNELDESC();
									channel.sUnits = TranslationHelper.Translate("NotTripleCurrentClamp");
									//Adding individual channels to the list of channels
									desc.Channels.Add(1, channel);
								}
								//Adding individual Sensor lists to the list of SensorList
								SensorList.Add(desc);
							}
							// The sensor list is fully read before this connection is reused for
							// per-sensor queries, since one connection cannot hold two open
							// readers.
							dbConnection.Close();
							foreach (CSensorDesc sensor in SensorList)
							{
								foreach (KeyValuePair<int, CHANNELDESC> channel in sensor.Channels)
								{
									// add the header information
									recordList1.Add(string.Format(TranslationHelper.Translate("HDRField"), sensor.Name, channel.Key.ToString(), channel.Value.sUnits));
								}
								// Each sensor also gets a total column after its channels, so
								// every sensor adds channel count plus one header field.
								recordList1.Add(string.Format(TranslationHelper.Translate("ThreePhase"), sensor.Name, TranslationHelper.Translate("kWh")));
								// Only triple-clamp sensors get data values and footer values;
								// other sensors get blank cells under their headers.
								if (sensor.SensorType == (int)ESENSORTYPE.SENSOR_TYPE_TRIPLECT)
								{
									DateTime kwhMinStartDay = startDay;
									DateTime timeSinceLastResult = kwhMinStartDay;
									// maximum possible value = 32A*230V/60 = 122.66W per minute.
									double ampsToKwhPerMinute = 230.0 / ampFactor; // default to 1 sample per min of 1A
									dbCommand.CommandText = @"SELECT voltage, powerFactor FROM dbo.meterProperties WHERE idSensor = @idSensor";
									dbCommand.Parameters.Clear();
									dbCommand.Parameters.AddWithValue("@idSensor", sensor.SensorDBSN);
									dbConnection.Open();
									using (dbReader = dbCommand.ExecuteReader())
									{
										if (dbReader.Read())
										{
											// reuse variables from above to get the meter voltage and power factor
											ampsToKwhPerMinute = dbReader.GetFloat(0) * dbReader.GetFloat(1) / ampFactor;
										}
									}
									int rangeSizeToCalcMinMeanMax = 0;
									// Four entries: three phases plus the total in the last slot.
									double[] rangeMin = new double[] { double.MaxValue, double.MaxValue, double.MaxValue, double.MaxValue };
									double[] rangeSum = new double[] { 0, 0, 0, 0 };
									double[] rangeMax = new double[] { 0, 0, 0, 0 };


									//find 90 day intervals to retain performance
									int commandtimeout = (int)((dtEnd - dtStart).TotalDays / 90 + 1) * 60;
									if (commandtimeout>600)
									commandtimeout = 600;
									dbCommand.CommandTimeout = commandtimeout;

									dbCommand.CommandText = QUERY;
									dbCommand.Parameters.Clear();
									dbCommand.Parameters.AddWithValue("@sensorSerialNo", sensor.SensorDBSN);
									dbCommand.Parameters.AddWithValue("@startTime", strStartTime);
									dbCommand.Parameters.AddWithValue("@endTime", strEndTime);
									//Looking into the variables of the reader to extract three channel values
									using (dbReader = dbCommand.ExecuteReader())
									{
										bool hasRow = dbReader.Read();
										double[] currentKWHs = new double[] { 0, 0, 0 };

										int iResultIdx;
										if (!hasRow)
										{
											// no data for this sensor, so report empty values for every slot
											string strZero = string.Empty;
											List<object> emptyValues = new List<object>();
											for (iResultIdx = 0; iResultIdx < 4; ++iResultIdx)
											{
												emptyValues.Add(strZero);
											}
											// Fills every slot with blanks so this sensor's
											// columns still line up with other sensors' rows; the
											// loop ends once endDay is reached or passed by whole
											// slots.
											while (kwhMinStartDay < endDay)
											{
												DateTime slotTimeAdjusted = TimeZoneInfo.ConvertTimeFromUtc(kwhMinStartDay, tziSite);
												bool bNewRow = !recordDictionary1.ContainsKey(slotTimeAdjusted);
												List<object> arguments = new List<object>();

												if (bNewRow)
												{
													// this slot time does not exist in our dictionary of times
													arguments.Add(slotTimeAdjusted);
												}
												// Each step advances one whole slot towards
												// endDay.
												kwhMinStartDay += slotTime; // is always a full slot so advance the minutes variable
												for (iResultIdx = 0; iResultIdx < 4; ++iResultIdx)
												{
													arguments.Add(strZero);
													// A sensor with no data reports zero for minimum and
													// maximum instead of the MaxValue seed.
													rangeMin[iResultIdx] = 0;
													rangeMax[iResultIdx] = 0;
												}

												if (bNewRow)
												{
													// this slot_time does not exist in our dictionary of times, so add it as a new row with the empty values
													recordDictionary1.Add(slotTimeAdjusted, CSVRecord(arguments));
												}
												else
												{
													// this slot_time exists in our dictionary of time so append our empty values to the relevant column
													recordDictionary1[slotTimeAdjusted] += CSVSeparator + CSVRecord(emptyValues);
												}
											} //while (kwhMinStartDay < endDay)
											// loop back to first date again.
											kwhMinStartDay = startDay;
										}
										while (hasRow)
										{
											// start accumulating the stats
											DateTime dtRowTime = dbReader.GetDateTime(3);
											Nullable<double>[] d = new Nullable<double>[3];
											for (int i = 0; i < d.Length; i++)
											{
												d[i] = dbReader.IsDBNull(i) ? null : (Nullable<double>)((double)dbReader.GetFloat(i));
											}
											// kwh column captured at end of 30 mins, so shift back to when power was delivered.
											// outside of the query so days (24hr) can be easily specified
											// have handled previously possible days issue (slot_time is in days)
											double accumTime;
											bool bRowSpansSlots;
											if (dtRowTime > kwhMinStartDay + slotTime)
											{ // row date spans more than this slot - only do remaining time, then dump and create next row.
												// if the data time window is longer than the time difference between the start of the new slot time and the current row.
												if (kwhDataTimeWindow > dtRowTime - (kwhMinStartDay + slotTime))
												{
													// Only the part of this row's interval that falls
													// inside the current slot is counted; the rest is
													// carried into the next slot when the slot is
													// dumped.
													accumTime = (kwhMinStartDay + slotTime - timeSinceLastResult).TotalMinutes; // This is between 1 and 29 (inclusive)
												}
												else
												{ // if the delay between this tick and this row is too long, there is a gap greater than the data time window with no data, so record zero's until we get more data.
													// The gap since the slot boundary is longer than one
													// data window, so this row contributes nothing to
													// the current slot.
													accumTime = 0;
												}
												bRowSpansSlots = true;
											}
											else
											{
												accumTime = (dtRowTime - timeSinceLastResult).TotalMinutes; // This is between 1 and 29 (inclusive)
												bRowSpansSlots = false;
											}
											if (accumTime > kwhDataTimeWindow.TotalMinutes)
											{ // remove any time from prior periods
												// Clamp to the window: e.g. 75 minutes past the slot
												// start with a 30 minute window leaves 75 % 30 = 15
												// minutes.
												accumTime = (dtRowTime - kwhMinStartDay).TotalMinutes % kwhDataTimeWindow.TotalMinutes;
											}
											for (int phase = 0; phase < d.Length; ++phase)
											{
												if (d[phase] != null)
													currentKWHs[phase] += ((double)d[phase]) * accumTime;
											} //for (int phase = 0; phase < d.Length; ++phase)
											hasRow = dbReader.Read();
											if (!hasRow || bRowSpansSlots)
											{ // dump all row(s) until next DB row
												do
												{
													DateTime slotTimeAdjusted = TimeZoneInfo.ConvertTimeFromUtc(kwhMinStartDay, tziSite);

													bool bNewRow = !recordDictionary1.ContainsKey(slotTimeAdjusted);
													List<object> arguments = new List<object>();
													double kwhAll = 0;

													if (bNewRow)
													{
														arguments.Add(slotTimeAdjusted);
													}
													kwhMinStartDay += slotTime; // is always a full slot so advance the minutes variable

													// this timeSpan handles variable timespan window setting properly.
													TimeSpan outsideSlotTimeSpan = dtRowTime - kwhMinStartDay;
													if (outsideSlotTimeSpan > kwhDataTimeWindow)
													{
														accumTime = outsideSlotTimeSpan.TotalMinutes % kwhDataTimeWindow.TotalMinutes; // 1..kwhDataTimeWindow remainder.
													}
													else
													{
														// only do remaining time
														accumTime = outsideSlotTimeSpan.TotalMinutes; // should be between zero and kwhDataTimeWindow
													}

													for (iResultIdx = 0; iResultIdx < currentKWHs.Length; ++iResultIdx)
													{
														// calculate the kWh by multiplying the accumulated time by the watts produced per minute
														currentKWHs[iResultIdx] = currentKWHs[iResultIdx] * ampsToKwhPerMinute;

														// round to two DP for consistency with previous reports
														arguments.Add(Math.Round(currentKWHs[iResultIdx], 2));

														// store the calculated kWh result
														kwhAll += currentKWHs[iResultIdx];

														if (currentKWHs[iResultIdx] < rangeMin[iResultIdx])
														{
															rangeMin[iResultIdx] = currentKWHs[iResultIdx];
														}
														if (currentKWHs[iResultIdx] > rangeMax[iResultIdx])
														{
															rangeMax[iResultIdx] = currentKWHs[iResultIdx];
														}
														rangeSum[iResultIdx] += currentKWHs[iResultIdx];
														// When the row spills past the slot boundary, its
														// remaining minutes seed the next slot; otherwise
														// the next slot starts from zero.
														if ((d[iResultIdx] != null) && bRowSpansSlots && kwhMinStartDay <= dtRowTime && kwhMinStartDay + slotTime > dtRowTime)
														{
															currentKWHs[iResultIdx] = ((double)d[iResultIdx]) * accumTime; // this sum carries on to the next intervals.
														}
														else
														{
															currentKWHs[iResultIdx] = 0;
														}
													}
													// round to two DP for consistency with previous reports
													arguments.Add(Math.Round(kwhAll, 2));

													// After the phase loop iResultIdx equals 3, so the
													// fourth statistics slot holds the total column.
													if (kwhAll < rangeMin[iResultIdx])
													{
														// store the minimum accumulated result
														rangeMin[iResultIdx] = kwhAll;
													}

													if (kwhAll > rangeMax[iResultIdx])
													{
														// store the maximum accumulated result
														rangeMax[iResultIdx] = kwhAll;
													}

													rangeSum[iResultIdx] += kwhAll;
													rangeSizeToCalcMinMeanMax++;

													if (bNewRow)
													{
														// this slot_time does not exist in our dictionary of times, so add it as a new row
														recordDictionary1.Add(slotTimeAdjusted, CSVRecord(arguments));
													}
													else
													{
														// this slot_time exists in our dictionary of time so append our values to the relevant column
														recordDictionary1[slotTimeAdjusted] += CSVSeparator + CSVRecord(arguments);
													}
													// Once a row reaches the end of the range, no more
													// rows are read and the outer read loop ends.
													if (dtRowTime >= endDay)
													{
														// have caught up to all the DB rows
														hasRow = false;
													}
												} while ((hasRow && dtRowTime > kwhMinStartDay + slotTime) || (!hasRow && kwhMinStartDay < endDay));
											}
											// make timeSinceLastResult be the later of the current row (Read above) or the last slot.
											// if the next row is sooner than the slot period we have been dumping rows.
											timeSinceLastResult = (dtRowTime > kwhMinStartDay) ? dtRowTime : kwhMinStartDay;
										} //while (hasRow)
									} //using (dbReader = dbCommand.ExecuteReader())
									dbConnection.Close();
									//calculate the min, mean, max kwh for the 3phases
									for (int iResultIdx = 0; iResultIdx < rangeMin.Length; ++iResultIdx)
									{
										footerRecords[FOOTER.Minimum].Add(rangeMin[iResultIdx].ToString("f2"));
										// With no dumped slots the count is zero, and the mean
										// becomes NaN or infinity instead of throwing.
										footerRecords[FOOTER.Mean].Add((rangeSum[iResultIdx] / rangeSizeToCalcMinMeanMax).ToString("f2"));
										footerRecords[FOOTER.Maximum].Add(rangeMax[iResultIdx].ToString("f2"));
									}
								}
								else
								{
									List<object> blankValues = new List<object>();
									for (int iBlank = 0; iBlank <= sensor.Channels.Count; ++iBlank)
									{
										blankValues.Add(string.Empty);
										footerRecords[FOOTER.Minimum].Add(string.Empty);
										footerRecords[FOOTER.Mean].Add(string.Empty);
										footerRecords[FOOTER.Maximum].Add(string.Empty);
									}
									for (DateTime blankSlot = startDay; blankSlot < endDay; blankSlot += slotTime)
									{
										DateTime slotTimeAdjusted = TimeZoneInfo.ConvertTimeFromUtc(blankSlot, tziSite);
										if (recordDictionary1.ContainsKey(slotTimeAdjusted))
										{
											recordDictionary1[slotTimeAdjusted] += CSVSeparator + CSVRecord(blankValues);
										}
										else
										{
											List<object> arguments = new List<object>();
											arguments.Add(slotTimeAdjusted);
											arguments.AddRange(blankValues);
											recordDictionary1.Add(slotTimeAdjusted, CSVRecord(arguments));
										}
									}
								}
							}
						}
					}
				}//using (SqlConnection dbConnection = new SqlConnection(sDBConnection))	
				fileList.Add(CSVRecord(recordList1));
				int iFileListCountBeforeSensorData = fileList.Count;
				foreach (string line in recordDictionary1.Values)
				{
					// the channel names have already been added as the header line.
					fileList.Add(line);
				}
				// Placeholder record when no sensor produced any data row; footers are only
				// written when there is data.
				if (fileList.Count == iFileListCountBeforeSensorData)
				{
					fileList.Add(EmptyCSVRecord);
				}
				else
				{
					fileList.Add(string.Empty);
					fileList.Add(string.Empty);
					fileList.Add(CSVRecord(footerRecords[FOOTER.Minimum]));
					fileList.Add(CSVRecord(footerRecords[FOOTER.Maximum]));
					fileList.Add(CSVRecord(footerRecords[FOOTER.Mean]));
				}
				//Save the fileList to an output file and return success
				bool ok = CSVSaveReport(fileList, sReportFileName, sUser);
				//Send an e-mail if required, return true if any of file or email is successful
				if (EmailReport(fileList, sReportFileName, sDBConnection, iReportID))
					ok = true;
				if (!ok)
				{
					CLogIF.WriteEventLogEntry("No File locations or Email addresses found for idReport: " + iReportID.ToString(CultureInfo.InvariantCulture) + " in reportDestinations.", EventLogEntryType.Warning, (int)EVENT_ID.REPORT_EVENT);
					return false;
				}
				return true;
			}
			catch (ArgumentException aex)
			{
				// All failures are logged to the event log and reported as false; nothing is
				// rethrown to the host.
				CLogIF.WriteEventLogEntry(aex.Message, EventLogEntryType.Error, (int)EVENT_ID.REPORT_EVENT);
				return false;
			}
			catch (SqlException sex)
			{
				CLogIF.WriteEventLogEntry(sex.Message, EventLogEntryType.Error, (int)EVENT_ID.REPORT_EVENT);
				return false;
			}
			catch (Exception ex)
			{
				CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, (int)EVENT_ID.REPORT_EVENT);
				return false;
			}
		}

		private enum FOOTER
		{
			Minimum,
			Mean,
			Maximum
		}

	}
}
