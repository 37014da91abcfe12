/*
 * Imports alert notification settings from INI-style text files into the SQL database behind
 * dbConnection, asking the user at each point where existing data would be overwritten or
 * duplicated. ReadAlarmGroups turns each section of a group file into a CAlarmGroup of contacts,
 * sensor serial numbers resolved from the database, and alarm types. ImportEmail writes the email
 * globals through ImportEmailGlobals, then inserts each group row and hands its new id to
 * CreateNotificationAlarms and CreateNotificationRecipients, then builds one system group through
 * CreateSystemGroup. ImportSMSGlobals writes the SMS global row the same way. The RLAddressBook
 * field is loaded once and keeps resolved user ids between groups.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.DirectoryServices;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using ZALVERO.IniFile;
using ZALVERO.WebLogDatabaseTypes;

namespace TELLERAConfig
{
	public partial class CDialogWebLoggerConfig : Form
	{
		/// <summary>
		/// Returns an empty collection when the file is missing. Otherwise each section except
		/// $SystemAlarms$ becomes one group keyed by its Title value. In round robin mode contacts
		/// get positions in listed order, else -1. For example "Contacts=alpha, beta, alpha" gives
		/// alpha→1 and beta→2: the second alpha is skipped, and iPosition is not advanced because
		/// the increment sits inside the Add call.
		/// </summary>
		private CAlarmGroups ReadAlarmGroups(string sIniPath, bool bRoundRobinMode)
		{
			string sConString = string.Empty;

			try
			{
				// A missing file gives an empty result instead of an exception, so a caller's loop
				// over the groups simply does nothing.
				if (!File.Exists(sIniPath))
					return new CAlarmGroups();
				else
				{
					CAlarmGroups Groups;
					// Alarm Group fixed values
					int iI, sensorSN, iPosition;
					object DBReturn;
					string[] sContacts, sAlarms, sSensors;

					CIniFile AlarmGroupFile = new CIniFile(sIniPath);
					List<string> lSectionNames = AlarmGroupFile.SectionNames();

					// remove System Alarms section as we will read these separately
					if (lSectionNames.Contains("$SystemAlarms$"))
						lSectionNames.Remove("$SystemAlarms$");

					Groups = new CAlarmGroups();
					// One connection serves every sensor lookup in every section. It is opened and
					// closed around each single query below.
					using (SqlConnection conn = new SqlConnection(dbConnection))
					{
						using (SqlCommand cmd = new SqlCommand())
						{
							#region Process/import the alarm groups file
							foreach (string sSection in lSectionNames)
							{
								CAlarmGroup AlarmGroup = new CAlarmGroup();

								#region Read the contacts list
								// Each comma-separated entry is trimmed before use, so "a , b"
								// yields keys "a" and "b".
								sContacts = AlarmGroupFile.ReadValue(sSection, "Contacts").Trim().Split(',');
								iPosition = 1;
								// A contact listed twice is added only once, as in the system
								// group loop further down.
								foreach (string sContact in sContacts)
									// check ContactPositioning in dorvabex.ini
									if (!AlarmGroup.Contacts.ContainsKey(sContact.Trim())) AlarmGroup.Contacts.Add(sContact.Trim(), (bRoundRobinMode == true ? iPosition++ : -1));
								#endregion Read the contacts list

								#region Read the sensor list
								// int.TryParse allows surrounding white space, so " 12" is
								// accepted. Entries that are not integers are skipped without a
								// warning.
								sSensors = AlarmGroupFile.ReadValue(sSection, "Sensors").Trim().Split(',');
								foreach (string sSensor in sSensors)
								{
									if (int.TryParse(sSensor, out iI))
									{
										// The non-connectable branch adds named parameters.
										// Clearing them on each pass stops the next sensor from
										// adding duplicate @serialNo and @sensorName parameters.
										cmd.Parameters.Clear();
										// get the matching database serial number for the sensor
										if (RLogNetToControlDevice.IsConnectableDevice)
										{
											// check the control device...
											if (!RLogNetToControlDevice.ContainsKey(CSensorList.RLogNetID(iI)))
											{
												// On a connectable device the sensor ID must map to
												// an entry in RLogNetToControlDevice. That entry's
												// iSRGroupID and the sensor's PID select the
												// database row.
												LogFile.CLogFile.WriteWarning("No RL Net ID matches RadioLog Sensor ID: " + iI + " in Alarm Group section: " + sSection + "; ignoring sensor.");
												continue;
											}

											cmd.CommandText = "SELECT sensorSerialNo FROM dbo.sensor WHERE physical_ID = " + CSensorList.PID(iI).ToString(CultureInfo.InvariantCulture) +
													" AND controlDeviceGroupId = " + RLogNetToControlDevice[CSensorList.RLogNetID(iI)].iSRGroupID.ToString(CultureInfo.InvariantCulture);
										}
										else
										{
											// Without a connectable device the sensor must exist
											// in SensorList. Its hardware serial number and name
											// are matched against rows whose physical_ID is below
											// 1.
											if (!SensorList.ContainsKey(iI))
											{
												LogFile.CLogFile.WriteWarning("No sensor matches RadioLog Sensor ID: " + iI + " in Alarm Group section: " + sSection + "; ignoring sensor.");
												continue;
											}

											cmd.CommandText = "SELECT sensorSerialNo FROM dbo.sensor WHERE HardwareSerialNo = @serialNo AND sensorName = @sensorName AND physical_ID < 1";
											// Null serial numbers or names are sent as empty
											// strings, so each parameter carries a value.
											cmd.Parameters.AddWithValue("@serialNo", (object)SensorList[iI].serialNumber ?? string.Empty);
											cmd.Parameters.AddWithValue("@sensorName", (object)SensorList[iI].name ?? string.Empty);
										}

										cmd.Connection = conn;
										// Every continue before this point happens before Open,
										// and the one below happens after Close. The connection is
										// therefore never left open from one sensor to the next.
										conn.Open();
										DBReturn = cmd.ExecuteScalar();
										conn.Close();
										// ExecuteScalar returns null when no row matches and
										// DBNull when the column is NULL. Either case skips the
										// sensor with the same warning.
										if (DBReturn == null || DBReturn is DBNull)
										{
											LogFile.CLogFile.WriteWarning("No sensor matches RadioLog Sensor ID: " + iI + " in Alarm Group section: " + sSection + "; ignoring sensor.");
											continue;
										}
										// The unboxing cast succeeds only if the returned value is
										// an int. An InvalidCastException is not caught by this
										// method.
										sensorSN = (int)DBReturn;

										// A sensor listed twice, or two IDs that resolve to the
										// same serial number, produce only one entry.
										if (!AlarmGroup.SensorDBSNs.Contains(sensorSN))
											AlarmGroup.SensorDBSNs.Add(sensorSN);
									}
								}
								#endregion Read the sensor list

								#region Read the notification types
								// Codes A to H map to alarm types; anything else is logged and
								// dropped. A trailing comma, as in "A,B,", leaves an empty code
								// that also falls to default and logs a warning.
								sAlarms = AlarmGroupFile.ReadValue(sSection, "Alarms").Trim().Split(',');
								foreach (string sAlarm in sAlarms)
								{
									switch (sAlarm.Trim())
									{
										case "A":	// Shift Limit
											AlarmGroup.AlarmTypes.Add(DBAlarmlogAlarmType.SHIFTLIMIT);
											break;
										case "B":	// Warning Limit
											AlarmGroup.AlarmTypes.Add(DBAlarmlogAlarmType.WARNINGLIMIT);
											break;
										case "C":	// Critical Limit
											AlarmGroup.AlarmTypes.Add(DBAlarmlogAlarmType.CRITICALLIMIT);
											break;
										case "D":	// No Contact
											AlarmGroup.AlarmTypes.Add(DBAlarmlogAlarmType.NOCONTACT);
											break;
										case "E":	 // Battery Low
											AlarmGroup.AlarmTypes.Add(DBAlarmlogAlarmType.LOWBATTERY);
											break;
										case "F":    // Contact Cease Fault
											AlarmGroup.AlarmTypes.Add(DBAlarmlogAlarmType.CONTACTCEASEFAULT);
											break;
										case "G":	// STEL Fault
											AlarmGroup.AlarmTypes.Add(DBAlarmlogAlarmType.STELWARNING);
											break;
										case "H":	// TWA Fault
											AlarmGroup.AlarmTypes.Add(DBAlarmlogAlarmType.TWAWARNING);
											break;
										default:
											LogFile.CLogFile.WriteWarning("Unknown SMS Group Alarm code: " + sAlarm.Trim() + " in section: " + sSection);
											break;
									}
								}
								#endregion Read the notification types

								// check if title already exists, if it does then warn and ignore
								string key = AlarmGroupFile.ReadValue(sSection, "Title");
								// The key is the Title value, not the section name. When two
								// sections share a title, the first one read is kept and the later
								// one only logs a warning.
								if (Groups.ContainsKey(key))
								{
									LogFile.CLogFile.WriteWarning("Duplicate SMS Alarm group: " + key + ", ignoring Alarm Group.");
								}
								else Groups.Add(key, AlarmGroup);
							}
							#endregion
						}
					}

					return Groups;
				}
			}
			catch (FileNotFoundException e)                    // thrown by CIniFile
			{
				// The missing-file error is passed on to the caller. Exceptions of other types are
				// not caught here and propagate as well.
				throw e;
			}
		}

		/// <summary>
		/// Reads the radio band, heartbeat time and last unique ID from dorvabex.ini and writes
		/// them to the single SMS global settings table. It returns true when the write succeeds or
		/// when the user declines to overwrite. It returns false only after a SqlException or
		/// XmlException has been logged and shown.
		/// </summary>
		private bool ImportSMSGlobals()
		{
			int iR;
			int iUID = 1;

			try
			{
				bool bRadioMode;
				CIniFile ObsaVelIniFile;
				string sRadioMode;
				TimeSpan hbTime = TimeSpan.MinValue;

				ObsaVelIniFile = new CIniFile(global::TELLERAConfig.Properties.Settings.Default.RootPath + "\\dorvabex.ini");

				//RadioBandMode
				sRadioMode = ObsaVelIniFile.IReadValue("SMSAlarm", "RadioBand", "EU");
				// Only the exact text "EU" gives true; "eu" or "US" give false. The flag is
				// written as 'TRUE' or 'FALSE' through bool.ToString().ToUpper.
				bRadioMode = (sRadioMode == "EU" ? true : false);

				//SMSAlarmHeartbeatTime
				hbTime = ObsaVelIniFile.ReadValue("SMSAlarm", "SMSAlarmHeartbeatTime", TimeSpan.MinValue);

				//LastSMSUniqueID
				iUID = ObsaVelIniFile.ReadValue("Automatic", "LastSMSUniqueID", 1);

				// The heartbeat is enabled only for a time from zero up to, but not including, one
				// day. The TimeSpan.MinValue default for a missing key is negative, so it disables
				// the heartbeat, as does 1.00:00:00; 08:30:00 enables it.
				bool hbTimeSpan = (hbTime >= TimeSpan.FromDays(0) && hbTime < TimeSpan.FromDays(1) ? true : false);

				using (SqlConnection AlarmGlobalConn = new SqlConnection(dbConnection))
				{
					using (SqlCommand NotificationGlobalCommand = new SqlCommand("SELECT COUNT(1) FROM dbo.notificationSMSGlobalSettings", AlarmGlobalConn))
					{

						AlarmGlobalConn.Open();
						// The connection stays open after the count, because the same command
						// object then runs the update or insert below.
						iR = (int)NotificationGlobalCommand.ExecuteScalar();
						// row already contains data
						if (iR > 0)
						{
							// Declining returns true, so the caller treats the existing settings
							// as a successful import with nothing changed.
							if (MessageBox.Show(string.Format(LocRM.GetString("OverWriteSMSSettings"), Environment.NewLine), LocRM.GetString("ImportSMS"),
								MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
							{
								LogFile.CLogFile.WriteEntry("SMS Global entries already exist, update cancelled by user.");
								return true;
							}
							else
							{
								// The UPDATE has no WHERE clause, so it sets every row in the
								// table. nextConfirmCode is only written by the INSERT branch. The
								// heartbeat time uses TimeSpan.ToString, for example '08:30:00',
								// and a disabled heartbeat sets heartbeatTime to NULL.
								NotificationGlobalCommand.CommandText = "UPDATE dbo.notificationSMSGlobalSettings SET EUPhoneBand = '" + bRadioMode.ToString().ToUpper(CultureInfo.InvariantCulture) + "', heartbeatEnable = '";
								if (hbTimeSpan)
								{
									NotificationGlobalCommand.CommandText += "TRUE', heartbeatTime = '" + hbTime.ToString() + "'";
								}
								else { NotificationGlobalCommand.CommandText += "FALSE', heartbeatTime = NULL"; }

							}
						}
						else
						{
							// The column list and the VALUES list are built in parallel. With band
							// EU, UID 1 and heartbeat 08:30 the result is "INSERT INTO
							// dbo.notificationSMSGlobalSettings (EUPhoneBand, nextConfirmCode,
							// heartbeatEnable, heartbeatTime) VALUES ('TRUE', '1', 'TRUE',
							// '08:30:00')". Without a heartbeat it ends "heartbeatEnable) VALUES
							// ('TRUE', '1', 'FALSE')".
							NotificationGlobalCommand.CommandText = "INSERT INTO dbo.notificationSMSGlobalSettings (EUPhoneBand, nextConfirmCode, heartbeatEnable";
							string sArg1 = ") VALUES ('" + bRadioMode.ToString().ToUpper(CultureInfo.InvariantCulture) + "', '" + iUID.ToString(CultureInfo.InvariantCulture);

							if (hbTimeSpan)
							{
								NotificationGlobalCommand.CommandText += ", heartbeatTime";
								sArg1 += "', 'TRUE', '" + hbTime.ToString();
							}
							else
								sArg1 += "', 'FALSE";
							NotificationGlobalCommand.CommandText += (sArg1 + "')");
						}

						// A single ExecuteNonQuery runs whichever statement, UPDATE or INSERT, was
						// built above.
						NotificationGlobalCommand.ExecuteNonQuery();
					}
				}
				return true;
			}
			catch (SqlException e)                     // thrown by SqlCommand.ExecuteNonQuery()
			{
				// A SqlException from opening, counting or writing ends here: it is logged, shown
				// to the user, and the caller receives false.
				LogFile.CLogFile.WriteError("Import SMS: " + e.Message);
				MessageBox.Show(e.Message, LocRM.GetString("ImportSMS"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (XmlException e)							 // thrown by CIniFile
			{
				LogFile.CLogFile.WriteError("Import SMS: " + e.Message);
				MessageBox.Show(e.Message, LocRM.GetString("ImportSMS"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// Returns false if any group was skipped or failed, but still imports the others. Returns
		/// true with no changes when dorvabex.ini has no [EAlarm] line.
		/// </summary>
		private bool ImportEmail(int iSiteID)
		{
			CAlarmGroups Groups;
			bool bSuccess = true;
			CIniFile ObsaVelIniFile, AlarmGroupIniFile;

			string sSub = string.Empty;
			string[] sSystemContacts;
			string sSMTPUsername = string.Empty;
			string sLine = string.Empty;

			try
			{
				// The file exists?
				if (!File.Exists(global::TELLERAConfig.Properties.Settings.Default.RootPath + "\\dorvabex.ini"))
				{
					LogFile.CLogFile.WriteError("dorvabex.ini file not found.");
					throw new FileNotFoundException(string.Format(LocRM.GetString("CantFindFile"), "dorvabex.ini"));
				}

				// This will check to see if the [EAlarm] section exists
				using (StreamReader iStream = File.OpenText(global::TELLERAConfig.Properties.Settings.Default.RootPath + "\\dorvabex.ini"))
				{
					// Lines are read until one contains the text "[EAlarm]" anywhere. EndOfStream
					// is checked before each read, so a file whose last line holds the marker
					// still matches.
					while (!sLine.Contains("[EAlarm]"))
					{
						if (iStream.EndOfStream)
						{
							LogFile.CLogFile.WriteWarning("No Email Entries in dorvabex.ini file - aborting Email Global Import.");
							return true;
						}
						sLine = iStream.ReadLine();
					}
				}

				// The user is asked once, and the answer sets the external-contact flag on every
				// user this import creates, in all groups and the system group.
				bool bExtContact = (MessageBox.Show(string.Format(LocRM.GetString("EmailImportExtQuestion"), Environment.NewLine), LocRM.GetString("ImportEmail"),
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes ? true : false);

				ObsaVelIniFile = new CIniFile(global::TELLERAConfig.Properties.Settings.Default.RootPath + "\\dorvabex.ini");
				// An empty subject leaves emailSubject out of each group insert. The system group
				// always writes it, as an empty string if need be.
				sSub = ObsaVelIniFile.ReadValue("EAlarm", "AlarmEmailTitle");

				// Process the EAlarm alarm groups file
				if (!ImportEmailGlobals()) return false;

				#region Alarm fixed values
				// ImportEmailGlobals must succeed before any group is written. A declined
				// overwrite still counts as success there, so the groups are imported anyway.
				if (File.Exists(global::TELLERAConfig.Properties.Settings.Default.RootPath + "\\EAlarmAlarmGroups.txt"))
				{
					// Round robin mode is off here, so every email contact gets -1. As a result no
					// roundRobinPriority is written for these recipients.
					Groups = ReadAlarmGroups(global::TELLERAConfig.Properties.Settings.Default.RootPath + "\\EAlarmAlarmGroups.txt", false);
					using (SqlConnection AlarmConn = new SqlConnection(dbConnection))
					{
						using (SqlCommand AlarmCommand = new SqlCommand())
						{
							AlarmCommand.Connection = AlarmConn;

							#region Process/import the alarm groups file
							foreach (KeyValuePair<string, CAlarmGroup> Group in Groups)
							{
								// The connection is opened for each group and closed on both
								// branches. The helper calls below use their own connections.
								AlarmConn.Open();
								AlarmCommand.Parameters.Clear();
								AlarmCommand.Parameters.AddWithValue("@groupName", Group.Key);
								AlarmCommand.CommandText = "SELECT COUNT(1) FROM dbo.notificationGroup WHERE groupName = @groupName AND emailTypeGroup = 'TRUE'";
								// A group whose name already exists as an email group is skipped.
								// The method's result becomes false, but the remaining groups are
								// still processed.
								if ((int)AlarmCommand.ExecuteScalar() > 0)
								{
									LogFile.CLogFile.WriteWarning("Email Notification Group: " + Group.Key + " already exists in the database, ignoring this group.");
									bSuccess = false;
									AlarmConn.Close();
									continue;
								}
								else
								{
									AlarmCommand.CommandText = "INSERT INTO dbo.notificationGroup (groupName, emailTypeGroup";
									string sArg1 = ", groupType, idSite) VALUES (@groupName, 'TRUE'";

									if (sSub != String.Empty)
									{
										// this is optional so may not have a value in the EA dorvabex.ini file
										AlarmCommand.CommandText += ", emailSubject";
										sArg1 += ", @emailSubject";
										AlarmCommand.Parameters.AddWithValue("@emailSubject", (object)sSub ?? string.Empty);
									}

									// With site 5 and a subject set, the text becomes "INSERT INTO
									// dbo.notificationGroup (groupName, emailTypeGroup,
									// emailSubject, groupType, idSite) VALUES (@groupName, 'TRUE',
									// @emailSubject, 3, 5); SELECT CAST(scope_identity() AS int)".
									sArg1 += ", " + 3.ToString(CultureInfo.InvariantCulture) + ", " +
											 iSiteID.ToString(CultureInfo.InvariantCulture);

									AlarmCommand.CommandText += (sArg1 + "); SELECT CAST(scope_identity() AS int)");
									// The new group id must be stored before the two calls below,
									// because both use it as the foreign key for their rows.
									// Recipient failures are handled inside
									// CreateNotificationRecipients and do not change bSuccess.
									Group.Value.iIdNotificationgroup = (int)AlarmCommand.ExecuteScalar();
									AlarmConn.Close();

									// process the alarm list constituents for this alarm
									if (!CreateNotificationAlarms(Group.Value))
										bSuccess = false;

									// process the recipient list for this alarm
									CreateNotificationRecipients(Group.Value, bExtContact);
								}
							}
							#endregion
						}
					}
				}
				#endregion
				#region System Email Group
				// The system group is read from the $SystemAlarms$ section of
				// SMSAlarmAlarmGroups.txt. A missing file or a missing section leaves bSuccess
				// from the groups above as the result.
				if (File.Exists(global::TELLERAConfig.Properties.Settings.Default.RootPath + "\\SMSAlarmAlarmGroups.txt"))
				{
					AlarmGroupIniFile = new CIniFile(global::TELLERAConfig.Properties.Settings.Default.RootPath + "\\SMSAlarmAlarmGroups.txt");
					if (!AlarmGroupIniFile.SectionNames().Contains("$SystemAlarms$"))
						return bSuccess;
					// Contacts are added once each with position -1. Each of the four [EAlarm]
					// flags in dorvabex.ini that reads true adds one activity type. If none is
					// set, CreateSystemGroup adds LOGIN.
					CSystemGroup SysGroup = new CSystemGroup();

					sSystemContacts = AlarmGroupIniFile.ReadValue("$SystemAlarms$", "SysAlarmContacts").Trim().Split(',');
					foreach (string sContact in sSystemContacts)
						// check ContactPositioning in dorvabex.ini
						if (!SysGroup.Contacts.ContainsKey(sContact.Trim())) SysGroup.Contacts.Add(sContact.Trim(), -1);

					// Read the Enabled True for Edited...
					if (ObsaVelIniFile.ReadValue("EAlarm", "Edited", false)) SysGroup.types.Add(ACTIVITYTYPE.ALARMCONFIGURATION);
					// Read the Enabled True for StartUp...
					if (ObsaVelIniFile.ReadValue("EAlarm", "Start Up", false)) SysGroup.types.Add(ACTIVITYTYPE.STARTUP);
					// Read the Enabled True for SutDown...
					if (ObsaVelIniFile.ReadValue("EAlarm", "Shut Down", false)) SysGroup.types.Add(ACTIVITYTYPE.SHUTDOWN);
					// Read the Enabled True for Failed Access...
					if (ObsaVelIniFile.ReadValue("EAlarm", "Failed Access", false)) SysGroup.types.Add(ACTIVITYTYPE.ACCESSDENIED);

					using (SqlConnection AlarmConn = new SqlConnection(dbConnection))
					{
						// The system group name is fixed, so only one can exist. A later import
						// finds it, warns and returns false.
						string sCheckGroupName = "SELECT COUNT (1) FROM dbo.notificationGroup WHERE groupName = 'RL Import System Email' AND emailTypeGroup = 'TRUE'";
						using (SqlCommand cmd = new SqlCommand(sCheckGroupName, AlarmConn))
						{
							AlarmConn.Open();
							if ((int)cmd.ExecuteScalar() > 0)
							{
								LogFile.CLogFile.WriteWarning("Email Notification Group: 'RL Import System Email' already exists in the database, ignoring system group.");
								bSuccess = false;
							}
							else
							{
								cmd.CommandText = "INSERT INTO dbo.notificationGroup (groupName, emailTypeGroup, emailSubject, groupType, idSite) VALUES ('RL Import System Email', 'TRUE', @emailSubject" +
										", " + 1.ToString(CultureInfo.InvariantCulture) + ", " + iSiteID.ToString(CultureInfo.InvariantCulture) +
										"); SELECT CAST(scope_identity() AS int)";
								cmd.Parameters.AddWithValue("@emailSubject", (object)sSub ?? string.Empty);
								// The new id is stored first, and the connection is closed before
								// CreateSystemGroup and CreateNotificationRecipients open their
								// own.
								SysGroup.iIdNotificationgroup = (int)cmd.ExecuteScalar();
								AlarmConn.Close();
								// process the alarm types constituents for this alarm
								CreateSystemGroup(SysGroup);

								// process the recipient list for this alarm
								CreateNotificationRecipients(SysGroup, bExtContact);
							}
						}
					}
				}
				#endregion
				return bSuccess;
			}
			catch (FileNotFoundException e)                    // thrown by CIniFile
			{
				// This passes on the FileNotFoundException thrown at the start of the method,
				// along with any from CIniFile, to the caller instead of showing a message box.
				throw e;
			}
			catch (SqlException e)                     // thrown by SqlCommand.ExecuteNonQuery()
			{
				// Only SqlExceptions from this method's own commands arrive here. The helpers
				// catch and report their own exceptions.
				LogFile.CLogFile.WriteError("Import Email: " + e.Message);
				MessageBox.Show(e.Message, LocRM.GetString("ImportEmail"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>Imports the notification recipients</summary>
		private void CreateNotificationRecipients(CGroup Group, bool bExternalContact)
		{
			//flag for daysactive
			bool bFlag = false;

			try
			{
				// The address book is loaded on first use only. Entries are then shared across
				// groups, so a user id resolved for one group is reused in later groups without
				// another query or prompt.
				if (RLAddressBook == null)
					RLAddressBook = CRLAddressBook.Load(global::TELLERAConfig.Properties.Settings.Default.RootPath + "\\Data\\Abook.txt");

				using (SqlConnection AlarmConn = new SqlConnection(dbConnection))
				{
					using (SqlCommand RecipientCommand = new SqlCommand())
					{
						RecipientCommand.Connection = AlarmConn;
						// One connection stays open for every contact in the group and for the day
						// and time rows.
						AlarmConn.Open();

						foreach (string sUser in Group.Contacts.Keys)
						{
							#region Work out if contact exists in the addressbook
							// A contact not in the address book gets no user row and no recipient
							// row.
							if (!RLAddressBook.ContainsKey(sUser))
							{
								LogFile.CLogFile.WriteWarning("Contact: " + sUser + " not found in RL AddressBook.");
								continue;
							}

							if (RLAddressBook[sUser].IgnoreContact)
								continue;
							#endregion

							#region Create recipient user
							// A negative iUserID means the contact has not yet been matched to a
							// database user in this session.
							if (RLAddressBook[sUser].iUserID < 0)
							{
								// create a recipient user if it doesn't exist
								RecipientCommand.Parameters.Clear();
								RecipientCommand.Parameters.AddWithValue("@userName", sUser);
								RecipientCommand.CommandText = "SELECT idUser FROM dbo.users WHERE userName = @userName";
								// try to fetch the usernames idUser field
								object DBRetVal = RecipientCommand.ExecuteScalar();
								// When no user has this name, one is inserted with the caller's
								// external-contact flag. A null phone number or email address is
								// written as an empty string.
								if (DBRetVal == null || DBRetVal is DBNull)
								{
									// user doesn't exist, so create it and fetch it's idUser field
									RecipientCommand.CommandText = "INSERT INTO dbo.users (userName, userTelephoneNo, userEmail, externalContact) VALUES " +
										string.Format("(@userName, @phone, @email, '{0}'); SELECT CAST(scope_identity() AS int);", bExternalContact.ToString().ToUpper(CultureInfo.InvariantCulture));
									RecipientCommand.Parameters.AddWithValue("@phone", (object)RLAddressBook[sUser].PhoneNumber ?? string.Empty);
									RecipientCommand.Parameters.AddWithValue("@email", (object)RLAddressBook[sUser].EmailAddress ?? string.Empty);
									RLAddressBook[sUser].iUserID = (int)RecipientCommand.ExecuteScalar();
								}
								else
								{
									// When a user of that name already exists, the user is asked.
									// Yes reuses the existing id. No calls SetIgnore on the entry,
									// and this contact gets no recipient row.
									if (MessageBox.Show(string.Format(LocRM.GetString("DuplicateUserQuestion"), sUser, Environment.NewLine),
										LocRM.GetString("AlertRecipient"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
									{
										LogFile.CLogFile.WriteWarning("Duplicate user: " + sUser + "; ignoring this Alert contact.");
										RLAddressBook[sUser].SetIgnore();
										continue;
									}
									else
									{
										RLAddressBook[sUser].iUserID = (int)DBRetVal;
									}
								}
							}
							#endregion

							// With group 7, user 40 and position 2 the text becomes "INSERT INTO
							// dbo.notificationRecipient (Notification_idNotificationGroup,
							// Users_idUser, roundRobinPriority) VALUES (7, 40, 2)". With position
							// -1 the priority column is left out.
							RecipientCommand.CommandText = "INSERT INTO dbo.notificationRecipient (Notification_idNotificationGroup, Users_idUser";
							string sArg1 = ") VALUES (" + Group.iIdNotificationgroup.ToString(CultureInfo.InvariantCulture) + ", " + RLAddressBook[sUser].iUserID.ToString(CultureInfo.InvariantCulture);

							if (Group.Contacts[sUser] > 0)
							{
								RecipientCommand.CommandText += ", roundRobinPriority";
								sArg1 += ", " + Group.Contacts[sUser].ToString(CultureInfo.InvariantCulture);
							}

							RecipientCommand.CommandText += (sArg1 + ")");
							RecipientCommand.ExecuteNonQuery();

							#region Create notificationTimes
							// bFlag lets only one schedule be written per call. It comes from the
							// first contact whose address book entry has any day entries; later
							// contacts' schedules are not written.
							if (!bFlag && RLAddressBook[sUser].Count > 0)
							{
								// The batch stores the new smsActiveDays id in the @ID table
								// variable through OUTPUT, then selects it into smsActiveTimes.
								// Column names come from DayOfWeek names. With only Monday the
								// batch reads "INSERT INTO dbo.smsActiveDays (enableOnMonday,
								// idNotificationGroup) ... VALUES ('TRUE', 7); INSERT INTO
								// dbo.smsActiveTimes (startTimeMonday, endTimeMonday,
								// idSmsActiveDays) SELECT '<start>', '<end>',  id FROM @ID;".
								RecipientCommand.CommandText = "DECLARE @ID TABLE ( id int ); INSERT INTO dbo.smsActiveDays (";
								string sArg2 = "idNotificationGroup) OUTPUT inserted.idSmsActiveDays INTO @ID VALUES (";
								string sArg3 = "INSERT INTO dbo.smsActiveTimes (";
								string sArg4 = "idSmsActiveDays) SELECT ";

								foreach (KeyValuePair<DayOfWeek, CActiveTime> DayTime in RLAddressBook[sUser])
								{
									RecipientCommand.CommandText += ("enableOn" + DayTime.Key.ToString() + ", ");
									sArg2 += "'TRUE', ";

									sArg3 += ("startTime" + DayTime.Key.ToString() + ", endTime" + DayTime.Key.ToString() + ", ");
									sArg4 += ("'" + DayTime.Value.Start.ToString() + "', '" + DayTime.Value.End.ToString() + "', ");
								}
								RecipientCommand.CommandText += sArg2 + Group.iIdNotificationgroup.ToString(CultureInfo.InvariantCulture) + "); " +
									sArg3 + sArg4 + " id FROM @ID;";
								RecipientCommand.ExecuteNonQuery();
								bFlag = true;
							}
							#endregion
						}
					}
				}
			}
			catch (SqlException e)                     // thrown by SqlCommand.ExecuteNonQuery(), SqlConnection.Open(), SqlCommand.ExecuteScalar()
			{
				// A SqlException stops the remaining contacts of this group. The error is logged
				// and shown, and the caller is not told, because the method returns nothing.
				LogFile.CLogFile.WriteError("CreateNotificationRecipients: " + e.Message);
				MessageBox.Show(e.Message, LocRM.GetString("CreateNotificationRecipients"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>Imports the notification alarms</summary>
		private bool CreateNotificationAlarms(CAlarmGroup AlarmGroup)
		{
			try
			{
				using (SqlConnection AlarmConn = new SqlConnection(dbConnection))
				{
					using (SqlCommand AlarmCommand = new SqlCommand())
					{
						AlarmCommand.Connection = AlarmConn;

						AlarmConn.Open();
						// One row is written for each pair of sensor and alarm type, so 2 sensors
						// and 3 types give 6 rows. If either list is empty, no row is written and
						// the result is true.
						foreach (int iSerial in AlarmGroup.SensorDBSNs)
							foreach (DBAlarmlogAlarmType DbType in AlarmGroup.AlarmTypes)
							{
								AlarmCommand.CommandText = "INSERT INTO dbo.notificationAlarm (Notification_idNotificationGroup, Sensor_sensorSerialNo, AlarmLog_alarmType) VALUES " +
										   "('" + AlarmGroup.iIdNotificationgroup.ToString(CultureInfo.InvariantCulture) + "', '" + iSerial.ToString(CultureInfo.InvariantCulture) +
										   "', ' " + ((int)DbType).ToString(CultureInfo.InvariantCulture) + "')";
								AlarmCommand.ExecuteNonQuery();
							}
					}
				}
				return true;
			}
			catch (SqlException e)                     // thrown by SqlCommand.ExecuteNonQuery(), SqlConnection.Open()
			{
				// Rows inserted before the failure are not removed by this method. The caller only
				// sees false.
				LogFile.CLogFile.WriteError("CreateNotificationAlarms: " + e.Message);
				MessageBox.Show(e.Message, LocRM.GetString("CreateNotificationAlarms"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>Imports the System Group settings</summary>
		private void CreateSystemGroup(CSystemGroup SystemGroup)
		{
			try
			{
				using (SqlConnection AlarmConn = new SqlConnection(dbConnection))
				{
					// Before we import the system alarms section we need to remove any entries for this notificationGroup
					// incase there are some left over from a previous import; druing an add or edit for example.

					string sCheckGroupEntries = "SELECT COUNT (1) FROM dbo.systemGroupSettings WHERE idNotificationGroup = '" +
												SystemGroup.iIdNotificationgroup.ToString(CultureInfo.InvariantCulture) + "'";

					using (SqlCommand AlarmCommand = new SqlCommand(sCheckGroupEntries, AlarmConn))
					{
						AlarmConn.Open();

						// row already contains data
						if ((int)AlarmCommand.ExecuteScalar() > 0)
						{
							// remove the offending rows now
							AlarmCommand.CommandText = "DELETE FROM dbo.systemGroupSettings WHERE idNotificationGroup = '" +
								SystemGroup.iIdNotificationgroup.ToString(CultureInfo.InvariantCulture) + "'";
							// The delete runs only when the count found rows for this group id.
							AlarmCommand.ExecuteNonQuery();
						}

						// no log types were enabled in the iniFile by the user so enable login/logout by default, following the same
						// convention as the iPaqs EAlarm program
						if (SystemGroup.types.Count == 0)
							SystemGroup.types.Add(ACTIVITYTYPE.LOGIN);

						// go through each type now...
						foreach (ACTIVITYTYPE type in SystemGroup.types)
						{
							// One row is written per activity type. The LOGIN default added above
							// also stays in the passed object's list.
							AlarmCommand.CommandText = "INSERT INTO dbo.systemGroupSettings (idActivityType, idNotificationGroup) VALUES " +
								"('" + ((int)type).ToString(CultureInfo.InvariantCulture) + "', '" +
								SystemGroup.iIdNotificationgroup.ToString(CultureInfo.InvariantCulture) + "')";
							AlarmCommand.ExecuteNonQuery();
						}
					}
				}
			}
			catch (SqlException e)                     // thrown by SqlCommand.ExecuteNonQuery(), SqlConnection.Open(), SqlCommand.ExecuteScalar()
			{
				LogFile.CLogFile.WriteError("CreateSystemGroup: " + e.Message);
				MessageBox.Show(e.Message, LocRM.GetString("CreateSystemGroup"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Reads server, sender, BCC address and heartbeat from [EAlarm] and asks for SMTP
		/// credentials. It then updates every row of the email global table, or inserts one row if
		/// the table is empty. Declining the overwrite returns true; a SqlException or XmlException
		/// returns false after being logged and shown.
		/// </summary>
		private bool ImportEmailGlobals()
		{
			CIniFile ObsaVelIniFile;

			string sUser = string.Empty;
			string sPass = string.Empty;

			string sSMTPServer = string.Empty;
			string sMailFrom = string.Empty;
			string sBCCAddress = string.Empty;
			TimeSpan hbTime = TimeSpan.MinValue;

			try
			{
				// read the [EAlarm] section in dorvabex.ini
				ObsaVelIniFile = new CIniFile(global::TELLERAConfig.Properties.Settings.Default.RootPath + "\\dorvabex.ini");
				//MailServer
				sSMTPServer = ObsaVelIniFile.ReadValue("EAlarm", "MailServer");
				//SenderEmailAddress
				sMailFrom = ObsaVelIniFile.ReadValue("EAlarm", "SenderEmailAddress");
				//BCCEmailAddress
				sBCCAddress = ObsaVelIniFile.ReadValue("EAlarm", "BCCEmailAddress");
				//EAlarmHeartbeatTime
				hbTime = ObsaVelIniFile.ReadValue("EAlarm", "EAlarmHeartbeatTime", TimeSpan.MinValue);
				
				// Same rule as for SMS: the heartbeat is on only for a time from zero up to, but
				// not including, one day.
				bool hbTimeSpan = (hbTime >= TimeSpan.FromDays(0) && hbTime < TimeSpan.FromDays(1) ? true : false);

				CDialogLoginDetails DialogQuery = new CDialogLoginDetails(LocRM.GetString("SMTPAccount"), LocRM.GetString("EnterSMTPLoginDetails"), false, false);
				// The dialog's result is not examined. Username and Password are read after it
				// closes either way, and empty values lead to NULL or omitted columns below.
				DialogQuery.ShowDialog();

				sUser = DialogQuery.Username;
				sPass = DialogQuery.Password;

				using (SqlConnection AlarmGlobalConn = new SqlConnection(dbConnection))
				{
					using (SqlCommand NotificationGlobalCommand = new SqlCommand("SELECT COUNT(1) FROM dbo.notificationEmailGlobalSettings", AlarmGlobalConn))
					{

						AlarmGlobalConn.Open();
						// row already contains data
						if ((int)NotificationGlobalCommand.ExecuteScalar() > 0)
						{
							if (MessageBox.Show(string.Format(LocRM.GetString("OverWriteEmailSettings"), Environment.NewLine), LocRM.GetString("ImportEmail"),
								MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
							{
								LogFile.CLogFile.WriteEntry("Email Global entries already exist, update cancelled by user.");
								return true;
							}
							else
							{
								NotificationGlobalCommand.CommandText = "UPDATE dbo.notificationEmailGlobalSettings SET SMTPServer = @smtpServer, fromAddress = @fromAddress, BCCAddress =";
								if (sBCCAddress != string.Empty) NotificationGlobalCommand.CommandText += ("@bccAddress, ");
								else NotificationGlobalCommand.CommandText += "NULL, ";
								if (sUser != String.Empty) NotificationGlobalCommand.CommandText += ("SMTPUsername = @smtpUsername, ");
								else NotificationGlobalCommand.CommandText += "SMTPUsername = NULL, ";
								if (sPass != String.Empty) NotificationGlobalCommand.CommandText += ("SMTPPassword = @smtpPassword, ");
								else NotificationGlobalCommand.CommandText += "SMTPPassword = NULL, ";
								// A disabled heartbeat leaves heartbeatTime unchanged in the
								// UPDATE. With no BCC, user "u", no password and heartbeat 06:00
								// the tail reads "BCCAddress =NULL, SMTPUsername = @smtpUsername,
								// SMTPPassword = NULL, heartbeatEnable = 'TRUE', heartbeatTime =
								// '06:00:00'".
								if (hbTimeSpan) NotificationGlobalCommand.CommandText += "heartbeatEnable = 'TRUE', heartbeatTime = '" + hbTime.ToString() + "'";
								else NotificationGlobalCommand.CommandText += "heartbeatEnable = 'FALSE'";
							}
						}
						else
						{
							// Optional columns are added only when their value is non-empty,
							// keeping the column list and VALUES list aligned, for example
							// "(SMTPServer, fromAddress, SMTPUsername, heartbeatEnable) VALUES
							// (@smtpServer, @fromAddress, @smtpUsername, 'FALSE')".
							NotificationGlobalCommand.CommandText = "INSERT INTO dbo.notificationEmailGlobalSettings (SMTPServer, fromAddress, ";
							string sArg1 = ") VALUES (@smtpServer, @fromAddress, ";
							if (sBCCAddress != string.Empty)
							{
								NotificationGlobalCommand.CommandText += ("BCCAddress, ");
								sArg1 += ("@bccAddress, ");
							}
							if (sUser != String.Empty)
							{
								NotificationGlobalCommand.CommandText += ("SMTPUsername, ");
								sArg1 += ("@smtpUsername, ");
							}

							if (sPass != String.Empty)
							{
								NotificationGlobalCommand.CommandText += ("SMTPPassword, ");
								sArg1 += "@smtpPassword, ";
							}

							if (hbTimeSpan)
							{
								NotificationGlobalCommand.CommandText += "heartbeatEnable, heartbeatTime";
								sArg1 += "'TRUE', '" + hbTime.ToString() + "'";
							}
							else
							{
								NotificationGlobalCommand.CommandText += "heartbeatEnable";
								sArg1 += "'FALSE'";
							}

							NotificationGlobalCommand.CommandText += (sArg1 + ")");
						}

						// All five parameters are added after the text is built, for both
						// branches. A parameter the text does not name goes unused.
						NotificationGlobalCommand.Parameters.AddWithValue("@smtpServer", sSMTPServer ?? string.Empty);
						NotificationGlobalCommand.Parameters.AddWithValue("@fromAddress", sMailFrom ?? string.Empty);
						NotificationGlobalCommand.Parameters.AddWithValue("@bccAddress", sBCCAddress ?? string.Empty);
						NotificationGlobalCommand.Parameters.AddWithValue("@smtpUsername", sUser ?? string.Empty);
						NotificationGlobalCommand.Parameters.AddWithValue("@smtpPassword", sPass ?? string.Empty);
						NotificationGlobalCommand.ExecuteNonQuery();
					}
				}
				return true;
			}
			catch (SqlException e)                     // thrown by SqlCommand.ExecuteNonQuery(), SqlConnection.Open(), SqlCommand.ExecuteScalar()
			{
				LogFile.CLogFile.WriteError("Import Email: " + e.Message);
				MessageBox.Show(e.Message, LocRM.GetString("ImportEmail"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (XmlException e)							 // thrown by CIniFile
			{
				LogFile.CLogFile.WriteError("Import Email: " + e.Message);
				MessageBox.Show(e.Message, LocRM.GetString("ImportEmail"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// The GUI is disabled for the whole import. finally re-enables it on every path, including
		/// the cancel return and exceptions. A false result from ReadSensorList is logged as a user
		/// cancel and skips RLImportData.
		/// </summary>
		private void buttonRLDataImport_Click(object sender, EventArgs e)
		{
			DisableGUI(false);

			try
			{
				if (!ReadSensorList())
				{
					LogFile.CLogFile.WriteEntry("Import Data cancelled by user.");
					return;
				}
				
				RLImportData();
			}
			finally
			{
				EnableGUI();
			}
		}
	}
}
