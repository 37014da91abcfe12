/*
 * Copies calibration, filter limit and SMS alarm settings from layout XML and INI files into the
 * SQL database behind this configuration dialog. ImportCal finds a logger's Common block in the
 * layout file by IdNumber, writes its filter limits, then writes each channel's calibration
 * fields, naming them with GetTypeCals and WLogToRLogCal and filling some gaps from
 * GetTypeDefaultValues. GetSensorModel returns a sensormodel row for a type, creating one if none
 * exists. ImportSMS reads dorvabex.ini and SMSAlarmAlarmGroups.txt and creates notification
 * groups, each followed by its alarms and recipients.
 */
using TELLERA;
using ZALVERO;
using ZALVERO.ArchiveCommandClient;
using ZALVERO.IniFile;
using ZALVERO.WebLogDatabaseTypes;
using LogFile;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;

namespace TELLERAConfig
{
	public partial class CDialogWebLoggerConfig : Form
	{
		#region Calibration Data Import

		/// <summary>
		/// Returns false only when the logger's IdNumber is absent from the layout file, otherwise
		/// true once every channel is processed. SqlException and XmlException are logged and
		/// rethrown, and other exceptions propagate. One SqlCommand is reused for every statement,
		/// so each step resets CommandText and, where used, Parameters.
		/// </summary>
		private Boolean ImportCal(Int32 iRLogID)
		{
			// Maps description text to idCalibrationDescription; a repeated description in the
			// table makes Add throw.
			Dictionary<String, Int32> CalDescs = new Dictionary<string, int>();
			// chan keeps its last value between searches, so each use first checks that
			// OutChannelIndex equals the wanted index; this rejects a stale match from an earlier
			// channel.
			CHANNEL chan = new CHANNEL();
			Single fHigh;
			Single fLow;
			XPathNavigator layoutNav;

			// Get modlTypeProperties ID for channel, needed table insert
			// key is channel number, value is modlTypeProperties ID
			Dictionary<Int32, Int32> propIDs = new Dictionary<Int32, Int32>();

			try
			{
				using (SqlConnection conn = new SqlConnection(dbConnection))
				{
					String sQry = "SELECT idCalibrationDescription, description FROM dbo.calibrationdescription";
					SqlCommand cmd = new SqlCommand(sQry, conn);
					conn.Open();

					// Get Calibration Desc table IDs
					using (SqlDataReader rdr = cmd.ExecuteReader())
					{
						while (rdr.Read())
						{
							// Calibration descriptions are later looked up by the SensorDefs field
							// name, so the two must use the same text.
							CalDescs.Add(rdr.GetString(1), rdr.GetInt32(0));
						}
					}

					// Get sensorProperties table IDs
					cmd.CommandText = "SELECT sensorProperties_idSensorProperties, channelNumber FROM dbo.sensortypeproperties WHERE sensorType_idSensorType = '" + SensorList[iRLogID].RLogType.ToString(CultureInfo.InvariantCulture) + "'";
					using (SqlDataReader rdr = cmd.ExecuteReader())
					{
						while (rdr.Read())
						{
							// Keyed by channelNumber; any later propIDs[chan.iOutChannelNo] for a
							// channel with no row here throws KeyNotFoundException.
							propIDs.Add(rdr.GetInt32(1), rdr.GetInt32(0));
						}
					}

					XmlDocument _layout = new XmlDocument();
					_layout.Load(layoutFile);
					layoutNav = _layout.CreateNavigator();

					layoutNav.MoveToRoot();
					// Starting at the document element lets MoveToFollowing scan every Common
					// node. If no IdNumber matches, nothing is imported for this logger.
					layoutNav.MoveToChild(XPathNodeType.Element);

					// find SerialNumber in layout file by iterating through each "Common" node
					// (there is likely a quick selector for this, but don't need anything
					// complicated, our files aren't that large and won't have especially
					// complicated structures for a while, so going for simple.)
					Boolean bFoundLogger = false;
					// MoveToFollowing walks in document order; on break the navigator rests on the
					// matching Common element, which scopes every later ReadSubtree until the
					// Calibration search.
					while (layoutNav.MoveToFollowing("Common", layoutNav.NamespaceURI))
					{
						using (XmlReader rdr = layoutNav.ReadSubtree())
						{
							rdr.ReadToFollowing("IdNumber");
							// Non-integer IdNumber content raises XmlException, which is logged
							// and rethrown below.
							int iSN = rdr.ReadElementContentAsInt();
							if (iSN == iRLogID)
							{
								// we've found it - abort the loop here - no need to search
								// with the subtree navigator will be starting at Common
								bFoundLogger = true;
								break;
							}
						}
					}

					if (!bFoundLogger)
					{
						CLogFile.WriteError("ImportCal RLogID: " + iRLogID.ToString(CultureInfo.InvariantCulture) + " not found in layout file.");
						return false;
					}

					// retrieve filter range values - need to go through all channels of the type
					// in order to catch channel titles and decimal places since the WebLogger uses
					// the MeasServ.Ini file which has this info globally for all channels of the 
					// same type.
					for (Int32 iChan = 0; iChan < SensorDefs[SensorList[iRLogID].RLogType].Count; ++iChan)
					{
						// A fresh subtree reader per channel restarts the search at the top of the
						// Common element, so Channel elements can appear in any order.
						using (XmlReader rdr = layoutNav.ReadSubtree())
						{
							// Elements are named Channel0, Channel1 and so on up to the type's
							// channel count; an index with no element is skipped.
							if (rdr.ReadToFollowing("Channel" + iChan.ToString(CultureInfo.InvariantCulture)))
							{
								foreach (CHANNEL sd in SensorDefs[SensorList[iRLogID].RLogType])
								{
									if (sd.OutChannelIndex == iChan)
									{
										chan = sd;
										break;
									}
								}

								// make sure we got the channel we wanted, and it's not a control channel
								if (chan.OutChannelIndex == iChan && !chan.bControlChannel)
								{
									// Filter limits are written only for non-control channels that
									// have a Limit element with a High child.
									if (rdr.ReadToFollowing("Limit"))
									{
										if (rdr.ReadToDescendant("High"))
										{
											String s1 = rdr.ReadElementContentAsString();
											// The first read leaves the reader on the node after
											// High, so s2 is the next sibling's text, taken as the
											// low limit; for <High>50</High><Low>-10</Low> s1 is
											// "50" and s2 is "-10".
											String s2 = rdr.ReadElementContentAsString();

											// Parsing uses the current culture; an unparseable
											// limit becomes NaN and its column is left out of the
											// insert.
											if (!Single.TryParse(s1, out fHigh))
												fHigh = Single.NaN;

											if (!Single.TryParse(s2, out fLow))
												fLow = Single.NaN;

											// No row is written when neither limit parsed.
											if (!Single.IsNaN(fHigh) || !Single.IsNaN(fLow))
											{
												// Column names accumulate in CommandText and values
												// in sQry; each value fragment begins by closing the
												// previous quote. With propID 7, sensor 12, high 50,
												// no low and channel 2 the result is INSERT INTO
												// dbo.filter (sensorProperties_idSensorProperties,
												// Sensor_sensorSerialNo, maxValue, channelNumber)
												// VALUES ('7', '12', '50', '2').
												cmd.CommandText = "INSERT INTO dbo.filter (sensorProperties_idSensorProperties, Sensor_sensorSerialNo";
												sQry = ", channelNumber) VALUES ('" + propIDs[chan.iOutChannelNo].ToString(CultureInfo.InvariantCulture) + "', '" + SensorList[iRLogID].dbSensorID.ToString(CultureInfo.InvariantCulture);
												if (!Single.IsNaN(fHigh))
												{
													cmd.CommandText += ", maxValue";
													sQry += "', '" + fHigh.ToString(CultureInfo.InvariantCulture);
												}
												if (!Single.IsNaN(fLow))
												{
													cmd.CommandText += ", minValue";
													sQry += "', '" + fLow.ToString(CultureInfo.InvariantCulture);
												}
												sQry += "', '" + chan.iOutChannelNo.ToString(CultureInfo.InvariantCulture);

												// Appending sQry after the optional columns puts
												// channelNumber last in the column list, matching
												// its value, which is last in sQry.
												cmd.CommandText += sQry + "')";
												cmd.ExecuteNonQuery();
											}
										}
									}
								}
							}
						}
					}

					// Moves forward from the Common element to its Calibration data; the
					// per-channel navigation below starts from there.
					layoutNav.MoveToFollowing("Calibration", layoutNav.NamespaceURI);
					for (Int32 iChan = 0; iChan < SensorDefs[SensorList[iRLogID].RLogType].Count; ++iChan)
					{
						// The existence test uses a throwaway subtree reader so a missing ChannelN
						// is skipped without moving the navigator.
						using (XmlReader rdr = layoutNav.ReadSubtree())
						{
							if (!rdr.ReadToFollowing("Channel" + iChan.ToString(CultureInfo.InvariantCulture)))
								continue;
						}
						// The navigator now sits on ChannelN, so each calibration field's subtree
						// reader below sees only this channel.
						layoutNav.MoveToFollowing("Channel" + iChan.ToString(CultureInfo.InvariantCulture), layoutNav.NamespaceURI);

						foreach (CHANNEL sd in SensorDefs[SensorList[iRLogID].RLogType])
						{
							if (sd.OutChannelIndex == iChan)
							{
								chan = sd;
								break;
							}
						}
						if (chan.OutChannelIndex != iChan || chan.bControlChannel)
						{
							// MoveToParent returns to the Calibration level so the next channel's
							// MoveToFollowing searches from there; it is needed on every path that
							// leaves the channel.
							layoutNav.MoveToParent();
							continue;
						}

						// key is WebLogger string translated to RLogger strings, value translated to bool to signal AlternValue use
						Dictionary<String, Boolean> calDescTranslated = GetTypeCals(chan.sChanType);

						// Each field gets its own subtree reader, so fields are found regardless
						// of their order inside the channel element.
						foreach (KeyValuePair<String, Boolean> calDesc in calDescTranslated)
						{
							using (XmlReader rdr = layoutNav.ReadSubtree())
							{
								// retrieve the display order for this calibration entry
								Int32 iDependent = 0;

								// Reads displayOrder for this type, description, property and
								// channel; with no row or a NULL value the order stays 0.
								sQry = String.Format("SELECT displayOrder FROM dbo.defaultCalibrationData WHERE idSensorType = {0} AND idCalibrationDescription = {1} AND idSensorProperties = {2} AND channelNo = {3}",
									SensorList[iRLogID].RLogType.ToString(CultureInfo.InvariantCulture), CalDescs[calDesc.Key].ToString(CultureInfo.InvariantCulture), propIDs[chan.iOutChannelNo].ToString(CultureInfo.InvariantCulture), chan.iOutChannelNo.ToString(CultureInfo.InvariantCulture));
								cmd.CommandText = sQry;
								Object val = cmd.ExecuteScalar();
								if (val != null && !(val is DBNull))
									iDependent = (Int32)val;

								// The SensorDefs field name is translated to the layout element
								// name, for example DecimalPlaces becomes Dp.
								if (rdr.ReadToFollowing(WLogToRLogCal(calDesc.Key)))
								{
									// this value exists in the WebLogger and needs to be converted to
									// an RLogger calibration table entry
									String sCalVal = rdr.ReadElementContentAsString();
									// An empty element writes nothing; continue still disposes the
									// subtree reader.
									if (sCalVal == String.Empty)
									{
										// no point in saving empty calibrations to the DB
										continue;
									}
									// Only fields stored in the value column get the marker
									// replaced, so "4k7" becomes "4.7"; only one case is replaced,
									// lowercase first.
									if (!calDesc.Value)
									{
										// no alternate values, the 'k' decimal marker becomes '.'
										if (sCalVal.Contains('k'))
											sCalVal = sCalVal.Replace('k', '.');
										else if (sCalVal.Contains('K'))
											sCalVal = sCalVal.Replace('K', '.');
									}
									// Placeholder {4} picks the alternateValue or value column;
									// the field text goes in as the @calValue parameter while the
									// numeric IDs are formatted inline.
									sQry = String.Format("INSERT INTO dbo.calibrationdata (Sensor_sensorSerialNo, idCalibrationDescription, idSensorProperties, channelNo, {4}, displayOrder) VALUES ({0}, {1}, {2}, {3}, @calValue, {5})",
														SensorList[iRLogID].dbSensorID.ToString(CultureInfo.InvariantCulture), 
														CalDescs[calDesc.Key].ToString(CultureInfo.InvariantCulture), 
														propIDs[chan.iOutChannelNo].ToString(CultureInfo.InvariantCulture), 
														chan.iOutChannelNo.ToString(CultureInfo.InvariantCulture), 
														(calDesc.Value ? "alternateValue" : "value"),
														iDependent.ToString(CultureInfo.InvariantCulture));

									cmd.CommandText = sQry;
									// Parameters are cleared before and after because the shared
									// command runs parameterless statements later.
									cmd.Parameters.Clear();
									cmd.Parameters.AddWithValue("@calValue", sCalVal);
									cmd.ExecuteNonQuery();
									cmd.Parameters.Clear();

									// while we're at it, add title to the Channel title dictionary for optional use with file headers
									if (calDesc.Key.ToUpper(CultureInfo.InvariantCulture) == "TITLE")
										SensorList[iRLogID].channelTitles.Add(sCalVal, chan.iOutChannelNo);
								}
								else
								{
									// Missing fields get a row only for Dp, LowerScale and
									// UpperScale, using the SensorDefs DefaultValue or else 1, 0
									// and 100; Dp is matched on the translated name, the other two
									// on the SensorDefs name.
									if (WLogToRLogCal(calDesc.Key) == "Dp")
									{
										Int32? iDp = GetTypeDefaultValues(chan.sChanType, calDesc.Key);
										if (!iDp.HasValue)
											iDp = 1;

										// The default is spliced into the format string before
										// String.Format; as an integer it adds no braces that
										// would clash with the placeholders.
										sQry = "INSERT INTO dbo.calibrationdata (Sensor_sensorSerialNo, idCalibrationDescription, idSensorProperties, channelNo, value, displayOrder) VALUES ({0}, {1}, {2}, {3}, " +
												iDp.ToString() + ", {4})";

										sQry = String.Format(sQry, SensorList[iRLogID].dbSensorID.ToString(CultureInfo.InvariantCulture), CalDescs[calDesc.Key].ToString(CultureInfo.InvariantCulture), propIDs[chan.iOutChannelNo].ToString(CultureInfo.InvariantCulture), chan.iOutChannelNo.ToString(CultureInfo.InvariantCulture), iDependent.ToString(CultureInfo.InvariantCulture));
										cmd.CommandText = sQry;
										cmd.ExecuteNonQuery();
									}
									else if (calDesc.Key == "LowerScale")
									{
										Int32? iLow = GetTypeDefaultValues(chan.sChanType, calDesc.Key);
										if (!iLow.HasValue)
											iLow = 0;

										sQry = "INSERT INTO dbo.calibrationdata (Sensor_sensorSerialNo, idCalibrationDescription, idSensorProperties, channelNo, value, displayOrder) VALUES ({0}, {1}, {2}, {3}, " +
												iLow.ToString() + ", {4})";

										sQry = String.Format(sQry, SensorList[iRLogID].dbSensorID.ToString(CultureInfo.InvariantCulture), CalDescs[calDesc.Key].ToString(CultureInfo.InvariantCulture), propIDs[chan.iOutChannelNo].ToString(CultureInfo.InvariantCulture), chan.iOutChannelNo.ToString(CultureInfo.InvariantCulture), iDependent.ToString(CultureInfo.InvariantCulture));
										cmd.CommandText = sQry;
										cmd.ExecuteNonQuery();
									}
									else if (calDesc.Key == "UpperScale")
									{
										Int32? iHigh = GetTypeDefaultValues(chan.sChanType, calDesc.Key);
										if (!iHigh.HasValue)
											iHigh = 100;

										sQry = "INSERT INTO dbo.calibrationdata (Sensor_sensorSerialNo, idCalibrationDescription, idSensorProperties, channelNo, value, displayOrder) VALUES ({0}, {1}, {2}, {3}, " +
												iHigh.ToString() + ", {4})";

										sQry = String.Format(sQry, SensorList[iRLogID].dbSensorID.ToString(CultureInfo.InvariantCulture), CalDescs[calDesc.Key].ToString(CultureInfo.InvariantCulture), propIDs[chan.iOutChannelNo].ToString(CultureInfo.InvariantCulture), chan.iOutChannelNo.ToString(CultureInfo.InvariantCulture), iDependent.ToString(CultureInfo.InvariantCulture));
										cmd.CommandText = sQry;
										cmd.ExecuteNonQuery();
									}
								}
							}
						}
						layoutNav.MoveToParent();
					}
				}
				// Reached after every channel of the type has been visited.
				return true;
			}
			catch (SqlException ex)
			{
				// The logged text has the exception message directly after the ID.
				CLogFile.WriteError("ImportCal RLogID: " + iRLogID.ToString(CultureInfo.InvariantCulture) + ex.Message);
				throw ex;
			}
			catch (XmlException ex)
			{
				CLogFile.WriteError("ImportCal RLogID: " + iRLogID.ToString(CultureInfo.InvariantCulture) + ex.Message);
				throw ex;
			}
		}

