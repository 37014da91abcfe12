/*
 * Takes logger uploads as XML byte buffers, saves each to a GUID-named file in the ConvertXML
 * report folder, and sends it by its first 14 header bytes to one of three parsers that write
 * sensor readings and status changes to SQL Server and raise or reset alarms through the alarms
 * library. HEALTH messages are parsed inline and their result becomes the reply; the other two
 * kinds run on new threads, so their reply only says the message was handed over. A shared
 * in-flight counter throttles intake, and a connectError flag, set by a fixed set of SQL error
 * numbers, makes new uploads be saved but refused. A timer replays saved files that are not in
 * processQueue once a test connection opens, and drops itself when every file answers 200. After a
 * parse the saved file is deleted; XML and several other parse failures first keep a copy under an
 * error extension, while SQL failures leave the file in place for replay.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Security;
using System.Text;
using System.Threading;
using System.Timers;
using System.Xml;
using System.Xml.XPath;
using ZALVERO.AlarmsHandlerLib;
using ZALVERO.Sensors;
using ZALVERO.SensorDefinitions;
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;
using Timer = System.Timers.Timer;
using DataAccess = ZALVERO.Sensors.DataAccess;

namespace WebLoggerDataService
{
	internal class CXMLDataHandler : IDisposable
	{
		/// <summary>
		/// One remembered skid reading time: it can be matched seven times before
		/// DecrementAndCheckExhausted reports it used up, and HeldMSGRemove drops it 30 minutes
		/// after creation whatever its count.
		/// </summary>
		private class PendingReading
		{
			public PendingReading(DateTime MSGTime)
			{
				this.ReadingTime = MSGTime;
				this.RetriesLeft = 7;
				// Uses local DateTime.Now, the same clock HeldMSGRemove compares against.
				this.ExpiresAt = DateTime.Now.AddMinutes(30.0);
			}

			public DateTime ExpiresAt { get; private set; }

			public DateTime ReadingTime { get; private set; }

			public int RetriesLeft { get; private set; }

			/// <summary>
			/// Counts one match; starting from 7, the seventh call takes RetriesLeft to 0 and
			/// returns true.
			/// </summary>
			public bool DecrementAndCheckExhausted()
			{
				this.RetriesLeft--;
				return this.RetriesLeft <= 0;
			}
		}

		/// <summary>
		/// Pending readings per packed key. The lists inside are plain List&lt;T&gt;, so callers in
		/// this class hold a lock on the map while touching them.
		/// </summary>
		private class PendingReadingMap : ConcurrentDictionary<int, List<CXMLDataHandler.PendingReading>>
		{
			/// <summary>
			/// True when the key exists and one of its readings lies within five minutes either
			/// side of MSGTime, bounds included; e.g. a stored 10:00 matches messages from 09:55 to
			/// 10:05.
			/// </summary>
			public bool HasMatchingReading(int nspkg, DateTime MSGTime)
			{
				if (!base.ContainsKey(nspkg))
				{
					return false;
				}
				return (from x in base[nspkg]
				where x.ReadingTime >= MSGTime.AddMinutes(-5.0) && x.ReadingTime <= MSGTime.AddMinutes(5.0)
				select x).Count<CXMLDataHandler.PendingReading>() > 0;
			}

			/// <summary>
			/// Returns the first reading in the same five-minute window. The base indexer and First
			/// throw when the key or a match is missing, so call it only after HasMatchingReading
			/// returned true under the same lock.
			/// </summary>
			public CXMLDataHandler.PendingReading FindMatchingReading(int nspkg, DateTime MSGTime)
			{
				return base[nspkg].Where((CXMLDataHandler.PendingReading x) => x.ReadingTime >= MSGTime.AddMinutes(-5.0) && x.ReadingTime <= MSGTime.AddMinutes(5.0)).First<CXMLDataHandler.PendingReading>();
			}
		}

		public CXMLDataHandler(CAlarmsHandlerLib alarmsHandlerLib, string connectionString)
		{
			this.rmText = new ResourceManager("WebLoggerDataService.CXMLDataHandler", typeof(CXMLDataHandler).Assembly);
			// Creates the folder that saveFile writes into and the replay timer scans.
			if (!Directory.Exists(AppPaths.ReportFolderPath + "\\" + "ConvertXML"))
			{
				Directory.CreateDirectory(AppPaths.ReportFolderPath + "\\" + "ConvertXML");
			}
			this.sql_ZALVERO_con = connectionString;
			this.dev = new SensorDecoder(alarmsHandlerLib, connectionString);
			this.alarmsHandlerLib = alarmsHandlerLib;
			this.iProcessCount = 0;
			this.lhsDB = new ThresholdCache(connectionString);
			// Culture of the constructing thread; worker threads and the timer apply it to
			// themselves before parsing, so number and date formatting match the service thread.
			this.initCulture = Thread.CurrentThread.CurrentCulture;
			// Files left from an earlier run start the replay timer after 555 ms instead of
			// waiting for the next upload to enable it.
			if (Directory.GetFiles(AppPaths.ReportFolderPath + "\\" + "ConvertXML", "*.xml").Length != 0)
			{
				this.tmrFileClean = new Timer(555.0);
				this.tmrFileClean.Elapsed += this.tmrConnect_Elapsed;
				this.tmrFileClean.Enabled = true;
			}
		}

		/// <summary>
		/// The finalizer path only marks the handler disposed; timers and the threshold cache are
		/// released only through Dispose().
		/// </summary>
		~CXMLDataHandler()
		{
			this.Dispose(false);
		}

		/// <summary>
		/// Entry for a received message: strips any framing around the XML and passes a null path
		/// so processPost saves a fresh copy to disk first. The returned bytes are an HTTP status
		/// line for the logger.
		/// </summary>
		internal byte[] ProcessPayload(byte[] xmlBuffer)
		{
			return this.processPost(StripFraming(xmlBuffer), null);
		}

		/// <summary>
		/// The XML between a logger's start and end markers (EasiLog ... EasiLogEnd): the bytes
		/// from the first '&lt;' to the last '&gt;'. A message without markers is returned as it is.
		/// </summary>
		private static byte[] StripFraming(byte[] message)
		{
			int start = Array.IndexOf(message, (byte)'<');
			int end = Array.LastIndexOf(message, (byte)'>');
			// Returned unchanged when the XML already fills the message from byte 0 to the last
			// byte, when there is no '<', or when the last '>' comes before the first '<'.
			// Example: 20 bytes with '<' at 7 and the last '>' at 10 give a 4-byte copy of bytes 7
			// to 10.
			if (start <= 0 && end == message.Length - 1 || start < 0 || end < start)
			{
				return message;
			}
			byte[] xml = new byte[end - start + 1];
			Array.Copy(message, start, xml, 0, xml.Length);
			return xml;
		}

		/// <summary>
		/// Dispatches one message. tempPath is null for a new upload and is the saved file's path
		/// when the replay timer resubmits it, so replays are not written to disk again.
		/// </summary>
		private byte[] processPost(byte[] xmlBuffer, string tempPath)
		{
			if (this.disposed)
			{
				return Encoding.ASCII.GetBytes("HTTP/1.1 698 Connection Failure Last Msg Rejected\r\n");
			}
			if (tempPath == null)
			{
				tempPath = this.saveFile(xmlBuffer);
			}
			// While a connection failure is flagged the message is already on disk, so it is
			// refused with 699 and the timer replays it once the database answers.
			if (this.connectError)
			{
				return Encoding.ASCII.GetBytes("HTTP/1.1 699 Connection Failure\r\n");
			}
			// Marks the file as in progress so the replay timer skips it; each parser removes the
			// entry in its finally block.
			this.processQueue.TryAdd(tempPath, tempPath);
			// Back-pressure: the calling thread sleeps in one-second steps while more than 40
			// parsers are running.
			while (this.iProcessCount > 40)
			{
				Thread.Sleep(1000);
			}
			// Only the first 14 bytes are decoded for the type check; GetString throws on a buffer
			// shorter than that.
			string msgHdr = Encoding.ASCII.GetString(xmlBuffer, 0, 14);
			// Header 'LOGMSG' goes to ProcessPolProg and 'POLProg' to ProcessPostLogMSG, each on
			// its own thread, so the reply does not wait for their outcome; 'HEALTH' runs inline
			// and its own status line is returned.
			if (msgHdr.Contains("LOGMSG"))
			{
				new Thread(delegate()
				{
					this.ProcessPolProg(xmlBuffer, tempPath);
				}).Start();
			}
			else if (msgHdr.Contains("HEALTH"))
			{
				return this.ParsePackedSensorData(xmlBuffer, tempPath);
			}
			else if (msgHdr.Contains("POLProg"))
			{
				new Thread(delegate()
				{
					this.ProcessPostLogMSG(xmlBuffer, tempPath);
				}).Start();
			}
			// Answers 699 for threaded messages when 30 or more parsers are in flight, even though
			// this message has already been handed to a thread.
			if (this.iProcessCount >= 30)
			{
				return Encoding.ASCII.GetBytes("HTTP/1.1 699 Connection Failure\r\n");
			}
			return Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\n");
		}

		/// <summary>
		/// Decodes a HEALTH message in which every MSGBODY holds a base64 packed record followed by
		/// a DigData flag. Records become timed samples written as HEALTH input, sensor status and
		/// alarms are updated, and thresholds are saved once at the end. Returns 200 on success or
		/// 698 on XML, index or SQL failure; any other exception leaves the method after the
		/// finally block.
		/// </summary>
		internal byte[] ParsePackedSensorData(byte[] xmlBuffer, string filePath)
		{
			bool digData = true;
			bool hicom = false;
			List<int> deviceDBSNSort = new List<int>();
			// Earliest sample time written; MaxValue means nothing was written and the threshold
			// save is skipped.
			DateTime dbHealthUpdate = DateTime.MaxValue;
			int lastControlDevId = 0;
			int lastsensorType = 0;
			string lastImei = string.Empty;
			string lastSiteName = string.Empty;
			// Counted as in flight for processPost's throttling; the finally block decrements it
			// again.
			Interlocked.Increment(ref this.iProcessCount);
			byte[] result;
			try
			{
				using (MemoryStream ms = new MemoryStream(xmlBuffer))
				{
					XmlDocument xDoc = new XmlDocument();
					// The whole document is loaded so an XPathNavigator can walk forward from each
					// MSGBODY to the DigData after it.
					xDoc.Load(ms);
					XPathNavigator xnav = xDoc.CreateNavigator();
					xnav.MoveToRoot();
					if (!xnav.MoveToFollowing("MSGBODY", xnav.NamespaceURI))
					{
						throw new XmlException("Error finding MSGBODY element in Health Message.");
					}
					do
					{
						// Fixed 1024-byte buffer for the decoded base64; ParseRecord takes it by
						// ref and the sample loops below index it directly.
						byte[] IMEI = new byte[1024];
						SensorRecord Health = default(SensorRecord);
						using (XmlReader reader = xnav.ReadSubtree())
						{
							reader.MoveToContent();
							int size = reader.ReadElementContentAsBase64(IMEI, 0, IMEI.Length);
							Health = PacketParser.ParseRecord(ref IMEI, size);
						}
						// MoveToFollowing searches forward in document order, so this finds the
						// first DigData after the current MSGBODY, and the next MSGBODY search
						// starts from there.
						if (!xnav.MoveToFollowing("DigData", xnav.NamespaceURI))
						{
							throw new XmlException("Error finding DigData element within Health Message.");
						}
						using (XmlReader reader = xnav.ReadSubtree())
						{
							reader.MoveToContent();
							Health.digData = reader.ReadElementContentAsBoolean();
						}
						// The device row is fetched only when the MId changes from the previous
						// body, so consecutive bodies for one device reuse lastControlDevId,
						// digData, lastsensorType and hicom.
						if (Health.controlDevMId != lastImei)
						{
							string strSQL = "select iDDevice,siteName,digital,iDSite,digData,sensorType,iDGroup,active,hicom from Device Where MId = @MId";
							using (SqlConnection sqlConn = new SqlConnection(this.sql_ZALVERO_con))
							{
								using (SqlCommand selComm = new SqlCommand(strSQL, sqlConn))
								{
									selComm.Parameters.AddWithValue("@MId", Health.controlDevMId);
									sqlConn.Open();
									using (SqlDataReader sqlReader = selComm.ExecuteReader())
									{
										if (!sqlReader.Read())
										{
											CLogIF.WriteDebugLine(string.Format("WebLoggerDataService.CXMLDataHandler.ProcessPostHealth: MId: {0} not in device table", Health.controlDevMId));
											// Inside the do-while, continue jumps to the loop
											// condition, so an unknown MId skips to the next
											// MSGBODY; lastImei is left unchanged, so the same MId
											// is queried again if it repeats.
											continue;
										}
										lastControlDevId = sqlReader.GetInt32(0);
										if (!sqlReader.IsDBNull(1))
										{
											lastSiteName = sqlReader.GetString(1);
										}
										else
										{
											lastSiteName = string.Empty;
										}
										int controldigital = sqlReader.GetInt32(2);
										if (!sqlReader.IsDBNull(3))
										{
											sqlReader.GetInt32(3);
										}
										digData = sqlReader.GetBoolean(4);
										lastsensorType = sqlReader.GetInt32(5);
										if (!sqlReader.IsDBNull(6))
										{
											sqlReader.GetInt32(6);
										}
										sqlReader.GetBoolean(7);
										hicom = sqlReader.GetBoolean(8);
										if (!deviceDBSNSort.Contains(lastControlDevId) && (controldigital & 1) != 0)
										{
											deviceDBSNSort.Add(lastControlDevId);
										}
										lastImei = Health.controlDevMId;
										CLogIF.WriteDebugLine("WebLoggerDataService.CXMLDataHandler.ProcessPostHealth: processing_MId " + Health.controlDevMId);
									}
								}
							}
						}
						// STS_REQ records carry no samples and go straight to the status handling.
						if (Health.packingMethod != PACKINGCODE.STS_REQ)
						{
							// The database's digData flag, not the DigData element stored in
							// Health.digData, decides whether samples are decoded here.
							if (!digData)
							{
								// Sample bytes start at offset 15 for UTIL_CNT records and 16 for
								// the other codes.
								int Indx = (Health.packingMethod == PACKINGCODE.UTIL_CNT) ? 15 : 16;
								double[] utilCounts = null;
								SensorData sdc = null;
								switch (Health.packingMethod)
								{
								case PACKINGCODE.STD_HEX:
								case PACKINGCODE.EXT_HEX:
								case PACKINGCODE.STD_TIM:
								case PACKINGCODE.EXT_REG:
								case PACKINGCODE.STD_REG:
								case PACKINGCODE.CC_TIM:
								case PACKINGCODE.EXT_TIM:
									// Rescales scanRate for these packings and clamps it to at
									// least 2; for example a raw 8 gives 15/31, which is raised to
									// 2.
									Health.scanRate = ((Health.scanRate - 8) * 200 + 15) / 31;
									if (Health.scanRate < 2)
									{
										Health.scanRate = 2;
									}
									break;
								// UTIL_CNT begins with numPackets full counts of five 6-bit digits
								// each, d0 + (d1<<6) + (d2<<12) + (d3<<18) + (d4<<24), a 30-bit
								// value; these seed the running counts that later samples add to.
								case PACKINGCODE.UTIL_CNT:
									utilCounts = new double[Health.numPackets];
									for (int ucidx = 0; ucidx < Health.numPackets; ucidx++)
									{
										utilCounts[ucidx] = PacketParser.ToDigit(IMEI[Indx++]) + (PacketParser.ToDigit(IMEI[Indx++]) << 6) + (PacketParser.ToDigit(IMEI[Indx++]) << 12) + (PacketParser.ToDigit(IMEI[Indx++]) << 18) + (PacketParser.ToDigit(IMEI[Indx++]) << 24);
									}
									sdc = this.dev.GetSensorData(utilCounts, lastControlDevId, lastsensorType, 4096);
									// The seed counts are written as a health sample only for
									// devices without hicom; the sample time then moves on one
									// packet interval either way.
									if (!hicom)
									{
										this.dev.WriteSensorData(sdc, Health.capTime, -1, lastControlDevId, INPUTTYPE.HEALTH, 5.0);
										if (DateTime.Compare(Health.capTime, dbHealthUpdate) < 0)
										{
											dbHealthUpdate = Health.capTime;
										}
									}
									Health.scanRate = (Health.scanRate * 200 + 16) / 32;
									Health.capTime += TimeSpan.FromSeconds((double)Health.secsbtwpkts);
									break;
								}
								// Status text built from the rescaled scanRate; WriteSensorStatus
								// returns the string that replaces lastSiteName for the next call.
								string strSensLog = string.Format(this.rmText.GetString("str_SensorStatus"), Health.scanRate);
								lastSiteName = CommonDataAccess.WriteSensorStatus(this.sql_ZALVERO_con, lastControlDevId, strSensLog, 2, lastSiteName);
								// Decodes one sample per pass until Indx reaches the buffer
								// length; a group that would run past the end throws
								// IndexOutOfRangeException, caught below with a .exp copy. Each
								// sample is written at the current capTime, which then advances by
								// secsbtwpkts seconds.
								while (Indx < IMEI.Length)
								{
									switch (Health.packingMethod)
									{
									case PACKINGCODE.STD_TIM:
									case PACKINGCODE.STD_REG:
									{
										// Four 6-bit digits (24 bits) unpack into three 8-bit
										// values; IMEI[Indx] after IMEI[Indx++] reads the digit
										// just reached for its low bits. Example: digits
										// 63,63,63,63 give 63+(3<<6)=255, 15+(15<<4)=255 and
										// 3+(63<<2)=255.
										int[] inputValue = new int[]
										{
											PacketParser.ToDigit(IMEI[Indx++]) + ((PacketParser.ToDigit(IMEI[Indx]) & 3) << 6),
											(PacketParser.ToDigit(IMEI[Indx++]) >> 2) + ((PacketParser.ToDigit(IMEI[Indx]) & 15) << 4),
											(PacketParser.ToDigit(IMEI[Indx++]) >> 4) + (PacketParser.ToDigit(IMEI[Indx++]) << 2)
										};
										sdc = this.dev.ReadSensorData(inputValue, lastControlDevId, lastsensorType, Health.capTime, 4096, false);
										break;
									}
									case PACKINGCODE.EXT_REG:
									case PACKINGCODE.CC_TIM:
									case PACKINGCODE.EXT_TIM:
									{
										// The same unpacking done twice: eight digits give six
										// 8-bit values.
										int[] inputValue = new int[]
										{
											PacketParser.ToDigit(IMEI[Indx++]) + ((PacketParser.ToDigit(IMEI[Indx]) & 3) << 6),
											(PacketParser.ToDigit(IMEI[Indx++]) >> 2) + ((PacketParser.ToDigit(IMEI[Indx]) & 15) << 4),
											(PacketParser.ToDigit(IMEI[Indx++]) >> 4) + (PacketParser.ToDigit(IMEI[Indx++]) << 2),
											PacketParser.ToDigit(IMEI[Indx++]) + ((PacketParser.ToDigit(IMEI[Indx]) & 3) << 6),
											(PacketParser.ToDigit(IMEI[Indx++]) >> 2) + ((PacketParser.ToDigit(IMEI[Indx]) & 15) << 4),
											(PacketParser.ToDigit(IMEI[Indx++]) >> 4) + (PacketParser.ToDigit(IMEI[Indx++]) << 2)
										};
										sdc = this.dev.ReadSensorData(inputValue, lastControlDevId, lastsensorType, Health.capTime, 4096, false);
										break;
									}
									case PACKINGCODE.STD_HEX:
									{
										// Raw bytes rather than digits: two little-endian 16-bit
										// values, e.g. bytes 0x34 then 0x12 give 0x1234; the third
										// value stays 0, two more bytes are skipped, and
										// ReadSensorData gets a 65536 range instead of 4096.
										int[] inputValue = new int[3];
										inputValue[0] = IMEI[Indx++];
										inputValue[0] = (IMEI[Indx++] << 8) + inputValue[0];
										inputValue[1] = IMEI[Indx++];
										inputValue[1] = (IMEI[Indx++] << 8) + inputValue[1];
										Indx += 2;
										sdc = this.dev.ReadSensorData(inputValue, lastControlDevId, lastsensorType, Health.capTime, 65536, true);
										break;
									}
									case PACKINGCODE.EXT_HEX:
									{
										// Three little-endian 16-bit values plus two skipped
										// bytes, so each sample takes 8 bytes.
										int[] inputValue = new int[3];
										inputValue[0] = IMEI[Indx++];
										inputValue[0] = (IMEI[Indx++] << 8) + inputValue[0];
										inputValue[1] = IMEI[Indx++];
										inputValue[1] = (IMEI[Indx++] << 8) + inputValue[1];
										inputValue[2] = IMEI[Indx++];
										inputValue[2] = (IMEI[Indx++] << 8) + inputValue[2];
										Indx += 2;
										sdc = this.dev.ReadSensorData(inputValue, lastControlDevId, lastsensorType, Health.capTime, 65536, true);
										break;
									}
									case PACKINGCODE.UTIL_CNT:
									{
										// Each later sample adds an 18-bit delta of three digits
										// to every running count, so the counts passed to
										// GetSensorData are cumulative.
										for (int ucidx = 0; ucidx < Health.numPackets; ucidx++)
										{
											ref double countRef = ref utilCounts[ucidx];
											countRef += PacketParser.ToDigit(IMEI[Indx++]) + (PacketParser.ToDigit(IMEI[Indx++]) << 6) + (PacketParser.ToDigit(IMEI[Indx++]) << 12);
										}
										sdc = this.dev.GetSensorData(utilCounts, lastControlDevId, lastsensorType, 4096);
										break;
									}
									// Any other packing code throws ArgumentOutOfRangeException,
									// which none of the catch blocks below handle.
									default:
										throw new ArgumentOutOfRangeException("DigTyp");
									}
									this.dev.WriteSensorData(sdc, Health.capTime, -1, lastControlDevId, INPUTTYPE.HEALTH, 5.0);
									// Keeps the earliest sample time for the single SaveThresholds
									// call after all bodies.
									if (DateTime.Compare(Health.capTime, dbHealthUpdate) < 0)
									{
										dbHealthUpdate = Health.capTime;
									}
									Health.capTime += TimeSpan.FromSeconds((double)Health.secsbtwpkts);
								}
							}
						}
						// A set status flag on a sample-decoding device records a sensor error,
						// stores the sensor level in DevicePack and, for a valid record, raises
						// LOST_COMMS at capTime, or at the current UTC time when capTime is
						// MinValue.
						if (Health.status)
						{
							if (!digData)
							{
								string strSensLog = "Sensor Error 0x" + string.Format(this.rmText.GetString("str_SensorError"), Health.deviceStatus);
								lastSiteName = CommonDataAccess.WriteSensorStatus(this.sql_ZALVERO_con, lastControlDevId, strSensLog, 0, lastSiteName);
								int status = PacketParser.GetSensorLevel(Health);
								string sqlstr = "Update DevicePack Set lastsenserr=B'" + status.ToString(CultureInfo.InvariantCulture) + "'where iDDevice=" + lastControlDevId.ToString(CultureInfo.InvariantCulture);
								using (SqlConnection con = new SqlConnection(this.sql_ZALVERO_con))
								{
									con.Open();
									using (SqlCommand insComm = new SqlCommand(sqlstr, con))
									{
										insComm.ExecuteNonQuery();
									}
								}
								if (PacketParser.IsValidRecord(Health))
								{
									this.alarmsHandlerLib.dataAlarms.StatusAlarm(lastControlDevId, (Health.capTime == DateTime.MinValue) ? DateTime.UtcNow : Health.capTime, DataAlarms.STATUSALARM.LOST_COMMS);
								}
							}
						}
						// Status alarms auto-reset for every non-digData, non-hicom body,
						// including one that just raised LOST_COMMS.
						if (!digData && !hicom)
						{
							this.alarmsHandlerLib.dataAlarms.AutoResetStatusAlarms(lastControlDevId);
						}
					}
					while (xnav.MoveToFollowing("MSGBODY", xnav.NamespaceURI));
					// Thresholds are saved once, for lastControlDevId, the device of the last body
					// that found a row, from the earliest sample time across all bodies.
					if (dbHealthUpdate != DateTime.MaxValue)
					{
						this.lhsDB.SaveThresholds(lastControlDevId, dbHealthUpdate);
					}
				}
				// Success deletes the saved file so the replay timer does not resubmit it.
				this.FileCleanUp(filePath);
				result = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\n");
			}
			catch (XmlException xmlExceptext)
			{
				// Unparseable XML is kept as a .err copy beside the deleted original.
				if (File.Exists(filePath))
				{
					File.Copy(filePath, filePath.Remove(filePath.LastIndexOf('.')) + ".err");
				}
				this.FileCleanUp(filePath);
				CLogIF.WriteEventLogEntry(xmlExceptext.Message, EventLogEntryType.Error, 5002);
				result = Encoding.ASCII.GetBytes("HTTP/1.1 698 Connection Failure Last Msg Rejected\r\n");
			}
			catch (SqlException sqlExceptext)
			{
				// These SQL error numbers set connectError so processPost refuses uploads until
				// the timer opens a connection; the saved file is not deleted and will be
				// replayed.
				int sql_Err_Num = sqlExceptext.Number;
				if (sql_Err_Num == -1 || sql_Err_Num == 2 || sql_Err_Num == 4060 || sql_Err_Num == 18056 || sql_Err_Num == 18456)
				{
					this.connectError = true;
				}
				CLogIF.WriteEventLogEntry(sqlExceptext.Message, EventLogEntryType.Error, 5002);
				result = Encoding.ASCII.GetBytes("HTTP/1.1 698 Connection Failure Last Msg Rejected\r\n");
			}
			catch (IndexOutOfRangeException exp)
			{
				// An index past the end of the record buffer keeps a .exp copy and deletes the
				// original.
				if (File.Exists(filePath))
				{
					File.Copy(filePath, filePath.Remove(filePath.LastIndexOf('.')) + ".exp");
				}
				this.FileCleanUp(filePath);
				CLogIF.WriteEventLogEntry(exp.Message, EventLogEntryType.Error, 5002);
				result = Encoding.ASCII.GetBytes("HTTP/1.1 698 Connection Failure Last Msg Rejected\r\n");
			}
			finally
			{
				// Runs on every exit path, replays included, so the in-progress mark and the
				// counter are released.
				this.ProcessQueueRemove(filePath);
				Interlocked.Decrement(ref this.iProcessCount);
			}
			return result;
		}

		/// <summary>
		/// Parses a message of MSGBODY readings and POLPROG events for one controller named by its
		/// IMEI element. Readings are decoded and written as POLL input; events join, leave,
		/// restart or otherwise change a sensor's state, status and alarms. Skid readings repeated
		/// within five minutes reuse the first timestamp. Runs on its own thread; errors are logged
		/// with event id 5003 and do not reach the caller.
		/// </summary>
		private void ProcessPolProg(byte[] xmlBuffer, string filePath)
		{
			// Sensors whose digital bit 0 was set; a later join event removes them, and those left
			// get condflginit cleared and their alarms reset after the loop.
			List<int> digital_CopyFwd = new List<int>();
			// Earliest reading time per sensor, used for SaveThresholds after the loop.
			Dictionary<int, DateTime> devicesToSite = new Dictionary<int, DateTime>();
			int[] sensValues = null;
			// lastSiteID holds the current skid id or MinValue; PrevControlDevId holds the
			// cfgIndex whose config is cached in lastConfigBlock, or MinValue to force a fresh
			// lookup.
			int lastSiteID = int.MinValue;
			int PrevControlDevId = int.MinValue;
			DataAccess.SensorInfo lastConfigBlock = new DataAccess.SensorInfo();
			string strSensLog = string.Empty;
			string sqlstr;
			int processCount = Interlocked.Increment(ref this.iProcessCount);
			// With more than five parsers in flight this thread drops to below-normal priority.
			if (processCount > 5)
			{
				Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;
			}
			try
			{
				Thread.CurrentThread.CurrentCulture = (Thread.CurrentThread.CurrentUICulture = this.initCulture);
				using (MemoryStream ms = new MemoryStream(xmlBuffer))
				{
					using (XmlReader xmlReader = XmlReader.Create(ms))
					{
						// ReadElementContent calls leave the reader on the node after the element,
						// so later steps check the current name before searching further.
						if (!xmlReader.ReadToDescendant("IMEI"))
						{
							throw new XmlException("Element IMEI missing from XML document.");
						}
						string cID = xmlReader.ReadElementContentAsString();
						int? ChDevId = SiteDataAccess.FindIdByName(this.sql_ZALVERO_con, cID);
						if (!ChDevId.HasValue)
						{
							CLogIF.WriteEventLogEntry("Device IMEI " + cID + " not recognised by Database", EventLogEntryType.Error, 5003);
							// The early return skips FileCleanUp, so the saved file stays in the
							// folder; the finally block still removes it from processQueue.
							return;
						}
						// Runs while the reader stands on a MSGBODY or POLPROG element;
						// ReadEndElement at the end of each pass moves it on to the next sibling.
						while (xmlReader.Name == "MSGBODY" || xmlReader.Name == "POLPROG")
						{
							lastConfigBlock.ignore = false;
							SensorKind kind = SensorKind.Unknown;
							bool isData = xmlReader.Name == "MSGBODY";
							if (!isData)
							{
								// Only the first attribute's value is read; JOIN, LEAVE and
								// RESTART choose the kind directly, and any other value leaves it
								// to DetectSensorType.
								if (xmlReader.HasAttributes && xmlReader.MoveToFirstAttribute())
								{
									string msgType = xmlReader.ReadContentAsString();
									if (msgType == "JOIN")
									{
										kind = SensorKind.Joined;
									}
									else if (msgType == "LEAVE")
									{
										kind = SensorKind.Left;
									}
									else if (msgType == "RESTART")
									{
										kind = SensorKind.Restarted;
									}
								}
								xmlReader.MoveToElement();
							}
							if (!xmlReader.ReadToDescendant("LASTSENSED"))
							{
								throw new XmlException("Element LASTSENSED missing from XML document.");
							}
							DateTime upDateTime = xmlReader.ReadElementContentAsDateTime();
							if (xmlReader.Name != "Configind" && !xmlReader.ReadToDescendant("Configind"))
							{
								throw new XmlException("Element Configind missing from XML document.");
							}
							int cfgIndex = xmlReader.ReadElementContentAsInt();
							// Config is fetched only when cfgIndex differs from the cached one.
							if (cfgIndex != PrevControlDevId)
							{
								lastConfigBlock = DataAccess.GetSensorInfo(this.sql_ZALVERO_con, cfgIndex, ChDevId.Value, cID);
							}
							int sensIndx = 1;
							sensValues = new int[3];
							// Reads Sens1, Sens2 and so on in order; the array starts with three
							// slots and grows to six when Sens4 appears, so a message with Sens1
							// to Sens3 yields three values.
							while (xmlReader.Name == "Sens" + sensIndx.ToString(CultureInfo.InvariantCulture) || xmlReader.ReadToDescendant("Sens" + sensIndx.ToString(CultureInfo.InvariantCulture)))
							{
								if (sensIndx == 4)
								{
									Array.Resize<int>(ref sensValues, 6);
								}
								sensValues[sensIndx - 1] = xmlReader.ReadElementContentAsInt();
								sensIndx++;
							}
							xmlReader.ReadEndElement();
							// Ignored or out-of-service configs skip the message without caching
							// cfgIndex, so the next message looks it up again.
							if (lastConfigBlock.ignore || lastConfigBlock.sensorOutOfService)
							{
								continue;
							}
							PrevControlDevId = cfgIndex;
							// A skid offset channel is redirected to the skid's own config from
							// SkidPid; when that config is ignored the message is dropped, and
							// resetting PrevControlDevId makes the next ordinary message refetch
							// its config.
							if (SensorDefs.IsSkidOffsetChannel(lastConfigBlock.sensorType, sensValues))
							{
								int skidId = SensorDefs.SkidPid(cfgIndex, sensValues);
								if (skidId != lastSiteID)
								{
									DataAccess.SensorInfo skidpack = DataAccess.GetSensorInfo(this.sql_ZALVERO_con, skidId, ChDevId.Value, cID);
									if (skidpack.ignore || skidpack.sensorOutOfService)
									{
										continue;
									}
									lastConfigBlock = skidpack;
									lastSiteID = skidId;
									PrevControlDevId = int.MinValue;
								}
							}
							else
							{
								lastSiteID = int.MinValue;
							}
							if (SensorDefs.IsSkid(lastConfigBlock.sensorType))
							{
								// The key packs controller id, cfgIndex and the first value; e.g.
								// 3, 2 and 5 give (3<<16)+(2<<8)+5 = 197125. Keys stay distinct
								// only while cfgIndex and sensValues[0] are below 256.
								int readingKey = (ChDevId.Value << 16) + (cfgIndex << 8) + sensValues[0];
								// The map and its cleanup timer, firing about every 59 s, are
								// created on the first skid reading.
								if (this.processedMSGs == null)
								{
									this.tmrHeldMSGRemove = new Timer(59065.0);
									this.tmrHeldMSGRemove.Elapsed += this.HeldMSGRemove;
									this.tmrHeldMSGRemove.Enabled = true;
									this.processedMSGs = new CXMLDataHandler.PendingReadingMap();
								}
								lock (this.processedMSGs)
								{
									// A match within five minutes replaces this reading's time
									// with the stored one and uses one retry; once exhausted the
									// entry, and then an emptied key, are removed. Without a match
									// the time is recorded as a new pending reading.
									if (this.processedMSGs.HasMatchingReading(readingKey, upDateTime))
									{
										CXMLDataHandler.PendingReading pending = this.processedMSGs.FindMatchingReading(readingKey, upDateTime);
										upDateTime = pending.ReadingTime;
										if (pending.DecrementAndCheckExhausted())
										{
											this.processedMSGs[readingKey].Remove(pending);
											if (this.processedMSGs[readingKey].Count == 0)
											{
												List<CXMLDataHandler.PendingReading> removed;
												this.processedMSGs.TryRemove(readingKey, out removed);
											}
										}
									}
									else if (this.processedMSGs.ContainsKey(readingKey))
									{
										this.processedMSGs[readingKey].Add(new CXMLDataHandler.PendingReading(upDateTime));
									}
									else
									{
										List<CXMLDataHandler.PendingReading> readings = new List<CXMLDataHandler.PendingReading>();
										readings.Add(new CXMLDataHandler.PendingReading(upDateTime));
										this.processedMSGs.TryAdd(readingKey, readings);
									}
								}
							}
							// Collected once per sensor, before the split into readings and
							// events.
							if (!digital_CopyFwd.Contains(lastConfigBlock.sensorDBSN) && (lastConfigBlock.digital & 1) != 0)
							{
								digital_CopyFwd.Add(lastConfigBlock.sensorDBSN);
							}
							if (isData)
							{
								SensorData sd = this.dev.ReadSensorData(sensValues, lastConfigBlock.sensorDBSN, lastConfigBlock.sensorType, upDateTime, 4096, false);
								// In calibration mode the reading is decoded but nothing is
								// written.
								if (!lastConfigBlock.calibrationMode)
								{
									if (SensorDefs.IsGutterWatch(lastConfigBlock.sensorType))
									{
										this.dev.WriteGutterWatchData(sensValues, sd, upDateTime, cfgIndex, ChDevId.Value, cID);
									}
									else
									{
										// Written under the skid id while a skid redirect is
										// active, otherwise under cfgIndex.
										this.dev.WriteSensorData(sd, upDateTime, (lastSiteID != int.MinValue) ? lastSiteID : cfgIndex, lastConfigBlock.sensorDBSN, INPUTTYPE.POLL, 5.0);
										if (!devicesToSite.ContainsKey(lastConfigBlock.sensorDBSN))
										{
											devicesToSite.Add(lastConfigBlock.sensorDBSN, upDateTime);
										}
										else if (DateTime.Compare(upDateTime, devicesToSite[lastConfigBlock.sensorDBSN]) < 0)
										{
											devicesToSite[lastConfigBlock.sensorDBSN] = upDateTime;
										}
									}
								}
								continue;
							}
							// Events without a JOIN, LEAVE or RESTART attribute are classified
							// from the values and the configured input type.
							if (kind == SensorKind.Unknown)
							{
								kind = this.dev.DetectSensorType(sensValues, lastConfigBlock.inputType);
							}
							// Every handled case ends in continue, moving to the next message;
							// only Unknown breaks out to the hex dump below.
							switch (kind)
							{
							case SensorKind.Deactivated:
								// CR2 devices skip deactivation; others get a SENSOR_FAULT alarm,
								// an alarm auto-reset, deactivation and a cleared
								// communication-failure status.
								if (DatabaseTypes.IsCR2Device(lastConfigBlock.controlDevType))
								{
									continue;
								}
								this.alarmsHandlerLib.dataAlarms.StatusAlarm(lastConfigBlock.sensorDBSN, upDateTime, DataAlarms.STATUSALARM.SENSOR_FAULT);
								this.alarmsHandlerLib.dataAlarms.AutoResetStatusAlarms(lastConfigBlock.sensorDBSN);
								SiteDataAccess.DeactivateById(this.sql_ZALVERO_con, lastConfigBlock.sensorDBSN);
								this.checkB4X6X8forAuto(lastConfigBlock);
								continue;
							case SensorKind.BatteryLevel:
							{
								if (DatabaseTypes.IsCR2Device(lastConfigBlock.controlDevType))
								{
									continue;
								}
								// Needs at least four values. Example: sensValues[3] = 255 and
								// sensValues[2] = 36 give 255/255 × 36/10 = 3.6 V, which is at or
								// above 3.4 and so raises SENSOR_FAULT.
								double volts = sensValues[3] / 255.0 * sensValues[2] / 10.0;
								this.processBat(lastConfigBlock.sensorDBSN, volts);
								strSensLog = "Sensor Error 0x" + string.Format(this.rmText.GetString("str_SensorError"), Math.Round(volts, 1));
								lastConfigBlock.sensorStatus = CommonDataAccess.WriteSensorStatus(this.sql_ZALVERO_con, lastConfigBlock.sensorDBSN, strSensLog, 0, lastConfigBlock.sensorStatus);
								if (volts >= 3.4)
								{
									this.alarmsHandlerLib.dataAlarms.StatusAlarm(lastConfigBlock.sensorDBSN, upDateTime, DataAlarms.STATUSALARM.SENSOR_FAULT);
								}
								this.alarmsHandlerLib.dataAlarms.AutoResetStatusAlarms(lastConfigBlock.sensorDBSN);
								continue;
							}
							case SensorKind.SerialNumber:
							{
								// The serial comes from DecodeDate; a stored empty serial logs a
								// change from the 'None' text, an unchanged trimmed serial skips
								// the message, and a different one logs the replacement.
								string serialNo = this.dev.DecodeDate(sensValues);
								if (lastConfigBlock.hardwareSerialNo == string.Empty)
								{
									// Each activity entry gets the text in the current culture and
									// in the invariant culture.
									CommonDataAccess.ActivityLogEntry(this.sql_ZALVERO_con, string.Format(this.rmText.GetString("str_SerialNoChanged"), this.rmText.GetString("str_None"), serialNo, lastConfigBlock.sensorName), string.Format(this.rmText.GetString("str_SerialNoChanged", CultureInfo.InvariantCulture), this.rmText.GetString("str_None"), serialNo, lastConfigBlock.sensorName), upDateTime, this.rmText.GetString("str_SensorActivity"), 1, lastConfigBlock.iDSite, -1, -1);
									strSensLog = CommonDataAccess.SensorStatusFormat(lastConfigBlock.sensorStatus, string.Empty, 1);
								}
								else
								{
									if (lastConfigBlock.hardwareSerialNo.Trim() == serialNo)
									{
										continue;
									}
									CommonDataAccess.ActivityLogEntry(this.sql_ZALVERO_con, string.Format(this.rmText.GetString("str_SerialNoChanged"), lastConfigBlock.hardwareSerialNo.Trim(), serialNo, lastConfigBlock.sensorName), string.Format(this.rmText.GetString("str_SerialNoChanged", CultureInfo.InvariantCulture), lastConfigBlock.hardwareSerialNo.Trim(), serialNo, lastConfigBlock.sensorName), upDateTime, this.rmText.GetString("str_SensorActivity"), 1, lastConfigBlock.iDSite, -1, -1);
									strSensLog = string.Format("Replaced serial no {0}", lastConfigBlock.hardwareSerialNo.Trim());
									strSensLog = CommonDataAccess.SensorStatusFormat(lastConfigBlock.sensorStatus, strSensLog, 1);
								}
								using (SqlConnection con = new SqlConnection(this.sql_ZALVERO_con))
								{
									sqlstr = "Update Sensor Set hardwareSerialNo='" + BaseDataAccess.EscapeQuotationMarks(serialNo) + "',sensorStatus='" + BaseDataAccess.EscapeQuotationMarks(strSensLog) + "' where sensDBSN=" + lastConfigBlock.sensorDBSN.ToString(CultureInfo.InvariantCulture) + ";";
									using (SqlCommand insComm = new SqlCommand(sqlstr, con))
									{
										con.Open();
										insComm.ExecuteNonQuery();
									}
								}
								// The cached config is updated so later messages with the same
								// cfgIndex see the new serial and status.
								lastConfigBlock.hardwareSerialNo = serialNo;
								lastConfigBlock.sensorStatus = strSensLog;
								this.alarmsHandlerLib.dataAlarms.StatusAlarm(lastConfigBlock.sensorDBSN, upDateTime, DataAlarms.STATUSALARM.SENSOR_REPLACED);
								this.alarmsHandlerLib.dataAlarms.AutoResetStatusAlarms(lastConfigBlock.sensorDBSN);
								continue;
							}
							case SensorKind.LostComms:
							case SensorKind.LostCommsExtended:
							case SensorKind.LostCommsRelay:
							case SensorKind.Left:
								if (DatabaseTypes.IsCR2Device(lastConfigBlock.controlDevType))
								{
									continue;
								}
								// Lost-comms and LEAVE events record a communication failure,
								// raise LOST_COMMS and then DeleteById the sensor.
								strSensLog = "Sensor Error 0x" + this.rmText.GetString("str_communication_failure");
								lastConfigBlock.sensorStatus = CommonDataAccess.WriteSensorStatus(this.sql_ZALVERO_con, lastConfigBlock.sensorDBSN, strSensLog, 0, lastConfigBlock.sensorStatus);
								this.alarmsHandlerLib.dataAlarms.StatusAlarm(lastConfigBlock.sensorDBSN, upDateTime, DataAlarms.STATUSALARM.LOST_COMMS);
								SiteDataAccess.DeleteById(this.sql_ZALVERO_con, lastConfigBlock.sensorDBSN);
								continue;
							case SensorKind.Reconnected:
							case SensorKind.ReconnectedExtended:
							case SensorKind.ReconnectedRelay:
							case SensorKind.Joined:
								// Join and reconnect set digital bit 0 in DevicePack and take the
								// sensor off the copy-forward list, so its condflginit is not
								// cleared at the end.
								sqlstr = string.Concat(new string[]
								{
									"Update DevicePack Set digital='",
									(lastConfigBlock.digital | 1).ToString(CultureInfo.InvariantCulture),
									"'where iDDevice=",
									lastConfigBlock.sensorDBSN.ToString(CultureInfo.InvariantCulture),
									";"
								});
								using (SqlConnection con = new SqlConnection(this.sql_ZALVERO_con))
								{
									using (SqlCommand insComm = new SqlCommand(sqlstr, con))
									{
										con.Open();
										insComm.ExecuteNonQuery();
									}
								}
								if (digital_CopyFwd.Contains(lastConfigBlock.sensorDBSN))
								{
									digital_CopyFwd.Remove(lastConfigBlock.sensorDBSN);
								}
								this.alarmsHandlerLib.dataAlarms.StatusAlarm(lastConfigBlock.sensorDBSN, upDateTime, DataAlarms.STATUSALARM.SENSOR_JOINED);
								continue;
							case SensorKind.Restarted:
								// A restart inserts SensorEvent type 7 at the reading time and
								// increments restartCount in one batch.
								sqlstr = string.Concat(new string[]
								{
									"INSERT INTO SensorEvent (eventTime,eventType,sensDBSN) VALUES ('",
									upDateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
									"',",
									7.ToString(CultureInfo.InvariantCulture),
									",",
									lastConfigBlock.sensorDBSN.ToString(CultureInfo.InvariantCulture),
									");Update Sensor Set restartCount=restartCount+",
									1.ToString(CultureInfo.InvariantCulture),
									" where sensDBSN=",
									lastConfigBlock.sensorDBSN.ToString(CultureInfo.InvariantCulture)
								});
								using (SqlConnection con = new SqlConnection(this.sql_ZALVERO_con))
								{
									using (SqlCommand insComm = new SqlCommand(sqlstr, con))
									{
										con.Open();
										insComm.ExecuteNonQuery();
									}
									continue;
								}
							case SensorKind.Unknown:
								break;
							default:
								continue;
							}
							// Unrecognised events are logged with each value as at least two hex
							// digits.
							string strLog = "WebLoggerDataService.CXMLDataHandler.ProcessPolProg: unrecognised sensor message";
							for (int idx = 0; idx < sensValues.Length; idx++)
							{
								strLog = strLog + " " + sensValues[idx].ToString("X2");
							}
							CLogIF.WriteDebugLine(strLog);
						}
						// After all messages, clears condflginit and resets alarms for each sensor
						// still on the copy-forward list.
						foreach (int devId2 in digital_CopyFwd)
						{
							string strSQL = "update dev_info Set condflginit=B'0'where iDDevice=" + devId2.ToString(CultureInfo.InvariantCulture) + ";";
							using (SqlConnection con = new SqlConnection(this.sql_ZALVERO_con))
							{
								using (SqlCommand insComm = new SqlCommand(strSQL, con))
								{
									con.Open();
									insComm.ExecuteNonQuery();
								}
							}
							this.alarmsHandlerLib.dataAlarms.AutoResetStatusAlarms(devId2);
						}
					}
					// Thresholds are saved per written sensor from its earliest reading.
					foreach (KeyValuePair<int, DateTime> sensor in devicesToSite)
					{
						this.lhsDB.SaveThresholds(sensor.Key, sensor.Value);
					}
				}
				this.FileCleanUp(filePath);
			}
			catch (ArgumentException argExp)
			{
				if (File.Exists(filePath))
				{
					// Argument errors keep an .argerr copy and delete the original.
					File.Copy(filePath, filePath.Remove(filePath.LastIndexOf('.')) + ".argerr");
				}
				this.FileCleanUp(filePath);
				CLogIF.WriteEventLogEntry(argExp.Message, EventLogEntryType.Error, 5003);
			}
			catch (InvalidOperationException opExp)
			{
				if (File.Exists(filePath))
				{
					// Invalid reader operations keep an .operr copy and delete the original.
					File.Copy(filePath, filePath.Remove(filePath.LastIndexOf('.')) + ".operr");
				}
				this.FileCleanUp(filePath);
				CLogIF.WriteEventLogEntry(opExp.Message, EventLogEntryType.Error, 5003);
			}
			catch (SqlException sqlExp)
			{
				int sql_Err_Num = sqlExp.Number;
				if (sql_Err_Num == -1 || sql_Err_Num == 2 || sql_Err_Num == 4060 || sql_Err_Num == 18056 || sql_Err_Num == 18456)
				{
					// As in ParsePackedSensorData, these numbers set connectError, and the file is
					// not deleted here.
					this.connectError = true;
				}
				CLogIF.WriteEventLogEntry(sqlExp.Message, EventLogEntryType.Error, 5003);
			}
			catch (XmlException xmlExp)
			{
				if (File.Exists(filePath))
				{
					File.Copy(filePath, filePath.Remove(filePath.LastIndexOf('.')) + ".err");
				}
				this.FileCleanUp(filePath);
				CLogIF.WriteEventLogEntry(xmlExp.Message, EventLogEntryType.Error, 5003);
			}
			finally
			{
				this.ProcessQueueRemove(filePath);
				Interlocked.Decrement(ref this.iProcessCount);
			}
		}

		/// <summary>
		/// Null or empty paths are ignored; removing a missing key changes nothing.
		/// </summary>
		private void ProcessQueueRemove(string filePath)
		{
			if (!string.IsNullOrEmpty(filePath))
			{
				string path;
				this.processQueue.TryRemove(filePath, out path);
			}
		}

		/// <summary>
		/// Deletes the saved copy if it still exists; null or empty paths do nothing.
		/// </summary>
		private void FileCleanUp(string filePath)
		{
			bool flag = string.IsNullOrEmpty(filePath);
			if (!flag && File.Exists(filePath))
			{
				File.Delete(filePath);
			}
		}

		/// <summary>
		/// Clears a sensor status that still contains the communication-failure text by writing an
		/// empty status, and keeps the returned status on the config object.
		/// </summary>
		private void checkB4X6X8forAuto(DataAccess.SensorInfo dco)
		{
			if (dco.sensorStatus.Contains(this.rmText.GetString("str_communication_failure")))
			{
				dco.sensorStatus = CommonDataAccess.WriteSensorStatus(this.sql_ZALVERO_con, dco.sensorDBSN, string.Empty, 0, dco.sensorStatus);
			}
		}

		private void processBat(int devID, double volts)
		{
			double offset = 4.0;
			// Two linear scales split at 4.0 V, truncated toward zero: 3.6 V gives (3.6 -
			// 3.1)/0.066 ≈ 7.58, so 7; 6.0 V gives (6.0 - 5.6)/0.28 ≈ 1.43, so 1. The result is
			// stored with SetPriority.
			double bat = (volts < offset) ? ((volts - 3.1) / 0.066) : ((volts - 5.6) / 0.28);
			int battery = (int)bat;
			SiteDataAccess.SetPriority(this.sql_ZALVERO_con, devID, battery);
		}

		/// <summary>
		/// Turns a device log message into one SQL batch: an update of condstratcde chosen from the
		/// MID and transcode fields, followed by an activitylog insert for the four recognised
		/// MSGSTR1 codes. Other codes write nothing but still delete the file. Runs on its own
		/// thread; errors are logged with event id 5007.
		/// </summary>
		private void ProcessPostLogMSG(byte[] xmlBuffer, string filePath)
		{
			string activityType = null;
			string processActivityTransCodes = null;
			string deviceName = string.Empty;
			Interlocked.Increment(ref this.iProcessCount);
			try
			{
				Thread.CurrentThread.CurrentCulture = (Thread.CurrentThread.CurrentUICulture = this.initCulture);
				string sql;
				string deviceLogAdd;
				string strTranscode;
				string strMID;
				using (MemoryStream ms = new MemoryStream(xmlBuffer))
				{
					using (XmlReader xmlReader = XmlReader.Create(ms))
					{
						// Fields are read in document order: the IMSGSTR attribute of MSGHDR, then
						// IMEI, MSGSTR, MSGSTR1 and LASTSENSED, leaving the reader on MSGBODY;
						// each search is skipped when the reader already stands on the element.
						if (xmlReader.Name != "MSGHDR")
						{
							xmlReader.ReadToFollowing("MSGHDR");
						}
						xmlReader.MoveToAttribute("IMSGSTR");
						string szmggstr = xmlReader.ReadContentAsString();
						if (xmlReader.Name != "IMEI")
						{
							xmlReader.ReadToFollowing("IMEI");
						}
						strMID = xmlReader.ReadElementContentAsString();
						if (xmlReader.Name != "MSGSTR")
						{
							xmlReader.ReadToFollowing("MSGSTR");
						}
						strTranscode = xmlReader.ReadElementContentAsString();
						if (xmlReader.Name != "MSGSTR1")
						{
							xmlReader.ReadToFollowing("MSGSTR1");
						}
						string msgText = xmlReader.ReadElementContentAsString();
						if (xmlReader.Name != "LASTSENSED")
						{
							xmlReader.ReadToFollowing("LASTSENSED");
						}
						DateTime MSGTIME = xmlReader.ReadElementContentAsDateTime();
						if (xmlReader.Name != "MSGBODY")
						{
							xmlReader.ReadToFollowing("MSGBODY");
						}
						sql = "Update dev_info SET condstratcde=";
						// A blank MID gives 'UnKn'; an IPv4 transcode or any other non-blank
						// transcode gives 'EVAL' with the device name looked up from it; otherwise
						// 'IMEI' with the name looked up by MID.
						if (string.IsNullOrWhiteSpace(strMID))
						{
							sql += "'UnKn'";
							deviceLogAdd = "No Transcode";
						}
						else if (NetworkUtils.IsIPv4Address(strTranscode))
						{
							sql += "'EVAL'";
							deviceLogAdd = "transCode :" + NetworkUtils.ResolveAddress(strTranscode, true)?.ToString() + " Function :";
							processActivityTransCodes = " - Informational Message Logged";
							deviceName = SiteDataAccess.QueryFirstString(this.sql_ZALVERO_con, strTranscode);
						}
						else if (!string.IsNullOrWhiteSpace(strTranscode))
						{
							sql += "'EVAL'";
							deviceLogAdd = "transCode :@transCode Function :";
							processActivityTransCodes = " - Informational Message Logged";
							deviceName = CommonDataAccess.GetDeviceNameFromSerialNo(this.sql_ZALVERO_con, strTranscode);
						}
						else
						{
							sql += "'IMEI'";
							deviceLogAdd = "MID :@MID Function :";
							deviceName = SiteDataAccess.QueryFirstText(this.sql_ZALVERO_con, strMID);
						}
						// A missing name falls back to the localized unknown text.
						if (string.IsNullOrWhiteSpace(deviceName))
						{
							deviceName = this.rmText.GetString("str_Unknown");
						}
						string msgBody;
						string logText;
						string logTextInv;
						// Each case builds an activitylog insert of type 5 with the invariant text
						// in activityName and the localized one in activityNameLoc.
						switch (msgText)
						{
						case "sdcMDLO":
							activityType = string.Concat(new string[]
							{
								" INSERT INTO dbo.activitylog (activityName, activityDateTime, activityBy, idActivityType, activityNameLoc) VALUES ('",
								BaseDataAccess.EscapeQuotationMarks(string.Format(this.rmText.GetString("str_DeviceAdded", CultureInfo.InvariantCulture), strTranscode, szmggstr, deviceName)),
								"','",
								MSGTIME.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
								"','",
								this.rmText.GetString("str_SensorActivity"),
								"',",
								5.ToString(CultureInfo.InvariantCulture),
								",'",
								BaseDataAccess.EscapeQuotationMarks(string.Format(this.rmText.GetString("str_DeviceAdded"), strTranscode, szmggstr, deviceName)),
								"')"
							});
							// The suffix is only extended when a transcode branch started it.
							if (!string.IsNullOrWhiteSpace(processActivityTransCodes))
							{
								processActivityTransCodes += " - Informational Message Logged";
							}
							break;
						case "sdcMOFF":
							activityType = string.Concat(new string[]
							{
								" INSERT INTO dbo.activitylog (activityName, activityDateTime, activityBy, idActivityType, activityNameLoc) VALUES ('",
								BaseDataAccess.EscapeQuotationMarks(string.Format(this.rmText.GetString("str_DeviceRemoved", CultureInfo.InvariantCulture), strTranscode, szmggstr, deviceName)),
								"','",
								MSGTIME.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
								"','",
								this.rmText.GetString("str_SensorActivity"),
								"',",
								5.ToString(CultureInfo.InvariantCulture),
								",'",
								BaseDataAccess.EscapeQuotationMarks(string.Format(this.rmText.GetString("str_DeviceRemoved"), strTranscode, szmggstr, deviceName)),
								"')"
							});
							if (!string.IsNullOrWhiteSpace(processActivityTransCodes))
							{
								processActivityTransCodes += " - Warning Message Logged";
							}
							break;
						case "str_DeviceBTPWrning":
							// The warning body is read from the MSGBODY element the reader stands
							// on.
							msgBody = xmlReader.ReadElementContentAsString();
							logText = string.Format(this.rmText.GetString("str_DeviceBTPWrning"), new object[] { szmggstr, strTranscode, msgBody, deviceName });
							logTextInv = string.Format(this.rmText.GetString("str_DeviceBTPWrning", CultureInfo.InvariantCulture), new object[] { szmggstr, strTranscode, msgBody, deviceName });
							// Texts over 400 characters are cut to 396 plus '...', so a cut text
							// is 399 characters long.
							if (logText.Length > 400)
							{
								logText = logText.Remove(396) + "...";
							}
							if (logTextInv.Length > 400)
							{
								logTextInv = logTextInv.Remove(396) + "...";
							}
							activityType = string.Concat(new string[]
							{
								" INSERT INTO dbo.activitylog (activityName, activityDateTime, activityBy, idActivityType, activityNameLoc) VALUES ('",
								BaseDataAccess.EscapeQuotationMarks(logTextInv),
								"','",
								MSGTIME.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
								"','",
								this.rmText.GetString("str_SensorActivity"),
								"',",
								5.ToString(CultureInfo.InvariantCulture),
								",'",
								BaseDataAccess.EscapeQuotationMarks(logText),
								"')"
							});
							if (!string.IsNullOrWhiteSpace(processActivityTransCodes))
							{
								processActivityTransCodes += " - Warning Message Logged";
							}
							break;
						case "str_DeviceBTPBad":
							// Alarm outputs for this transcode are refreshed before the message is
							// logged.
							this.alarmsHandlerLib.dataAlarms.RefreshAlarmOutputs(strTranscode);
							msgBody = xmlReader.ReadElementContentAsString();
							logText = string.Format(this.rmText.GetString("str_DeviceBTPBad"), new object[] { szmggstr, strTranscode, msgBody, deviceName });
							logTextInv = string.Format(this.rmText.GetString("str_DeviceBTPBad", CultureInfo.InvariantCulture), new object[] { szmggstr, strTranscode, msgBody, deviceName });
							if (logText.Length > 400)
							{
								logText = logText.Remove(396) + "...";
							}
							if (logTextInv.Length > 400)
							{
								logTextInv = logTextInv.Remove(396) + "...";
							}
							activityType = string.Concat(new string[]
							{
								" INSERT INTO dbo.activitylog (activityName, activityDateTime, activityBy, idActivityType, activityNameLoc) VALUES ('",
								BaseDataAccess.EscapeQuotationMarks(logTextInv),
								"','",
								MSGTIME.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
								"','",
								this.rmText.GetString("str_SensorActivity"),
								"',",
								5.ToString(CultureInfo.InvariantCulture),
								",'",
								BaseDataAccess.EscapeQuotationMarks(logText),
								"')"
							});
							if (!string.IsNullOrWhiteSpace(processActivityTransCodes))
							{
								processActivityTransCodes += " - Informational Message Logged";
							}
							break;
						case "str_DeviceADBad":
							this.alarmsHandlerLib.dataAlarms.RefreshAlarmOutputs(strTranscode);
							// This code reads no message body.
							logText = string.Format(this.rmText.GetString("str_DeviceADBad"), strTranscode, szmggstr, deviceName);
							logTextInv = string.Format(this.rmText.GetString("str_DeviceADBad", CultureInfo.InvariantCulture), strTranscode, szmggstr, deviceName);
							if (logText.Length > 400)
							{
								logText = logText.Remove(396) + "...";
							}
							if (logTextInv.Length > 400)
							{
								logTextInv = logTextInv.Remove(396) + "...";
							}
							activityType = string.Concat(new string[]
							{
								" INSERT INTO dbo.activitylog (activityName, activityDateTime, activityBy, idActivityType, activityNameLoc) VALUES ('",
								BaseDataAccess.EscapeQuotationMarks(logTextInv),
								"','",
								MSGTIME.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
								"','",
								this.rmText.GetString("str_SensorActivity"),
								"',",
								5.ToString(CultureInfo.InvariantCulture),
								",'",
								BaseDataAccess.EscapeQuotationMarks(logText),
								"')"
							});
							if (!string.IsNullOrWhiteSpace(processActivityTransCodes))
							{
								processActivityTransCodes += " - Informational Message Logged";
							}
							break;
						}
					}
				}
				if (!string.IsNullOrEmpty(activityType))
				{
					// Appends which identifier the transcode was: an IPv4 transcode is labelled
					// MID, any other Serial No.
					if (!string.IsNullOrWhiteSpace(processActivityTransCodes))
					{
						if (NetworkUtils.IsIPv4Address(strTranscode))
						{
							deviceLogAdd = deviceLogAdd + processActivityTransCodes + " MID: @transCode Function :";
						}
						else
						{
							deviceLogAdd = deviceLogAdd + processActivityTransCodes + " Serial No: @transCode Function :";
						}
					}
					using (SqlConnection con = new SqlConnection(this.sql_ZALVERO_con))
					{
						// deviceLogAdd follows ' --', so the database reads it as a line comment;
						// the update and the insert run together in one batch.
						using (SqlCommand insComm = new SqlCommand(sql + activityType + " --" + deviceLogAdd, con))
						{
							insComm.Parameters.AddWithValue("@transCode", strTranscode);
							insComm.Parameters.AddWithValue("@MID", strMID);
							con.Open();
							insComm.ExecuteNonQuery();
						}
					}
				}
				this.FileCleanUp(filePath);
			}
			catch (ArgumentException argExp)
			{
				if (File.Exists(filePath))
				{
					File.Copy(filePath, filePath.Remove(filePath.LastIndexOf('.')) + ".argerr");
				}
				this.FileCleanUp(filePath);
				CLogIF.WriteEventLogEntry(argExp.Message, EventLogEntryType.Error, 5007);
			}
			catch (SqlException sqlExp)
			{
				int sql_Err_Num = sqlExp.Number;
				if (sql_Err_Num == -1 || sql_Err_Num == 2 || sql_Err_Num == 4060 || sql_Err_Num == 18056 || sql_Err_Num == 18456)
				{
					this.connectError = true;
				}
				CLogIF.WriteEventLogEntry(sqlExp.Message, EventLogEntryType.Error, 5007);
			}
			catch (XmlException xmlExp)
			{
				if (File.Exists(filePath))
				{
					File.Copy(filePath, filePath.Remove(filePath.LastIndexOf('.')) + ".err");
				}
				this.FileCleanUp(filePath);
				CLogIF.WriteEventLogEntry(xmlExp.Message, EventLogEntryType.Error, 5007);
			}
			finally
			{
				this.ProcessQueueRemove(filePath);
				Interlocked.Decrement(ref this.iProcessCount);
			}
		}

		/// <summary>
		/// Writes the buffer to a new GUID-named .xml file and makes sure the replay timer exists
		/// and is enabled, creating it with a 15 s interval when needed. Write failures are logged
		/// with 5008 and the path is returned anyway.
		/// </summary>
		private string saveFile(byte[] xmlBuffer)
		{
			string tempPath = AppPaths.ReportFolderPath + "\\" + "ConvertXML" + "\\" + Guid.NewGuid().ToString("N") + ".xml";
			try
			{
				File.WriteAllBytes(tempPath, xmlBuffer);
				// semaphoreFile is an AutoResetEvent used as a mutex shared with the timer
				// handler, so the timer field is not replaced while a replay pass runs.
				this.semaphoreFile.WaitOne();
				if (!this.disposed)
				{
					if (this.tmrFileClean == null)
					{
						this.tmrFileClean = new Timer(15000.0);
						this.tmrFileClean.Elapsed += this.tmrConnect_Elapsed;
					}
					this.tmrFileClean.Enabled = true;
				}
			}
			catch (IOException ioExp)
			{
				CLogIF.WriteEventLogEntry(ioExp.Message, EventLogEntryType.Error, 5008);
			}
			catch (SecurityException secExp)
			{
				CLogIF.WriteEventLogEntry(secExp.Message, EventLogEntryType.Error, 5008);
			}
			finally
			{
				this.semaphoreFile.Set();
			}
			return tempPath;
		}

		/// <summary>
		/// Replay handler: stops the timer, checks that a connection opens, and resubmits every
		/// saved file not already in progress. The timer is re-enabled when the connection fails or
		/// any replay answers other than 200; when all succeed it is disposed and set to null, to
		/// be recreated by the next saveFile.
		/// </summary>
		private void tmrConnect_Elapsed(object sender, ElapsedEventArgs e)
		{
			if (this.disposed)
			{
				return;
			}
			Timer tmrCSender = this.tmrFileClean;
			tmrCSender.Enabled = false;
			try
			{
				using (SqlConnection conn = new SqlConnection(this.sql_ZALVERO_con))
				{
					conn.Open();
				}
			}
			catch (SqlException)
			{
				// Connection still down: keep connectError set and try again on the next tick.
				this.tmrFileClean.Enabled = (this.connectError = true);
				return;
			}
			// A successful open clears the flag so processPost accepts uploads again.
			this.connectError = false;
			try
			{
				this.semaphoreFile.WaitOne();
				Thread.CurrentThread.CurrentCulture = (Thread.CurrentThread.CurrentUICulture = this.initCulture);
				IComparer fiC = new AppPaths.DateTimeComparer();
				string[] files = Directory.GetFiles(AppPaths.ReportFolderPath + "\\" + "ConvertXML", "*.xml");
				DateTime[] dtFile = new DateTime[files.Length];
				for (int i = 0; i < files.Length; i++)
				{
					dtFile[i] = new FileInfo(files[i]).CreationTime;
				}
				// Sorts the paths by their files' creation times using AppPaths.DateTimeComparer.
				Array.Sort(dtFile, files, fiC);
				foreach (string fpath in files)
				{
					if (!this.processQueue.ContainsKey(fpath))
					{
						byte[] xbuffer = File.ReadAllBytes(fpath);
						string text = fpath;
						// Resubmits with the existing path, so processPost does not save a second
						// copy; threaded types answer 200 as soon as their thread starts.
						byte[] stringSend = this.processPost(xbuffer, text);
						string strSend = Encoding.ASCII.GetString(stringSend, 0, stringSend.Length);
						if (!strSend.StartsWith("HTTP/1.1 200 OK\r\n"))
						{
							this.tmrFileClean.Enabled = true;
							return;
						}
					}
				}
				this.tmrFileClean.Dispose();
				this.tmrFileClean = null;
			}
			catch (ArgumentException argExp)
			{
				CLogIF.WriteEventLogEntry(argExp.Message, EventLogEntryType.Error, 5009);
			}
			catch (IOException ioExp)
			{
				CLogIF.WriteEventLogEntry(ioExp.Message, EventLogEntryType.Error, 5009);
			}
			catch (SecurityException secExp)
			{
				CLogIF.WriteEventLogEntry(secExp.Message, EventLogEntryType.Error, 5009);
			}
			finally
			{
				this.semaphoreFile.Set();
			}
		}

		/// <summary>
		/// Under the map's lock, removes readings whose 30-minute expiry has passed, then removes
		/// keys left with empty lists; those keys are copied into a list before removal.
		/// </summary>
		private void HeldMSGRemove(object sender, ElapsedEventArgs e)
		{
			CXMLDataHandler.PendingReadingMap pendingMap = this.processedMSGs;
			lock (pendingMap)
			{
				foreach (KeyValuePair<int, List<CXMLDataHandler.PendingReading>> msgs in this.processedMSGs)
				{
					this.processedMSGs[msgs.Key].RemoveAll((CXMLDataHandler.PendingReading x) => x.ExpiresAt < DateTime.Now);
				}
				List<KeyValuePair<int, List<CXMLDataHandler.PendingReading>>> list = (from x in this.processedMSGs
				where x.Value.Count == 0
				select x).ToList<KeyValuePair<int, List<CXMLDataHandler.PendingReading>>>();
				foreach (KeyValuePair<int, List<CXMLDataHandler.PendingReading>> emptyEntry in list)
				{
					List<CXMLDataHandler.PendingReading> removed;
					this.processedMSGs.TryRemove(emptyEntry.Key, out removed);
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Sets disposed first, which makes processPost answer 698 and the replay handler return
		/// early; the timers and the threshold cache are released only when disposing is true.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				this.disposed = true;
				if (disposing)
				{
					if (this.tmrFileClean != null)
					{
						this.tmrFileClean.Dispose();
					}
					if (this.lhsDB != null)
					{
						this.lhsDB.Dispose();
					}
					if (this.tmrHeldMSGRemove != null)
					{
						this.tmrHeldMSGRemove.Dispose();
					}
					this.tmrFileClean = null;
					this.lhsDB = null;
					this.tmrHeldMSGRemove = null;
				}
			}
		}

		/// <summary>
		/// Starts signaled, so the first WaitOne passes; each holder calls Set to release it.
		/// </summary>
		private AutoResetEvent semaphoreFile = new AutoResetEvent(true);

		private const float swag = 3E+38f;

		private CAlarmsHandlerLib alarmsHandlerLib;

		private string sql_ZALVERO_con;

		/// <summary>
		/// Culture captured at construction and applied to worker and timer threads.
		/// </summary>
		private CultureInfo initCulture;

		/// <summary>
		/// Paths currently being processed, key and value both the path; the replay timer skips
		/// these.
		/// </summary>
		private ConcurrentDictionary<string, string> processQueue = new ConcurrentDictionary<string, string>();

		private bool disposed;

		/// <summary>
		/// Set by the listed SQL errors and by a failed test connection in the replay timer;
		/// cleared only when that timer opens a connection.
		/// </summary>
		private bool connectError;

		/// <summary>
		/// Number of parsers in flight, changed with Interlocked; processPost waits above 40 and
		/// answers 699 at 30 or more.
		/// </summary>
		private int iProcessCount;

		private ResourceManager rmText;

		/// <summary>
		/// Replay timer; null until a file is saved or found at start, and again after a pass where
		/// every file answered 200, or after Dispose.
		/// </summary>
		private Timer tmrFileClean;

		private ThresholdCache lhsDB;

		private SensorDecoder dev;

		/// <summary>
		/// Created by the first skid reading; null until then.
		/// </summary>
		private CXMLDataHandler.PendingReadingMap processedMSGs;

		/// <summary>
		/// Purges expired entries from processedMSGs.
		/// </summary>
		private Timer tmrHeldMSGRemove;
	}
}
