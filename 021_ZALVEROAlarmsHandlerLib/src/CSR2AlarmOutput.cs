/*
 * Drives alarm relay outputs through a hardware service over TCP. Alarm and clear requests are
 * looked up in the database to find the control-device and hardware-service endpoints, and each
 * output change is sent as a small ASCII XML COMMAND document that counts as delivered when the
 * reply starts with "<ACK". A command that gets no acknowledgement, or whose send throws a socket
 * or SQL error, goes into a shared retry list; a one-second timer resends it until it is
 * acknowledged or has been tried four times. The same timer also resends the stored relay state of
 * every SR2 channel at intervals. An AutoResetEvent guards the retry list, which both the timer
 * thread and callers of the internal methods change, and the srAlarmActive and alarmPreset columns
 * of logicalgroupscontroldevice record which groups were set so the clearing methods know what to
 * reset.
 */
using ServiceLogging;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Timers;
using System.Xml;
using ZALVERO.WebLogDatabaseTypes;
using WebLoggerDataService;

namespace ZALVERO.AlarmsHandlerLib
{
    /// <summary>
    /// Class that handles sending output information to a Sr2 unit
    /// </summary>
    class CSR2AlarmOutput : IDisposable
    {
        /// <summary>
        /// One output change addressed to a hardware service. List.Contains compares these by
        /// reference, since no equality is defined here, so two commands for the same channel are
        /// separate retry-list entries.
        /// </summary>
        private class CSR2AlarmCommand
        {
            internal readonly bool bSet;
            internal readonly int iChannelID;
            internal readonly IPEndPoint epSR2;
            internal readonly IPEndPoint epHWService;
            /// <summary>
            /// Counts send attempts. The finally block of SetAlarmOutput(CSR2AlarmCommand)
            /// increments it after every attempt, and a value of 0 also limits socket and SQL error
            /// logging to the first failure.
            /// </summary>
            internal int iRetries;
            internal CSR2AlarmCommand(bool bSet, int iChannelID, IPEndPoint epSR2, IPEndPoint epHWService)
            {
                this.bSet = bSet;
                this.epHWService = epHWService;
                // A null epSR2 leaves the field null, and SetAlarmOutput then writes an empty
                // SR_IPv4 element, as used for device types with their own outputs.
                if (epSR2 != null)
                    this.epSR2 = epSR2;
                this.iChannelID = iChannelID;
            }
        }

        /// <summary>
        /// Set once at the start of Dispose(bool), so a second Dispose call or the finalizer does
        /// nothing more.
        /// </summary>
        private bool bDisposed;
        /// <summary>
        /// Used as a lock around SR2AlarmCommands. It starts signalled, WaitOne takes it and every
        /// finally block calls Set, so only one thread at a time reads or changes the list.
        /// </summary>
        private AutoResetEvent areSR2CommandInfo = new AutoResetEvent(true);
        /// <summary>
        /// Decremented on each one-second tick. Starting at 11 puts the first full refresh about 11
        /// seconds after construction, and later refreshes are RefreshCount ticks apart.
        /// </summary>
        private int refreshCounter = 11;
        private const int RefreshCount = 293;
        /// <summary>
        /// Every database call opens its own connection from this string; no connection is kept
        /// between calls.
        /// </summary>
        private string sDBConnection;
        /// <summary>
        /// Commands waiting to be resent. They are added only after a failed or unacknowledged
        /// send, and removed on an acknowledgement or once iRetries goes past 3.
        /// </summary>
        private List<CSR2AlarmCommand> SR2AlarmCommands = new List<CSR2AlarmCommand>();
        private System.Timers.Timer timerInterval = new System.Timers.Timer();

        /// <summary>
        /// Instantiate a CSR2AlarmOutput class
        /// </summary>
        /// <param name="sDBConnection">The connection string to use to access the database</param>
        internal CSR2AlarmOutput(String sDBConnection)
        {
            this.sDBConnection = sDBConnection;

            // Create a out Interval timer to retry sending commands until the hardware service is online or remove from the list
            // after a number of tries
            timerInterval.Interval = 1000;
            timerInterval.Elapsed += new ElapsedEventHandler(IntervalTimerEventHandler);
            // The timer starts here, so ticks can begin before the caller uses the object. Elapsed
            // runs on thread-pool threads and can overlap with a previous tick that is still
            // sending.
            timerInterval.Enabled = true;
        }


        /// <summary>
        /// Destructor calls Dispose, no need to call directly
        /// </summary>
        ~CSR2AlarmOutput()
        {
            // Simply call Dispose with false.
            Dispose(false);
        }

