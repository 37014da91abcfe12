using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;
using System.Diagnostics;
using System.Timers;
using System.Globalization;

/// <summary>
/// This class sends the CCR2 and control device configuration to the log manager and sends web logger data
/// to the control devices. It allows to get CCR2 data from multiple threads
/// </summary>
internal class DeviceSyncService : IDisposable {
    private const String LastUpdateFile = "LastUpdate.XML";

    private AutoResetEvent mWebLogEvent = new AutoResetEvent(true);
    private AutoResetEvent mUpdateEvent = new AutoResetEvent(true);                              // Only one web log to be pulled at a time
    private ConcurrentDictionary<String, String> mActiveGroups = new ConcurrentDictionary<String, String>();  // Keep track of which web loggers are being 
                                                                                                           //    pulled

    private bool mDisposed;                               // Keep track if Dispose has been called
    private WebLoggerDataService.WebLogger mWebLogger = new WebLoggerDataService.WebLogger();    // DataSet for web logging service - initial data load

    private WebLoggerDataService.CCR2Data mCCR2Data;                 // Used to communicate with CCR2 after data base is populated
    CultureInfo mCulture;                   // Required to unsure all threads have the same culture and get CCR2 data
    string mConnectionString;                // connection string for database
    System.Timers.Timer mUpdateTimer;                 // Used to update CCR2

    /// <summary>
    /// Initializes internal variables
    /// </summary>
    /// <param name="connectionStr">Connection string for database connection</param>
    internal DeviceSyncService(string connectionStr) {
        mConnectionString = connectionStr;
        mWebLogger.EnforceConstraints = false;
        mCulture = Thread.CurrentThread.CurrentCulture;

        // Set up timer to update CCR2
        mUpdateTimer = new System.Timers.Timer(120100);  // 2.01 minutes
        mUpdateTimer.Elapsed += new ElapsedEventHandler(OnUpdateTimerElapsed);
        mUpdateTimer.Enabled = true;
    }

    /// <summary>
    /// Destructor calls clean up
    /// </summary>
    ~DeviceSyncService() {
        // Finalize dismantles object.
        Dispose(false);
    }