		/// <summary>
		/// Translates a SensorDefs field name into the element name read from the layout; checks
		/// run top to bottom, so the first match decides. Examples: LowCalibration gives CalL,
		/// LowRaw gives RawL, Coefb gives b (the fifth character, so a Coef name needs at least
		/// five), MeasuredHigh gives MeasuredH, ZeroOffset_25C gives Offset25, and unmatched names
		/// pass through unchanged.
		/// </summary>
		private String WLogToRLogCal(String sCal)
		{
			if (sCal.Contains("Calibration"))
				return "Cal" + Char.ToUpper(sCal[0], CultureInfo.InvariantCulture).ToString();
			else if (sCal.Contains("Raw"))
				return "Raw" + Char.ToUpper(sCal[0], CultureInfo.InvariantCulture).ToString();
			else if (sCal == "LoadResK")
				return "LoadRes";
			else if (sCal == "RefResK")
				return "ReferenceResistance";
			else if (sCal.StartsWith("Coef"))
				return sCal[4].ToString();		//abcABC
			else if (sCal == "DecimalPlaces")
				return "Dp";
			else if (sCal == "CountAtµV")
				return "CountAtHigh";
			else if (sCal == "µVCalibration")
				return "uVCalibration";
			else if (sCal.StartsWith("Measured"))
				// requires H or L after Measured - remove
				return sCal.Remove("MeasuredH".Length);
			else if (sCal.StartsWith("ZeroOffset_"))
				// thermistor types start this way, fix name
				return "Offset" + sCal.Substring("ZeroOffset_".Length).Trim(new char[] { 'C' });
			else return sCal;
		}