        /// <summary>
        /// Each tick resends every queued command, then counts down toward the periodic full
        /// refresh.
        /// </summary>
        private void IntervalTimerEventHandler(Object sender, ElapsedEventArgs e)
        {
            // Local copy of the queue that shares the field's name. SetAlarmOutput adds to and
            // removes from the field list, so looping over the field directly while sending would
            // change it during enumeration.
            List<CSR2AlarmCommand> SR2AlarmCommands = new List<CSR2AlarmCommand>();

            // The lock is held only while copying, not while sending, so other threads can queue
            // commands during a slow pass.
            areSR2CommandInfo.WaitOne();
            try
            {
                foreach (CSR2AlarmCommand commandSR2 in this.SR2AlarmCommands)
                    SR2AlarmCommands.Add(commandSR2);
            }
            finally
            {
                areSR2CommandInfo.Set();
            }
            // Sends run one after another on this thread, and each can wait up to 15 seconds for a
            // reply, so a pass over several unreachable services can take longer than the
            // one-second interval.
            foreach (CSR2AlarmCommand SR2AlarmCommand in SR2AlarmCommands)
                SetAlarmOutput(SR2AlarmCommand);

            // Periodic refresh of the alarm outputs
            if (--refreshCounter == 0)
            {
                // The counter is reset before the refresh runs. At 1000 ms per tick, 293 ticks is
                // about 293 seconds between full refreshes.
                refreshCounter = CSR2AlarmOutput.RefreshCount;
                RefreshAlarmOutputs();
            }
        }