    /// <summary>
    /// Get all groups being controlled by this CCR2 and sets up a task to update each group
    /// </summary>
    /// <param name="sender">The timer</param>
    /// <param name="args">The timer event data</param>
    private void OnUpdateTimerElapsed(object sender, ElapsedEventArgs args) {
        List<int> gList = new List<int>();
        Boolean lUpdateDb;

        int groupNum;
        object lObject;
        SqlCommand lCommand;

        try {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = mCulture;

            // Find if CCR2 table has IdDbLoggerService data. If it does it is an indicator that this is a
            //     new DB created from tellera5. Only use IdDbLoggerService. Otherwise, find groups from Controldevice table
            string lQuery = MsgStr.obvivancs1;
            using (SqlConnection lConn = new SqlConnection(mConnectionString)) {
                lCommand = new SqlCommand(lQuery, lConn);

                lConn.Open();     // open the connection
                lObject = lCommand.ExecuteScalar();

                // Close the connection when we're done.
                lConn.Close();

                SqlDataReader lReader;

                // Use service group
                if (lObject != null && !(lObject is DBNull) && (int)lObject > 0) {
                    lCommand.CommandText = MsgStr.obvivancs2;
                    lConn.Open();
                    lReader = lCommand.ExecuteReader();

                    while (lReader.Read()) {
                        groupNum = lReader.GetInt32(0);
                        gList.Add(groupNum);
                    }
                    lConn.Close();
                    lUpdateDb = true;
                }

                // Use Controldevice table
                else {
                    // Get all SENSORSERVICE control devices
                    lCommand.CommandText = MsgStr.obvivancs3;
                    lConn.Open();
                    lReader = lCommand.ExecuteReader();

                    // Add all SENSORSERVICE groups
                    while (lReader.Read()) {
                        if (!lReader.IsDBNull(0)) {
                            gList.Add(lReader.GetInt32(0));
                        }
                    }
                    lConn.Close();

                    lCommand.CommandText = MsgStr.obvivancs4;
                    lConn.Open();
                    lReader = lCommand.ExecuteReader();

                    // Add all non-SENSORSERVICE groups if they do not already exist from above
                    while (lReader.Read()) {
                        groupNum = lReader.GetInt32(0);
                        if (!gList.Contains(groupNum)) {
                            gList.Add(groupNum);
                        }
                    }
                    // Close the reader and the connection.
                    lConn.Close();
                    lUpdateDb = false;
                }
            }
            // Send new thread out to get a the data
            new Thread(() => UpdateGroups(gList, lUpdateDb)).Start();
        }
        catch (SqlException e) {
            CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 2001);
        }
    }

    /// <summary>
    /// Method to handle incoming request to get web loggger data
    /// </summary>
    /// <param name="ipAddress">The requesting IP address. This is the ip address of the log manager this service is 
    ///                     communicating with. Many other logmanagers could exist but we only care about this one</param>
    /// <param name="xmlData">The xml data that was sent from the log manager</param>
    internal void HandleNotification(IPAddress ipAddress, byte[] xmlData) {
        try {
            int lTempInt;

            using (MemoryStream lTempStream = new MemoryStream(xmlData))
            using (XmlReader lLmReader = XmlReader.Create(lTempStream)) {
                // Extract string and int from the XML
                if (Encoding.ASCII.GetString(xmlData).Contains(MsgStr.obvivancs5)) {
                    lLmReader.ReadToDescendant(MsgStr.obvivancs6);
                    lLmReader.MoveToFirstAttribute();
                    String lGroup = lLmReader.ReadContentAsString();
                    lLmReader.MoveToNextAttribute();
                    lTempInt = lLmReader.ReadContentAsInt();

                    IPEndPoint lLMEP = new IPEndPoint(ipAddress, lTempInt);

                    // Use another thread to ask web logger for data
                    Thread lLogThread = new Thread(() => UpdateLogManager(lLMEP, lGroup));
                    lLogThread.CurrentCulture = lLogThread.CurrentUICulture = mCulture;
                    lLogThread.Start();
                }

                // Send the web logger data to the requesting control device
                else if (Encoding.ASCII.GetString(xmlData).Contains(MsgStr.obvivancs7)) {
                    Thread lConfigThread = new Thread(() => HandleWebLogRequest(ipAddress, xmlData));
                    lConfigThread.CurrentCulture = lConfigThread.CurrentUICulture = mCulture;
                    lConfigThread.Start();
                }
            }
        }
        catch (ArgumentException e) {
            CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 2002);
        }
        catch (FormatException e) {
            CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 2002);
        }
        catch (OverflowException e) {
            CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 2002);
        }
    }

    /// <summary>
    /// Gets data from web logger(s) and communicates to ccr2
    /// </summary>
    /// <param name="logManagerEndPoint">Optional argument of log manager IP and listening port. If not passed in it will 
    ///        pull it from DB</param>
    /// <param name="group">The group to update</param>
    /// <returns>True for success False for failure</returns>
    private bool UpdateLogManager(IPEndPoint logManagerEndPoint, string group) {
        if (!mActiveGroups.ContainsKey(group)) {
            mActiveGroups.TryAdd(group, group);
            bool lEventAcquired = false;
            try {
                // Prevent web loggers from uploading too frequently
                lEventAcquired = mUpdateEvent.WaitOne(20000);
                if (!lEventAcquired) {
                    CLogIF.WriteEventLogEntry(MsgStr.obvivancs71, EventLogEntryType.Error, 2003);
                    return false;
                }
                Boolean lResult = true;
                IPAddress localip = null;
                IPEndPoint lLMEndPoint;
                String lIpString;
                SqlDataAdapter lDataAdapter;
                Byte[] lReturnString = new Byte[256];
                List<String> lServerNameList = new List<String>();
                List<DeviceEntry> lCBList = new List<DeviceEntry>();

                using (SqlConnection lConn = new SqlConnection(mConnectionString)) {
                    // Get xml for all web loggers in this group
                    // Order by controlDeviceType so we do all sensorservice control devices first
                    // If this happens we will not send any more web logger data for the group for the sensorservice
                    String lQuery = MsgStr.obvivancs8 + group.Replace("'", "''") + MsgStr.obvivancs9;

                    using (lDataAdapter = new SqlDataAdapter(lQuery, lConn)) {
                        mWebLogger.hardwareservices.Clear();
                        lDataAdapter.Fill(mWebLogger.hardwareservices);

                        if (mWebLogger.hardwareservices.Count == 0) {
                            throw new ArgumentException(MsgStr.obvivancs10 + group + MsgStr.obvivancs11);
                        }

                        // Set up communication wiht the Log Manager
                        if (logManagerEndPoint == null) {
                            if (mWebLogger.hardwareservices[0].IshwServiceIpAddressNull() ||
                                mWebLogger.hardwareservices[0].IshwServicePortNoNull())
                                return false;

                            lLMEndPoint = new IPEndPoint(NetworkUtils.ResolveAddress(mWebLogger.hardwareservices[0].hwServiceIpAddress, true), mWebLogger.hardwareservices[0].hwServicePortNo);
                        }
                        else {
                            lLMEndPoint = logManagerEndPoint;
                        }

                        // Get name of CCR2 if exists
                        lQuery = MsgStr.obvivancs12 + mWebLogger.hardwareservices[0].idDbLoggerService.ToString(CultureInfo.InvariantCulture);
                        SqlCommand lCommand = new SqlCommand(lQuery, lConn);
                        lConn.Open();

                        using (SqlDataReader lReader = lCommand.ExecuteReader()) {
                            lReader.Read();
                            if (lReader.IsDBNull(0) || lReader.GetString(0) == string.Empty) {
                                // Get my IP address if one was not specified in the database
                                foreach (IPAddress lCurrAddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList) {
                                    if (lCurrAddress.AddressFamily == lLMEndPoint.Address.AddressFamily) {
                                        localip = lCurrAddress;
                                        break;
                                    }
                                    if (lCurrAddress.AddressFamily == AddressFamily.InterNetwork) {
                                        localip = lCurrAddress;
                                    }
                                }
                                if (lLMEndPoint.Address.Equals(localip)) {
                                    lIpString = MsgStr.obvivancs13;
                                }
                                else {
                                    lIpString = localip.ToString() + MsgStr.obvivancs14;
                                }
                            }
                            else {
                                lIpString = lReader.GetString(0) + MsgStr.obvivancs14;
                            }
                            lIpString += lReader.GetInt32(1).ToString(CultureInfo.InvariantCulture);
                        }
                        lConn.Close();

                        // Get the control devices we need to get data from
                        lQuery = MsgStr.obvivancs15 + mWebLogger.hardwareservices[0].idHardwareServices.ToString(CultureInfo.InvariantCulture);
                        lDataAdapter.SelectCommand.CommandText = lQuery;
                        mWebLogger.controldevice.Clear();
                        lDataAdapter.Fill(mWebLogger.controldevice);
                    }
                }

                // Create xml
                foreach (WebLoggerDataService.WebLogger.controldeviceRow lCDPrimaryRow in mWebLogger.controldevice) {
                    if (!lCDPrimaryRow.IsidGroupNull()) {
                        using (SqlConnection lConn = new SqlConnection(mConnectionString)) {
                            String lQuery = MsgStr.obvivancs16 + lCDPrimaryRow.idGroup.ToString(CultureInfo.InvariantCulture);

                            SqlCommand lCommand = new SqlCommand(lQuery, lConn);
                            lConn.Open();

                            String lServerName;

                            using (SqlDataReader lReader = lCommand.ExecuteReader()) {
                                lReader.Read();
                                lServerName = lReader.GetString(0);

                                // Do we already have a control device with this unique name?
                                if (lServerNameList.Contains(lServerName)) {
                                    // Add it to that one
                                    foreach (DeviceEntry lTempObject in lCBList) {
                                        if (lTempObject.IsNetworkDevice && lTempObject.Label == lServerName) {
                                            lTempObject.EndPoints.Add(new IPEndPoint(NetworkUtils.ResolveAddress(lCDPrimaryRow.cdIpAddress, true), lCDPrimaryRow.cdListeningPortNo));
                                            break;
                                        }
                                    }
                                }
                                else {
                                    // Add this new control device as a new system name
                                    lServerNameList.Add(lServerName);
                                    DeviceEntry lTempObject = new DeviceEntry();
                                    lTempObject.Label = lServerName;
                                    if (lReader.IsDBNull(1)) {
                                        lTempObject.Index = 90;  // 90 seconds for waiting to connect to web logger. Will be keyed by server name here
                                    }
                                    else {
                                        lTempObject.Index = lReader.GetInt32(1);
                                    }
                                    lTempObject.DeviceType = (CONTROLDEVICETYPE)lCDPrimaryRow.controlDeviceType;

                                    // We will only send the new CCR info if updating all groups (null) or groups match
                                    if (lTempObject.IsNetworkDevice) {
                                        lTempObject.EndPoints.Add(new IPEndPoint(
                                            NetworkUtils.ResolveAddress(lCDPrimaryRow.cdIpAddress, true), lCDPrimaryRow.cdListeningPortNo)
                                        );
                                    }
                                    lTempObject.Enabled = lReader.GetBoolean(2);
                                    lCBList.Add(lTempObject);
                                }
                            }
                        }
                    }
                }

                // Create a PDU (Protocol data unit) to send
                MemoryStream lMemStream = new MemoryStream();
                XmlWriterSettings lWriterSettings = new XmlWriterSettings();
                lWriterSettings.ConformanceLevel = ConformanceLevel.Auto;
                lWriterSettings.OmitXmlDeclaration = true;
                lWriterSettings.NewLineChars = MsgStr.obvivancs17;
                lWriterSettings.NewLineHandling = NewLineHandling.Replace;
                lWriterSettings.Indent = true;
                lWriterSettings.Encoding = Encoding.ASCII;

                using (XmlWriter lPDUEncode = XmlWriter.Create(lMemStream, lWriterSettings)) {
                    lPDUEncode.WriteStartDocument();
                    lPDUEncode.WriteStartElement(MsgStr.obvivancs18);
                    lPDUEncode.WriteElementString(MsgStr.obvivancs19, lIpString);

                    // Tell CCR2 if I'm accepting legacy devices
                    lPDUEncode.WriteStartElement(MsgStr.obvivancs20);
                    lPDUEncode.WriteValue(mWebLogger.hardwareservices[0].acceptLegacy);
                    lPDUEncode.WriteEndElement(); //AcceptLegacy

                    foreach (DeviceEntry lCurCB in lCBList) {
                        lPDUEncode.WriteStartElement(MsgStr.obvivancs21);
                        lPDUEncode.WriteAttributeString(MsgStr.obvivancs22, lCurCB.Label);
                        lPDUEncode.WriteAttributeString(MsgStr.obvivancs23, lCurCB.Index.ToString(CultureInfo.InvariantCulture));
                        foreach (IPEndPoint lCurIp in lCurCB.EndPoints) {
                            lPDUEncode.WriteElementString(MsgStr.obvivancs24, lCurIp.ToString());
                        }
                        lPDUEncode.WriteEndElement(); //CommBoard
                    }
                    lPDUEncode.WriteEndElement(); //CCRConfig
                    lPDUEncode.WriteEndDocument();
                    lPDUEncode.Flush();
                }

                // Send info to Log Manager about CCR2 and Control devices
                int lRecvSize = 0;
                using (Socket lSocket = new Socket(lLMEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp)) {
                    CLogIF.WriteDebugLine(MsgStr.obvivancs25 + lLMEndPoint.ToString());
                    lSocket.Connect(lLMEndPoint);
                    int size = lSocket.Send(lMemStream.ToArray());
                    CLogIF.WriteDebugLine(MsgStr.obvivancs26 + group);
                    CLogIF.WriteDebugLine(MsgStr.obvivancs27 + size.ToString() + MsgStr.obvivancs28);

                    DateTime lSockExpireTime = DateTime.Now.AddSeconds(15);
                    while (lSockExpireTime > DateTime.Now) {
                        if (lSocket.Available > 4) {
                            lRecvSize = lSocket.Receive(lReturnString);
                            break;
                        }
                    }
                }

                // Check if log manager received received our update
                String lString = Encoding.ASCII.GetString(lReturnString);
                if (lRecvSize > 4 && lString.StartsWith(MsgStr.obvivancs29)) {
                    lResult = true;

                    // Clear all control devices that were updated
                    foreach (WebLoggerDataService.WebLogger.controldeviceRow lRow in mWebLogger.controldevice) {
                        if (lRow.controlDeviceChanged) {
                            SiteDataAccess.RemoveById(mConnectionString, lRow.idControlDevice);
                        }
                    }

                    // Clear all CCR2's
                    foreach (DeviceEntry lCBS in lCBList) {
                        if (lCBS.Enabled) {
                            SiteDataAccess.RemoveByName(mConnectionString, lCBS.Label);
                        }
                    }

                    CLogIF.WriteDebugLine(MsgStr.obvivancs30);
                }
                else {
                    lResult = false;
                    CLogIF.WriteEventLogEntry(MsgStr.obvivancs31 + Encoding.ASCII.GetString(lReturnString).TrimEnd('\0'),
                        EventLogEntryType.Warning, 2003);
                }

                // Update CCR2's
                String lSqlCmd = string.Empty;
                if (logManagerEndPoint != null) {
                    if (mWebLogger.hardwareservices[0].IshwServiceIpAddressNull() || mWebLogger.hardwareservices[0].IshwServicePortNoNull() ||
                        mWebLogger.hardwareservices[0].hwServiceIpAddress != logManagerEndPoint.Address.ToString() ||
                        mWebLogger.hardwareservices[0].hwServicePortNo != logManagerEndPoint.Port) {
                        if (lResult) {
                            lSqlCmd = MsgStr.obvivancs32 + logManagerEndPoint.Address.ToString() + MsgStr.obvivancs33 +
                                logManagerEndPoint.Port.ToString(CultureInfo.InvariantCulture) + MsgStr.obvivancs34 + mWebLogger.hardwareservices[0].idHardwareServices.ToString(CultureInfo.InvariantCulture);
                        }
                        else {
                            lSqlCmd = MsgStr.obvivancs32 + logManagerEndPoint.Address.ToString() + MsgStr.obvivancs33 +
                                logManagerEndPoint.Port.ToString(CultureInfo.InvariantCulture) + MsgStr.obvivancs35 + mWebLogger.hardwareservices[0].idHardwareServices.ToString(CultureInfo.InvariantCulture);
                        }
                    }
                }
                if (lResult && lSqlCmd == string.Empty) {
                    lSqlCmd = MsgStr.obvivancs36 + mWebLogger.hardwareservices[0].idHardwareServices.ToString(CultureInfo.InvariantCulture);
                }

                if (lSqlCmd != string.Empty) {
                    using (SqlConnection lConn = new SqlConnection(mConnectionString)) {
                        SqlCommand lDbCommand = new SqlCommand(lSqlCmd, lConn);
                        lConn.Open();
                        lDbCommand.ExecuteNonQuery();
                    }
                }
                return lResult;     // return result
            }
            catch (ArgumentException e) {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 2003);
                return false;
            }
            catch (FormatException e) {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 2003);
                return false;
            }
            catch (InvalidOperationException e) {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 2003);
                return false;
            }
            catch (OverflowException e) {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 2003);
                return false;
            }
            catch (SocketException e) {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 2003);
                return false;
            }
            catch (SqlException e) {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 2003);
                return false;
            }
            finally {
                String lDummyString;
                if (!mActiveGroups.TryRemove(group, out lDummyString)) {
                    // Failed but what can we do?
                    CLogIF.WriteEventLogEntry(MsgStr.obvivancs37 + group + MsgStr.obvivancs38, EventLogEntryType.Error, 2003);
                }
                if (lEventAcquired) {
                    mUpdateEvent.Set();  // Signal threads waiting for web logger update we are done
                }
            }
        }
        return false;
    }

    /// <summary>
    /// This function updates the CCR2 for all web loggers passed in.
    /// </summary>
    /// <param name="wlIds">The ids of the loggers to update</param>
    /// <param name="updateDb">Update the database or not?</param>
    private void UpdateGroups(List<int> wlIds, Boolean updateDb) {
        List<int> lFailedGroups = new List<int>();
        try {
            // Ensure all threads have the same culture
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = mCulture;
            
            using (SqlConnection lConn = new SqlConnection(mConnectionString)) {
                foreach (Int32 wlId in wlIds) {
                    String strId = wlId.ToString(CultureInfo.InvariantCulture);
                    
                    SqlCommand lCommand = new SqlCommand(MsgStr.obvivancs39 + strId + MsgStr.obvivancs40, lConn);
                    lConn.Open();
                    Object lObj = lCommand.ExecuteScalar();
                    lConn.Close();
                    if (lObj != null && !(lObj is DBNull)) {
                        if (!UpdateLogManager(null, (String)lObj)) {
                            lFailedGroups.Add(wlId);
                        }
                    }
                }

                // Reconfigure who should be sending data to the CCR2 - this action would took
                // too long if left up to the log manager
                if (updateDb) {
                    SqlCommand lCommand = new SqlCommand(MsgStr.obvivancs41, lConn);
                    lConn.Open();
                    lCommand.ExecuteNonQuery();
                    lConn.Close();

                    foreach (Int32 wlId in lFailedGroups) {
                        lCommand = new SqlCommand(MsgStr.obvivancs42 + wlId.ToString(CultureInfo.InvariantCulture), lConn);
                        lConn.Open();
                        lCommand.ExecuteNonQuery();
                        lConn.Close();
                    }
                }
            }
        }
        catch (SqlException e) {
            CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 2004);
        }
    }

    // ********************************************************************************
    // Functions to handle web loggers communicating old data with 19 values in them
    // ********************************************************************************

    /// <summary>
    /// This method handles getting web log data messages
    /// </summary>
    /// <param name="ipAddress">Where to send the event data</param>
    /// <param name="xmlData">The xml data that was sent from the log manager</param>
    private void HandleWebLogRequest(IPAddress ipAddress, byte[] xmlData) {
        bool lEventAcquired = false;
        try {
            // Only one web log to be pulled at a time
            lEventAcquired = mWebLogEvent.WaitOne(20000);
            if (!lEventAcquired) {
                CLogIF.WriteEventLogEntry(MsgStr.obvivancs71, EventLogEntryType.Warning, 2005);
                return;
            }

            CONTROLDEVICETYPE lDeviceType;
            MemoryStream lTempStream = new MemoryStream(xmlData);
            XmlReader lLmReader = XmlReader.Create(lTempStream);

            // Extract string and int from the XML
            lLmReader.ReadToFollowing(MsgStr.obvivancs43);
            lLmReader.MoveToAttribute(MsgStr.obvivancs44);
            
            // For upgrade from version < 5, I added legacy device. if device type does not exist in DB add it here
            if (!Enum.TryParse<CONTROLDEVICETYPE>(lLmReader.ReadContentAsString(), out lDeviceType)) {
                lDeviceType = default(CONTROLDEVICETYPE);
            }

            // Get unique identifier
            lLmReader.MoveToElement();
            String lServerName = lLmReader.ReadElementContentAsString();

            if (lDeviceType == CONTROLDEVICETYPE.CONTROLDEVICETYPE_SENSORSERVICE) {
                // Get ipaddress and local listening port of control device that made the request
                Int32 lIdDbLoggerService;
                String lIpAddress;
                String lDbPassword;
                using (SqlConnection lConn = new SqlConnection(mConnectionString)) {
                    SqlCommand lCommand = new SqlCommand(MsgStr.obvivancs45 + lServerName.Replace("'", "''") + MsgStr.obvivancs46, lConn);

                    lConn.Open();
                    Object lObj = lCommand.ExecuteScalar();
                    lConn.Close();

                    if (lObj == null || lObj is DBNull) {
                        throw new ArgumentException(MsgStr.obvivancs47 + lServerName + MsgStr.obvivancs48);
                    }

                    lIdDbLoggerService = (Int32)lObj;
                    lCommand.CommandText = MsgStr.obvivancs49 + ((int)lDeviceType).ToString(CultureInfo.InvariantCulture) + MsgStr.obvivancs50 + lIdDbLoggerService.ToString(CultureInfo.InvariantCulture);
                    lConn.Open();
                    using (SqlDataReader lReader = lCommand.ExecuteReader()) {
                        if (!lReader.Read() || lReader.IsDBNull(0)) {
                            throw new ArgumentException(MsgStr.obvivancs51 + lIdDbLoggerService.ToString(CultureInfo.InvariantCulture) + MsgStr.obvivancs52 + ((int)lDeviceType).ToString(CultureInfo.InvariantCulture) + MsgStr.obvivancs53);
                        }
                        lIdDbLoggerService = lReader.GetInt32(0);
                        lIpAddress = lReader.GetString(1);
                        if (lReader.IsDBNull(2)) {
                            CLogIF.WriteEventLogEntry(MsgStr.obvivancs54 + lServerName, EventLogEntryType.Warning, 2005);
                            lDbPassword = MsgStr.obvivancs55;     // Just use class member if DB field is not filled out yet
                        }
                        else {
                            lDbPassword = lReader.GetString(2);
                        }

                        // Get list of ips/ports of the control devices to send data to
                        lReader.Close();
                        lCommand.CommandText = MsgStr.obvivancs56 + lIdDbLoggerService.ToString(CultureInfo.InvariantCulture);

                        using (SqlDataReader lLReader = lCommand.ExecuteReader()) {
                            if (!lLReader.Read()) {
                                throw new ArgumentException(MsgStr.obvivancs57 + lIdDbLoggerService.ToString(CultureInfo.InvariantCulture) + MsgStr.obvivancs58);
                            }
                            if (lLReader.IsDBNull(1)) {
                                throw new ArgumentException(MsgStr.obvivancs59 + lIdDbLoggerService.ToString(CultureInfo.InvariantCulture) + MsgStr.obvivancs60);
                            }

                            int lControlDevIdGroup = lLReader.GetInt32(0);
                            IPEndPoint lControlDevLMEP = new IPEndPoint(ipAddress, lLReader.GetInt32(1));      // Use the address and port num from the ccr2                        
                                                                                                                //  (this port is not referred to in the documentation - We do not use the port num reference the DB)
                            if (mCCR2Data == null) {
                                // Using default connection constructor to get static data. Do not need special connection
                                mCCR2Data = new WebLoggerDataService.CCR2Data(mConnectionString);
                            }

                            using (Socket lSocket = new Socket(lControlDevLMEP.AddressFamily, SocketType.Stream, ProtocolType.Tcp)) {
                                lSocket.Connect(lControlDevLMEP);
                                lSocket.Send(BuildLogMessage(mCCR2Data.GetRecordBytes(lControlDevIdGroup, lIpAddress), mCCR2Data.FindRecord(lControlDevIdGroup, lIpAddress), lDeviceType, lServerName,
                                    lDbPassword));
                            }
                        }
                    }
                }
            }
            else {
                throw new ArgumentException(MsgStr.obvivancs62 + lDeviceType.ToString() + MsgStr.obvivancs63);
            }
        }
        catch (ArgumentException e) {
            CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Warning, 2005);
        }
        catch (SocketException e) {
            CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Warning, 2005);
        }
        catch (SqlException e) {
            CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 2005);
        }
        catch (XmlException e) {
            CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 2005);
        }
        finally {
            if (lEventAcquired) {
                mWebLogEvent.Set();
            }
        }
    }

    /// <summary>
    /// Create new log format message for control devices
    /// </summary>
    /// <param name="data">The logged data to send</param>
    /// <param name="readings">The readings holding the alarms to send</param>
    /// <param name="deviceType">Type of control device to send the data to</param>
    /// <param name="serverName">Unique name of the requesting control device</param>
    /// <param name="dbPassword">The password element to send</param>
    /// <returns>The xml message</returns>
    private Byte[] BuildLogMessage(Byte[] data, WebLoggerDataService.CCR2Data.SensorReadings readings, CONTROLDEVICETYPE deviceType, String serverName, string dbPassword) {
        using (MemoryStream memStream = new MemoryStream()) {
            XmlWriterSettings lSettings = new XmlWriterSettings();
            lSettings.ConformanceLevel = ConformanceLevel.Auto;
            lSettings.OmitXmlDeclaration = true;
            lSettings.NewLineChars = MsgStr.obvivancs17;
            lSettings.NewLineHandling = NewLineHandling.None;
            lSettings.Indent = true;
            lSettings.Encoding = Encoding.ASCII;

            using (XmlWriter lWriter = XmlWriter.Create(memStream, lSettings)) {
                lWriter.WriteStartDocument();
                lWriter.WriteStartElement(MsgStr.obvivancs43);
                lWriter.WriteAttributeString(MsgStr.obvivancs44, deviceType.ToString());
                lWriter.WriteAttributeString(MsgStr.obvivancs64, serverName);
                lWriter.WriteElementString(MsgStr.obvivancs65, dbPassword);

                lWriter.WriteElementString(MsgStr.obvivancs66, readings != null ? readings.ChecksumText : string.Empty);
                lWriter.WriteStartElement(MsgStr.obvivancs67);
                lWriter.WriteBase64(data, 0, data.Length);
                lWriter.WriteEndElement(); // Data

                // Only send alarms if we have some to send. This portion of the code is also used for testing
                // which may not have any alarms
                if (readings != null && readings.Blocks.Count > 0) {
                    lWriter.WriteStartElement(MsgStr.obvivancs68);
                    foreach (KeyValuePair<int, int> lPair in readings.Blocks) {
                        lWriter.WriteStartElement(MsgStr.obvivancs69);
                        lWriter.WriteAttributeString(MsgStr.obvivancs70, lPair.Key.ToString(CultureInfo.InvariantCulture));
                        lWriter.WriteValue(lPair.Value);
                        lWriter.WriteEndElement(); // Alarm
                    }
                    lWriter.WriteEndElement(); // Alarms
                }
                lWriter.WriteEndDocument();
                lWriter.Flush();     // We want the stream to be filled not the writer
            }
            return memStream.ToArray();
        }
    }

    #region IDisposable Members

    public void Dispose() {
        Dispose(true);
        // Use SupressFinalize in case a subclass
        // of this type implements a finalizer.
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
        // If you need thread safety, use a lock around these  
        // operations, as well as in your methods that use the resource.
        if (!mDisposed) {
            if (disposing) {
                // Release managed resources
                if (mUpdateTimer != null) {
                    mUpdateTimer.Enabled = false;
                    mUpdateTimer.Dispose();
                    mUpdateTimer = null;
                }
                mWebLogger.Dispose();
            }

            // Release unmanaged resources. If disposing is false, 
            // only the following code is executed.

            // Indicate that the instance has been disposed.
            mWebLogger = null;
            mDisposed = true;
        }
    }

    #endregion

}