		// key is the WebLogger string, value is whether or not it uses AlternateValueField
		private Dictionary<String, Boolean> GetTypeCals(String sChanType)
		{
			// Returns the CalField texts under the first ChannelCal whose Type equals sChanType,
			// each with its AlternateValue flag; an unknown type returns an empty dictionary, and
			// a repeated CalField text makes Add throw.
			Dictionary<String, Boolean> calDesc = new Dictionary<string, bool>();

			// Only the XML file is checked here; a missing SensorDefs.xsd makes File.Open throw
			// FileNotFoundException.
			if (!File.Exists(ServicePaths.DataPaths.AppData + "SensorDefs.XML"))
				throw new FileNotFoundException("Missing SensorDefs.XML file.");
				
			// schema file can be used for both
			using (FileStream fs = File.Open(ServicePaths.DataPaths.AppData + "SensorDefs.xsd", FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				// validate SensorDefs.XML
				XmlSchema xs = XmlSchema.Read(XmlReader.Create(fs), new ValidationEventHandler(DBIniFunctions.CDBIniFunctions.XMLValidationCallBack));
				// Validation errors and, through ReportValidationWarnings, warnings go to
				// XMLValidationCallBack while the file is read.
				XmlSchemaSet xss = new XmlSchemaSet();
				XmlReaderSettings xrs = new XmlReaderSettings();

				xss.Add(xs);
				xrs.ValidationType = ValidationType.Schema;
				xrs.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
				xrs.ValidationEventHandler += new ValidationEventHandler(DBIniFunctions.CDBIniFunctions.XMLValidationCallBack);
				xrs.Schemas = xss;

				using (XmlReader xr = XmlReader.Create(ServicePaths.DataPaths.AppData + "SensorDefs.XML", xrs))
				{
					// navigate to CalDefs Node
					xr.ReadToFollowing("CalDefs");

					// ReadToFollowing scans forward through the rest of the document, not just
					// inside CalDefs.
					while (xr.ReadToFollowing("ChannelCal"))
					{
						// Once on the attribute, ReadContentAsString returns its value.
						xr.MoveToAttribute("Type");
						if (xr.ReadContentAsString() == sChanType)
						{
							// found it!
							xr.MoveToContent();
							xr.ReadToDescendant("CalField");

							// Each pass reads the flag, then the element text, then advances; the
							// loop stops at the first node not named CalField, such as the
							// ChannelCal end tag.
							while (xr.Name == "CalField")
							{
								Boolean alternValue;
								// A CalField without AlternateValue is stored through the value
								// column.
								if (xr.MoveToAttribute("AlternateValue"))
									alternValue = xr.ReadContentAsBoolean();
								else
									alternValue = false;

								xr.MoveToContent();
								calDesc.Add(xr.ReadElementContentAsString(), alternValue);
								xr.Read();
							}
							return calDesc;
						}
						else
							xr.MoveToContent();
					}
					return calDesc;
				}
			}
		}

		/// <summary>
		/// Returns the DefaultValue of the CalField whose text equals ChanCalDesc under the
		/// ChannelCal with matching Type, or null when the type, field or attribute is missing.
		/// Values are read as double and truncated, so "2.7" gives 2.
		/// </summary>
		private Int32? GetTypeDefaultValues(String sChanType, String ChanCalDesc)
		{
			if (!File.Exists(ServicePaths.DataPaths.AppData + "SensorDefs.XML"))
				throw new FileNotFoundException("Missing SensorDefs.XML file.");

			// schema file can be used for both
			using (FileStream fs = File.Open(ServicePaths.DataPaths.AppData + "SensorDefs.xsd", FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				// validate SensorDefs.XML
				XmlSchema xs = XmlSchema.Read(XmlReader.Create(fs), new ValidationEventHandler(DBIniFunctions.CDBIniFunctions.XMLValidationCallBack));
				XmlSchemaSet xss = new XmlSchemaSet();
				XmlReaderSettings xrs = new XmlReaderSettings();

				xss.Add(xs);
				xrs.ValidationType = ValidationType.Schema;
				xrs.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
				xrs.ValidationEventHandler += new ValidationEventHandler(DBIniFunctions.CDBIniFunctions.XMLValidationCallBack);
				xrs.Schemas = xss;

				using (XmlReader xr = XmlReader.Create(ServicePaths.DataPaths.AppData + "SensorDefs.XML", xrs))
				{
					Int32? dflt;
					String currCal;

					// navigate to CalDefs Node
					if (xr.ReadToDescendant("CalDefs") && xr.ReadToDescendant("ChannelCal"))
					{
						do
						{
							// MoveToElement returns from the Type attribute to its element before
							// descending to CalField.
							if (xr.MoveToAttribute("Type") && xr.ReadContentAsString() == sChanType
								&& xr.MoveToElement() && xr.ReadToDescendant("CalField"))
							{
								do
								{
									dflt = null;	// prevent incorrect values from persisting from previous runs.
									if (xr.MoveToAttribute("DefaultValue"))
									{
										dflt = (Int32)xr.ReadContentAsDouble();	// all default values are saved in the DB as int
									}
									xr.MoveToElement();
									currCal = xr.ReadElementContentAsString();
									if (currCal == ChanCalDesc)
									{
										return dflt;
									}
								} while (xr.ReadToNextSibling("CalField"));
							}
						} while (xr.ReadToNextSibling("ChannelCal"));
					}

					return null;
				}
			}
		}

		#endregion
		#region Support Functions

		/// <summary>
		/// Returns the idSensorModel of a row for the type, inserting a placeholder RL4/5xxx model
		/// if none exists and re-querying. Returns -1 after showing a message on SqlException, or
		/// when the second query yields no integer.
		/// </summary>
		private Int32 GetSensorModel(Int32 iRLogType)
		{
			Int32 iIdSensorModel = -1;
			Object retVal;
			try
			{
				using (SqlConnection conn = new SqlConnection(dbConnection))
				{
					String sQry = "SELECT TOP 1 idSensorModel FROM dbo.sensormodel WHERE SensorType_idSensorType = '" + iRLogType.ToString(CultureInfo.InvariantCulture) + "'";
					SqlCommand qry = new SqlCommand(sQry, conn);
					conn.Open();
					retVal = qry.ExecuteScalar();

					// The is test is false both for no row (null) and for DBNull, so either falls
					// through to the insert.
					if (retVal is Int32)
						return (Int32)retVal;

					// else, create one
					qry.CommandText = String.Format("INSERT INTO dbo.sensormodel (ModelCode, ModelName, SensorType_idSensorType) VALUES ('{0}', '{1}', {2})", "RL4/5xxx", "RL4/5xxx", iRLogType.ToString(CultureInfo.InvariantCulture));
					qry.ExecuteNonQuery();
					qry.CommandText = sQry;
					retVal = qry.ExecuteScalar();
					if (retVal is Int32)
						iIdSensorModel = (Int32)retVal;
					
					// success! try again
					return iIdSensorModel;
				}
			}
			catch (SqlException ex)
			{
				CLogFile.WriteError("GetSensorModel RLog Type: " + iRLogType.ToString(CultureInfo.InvariantCulture) + ex.Message);
				MessageBox.Show(ex.Message, "GetSensorModel", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return -1;
			}
		}

		#endregion

		#region Event Handling

		/// <summary>
		/// Builds the configuration file when the button is clicked.
		/// </summary>
		private void buttonCreateCfg_Click(object sender, EventArgs e)
		{
			CreateCfgFile();
		}

		#endregion

		#region SMS Handling

		/// <summary>
		/// Returns true when dorvabex.ini has no [SMSAlarm] line, false when ImportSMSGlobals fails
		/// or a SqlException occurs, and otherwise bOk, which turns false when a group name already
		/// exists or CreateNotificationAlarms fails. A missing dorvabex.ini is logged and the
		/// FileNotFoundException rethrown.
		/// </summary>
		private Boolean ImportSMS(Int32 iSiteID)
		{
			Boolean bAck = false, bRR = false, bResetOnAck = false, bFoundSysGroup = false, bOk = true;
			CAlarmGroups SMSAlarmGroups;
			// These starting values are replaced by the INI reads below, whose own defaults apply
			// when a key is absent.
			Int32 iAckTimeout = 0, iRRMaxCycle = 3, iRRTimeout = 5, iRRIndex = 1;
			String[] sGroupMember;
			String sForLine = String.Empty, sCommandText, sHeartbeat = String.Empty;
			try
			{
				if (!File.Exists(Properties.Settings.Default.RootPath + "\\dorvabex.ini"))
				{
					CLogFile.WriteError("dorvabex.ini file not found.");
					throw new System.IO.FileNotFoundException(String.Format(LocRM.GetString("CantFindFile"), "dorvabex.ini"));
				}
				using (StreamReader sr = File.OpenText(Properties.Settings.Default.RootPath + "\\dorvabex.ini"))
				{
					// sForLine starts empty, so the first line is read before any test; reaching
					// end of stream without the section ends the import successfully.
					while (!sForLine.Contains("[SMSAlarm]"))
					{
						if (sr.EndOfStream)
						{
							CLogFile.WriteWarning("No SMS Entries in dorvabex.ini file - aborting SMS Global Import.");
							return true;
						}
						sForLine = sr.ReadLine();
					}
				}
				if (!ImportSMSGlobals())
				{
					return false;
				}

				// The answer is passed to every CreateNotificationRecipients call below.
				Boolean bImportExtended = MessageBox.Show(String.Format(LocRM.GetString("SMSImportExtQuestion"), Environment.NewLine), LocRM.GetString("ImportSMS"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

				CIniFile hanini = new CIniFile(Properties.Settings.Default.RootPath + "\\dorvabex.ini");

				iAckTimeout = hanini.ReadValue("SMSAlarm", "AcknowledgeTimeout", 0);
				bAck = hanini.ReadValue("SMSAlarm", "ConfirmAcknowledge", false);
				bRR = hanini.ReadValue("SMSAlarm", "RoundRobinMode", false);
				iRRTimeout = hanini.ReadValue("SMSAlarm", "RoundRobinTimeout", 0);
				sHeartbeat = DataAccess.EscapeQuotationMarks(hanini.ReadValue("SMSAlarm", "SMSAlarmHeartbeatRecipient"));
				bResetOnAck = hanini.ReadValue("SMSAlarm", "SMSResetsAlarm", false);
				iRRMaxCycle = hanini.ReadValue("SMSAlarm", "MaxRoundRobins", 0);

				// Without SMSAlarmAlarmGroups.txt only the globals are imported and bOk is
				// returned.
				if (File.Exists(Properties.Settings.Default.RootPath + "\\SMSAlarmAlarmGroups.txt"))
				{
					CIniFile almgrpini = new CIniFile(Properties.Settings.Default.RootPath + "\\SMSAlarmAlarmGroups.txt");
					// Decides after the regular groups whether the system group is created.
					bFoundSysGroup = almgrpini.SectionNames().Contains("$SystemAlarms$");
					
					// use alarm groups from SMSAlarmAlarmGroups.txt instead
					SMSAlarmGroups = ReadAlarmGroups(Properties.Settings.Default.RootPath + "\\SMSAlarmAlarmGroups.txt", bRR);

					#region SMSAlarm Groups
					using (SqlConnection conn = new SqlConnection(dbConnection))
					{
						using (SqlCommand cmd = new SqlCommand())
						{
							cmd.Connection = conn;
							conn.Open();
							foreach (KeyValuePair<String, CAlarmGroup> almgrp in SMSAlarmGroups)
							{
								cmd.Parameters.Clear();
								cmd.Parameters.AddWithValue("@groupName", almgrp.Key);
								cmd.CommandText = "SELECT COUNT(1) FROM dbo.notificationGroup WHERE groupName = @groupName AND emailTypeGroup = 'FALSE'";
								// A non-email group with the same name is left untouched and
								// reported by bOk.
								if ((Int32)cmd.ExecuteScalar() > 0)
								{
									CLogFile.WriteWarning("Email Notification Group: " + almgrp.Key + " already exists in the database, ignoring this group.");
									bOk = false;
								}
								else
								{
									// Columns go into CommandText and values into sCommandText.
									// With site 4, acknowledge timeout 10 and flags false, true,
									// false the values read (@groupName, 'FALSE', 4, '00:10:00',
									// 'FALSE', 'TRUE', 'FALSE', 3), with groupType last.
									cmd.CommandText = "INSERT INTO dbo.notificationGroup (groupName, emailTypeGroup";
									sCommandText = ", groupType) VALUES (@groupName, 'FALSE'";
									#region Building SQL Commands
									cmd.CommandText += ", idSite";
									sCommandText += ", " + iSiteID.ToString(CultureInfo.InvariantCulture);
									if (iAckTimeout > 0)
									{
										cmd.CommandText += ", acknowledgeTimeout";
										// TimeSpan text is hours:minutes:seconds, so 10 minutes is
										// written as 00:10:00.
										sCommandText += ", '" + TimeSpan.FromMinutes(iAckTimeout).ToString() + "'";
									}
									cmd.CommandText += ", resetOnAck, confirmAcknowledge, roundRobinEnable";
									sCommandText += ", '" + bResetOnAck.ToString().ToUpper(CultureInfo.InvariantCulture) + "', '" + bAck.ToString().ToUpper(CultureInfo.InvariantCulture) + "', '" + bRR.ToString().ToUpper(CultureInfo.InvariantCulture);
									if (iRRTimeout > 0)
									{
										cmd.CommandText += ", roundRobinTimeout";
										sCommandText += "', '" + TimeSpan.FromMinutes(iRRTimeout).ToString();
									}
									#endregion
									// The batched SELECT returns the new row's identity, stored on
									// the group for the alarm and recipient helpers.
									cmd.CommandText += sCommandText + "', 3); SELECT CAST(scope_identity() AS int)";
									almgrp.Value.iIdNotificationgroup = (Int32)cmd.ExecuteScalar();

									// Continue after Alarm Group creation.
									if (!CreateNotificationAlarms(almgrp.Value))
										bOk = false;

									// Recipients are created even when alarm creation reported
									// failure.
									CreateNotificationRecipients(almgrp.Value, bImportExtended);
								}
							}
						}
					}

					#region System Alarm Group

					// A group file without a $SystemAlarms$ section ends the import here.
					if (!bFoundSysGroup)
						return bOk;

					CIniFile almgrpini2 = new CIniFile(Properties.Settings.Default.RootPath + "\\SMSAlarmAlarmGroups.txt");
					CSystemGroup SysGroup = new CSystemGroup();
					// Contacts are split on commas and each entry is trimmed. Repeated
					// contacts are skipped, and in round-robin mode the indices run 1, 2, 3 in
					// file order, otherwise they are -1.
					sGroupMember = almgrpini2.ReadValue("$SystemAlarms$", "SysAlarmContacts").Trim().Split(new Char[] { ',' });
					foreach (String groupmember in sGroupMember)
					{
						// Add this group member only if it's not a duplicate
						if (!SysGroup.Contacts.ContainsKey(groupmember.Trim()))
						{
							SysGroup.Contacts.Add(groupmember.Trim(), (bRR ? iRRIndex++ : -1));
						}
					}

					// Which system activities notify is taken from [SMSAlarm] in dorvabex.ini, not
					// from the group file.
					if (hanini.ReadValue("SMSAlarm", "Edited", false))
						SysGroup.types.Add(ACTIVITYTYPE.ATEDIT);
					if (hanini.ReadValue("SMSAlarm", "Start Up", false))
						SysGroup.types.Add(ACTIVITYTYPE.ATSTART);
					if (hanini.ReadValue("SMSAlarm", "Shut Down", false))
						SysGroup.types.Add(ACTIVITYTYPE.ATSTOP);
					if (hanini.ReadValue("SMSAlarm", "Failed Access", false))
						SysGroup.types.Add(ACTIVITYTYPE.ATATTEMPT);

					using (SqlConnection conn = new SqlConnection(dbConnection))
					{
						// The system group always uses this fixed name, so a second import finds
						// it and skips it.
						sCommandText = "SELECT COUNT (1) FROM dbo.notificationGroup WHERE groupName = 'RL Import System SMS' AND emailTypeGroup = 'FALSE'";
						using (SqlCommand cmd = new SqlCommand(sCommandText, conn))
						{
							conn.Open();
							if ((Int32)cmd.ExecuteScalar() > 0)
							{
								CLogFile.WriteWarning("SMS Notification Group: 'RL Import System SMS' already exists in the database, ignoring system group.");
								bOk = false;
							}
							else
							{
								cmd.CommandText = "INSERT INTO dbo.notificationGroup (groupName, emailTypeGroup";
								sCommandText = ", groupType, idSite) VALUES (N'RL Import System SMS', 'FALSE'";
								if (iAckTimeout > 0)
								{
									cmd.CommandText += ", acknowledgeTimeout";
									sCommandText += ", '" + TimeSpan.FromMinutes(iAckTimeout).ToString() + "'";
								}
								cmd.CommandText += ", resetOnAck, confirmAcknowledge, roundRobinEnable";
								sCommandText += ", '" + bResetOnAck.ToString().ToUpper(CultureInfo.InvariantCulture) + "', '" + bAck.ToString().ToUpper(CultureInfo.InvariantCulture) + "', '" + bRR.ToString().ToUpper(CultureInfo.InvariantCulture);
								if (iRRTimeout > 0)
								{
									cmd.CommandText += ", roundRobinTimeout";
									sCommandText += "', '" + TimeSpan.FromMinutes(iRRTimeout).ToString();
								}
								// The system group uses groupType 1 where file groups use 3, and
								// idSite is appended last to match its column.
								cmd.CommandText += sCommandText + "', 1, " + iSiteID.ToString(CultureInfo.InvariantCulture) + "); SELECT CAST(scope_identity() AS int)";
								SysGroup.iIdNotificationgroup = (Int32)cmd.ExecuteScalar();
								conn.Close();

								// The group needs the identity from the insert above before its
								// types and recipients can be linked.
								CreateSystemGroup(SysGroup);

								CreateNotificationRecipients(SysGroup, bImportExtended);
							}
						}
					}
					#endregion
					#endregion
				}

				// Reached when all groups have been processed.
				return bOk;
			}
			catch (System.IO.FileNotFoundException exfile)
			{
				throw exfile;
			}
			catch (SqlException ex)
			{
				// Rows inserted before the failure stay in the database; the error is logged,
				// shown, and reported by returning false.
				CLogFile.WriteError("Import SMS: " + ex.Message);
				MessageBox.Show(ex.Message, LocRM.GetString("ImportSMS"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		#endregion

	}
}