        /// <summary>
        /// Used to input alam state into the CSR2AlarmOutput class
        /// </summary>
        /// <param name="iSensorDBSN">The Database ID of the sensor</param>
        internal void SetAlarmOutput(int iSensorDBSN)
        {
            // Handles a sensor's alarm in two passes. Logical groups whose control device is not a
            // polling type get a set command for each enabled channel that is not yet active.
            // Groups tied to polling devices only get alarmPreset = 1 written.
            List<int> lstSensorLogicalGroups = new List<int>();
            List<int> LstPollingSensorLogicalGroups = new List<int>();
            IPEndPoint epSR2;
            IPEndPoint epHWService;
            SqlDataAdapter sqlDA = null;
            SqlCommand sqlCmd = null;
            SqlConnection sqlCon = null;
            SqlDataReader sqlDr = null;
            string sSql = string.Empty;
            try
            {
                using (WebLogger wlTableAdapter = new WebLogger())
                {
                    // The typed WebLogger data set only holds logicalgroupscontroldevice rows
                    // here. EnforceConstraints is off so that filling this one table without its
                    // related tables does not raise constraint errors.
                    wlTableAdapter.EnforceConstraints = false;
                    using (sqlCon = new SqlConnection(this.sDBConnection))
                    {
                        // DISTINCT returns one row per group and device type, so a group linked to
                        // both a polling and a non-polling device ends up in both lists.
                        sSql = "SELECT DISTINCT LGS.idLogicalGroups, CD.controlDeviceType FROM dbo.logicalgroupssites LGS JOIN dbo.logicalgroupscontroldevice LGC ON LGS.idLogicalGroups = LGC.idLogicalGroups JOIN dbo.controldevice CD ON LGC.idControlDevice = CD.idControlDevice WHERE sensorSerialNo = " + iSensorDBSN.ToString(CultureInfo.InvariantCulture);
                        using (sqlCmd = new SqlCommand(sSql, sqlCon))
                        {
                            sqlCon.Open();
                            using (sqlDr = sqlCmd.ExecuteReader())
                            {
                                while (sqlDr.Read())
                                {
                                    // Column 1 is the control device type and decides which pass
                                    // handles the group id in column 0.
                                    if (!DatabaseTypes.IsPollingDevice((CONTROLDEVICETYPE)sqlDr.GetInt32(1)))
                                        lstSensorLogicalGroups.Add(sqlDr.GetInt32(0));
                                    else
                                        LstPollingSensorLogicalGroups.Add(sqlDr.GetInt32(0));
                                }
                            }
                            sqlCon.Close();
                        }
                    }

                    foreach (int iSensorLogicalGroupID in lstSensorLogicalGroups)
                    {
                        sSql = "SELECT idLogicalGroups, idControlDevice, srAlarmEnabled, srAlarmActive, srChannelID FROM dbo.logicalgroupscontroldevice WHERE idLogicalGroups = " + iSensorLogicalGroupID.ToString(CultureInfo.InvariantCulture);
                        using (sqlCon = new SqlConnection(this.sDBConnection))
                        {
                            using (sqlDA = new SqlDataAdapter(sSql, sqlCon))
                            {
                                // The table is cleared before each Fill so it holds only the
                                // current group's rows; otherwise rows from earlier groups would
                                // stay and be sent again.
                                wlTableAdapter.logicalgroupscontroldevice.Clear();
                                sqlDA.Fill(wlTableAdapter.logicalgroupscontroldevice);
                            }
                        }

                        foreach (WebLogger.logicalgroupscontroldeviceRow rLogicalGroupControlDevice in wlTableAdapter.logicalgroupscontroldevice)
                        {
                            // Only Set this one if it is an active logicalgroups and the Alarm output has
                            // not already been Set
                            if ((rLogicalGroupControlDevice.srAlarmEnabled) && (!rLogicalGroupControlDevice.srAlarmActive))
                            {
                                sSql = "SELECT controlDeviceType, cdIpAddress, cdListeningPortNo, idHardwareServices FROM dbo.controldevice WHERE idControlDevice = " + rLogicalGroupControlDevice.idControlDevice.ToString(CultureInfo.InvariantCulture);
                                using (sqlCon = new SqlConnection(this.sDBConnection))
                                {
                                    using (sqlCmd = new SqlCommand(sSql, sqlCon))
                                    {
                                        sqlCon.Open();
                                        using (sqlDr = sqlCmd.ExecuteReader())
                                        {
                                            // The control device id from the group row must match
                                            // a controldevice row, because the columns are read
                                            // right after Read without checking its result.
                                            sqlDr.Read();
                                            if (DatabaseTypes.IsNetworkDevice((CONTROLDEVICETYPE)sqlDr.GetInt32(0)))
                                            {
                                                // Only network-type devices get an SR2 endpoint,
                                                // built from the stored address and listening port.
                                                epSR2 = new IPEndPoint(IPFunctions.CIPFunctions.GetAddress(sqlDr.GetString(1), true), sqlDr.GetInt32(2));
                                            }
                                            else
                                            {
                                                // This would be a RUphone or a PCM4 and there can only be one device controling output on those, 
                                                // PCM4's have their own outputs and so do RUphones. No need to send any addres info.
                                                epSR2 = null;
                                            }

                                            // The hardware-service query is built while this
                                            // reader is still open because it needs column 3. It
                                            // runs after the reader is disposed, on the same open
                                            // connection.
                                            sSql = "SELECT hwServiceIpAddress, hwServicePortNo FROM dbo.hardwareservices WHERE idHardwareServices = " + sqlDr.GetInt32(3).ToString(CultureInfo.InvariantCulture);
                                        }
                                        sqlCmd.CommandText = sSql;
                                        using (sqlDr = sqlCmd.ExecuteReader())
                                        {
                                            sqlDr.Read();
                                            // A hardware service with no address or port gives
                                            // nothing to send to. continue skips this device row,
                                            // its send and its flag update, and the using blocks
                                            // close the reader and connection on the way out.
                                            if ((sqlDr.IsDBNull(0)) || (sqlDr.IsDBNull(1)))
                                            {
                                                continue;
                                            }

                                            epHWService = new IPEndPoint(IPFunctions.CIPFunctions.GetAddress(sqlDr.GetString(0), true), sqlDr.GetInt32(1));
                                        }
                                        // The connection is closed while the send runs, since the
                                        // send can block for up to 15 seconds, and is reopened for
                                        // the update below.
                                        sqlCon.Close();

                                        // The send is synchronous and catches socket and SQL
                                        // errors itself by queueing the command, so the update
                                        // below still runs when the hardware service did not
                                        // acknowledge.
                                        SetAlarmOutput(rLogicalGroupControlDevice.srChannelID, epSR2, epHWService);
                                        // This update is keyed only by idLogicalGroups, so it
                                        // marks every control-device row of the group active. The
                                        // srAlarmActive test above then skips those rows on later
                                        // calls until the flags are cleared.
                                        sSql = "UPDATE dbo.logicalgroupscontroldevice SET srAlarmActive = 1 WHERE idLogicalGroups = " + rLogicalGroupControlDevice.idLogicalGroups.ToString(CultureInfo.InvariantCulture);
                                        sqlCmd.CommandText = sSql;
                                        sqlCon.Open();
                                        sqlCmd.ExecuteNonQuery();
                                    }
                                }
                            }
                        }
                    }
                }
                // Now we need to take care of polling devices with alarms
                using (sqlCon = new SqlConnection(this.sDBConnection))
                {
                    // One command object and one open connection serve every polling group; only
                    // CommandText changes between updates.
                    using (sqlCmd = new SqlCommand("", sqlCon))
                    {
                        sqlCon.Open();
                        foreach (int iSensorLogicalGroupID in LstPollingSensorLogicalGroups)
                        {
                            // Polling-device groups get no network command; only alarmPreset is
                            // set, and the clearing methods later use it to find them.
                            sqlCmd.CommandText = "UPDATE dbo.logicalgroupscontroldevice SET alarmPreset = 1 WHERE idLogicalGroups = " + iSensorLogicalGroupID.ToString(CultureInfo.InvariantCulture);
                            sqlCmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (ArgumentException e)
            {
                // Only argument and SQL errors are logged and swallowed here. Any other exception
                // reaches the caller, and groups handled before the failure keep their flag
                // changes.
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 11002);
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 11002);
            }
        }

        /// <summary>
        /// Used to refresh the Sr2 Alarm Outpus for all the SR2 Clients
        /// </summary>
        private void RefreshAlarmOutputs()
        {
            // The nested dictionary is keyed by hardware service endpoint, then by SR2 endpoint,
            // then by channel id, and its value is the relay state, as the constructor arguments
            // below show.
            foreach (KeyValuePair<IPEndPoint, Dictionary<IPEndPoint, Dictionary<int, bool>>> pair in DataAccess.Sr2AlarmRelayChannels(sDBConnection))
            {
                foreach (KeyValuePair<IPEndPoint, Dictionary<int, bool>> pair1 in pair.Value)
                {

                    foreach (KeyValuePair<int, bool> pair2 in pair1.Value)
                    {
                        // Each channel is sent with its stored state, so inactive channels get a
                        // reset command as well. A command enters the retry list only if its send
                        // fails.
                        SetAlarmOutput(new CSR2AlarmCommand(pair2.Value, pair2.Key, pair1.Key, pair.Key));
                    }
                }
            }
        }

        /// <summary>
        /// Used to refresh the Sr2 Alarm Outpus for a single SR2 Client
        /// </summary>
        /// <param name="sr2">The Sr2 Client to refresh</param>
        internal void RefreshAlarmOutputs(IPEndPoint sr2)
        {
            IPEndPoint epHWService;

            // A port outside 1 to 65535 is replaced with the listening port stored for that
            // address. If no port is stored, the refresh is dropped without sending anything.
            if ((sr2.Port <= 0) || (sr2.Port > 65535))
            {
                Int32? iSr2Port = DataAccess.ControlDeviceListeningPort(this.sDBConnection, sr2.Address);
                if (!iSr2Port.HasValue)
                    return;
                // This writes into the caller's IPEndPoint object, so the caller sees the
                // corrected port afterwards.
                sr2.Port = iSr2Port.Value;
            }

            epHWService = DataAccess.HardwareService(this.sDBConnection, sr2);
            // Only channels the database reports as active are sent, each as a set command. Unlike
            // the full refresh, inactive channels are not reset here.
            foreach (int iChannel in DataAccess.ActiveAlarmChannelIds(this.sDBConnection, sr2))
            {
                SetAlarmOutput(iChannel, sr2, epHWService);
            }
        }
        /// <summary>
        /// Use to reset an Alarm Output
        /// </summary>
        /// <param name="iChannelID">The Channel to be reset</param>
        /// <param name="epSR2">The SR2 Client to Reset, may be null if this Device Type has it's own Alarm outputs</param>
        /// <param name="epHWService">The Hardware Service to reset</param>
        private void ResetAlarmOutput(int iChannelID, IPEndPoint epSR2, IPEndPoint epHWService)
        {
            // bSet false makes the STATE element read "False" for this channel.
            SetAlarmOutput(new CSR2AlarmCommand(false, iChannelID, epSR2, epHWService));
        }

        /// <summary>
        /// Use to Set an Alarm Output
        /// </summary>
        /// <param name="iChannelID">The Channel to be Set</param>
        /// <param name="epSR2">The SR2 Client to Set</param>
        /// <param name="epHWService">The Hardware Service to Set</param>
        private void SetAlarmOutput(int iChannelID, IPEndPoint epSR2, IPEndPoint epHWService)
        {
            SetAlarmOutput(new CSR2AlarmCommand(true, iChannelID, epSR2, epHWService));
        }

        /// <summary>
        /// Sends one command and updates the retry list from the result. An acknowledgement removes
        /// the command; a missing or unexpected reply, or a socket or SQL error, adds it. In every
        /// case the finally block increments iRetries and drops the command once it exceeds 3.
        /// </summary>
        private void SetAlarmOutput(CSR2AlarmCommand SR2AlarmCommand)
        {
            // Channel ids above 0 are sent as MS_OUTPUT with card and channel numbers. An id of 0
            // or below produces an SR2_OUTPUT element with no card or channel.
            bool bIsMSOutput = (SR2AlarmCommand.iChannelID > 0);
            Byte[] bRetVal = new Byte[256];
            DateTime dt;
            int iBytesRecvd, iBytesSent;

            try
            {
                using (MemoryStream rmsData = new MemoryStream())
                {
                    XmlWriterSettings rsXMLSets = new XmlWriterSettings();
                    rsXMLSets.ConformanceLevel = ConformanceLevel.Auto;
                    rsXMLSets.OmitXmlDeclaration = true;
                    rsXMLSets.NewLineChars = "\n\r";
                    rsXMLSets.NewLineHandling = NewLineHandling.Replace;
                    // With ASCII encoding and no XML declaration, the payload is a bare COMMAND
                    // element whose bytes are sent unchanged.
                    rsXMLSets.Encoding = Encoding.ASCII;

                    using (XmlWriter xmlOut = XmlWriter.Create(rmsData, rsXMLSets))
                    {
                        xmlOut.WriteStartDocument();
                        xmlOut.WriteStartElement("COMMAND");
                        xmlOut.WriteStartElement(bIsMSOutput ? "MS_OUTPUT" : "SR2_OUTPUT");
                        xmlOut.WriteElementString("SR_IPv4", SR2AlarmCommand.epSR2 == null ? String.Empty : SR2AlarmCommand.epSR2.ToString());
                        if (bIsMSOutput)
                        {
                            // Quad number
                            xmlOut.WriteStartElement("CARD");
                            // Four channels per card, counting from 1. For example, channel id 6
                            // gives (6+3)/4 = 2 and channel id 4 gives 7/4 = 1.
                            xmlOut.WriteValue((SR2AlarmCommand.iChannelID + 3) / 4);
                            xmlOut.WriteEndElement();
                            // Channel number
                            xmlOut.WriteStartElement("CHANNEL");
                            // Position within the card, from 1 to 4. For example, channel id 6
                            // gives ((6-1)%4)+1 = 2 and channel id 4 gives (3%4)+1 = 4.
                            xmlOut.WriteValue(((SR2AlarmCommand.iChannelID - 1) % 4) + 1);
                            xmlOut.WriteEndElement();
                        }
                        // Channel State
                        xmlOut.WriteElementString("STATE", SR2AlarmCommand.bSet.ToString(CultureInfo.InvariantCulture));
                        xmlOut.WriteEndElement();
                        xmlOut.WriteEndElement();
                        xmlOut.WriteEndDocument();
                        xmlOut.Flush();
                        // The writer is flushed and closed before rmsData is read, so the buffer
                        // holds the complete document.
                        xmlOut.Close();

                        // A new TCP connection is opened for every command. A refused or
                        // unreachable service throws SocketException, which the catch below turns
                        // into a retry.
                        using (Socket sSend = new Socket(SR2AlarmCommand.epHWService.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
                        {
                            sSend.Connect(SR2AlarmCommand.epHWService);
                            iBytesSent = sSend.Send(rmsData.ToArray());
                            CLogIF.WriteDebugLine(Encoding.ASCII.GetString(rmsData.ToArray()));
                            CLogIF.WriteDebugLine("Sending command packet to Hardware service Sent: " + iBytesSent.ToString() + " bytes.");

                            // Polls Available with no sleep until more than 4 bytes are buffered
                            // or 15 seconds pass. A single Receive into the 256-byte buffer
                            // follows, so any reply bytes past 256 are not read.
                            dt = DateTime.Now.AddSeconds(15);
                            iBytesRecvd = 0;
                            while (dt > DateTime.Now)
                            {
                                if (sSend.Available > 4)
                                {
                                    iBytesRecvd = sSend.Receive(bRetVal);
                                    break;
                                }
                            }

                            // The whole 256-byte buffer is decoded, including unused zero bytes,
                            // and only its start is tested.
                            String recieved = Encoding.ASCII.GetString(bRetVal);
                            // For example, a six-byte reply "<ACK/>" counts as acknowledged. No
                            // reply within 15 seconds leaves iBytesRecvd at 0, which takes the
                            // failure path and queues the command.
                            if ((iBytesRecvd > 4) && (recieved.StartsWith("<ACK")))
                            {
                                areSR2CommandInfo.WaitOne();
                                try
                                {
                                    // An acknowledged retry is taken off the list. A first-time
                                    // command was never added, so Contains is false.
                                    if (this.SR2AlarmCommands.Contains(SR2AlarmCommand))
                                        this.SR2AlarmCommands.Remove(SR2AlarmCommand);
                                }
                                finally
                                {
                                    areSR2CommandInfo.Set();
                                }
                                CLogIF.WriteDebugLine("ACK received from Hardware service.");
                            }
                            else
                            {
                                areSR2CommandInfo.WaitOne();
                                try
                                {
                                    // Contains keeps a command that is already queued from being
                                    // added a second time.
                                    if (!this.SR2AlarmCommands.Contains(SR2AlarmCommand))
                                        this.SR2AlarmCommands.Add(SR2AlarmCommand);
                                }
                                finally
                                {
                                    areSR2CommandInfo.Set();
                                }
                                // new Char[1] holds a single '\0', so TrimEnd strips the trailing
                                // zero bytes of the unused buffer before logging.
                                CLogIF.WriteEventLogEntry("Error sending to Hardware service, received :" + Encoding.ASCII.GetString(bRetVal).TrimEnd(new Char[1]), EventLogEntryType.Warning, 11003);
                            }
                            // Disconnect(false) ends the connection without allowing the socket to
                            // be reused; the using block then disposes it.
                            sSend.Disconnect(false);
                        }
                    }
                }
            }
            catch (ArgumentException e)
            {
                // Argument errors are logged on every attempt and the command is not added to the
                // retry list, though the finally block still counts the attempt.
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 11003);
            }
            catch (SocketException e)
            {
                // Logged only on a command's first attempt, because iRetries stays 0 until the
                // finally block below runs; later failures stay silent until the retry-limit
                // warning.
                if (SR2AlarmCommand.iRetries == 0)
                    CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 11003);
                areSR2CommandInfo.WaitOne();
                try
                {
                    if (!this.SR2AlarmCommands.Contains(SR2AlarmCommand))
                        this.SR2AlarmCommands.Add(SR2AlarmCommand);
                }
                finally
                {
                    areSR2CommandInfo.Set();
                }
            }
            catch (SqlException e)
            {
                // Handled the same way as a socket error: logged on the first attempt only, and
                // the command is queued for retry.
                if (SR2AlarmCommand.iRetries == 0)
                    CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 11003);
                areSR2CommandInfo.WaitOne();
                try
                {
                    if (!this.SR2AlarmCommands.Contains(SR2AlarmCommand))
                        this.SR2AlarmCommands.Add(SR2AlarmCommand);
                }
                finally
                {
                    areSR2CommandInfo.Set();
                }
            }
            finally
            {
                areSR2CommandInfo.WaitOne();
                try
                {
                    // Runs after every attempt, whether it succeeded or not. Example: the first
                    // send fails and is queued, so iRetries becomes 1; timer resends make it 2 and
                    // 3; the fourth attempt makes it 4, which is over 3, so the command is removed
                    // and the warning logged. An acknowledged command was already removed, so
                    // nothing is logged.
                    if (++SR2AlarmCommand.iRetries > 3)
                    {
                        if (this.SR2AlarmCommands.Contains(SR2AlarmCommand))
                        {
                            this.SR2AlarmCommands.Remove(SR2AlarmCommand);
                            CLogIF.WriteEventLogEntry("Error sending command to: " + SR2AlarmCommand.epHWService.ToString() + " exceeded maximum of 3 retries.", EventLogEntryType.Warning, 2016);
                        }
                    }
                }
                finally
                {
                    areSR2CommandInfo.Set();
                }
            }
        }

        /// <summary>
        /// This procedure checks the logicalgroupscontroldevice table in the database for active or preset
        /// alarm outputs that may need clearing.
        /// </summary>
        internal void CheckAndClearAlarmOuputs()
        {
            // Collects every logical group that has srAlarmActive or alarmPreset set, without
            // duplicates, and passes the list to the overload that decides whether each one can be
            // cleared.
            Int32 iLogicalGroupID;
            List<int> lstSensorLogicalGroups = new List<int>();

            try
            {
                using (SqlConnection sqlcConnection = new SqlConnection(this.sDBConnection))
                {
                    using (SqlCommand sqlCommand = new SqlCommand("SELECT idLogicalGroups FROM logicalgroupscontroldevice WHERE srAlarmActive = 1 OR alarmPreset = 1",
                                                                  sqlcConnection))
                    {
                        sqlcConnection.Open();
                        using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                iLogicalGroupID = sqlDataReader.GetInt32(0);
                                if (!lstSensorLogicalGroups.Contains(iLogicalGroupID))
                                {
                                    lstSensorLogicalGroups.Add(iLogicalGroupID);
                                }
                            }
                        }
                    }
                }
                // An empty result skips the clearing pass.
                if (lstSensorLogicalGroups.Count > 0)
                    CheckAndClearAlarmOuputs(lstSensorLogicalGroups);
            }
            catch (SqlException e)
            {
                // Only SQL errors are caught here; argument errors are handled inside the list
                // overload.
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 11004);
            }
        }

        /// <summary>
        /// This procedure checks the logical groups of a sensor in the database for active or preset
        /// alarm outputs that may need clearing.
        /// </summary>
        /// <param name="iSensorDBSN">The Database ID for the sensor</param>
        internal void CheckAndClearAlarmOuputs(int iSensorDBSN)
        {
            // Limits the clearing pass to one sensor. The sensor's logical groups are read first,
            // and each is kept only if one of its control-device rows has srAlarmActive or
            // alarmPreset set.
            int iLogicalGroupID;
            List<int> lstSensorLogicalGroups = new List<int>();
            List<int> lstActiveSensorLogicalGroups = new List<int>();

            try
            {
                using (SqlConnection sqlcConnection = new SqlConnection(this.sDBConnection))
                {
                    using (SqlCommand SQLCommand = new SqlCommand("SELECT idLogicalGroups FROM logicalgroupssites WHERE sensorSerialNo = " + iSensorDBSN.ToString(CultureInfo.InvariantCulture), sqlcConnection))
                    {
                        sqlcConnection.Open();
                        using (SqlDataReader SQLDataReader = SQLCommand.ExecuteReader())
                        {
                            while (SQLDataReader.Read())
                            {
                                iLogicalGroupID = SQLDataReader.GetInt32(0);
                                if (!lstSensorLogicalGroups.Contains(iLogicalGroupID))
                                {
                                    lstSensorLogicalGroups.Add(iLogicalGroupID);
                                }
                            }
                        }
                    }
                }

                // Each group query opens its own connection, and the Contains check keeps each
                // group id in the list only once.
                foreach (Int32 iSensorLogicalGroupID in lstSensorLogicalGroups)
                {
                    using (SqlConnection sqlcConnection = new SqlConnection(this.sDBConnection))
                    {
                        using (SqlCommand SQLCommand = new SqlCommand("SELECT idLogicalGroups FROM logicalgroupscontroldevice WHERE idLogicalGroups = " + iSensorLogicalGroupID.ToString(CultureInfo.InvariantCulture) + " AND (srAlarmActive = 1 OR alarmPreset = 1);", sqlcConnection))
                        {
                            sqlcConnection.Open();
                            using (SqlDataReader SQLDataReader = SQLCommand.ExecuteReader())
                            {
                                while (SQLDataReader.Read())
                                {
                                    iLogicalGroupID = SQLDataReader.GetInt32(0);
                                    if (!lstActiveSensorLogicalGroups.Contains(iLogicalGroupID))
                                    {
                                        lstActiveSensorLogicalGroups.Add(iLogicalGroupID);
                                    }
                                }
                            }
                        }
                    }
                }
                if (lstActiveSensorLogicalGroups.Count > 0)
                    CheckAndClearAlarmOuputs(lstActiveSensorLogicalGroups);
            }
            catch (ArgumentException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 11006);
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 11006);
            }
        }

        /// <summary>
        /// Clears Alarms as their state changes in the Database
        /// </summary>
        /// <param name="ListSensorLogicalGroups">A list of logical groups to test for clearing alarms on</param>
        private void CheckAndClearAlarmOuputs(List<int> ListSensorLogicalGroups)
        {
            // For each logical group, checks whether any in-service sensor still has an active
            // alarm. Outputs are reset and flags cleared only when none does.
            List<int> ListSensorSerialNos = new List<int>();
            bool bActive = false;
            CONTROLDEVICETYPE eType;
            IPEndPoint epSR2;
            IPEndPoint epHWService = null;
            int iSensorDBSN;
            SqlDataAdapter sqlDA;
            SqlCommand sqlCmd;
            SqlConnection sqlCon;
            SqlDataReader sqlDr;
            string sSql = string.Empty;
            try
            {
                // The loop variable holds a logical group id, not a sensor id.
                foreach (int iSensorDBId in ListSensorLogicalGroups)
                {
                    // Both the flag and the sensor list are reset for each group, so results from
                    // one group do not carry into the next.
                    bActive = false;
                    ListSensorSerialNos.Clear();
                    // First Determine how many serial nos are active in this Logical Group
                    sSql = "SELECT LGS.sensorSerialNo FROM dbo.logicalgroupssites LGS JOIN dbo.sensor SN ON LGS.sensorSerialNo = SN.sensorSerialNo WHERE deleted = 0 AND sensorOutOfService = 0 AND idLogicalGroups = " + iSensorDBId.ToString(CultureInfo.InvariantCulture);
                    // Deleted and out-of-service sensors are excluded, so a group with no
                    // remaining in-service sensors counts as inactive and is cleared.
                    using (sqlCon = new SqlConnection(this.sDBConnection))
                    {
                        using (sqlCmd = new SqlCommand(sSql, sqlCon))
                        {
                            sqlCon.Open();
                            using (sqlDr = sqlCmd.ExecuteReader())
                            {
                                while (sqlDr.Read())
                                {
                                    iSensorDBSN = sqlDr.GetInt32(0);
                                    if (!ListSensorSerialNos.Contains(iSensorDBSN))
                                    {
                                        ListSensorSerialNos.Add(iSensorDBSN);
                                    }
                                }
                            }
                        }
                    }

                    // Test to see if this is an active alarm
                    foreach (int iSensorSNId in ListSensorSerialNos)
                    {
                        // Makes one database call per alarm type and sensor, and stops at the
                        // first active alarm found.
                        foreach (DBAlarmlogAlarmType anAlarmType in Enum.GetValues(typeof(DBAlarmlogAlarmType)))
                        {
                            // Exclude Device faults and ignore only
                            if ((anAlarmType != DBAlarmlogAlarmType.Ignore_only) && 
                                (anAlarmType != DBAlarmlogAlarmType.Device_fault) && 
                                (DataAccess.GetActiveAlarmState(this.sDBConnection, (int)anAlarmType, iSensorSNId)))
                            {
                                bActive = true;
                                break;
                            }
                        }
                        // The inner break only leaves the alarm-type loop; this one also stops
                        // checking the group's other sensors.
                        if (bActive)
                            break;
                    }

                    // A group with any active alarm is left untouched, and its flags stay set.
                    if (!bActive)
                    {

                        sSql = "SELECT idLogicalGroups, idControlDevice, srChannelID FROM dbo.logicalgroupscontroldevice WHERE idLogicalGroups = " + iSensorDBId.ToString(CultureInfo.InvariantCulture);
                        using (WebLogger wlTableAdapter = new WebLogger())
                        {
                            // Constraints are off here for the same reason as in
                            // SetAlarmOutput(int): only one table of the data set is filled.
                            wlTableAdapter.EnforceConstraints = false;
                            using (sqlCon = new SqlConnection(this.sDBConnection))
                            {
                                using (sqlDA = new SqlDataAdapter(sSql, sqlCon))
                                {
                                    // Cleared before Fill so that only this group's control-device
                                    // rows are processed.
                                    wlTableAdapter.logicalgroupscontroldevice.Clear();
                                    sqlDA.Fill(wlTableAdapter.logicalgroupscontroldevice);
                                }
                            }

                            foreach (WebLogger.logicalgroupscontroldeviceRow rLogicalGroupControlDevice in wlTableAdapter.logicalgroupscontroldevice)
                            {
                                sSql = "SELECT controlDeviceType, cdIpAddress, cdListeningPortNo, idHardwareServices FROM dbo.controldevice WHERE idControlDevice = " + rLogicalGroupControlDevice.idControlDevice.ToString(CultureInfo.InvariantCulture);
                                using (sqlCon = new SqlConnection(this.sDBConnection))
                                {
                                    using (sqlCmd = new SqlCommand(sSql, sqlCon))
                                    {
                                        sqlCon.Open();
                                        using (sqlDr = sqlCmd.ExecuteReader())
                                        {
                                            sqlDr.Read();
                                            // The device type decides both the SR2 address and
                                            // whether a reset command is sent at all.
                                            eType = (CONTROLDEVICETYPE)sqlDr.GetInt32(0);
                                            if (DatabaseTypes.IsNetworkDevice(eType))
                                            {
                                                epSR2 = new IPEndPoint(IPFunctions.CIPFunctions.GetAddress(sqlDr.GetString(1), true), sqlDr.GetInt32(2));
                                            }
                                            else
                                            {
                                                // This will be a RUphone or PCM4 and there can only be one device controling output on those, 
                                                // PCM4's have their own outputs and so do RUphones. No need to send any addres info.
                                                epSR2 = null;
                                            }

                                            // Polling devices need no hardware-service lookup, so
                                            // in that case sSql keeps the controldevice query and
                                            // is not run again.
                                            if (!DatabaseTypes.IsPollingDevice(eType))
                                            {
                                                sSql = "SELECT hwServiceIpAddress, hwServicePortNo FROM dbo.hardwareservices WHERE idHardwareServices = " + sqlDr.GetInt32(3).ToString(CultureInfo.InvariantCulture);
                                            }
                                        }
                                        // Polling devices skip the reset command and go straight
                                        // to the flag update. This matches SetAlarmOutput(int),
                                        // which only sets alarmPreset for them.
                                        if (!DatabaseTypes.IsPollingDevice(eType))
                                        {
                                            sqlCmd.CommandText = sSql;
                                            using (sqlDr = sqlCmd.ExecuteReader())
                                            {
                                                sqlDr.Read();
                                                // A hardware service with a missing address or port
                                                // skips this row entirely, flag clearing included,
                                                // so the next check finds the group again.
                                                if ((sqlDr.IsDBNull(0)) || (sqlDr.IsDBNull(1)))
                                                {
                                                    continue;
                                                }

                                                epHWService = new IPEndPoint(IPFunctions.CIPFunctions.GetAddress(sqlDr.GetString(0), true), sqlDr.GetInt32(1));
                                            }
                                            // The connection is closed while the reset command is
                                            // sent, then reopened so the update below can run.
                                            sqlCon.Close();

                                            // Sent as a reset command (STATE False). A failed send
                                            // is queued and retried by the timer like any other
                                            // command.
                                            ResetAlarmOutput(rLogicalGroupControlDevice.srChannelID, epSR2, epHWService);
                                            sqlCon.Open();
                                        }
                                        // Clears both flags for the whole group, keyed only by
                                        // idLogicalGroups. For polling devices, the connection
                                        // opened at the top of this block is still open here.
                                        sqlCmd.CommandText = "UPDATE dbo.logicalgroupscontroldevice SET srAlarmActive = 0, alarmPreset = 0 WHERE idLogicalGroups = " + rLogicalGroupControlDevice.idLogicalGroups.ToString(CultureInfo.InvariantCulture);
                                        sqlCmd.ExecuteNonQuery();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (ArgumentException e)
            {
                // Argument and SQL errors end the whole pass, so groups after the failing one are
                // not checked until the next call.
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 11005);
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 11005);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose of the CSR2AlarmOutput class always call this when you have finished your class
        /// </summary>
        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the CSR2AlarmOutput class
        /// </summary>
        /// <param name="disposing">Indicates whether you want to dispose the class</param>
        protected virtual void Dispose(bool disposing)
        {
            // Guards against running the cleanup twice, whether through Dispose or the finalizer.
            if (!this.bDisposed)
            {
                // The flag is set before any cleanup, so a call made during cleanup returns at
                // once.
                this.bDisposed = true;
                if (disposing)
                {
                    // Closing the timer stops further Elapsed ticks from being raised.
                    this.timerInterval.Close();
                    this.areSR2CommandInfo.Set();  // Get all Waiting threads out
                    // Sleep(0) gives up the rest of the time slice so a thread released by Set can
                    // run before the handle is closed.
                    Thread.Sleep(0);
                    this.areSR2CommandInfo.Close();
                }
                // Release unmanaged resources. 
                // Set large fields to null.
                this.timerInterval = null;
                // The finalizer path reaches only these assignments; the timer and the event are
                // closed only through Dispose().
                this.areSR2CommandInfo = null;
            }
        }
        #endregion
    }
}
