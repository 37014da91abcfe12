/*
 * Polls groups of SR2 devices over TCP on a one-second timer, pulls their buffered messages, drops
 * duplicates and turns the new ones into XML blocks for the evProcessXMLData delegate.
 * InitialiseSR2Groups builds the group list from a schema-validated settings file, restores each
 * device's last data time from LastGroupData.XML, and reads failure bounds and the socket timeout
 * from Setup.XML. Each tick runs on its own thread: it drains queued write commands, flags clocks
 * for a daily sync, calls SyncClocks, and counts each group down to ReadSR2Group, which feeds
 * ExtractExtendableMessage and then ConvertMessages. Per-device flags and deadlines in
 * CSR2IPInfomation, changed under lock on that object, make a second code path wait or skip while
 * another is talking to the same device. Runs of connection failures produce DeviceError, DeviceUp
 * and DeviceWorking status blocks, and Dispose writes the last data times back to disk.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Timers;
using System.Collections.Concurrent;
using System.Globalization;
using System.Runtime.Serialization;
using ReceiverMessage;
using IPFunctions;
using ServiceLogging;
using ServicePaths;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using SR2Command;

namespace WebLoggerSR2Service
{
    /// <summary>
    /// Class to interface between the EMSSR2Service and the TELLERAWebserviceLogger TELLERAProcessor.
    /// Contains a SR2 Commandprocessor to pass information between the service and SR2.
    /// </summary>
    class CSR2CommandProcessor : IDisposable
    {

        /// <summary>
        /// Finalizer path: still runs the same save of last data times as Dispose(), because
        /// Dispose(bool) does not branch on its argument.
        /// </summary>
        ~CSR2CommandProcessor()
        {
            Dispose(false);
        }


        #region Public Functions
        /// <exception cref="SR2CommandPrcessor Exceptions">
        /// System.ArgumentException,
        /// System.ArgumentNullException,
        /// System.FormatException,
        /// System.InvalidCastException,
        /// System.Security.SecurityException,
        /// System.IO.FileNotFoundException,
        /// System.IO.DirectoryNotFoundException,
        /// System.Xml.Schema.XmlSchemaException,
        /// System.Security.XmlSyntaxException
        /// </exception>
        internal CSR2CommandProcessor(ProcessXMLDataDelegate delProcessXMLData)
        {

            // Holds pointer to function that the SR2CommandProcessor calls when xml data block
            // has been generated
            evProcessXMLData = delProcessXMLData;

            // The data directory is created before any group is loaded, so nothing later has to
            // check for it.
            if (!Directory.Exists(ServicePaths.DataPaths.SR2Data))
            {
                Directory.CreateDirectory(ServicePaths.DataPaths.SR2Data);
            }

            // Groups are loaded before the timer is enabled, so the first tick already sees the
            // configured devices.
            InitialiseSR2Groups();

            // One tick per second; SR2IntervalTick treats each tick as one second when it counts
            // group intervals down and when it sizes the clock-sync window.
            timerInterval.Interval = 1000;
            timerInterval.Elapsed += new ElapsedEventHandler(IntervalTimerEventHandler);
            timerInterval.Enabled = true;
        }

        /// <summary>
        /// Rebuilds SR2Groups from WebLoggerSR2Settings.XML, then loads failure bounds, service
        /// name and socket timeout from Setup.XML. Parse errors are logged rather than thrown, and
        /// any groups read before an error stay in the list. Each device starts with
        /// connectionFails at -1, no clock sync pending, a cleared recovery state, and a last data
        /// time restored from LastGroupData.XML when that value is under a month old.
        /// </summary>
        internal void InitialiseSR2Groups()
        {
            /// <exception cref="SR2CommandPrcessor Exceptions">
            /// System.ArgumentException,
            /// System.ArgumentNullException,
            /// System.FormatException,
            /// System.InvalidCastException,
            /// System.Security.SecurityException,
            /// System.IO.FileNotFoundException,
            /// System.IO.DirectoryNotFoundException,
            /// System.Xml.Schema.XmlSchemaException,
            /// System.Security.XmlSyntaxException
            /// </exception>

            SR2Groups.Clear();
            // With no settings file the group list stays empty, SR2Command is not assigned here,
            // and the Setup.XML section below is skipped, so the failure bounds and socket timeout
            // keep the values they already had.
            if (!File.Exists(ServicePaths.DataPaths.AppData + "WebLoggerSR2Settings.XML"))
            {
                CLogIF.WriteEventLogEntry("No WebLoggerSR2Settings.XML file", System.Diagnostics.EventLogEntryType.Error, 2010);
                return;
            }

            // Create a schema validating XmlReader for WebLoggerSR2Settings.XML
            const string sXMLNameSpace1 = "the-renberio.com/HW/SR2";
            // The schema is expected next to the settings file in the AppData folder and is
            // registered under the namespace above, which the settings document must use for
            // validation to apply.
            string sXMLSchemaFullPath1 = ServicePaths.DataPaths.AppData + "WebLoggerSR2Settings.xsd";
            XmlSchemaSet xmlschemaset = new XmlSchemaSet();
            xmlschemaset.Add(sXMLNameSpace1, sXMLSchemaFullPath1);
            XmlReaderSettings xmlreadersettings = new XmlReaderSettings();
            xmlreadersettings.ValidationType = ValidationType.Schema;
            xmlreadersettings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
            // Validation problems are passed to XMXValidationCallBack, which writes them to the
            // event log as errors or warnings.
            xmlreadersettings.ValidationEventHandler += new ValidationEventHandler(XMXValidationCallBack);
            xmlreadersettings.Schemas = xmlschemaset;
            XmlReader xmlreader = XmlReader.Create(ServicePaths.DataPaths.AppData + "WebLoggerSR2Settings.XML", xmlreadersettings);
            // Use the schema validating XmlReader to test if WebLoggerSR2Settings.XML is valid
            XmlDocument xmldoc = new XmlDocument();
            // Stays null when the history file is missing or unreadable; every device then starts
            // with lastData at DateTime.MinValue.
            LastGroupDataDictionary LastGroupData = null;

            try
            {
                if (File.Exists(ServicePaths.DataPaths.AppData + "LastGroupData.XML"))
                {
                    try
                    {
                        // The history file holds a LastGroupDataDictionary written by Dispose:
                        // group ID, then "address:port", then the time of the newest message taken
                        // from that device.
                        using (FileStream fileStream = File.Open(ServicePaths.DataPaths.AppData + "LastGroupData.XML", FileMode.Open))
                        using (XmlDictionaryReader reader = XmlDictionaryReader.CreateTextReader(fileStream, new XmlDictionaryReaderQuotas()))
                        {
                            DataContractSerializer ser = new DataContractSerializer(typeof(LastGroupDataDictionary));

                            LastGroupData = (LastGroupDataDictionary)ser.ReadObject(reader, true);
                        }

                    }
                    // thrown if the file specified is a zero-length file. (Parameter 'utf8Text') 
                    catch (ArgumentException Ex)
                    {
                        // A zero-length file ends up here; the file is left in place and the
                        // service starts with no history.
                        CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, System.Diagnostics.EventLogEntryType.Error, 2011);
                    }
                    // thrown when caller does not have enough permissions To access a file
                    catch (UnauthorizedAccessException Ex)
                    {
                        CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, System.Diagnostics.EventLogEntryType.Error, 2011);
                    }
                    // thrown if data In the stream Is invalid.
                    catch (System.Runtime.Serialization.SerializationException Ex)
                    {
                        CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, System.Diagnostics.EventLogEntryType.Error, 2011);
                    }
                    // thrown if unexpected XML (malformed SOAP) Is encountered in the message While In the process of deserializing.
                    catch (XmlException Ex)
                    {
                        // Only malformed XML causes the file to be deleted, so the next start does
                        // not hit the same error again; the other failures leave the file as it
                        // is.
                        CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, System.Diagnostics.EventLogEntryType.Error, 2011);
                        // Delete bad file.
                        File.Delete(ServicePaths.DataPaths.AppData + "LastGroupData.XML");
                    }
                }

                // Read in from file SR2 settings
                try
                {
                    // This will throw an exception if the xml data does not validate with the new schema
                    xmldoc.Load(xmlreader);

                    // The navigator is placed on the document element, and ReadSubtree gives a
                    // reader that is limited to that element and its content.
                    XPathNavigator xpathnavigatorXml = xmldoc.CreateNavigator();
                    xpathnavigatorXml.MoveToRoot();
                    xpathnavigatorXml.MoveToChild(XPathNodeType.Element);
                    XmlReader xmlreaderSR2;

                    xmlreaderSR2 = xpathnavigatorXml.ReadSubtree();

                    // ACCEPT_LEGACY is optional. When it is present, its boolean value configures
                    // the SR2Command, and after reading it the reader is expected to sit on the
                    // first SRGROUP.
                    if (xmlreaderSR2.ReadToDescendant("ACCEPT_LEGACY"))
                    {
                        SR2Command = new CSR2Command(xmlreaderSR2.ReadElementContentAsBoolean());
                    }
                    else
                    {
                        SR2Command = new CSR2Command(false);
                        // ReadToDescendant has moved the first reader past everything while it
                        // searched for the missing element, so a fresh subtree reader is opened to
                        // find the first SRGROUP from the start.
                        xmlreaderSR2 = xpathnavigatorXml.ReadSubtree();
                        xmlreaderSR2.ReadToDescendant("SRGROUP");
                    }

                    // Loop through all the groups
                    while (xmlreaderSR2.Name == "SRGROUP")
                    {
                        // New Data Gateway new to fill its fields
                        CSR2Group SR2Group = new CSR2Group();

                        // Group attributes are read by position rather than by name: the first is
                        // the group ID and the second is the poll interval in seconds.
                        xmlreaderSR2.MoveToFirstAttribute();
                        SR2Group.sGroupID = xmlreaderSR2.ReadContentAsString();

                        xmlreaderSR2.MoveToNextAttribute();
                        // The raw value seeds the first countdown, while later reloads use the
                        // clamped value. For example, an attribute of 30 gives the first read
                        // after 30 ticks and a read every 60 ticks after that.
                        SR2Group.iInterval = SR2Group.iIntervalTimer = xmlreaderSR2.ReadContentAsInt();  // seconds

                        if (SR2Group.iInterval < 60)
                        {
                            SR2Group.iInterval = 60;
                        }

                        // Moves from the SRGROUP start tag to its first child; the do-while below
                        // expects that child to be an SR_IPv4 element.
                        xmlreaderSR2.Read();
                        // Loop through all the SR2 ipv4s
                        do
                        {
                            CSR2IPInfomation SR2IPInfo = new CSR2IPInfomation();    // structure

                            SR2IPInfo.connectionFails = -1;  // 0 means Connection working  if -1 don't log success as want to triggerStop/Start

                            // The first attribute of SR_IPv4 is the protocol number. MoveToElement
                            // returns to the element so that its text can be read next.
                            xmlreaderSR2.MoveToFirstAttribute();
                            // Read attribute protocol
                            int iProtocol = xmlreaderSR2.ReadContentAsInt();
                            xmlreaderSR2.MoveToElement();

                            // The byte cast is needed because PROTOCOL has byte as its underlying
                            // type. 0 maps to ExtendableMessage and every undefined value falls
                            // back to UnKnown.
                            if (Enum.IsDefined(typeof(PROTOCOL), (byte)iProtocol))
                            {
                                SR2IPInfo.protocol = (PROTOCOL)(byte)iProtocol;
                            }
                            else
                            {
                                SR2IPInfo.protocol = PROTOCOL.UnKnown;
                            }
                            // The text is split at the first colon. For "host:4001" the port is
                            // 4001 and "host" goes to CIPFunctions.GetAddress. Text without a
                            // colon makes int.Parse see the whole string, which gives a
                            // FormatException that is caught below.
                            string sIPv4 = xmlreaderSR2.ReadElementContentAsString();
                            SR2IPInfo.port = int.Parse(sIPv4.Substring(sIPv4.IndexOf(':') + 1));
                            IPAddress ipAddress = CIPFunctions.GetAddress(sIPv4.Substring(0, sIPv4.IndexOf(':')), false);
                            SR2IPInfo.ipAddress = ipAddress;


                            // History lookups use the same "address:port" key that Dispose writes.
                            // A time older than one month is dropped, which leaves lastData at
                            // DateTime.MinValue.
                            if (LastGroupData != null)
                            {
                                if (LastGroupData.ContainsKey(SR2Group.sGroupID))
                                {
                                    if (LastGroupData[SR2Group.sGroupID].ContainsKey(SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString()))
                                    {
                                        if (LastGroupData[SR2Group.sGroupID][SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString()] > DateTime.UtcNow.AddMonths(-1))
                                        {
                                            SR2IPInfo.lastData = LastGroupData[SR2Group.sGroupID][SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString()];
                                        }
                                    }
                                }
                            }

                            // initialize
                            SR2IPInfo.syncClock = false;
                            // Sets recovery to now with connected false, so the device is free for
                            // the first poll or clock sync.
                            ResetRecovery(SR2IPInfo);

                            // duplicate IP addresses will crash it
                            if ((from s in SR2Group.SR2IPInfo where s.ipAddress == ipAddress select s).FirstOrDefault() == null)
                            {
                                // Add the SR2 ip address to the group
                                SR2Group.SR2IPInfo.Add(SR2IPInfo);
                            }
                            else
                            {
                                CLogIF.WriteEventLogEntry("Duplicate iP address: " + ipAddress.ToString() + " in SR2 Group, ignoring.", EventLogEntryType.Warning, 2002);
                            }


                        }
                        while (xmlreaderSR2.Name == "SR_IPv4");
                        // After the last SR_IPv4, ReadElementContentAsString leaves the reader on
                        // the group's end tag, and Read moves it on to the next SRGROUP, or to
                        // whatever follows the last one.
                        SR2Groups.Add(SR2Group);
                        xmlreaderSR2.Read();
                    }
                }

                // thrown if the format of the input is invalid 
                catch (FormatException Ex)
                {
                    // Each handler only logs the error, so groups already added stay configured
                    // and polling goes on with them.
                    CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, System.Diagnostics.EventLogEntryType.Error, 2002);
                }
                // thrown if the format conversion could Not be performed
                catch (InvalidCastException Ex)
                {
                    CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, System.Diagnostics.EventLogEntryType.Error, 2002);
                }
                // thrown if a parsing error occurred whilst reading the XML.
                catch (XmlException Ex)
                {
                    CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, System.Diagnostics.EventLogEntryType.Error, 2002);
                }
                finally
                {
                    // Runs whether parsing succeeded or not, so an empty or unreadable settings
                    // file always leaves a warning in the event log.
                    if (SR2Groups.Count == 0)
                    {
                        CLogIF.WriteEventLogEntry("No SR2 Groups setup.", System.Diagnostics.EventLogEntryType.Warning, 2002);
                    }
                }
            }
            finally
            {
                // Ensure we remove lock  so user can change the WebLoggerSR2Settings.XML file
                xmlreader.Dispose();
            }

            // defaults
            iLowerBoundConnectionFails = 5;
            // Defaults of 5 and 7 consecutive failures, used unless Setup.XML sets its own values.
            // With these values, DeviceError fires on the 5th failure and event log warnings stop
            // after the 7th.
            iUpperBoundConnectionFails = 7;

            // Setup.XML is optional. If it is missing, the defaults above and the field
            // initialisers for sServiceName and socketTimeOut apply.
            if (File.Exists(ServicePaths.DataPaths.AppData + "Setup.XML"))
            {
                try
                {
                    using (xmlreader = XmlReader.Create(ServicePaths.DataPaths.AppData + "Setup.XML"))
                    {
                        if (xmlreader.ReadToDescendant("RFailBounds"))
                        {
                            if (xmlreader.ReadToDescendant("LowerLimit"))
                            {
                                iLowerBoundConnectionFails = xmlreader.ReadElementContentAsInt();
                            }
                            if (xmlreader.ReadToDescendant("UpperLimit"))
                            {
                                iUpperBoundConnectionFails = xmlreader.ReadElementContentAsInt();
                            }
                            // ReadToFollowing searches forward from the current position, so
                            // ServiceName is only found if it comes after the bound elements
                            // inside the document.
                            if (xmlreader.ReadToFollowing("ServiceName"))
                            {
                                sServiceName = xmlreader.ReadElementContentAsString();
                            }
                        }
                        xmlreader.Close();

                        // An XmlReader only moves forward, so the file is opened again to search
                        // for SocketTimeOut from the top, wherever it sits relative to
                        // RFailBounds.
                        xmlreader = XmlReader.Create(ServicePaths.DataPaths.AppData + "Setup.XML");

                        if (xmlreader.ReadToFollowing("SocketTimeOut"))
                        {
                            // The value is in seconds. It is the wait allowed for each
                            // acknowledgement, reply and data chunk in the socket exchanges.
                            socketTimeOut = xmlreader.ReadElementContentAsInt();
                        }
                        xmlreader.Close();
                    }
                }
                // thrown if the file specified is a zero-length file.(Parameter Xrd.Attributes[i].Name) 
                catch (ArgumentException Ex)
                {
                    CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, System.Diagnostics.EventLogEntryType.Error, 2014);
                }
                // thrown if a parsing error occurred whilst reading the XML.
                catch (XmlException Ex)
                {
                    CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, System.Diagnostics.EventLogEntryType.Error, 2014);
                }
            }
        }


        /// <summary>
        /// Every Elapsed event starts a new thread, so a tick that blocks on socket waits does not
        /// hold up later ticks. As a result, ticks can overlap, which is why per-device state is
        /// changed under lock and the group countdown uses Interlocked.
        /// </summary>
        private void IntervalTimerEventHandler(object sender, ElapsedEventArgs e)
        {
            Thread tRepeatSR2IntervalTick = new Thread(() =>
            {
                SR2IntervalTick();
            });
            tRepeatSR2IntervalTick.Start();
        }

        /// <summary>
        /// Static because it only writes to the event log. Errors use event ID 2000 and warnings
        /// use 2001.
        /// </summary>
        private static void XMXValidationCallBack(object sender, ValidationEventArgs args)
        {
            // The error/warning has severity, message and exception reference
            if (args.Severity == XmlSeverityType.Error)
            {
                CLogIF.WriteEventLogEntry("SR2 Settings XML validation Error: "
                    + args.Message,
                    EventLogEntryType.Error,
                    2000);
            }
            else
            {
                CLogIF.WriteEventLogEntry("SR2 Settings XML validation Warning: "
                    + args.Message,
                    EventLogEntryType.Warning,
                    2001);
            }
        }


        /// <see cref="SR2CommandPrcesor Exceptions">
        /// System.ArgumentException,
        /// System.Net.Sockets.SocketException,
        /// System.Collections.Generic.KeyNotFoundException,
        /// System.NotImplementedException
        /// </see>
        private void SR2IntervalTick()
        {
            // Until the first clock sync completes, the sync time is the time of day of
            // startUpTime, which is 30 minutes after construction. After that it is 00:00:00. For
            // example, constructing at 09:00:00 schedules the first sync at 09:30:00.
            TimeSpan midnight;

            if (startUp)
            {
                midnight = new TimeSpan(startUpTime.Hour, startUpTime.Minute, startUpTime.Second);
            }
            else
            {
                midnight = new TimeSpan(0, 0, 0);    //12 midnight
            }


            TimeSpan tsTimeNow;
            DateTime dtNow = DateTime.Now;
            tsTimeNow = dtNow.TimeOfDay;

            if (SR2Groups.Count == 0)
            {
                CLogIF.WriteDebugLine("No SR2 Groups setup.");
            }

            bool bSyncAllClocksAtMidnight = false;
            // The window is one timer interval wide, 1000 ms, so with ticks one second apart
            // roughly one tick falls inside it and flags every clock for sync.
            if ((tsTimeNow >= midnight) && (tsTimeNow < midnight.Add(new TimeSpan(0, 0, 0,0, (int) timerInterval.Interval))))
            {
                bSyncAllClocksAtMidnight = true;
            }

            int i = 0;
            // The count is taken before the loop, so a command that CommandHandler puts back on
            // the queue during this pass waits for the next tick instead of being retried straight
            // away.
            i = SR2CommandInfoList.Count;
            while (i-- > 0)
            {
                if (SR2CommandInfoList.Count > 0)
                {
                    CSR2CommandInfo SR2CommandInfo;

                    // TryDequeue can fail if another overlapping tick has emptied the queue in the
                    // meantime; in that case the iteration does nothing.
                    if (SR2CommandInfoList.TryDequeue(out SR2CommandInfo))
                    {
                        CommandHandler(SR2CommandInfo);
                    }
                }
            }

            foreach (CSR2Group SR2Group in SR2Groups)
            {

                // Setting the flags before SyncClocks runs lets the same tick start the sync;
                // flags that stay set after a failure are retried on later ticks.
                if (bSyncAllClocksAtMidnight)
                {
                    foreach (CSR2IPInfomation SR2IPInfo in SR2Group.SR2IPInfo)
                    {
                        SR2IPInfo.syncClock = true;
                    }
                }

                SyncClocks(SR2Group);

                // The countdown is per tick. Interlocked keeps overlapping ticks from losing a
                // decrement, and only the tick that brings it exactly to zero reloads it and reads
                // the group.
                if (Interlocked.Decrement(ref SR2Group.iIntervalTimer) == 0)
                {
                    SR2Group.iIntervalTimer = SR2Group.iInterval;
                    ReadSR2Group(SR2Group);
                }

            }
        }

        /// <summary>
        /// For each device flagged for sync, reads its clock and, if it differs from UTC by more
        /// than 5 seconds, sends a set-clock command. The command is sent one byte at a time, and
        /// each byte must be answered with a single 'A'. Failures are counted and reported in the
        /// same way as in ReadSR2Group. The finally block always releases the device, and a device
        /// that still needs a sync keeps its flag until the time of day passes 00:30:01.
        /// </summary>
        private void SyncClocks(CSR2Group SR2Group)
        {
            byte[] bytRx = new byte[16384];
            byte[] bytTx;

            foreach (CSR2IPInfomation SR2IPInfo in SR2Group.SR2IPInfo)
            {
                if (!SR2IPInfo.syncClock)
                {
                    continue;
                }
                // The device is skipped only while it is in use or recovering and its
                // connectionTimeout is still ahead. Once that deadline has passed, the state is
                // treated as stale and reset.
                if (WaitRecovery(SR2IPInfo))
                {
                    if (SR2IPInfo.connectionTimeout > DateTime.Now)
                    {
                        CLogIF.WriteDebugLine("SyncClock: SR2 " + SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString() + " is already connected.");
                        continue;
                    }
                    else
                    {
                        ResetRecovery(SR2IPInfo);
                    }
                }

                try
                {
                    // Blocks until the device is free, then marks it connected with a
                    // connectionTimeout at least one minute ahead. The finally block at the end
                    // releases it again.
                    AwaitAndSetConnection(SR2IPInfo);

                    using (Socket socketSR2 = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                    {
                        try
                        {
                            socketSR2.NoDelay = true;
                            IPEndPoint epSR2 = new IPEndPoint(SR2IPInfo.ipAddress, (int)SR2IPInfo.port);

                            socketSR2.Connect(epSR2);

                            CLogIF.WriteDebugLine("Socket connected to " + socketSR2.RemoteEndPoint.ToString());


                            // Only ExtendableMessage devices are spoken to; for UnKnown the
                            // connection is opened and closed and the sync flag is still cleared
                            // below.
                            if (SR2IPInfo.protocol == 0)
                            {
                                // Read clock
                                bytTx = SR2Command.BuildReadClockCommand();

                                socketSR2.Send(bytTx);

                                CLogIF.WriteDebugLine("SR2 Read clock: 0x" + bytTx[0].ToString("X2"));

                                DateTime dtStartTx = DateTime.UtcNow;
                                DateTime dtTimeout = DateTime.Now.AddSeconds(socketTimeOut);

                                int iRxCount = 0;
                                string sDebug;
                                sDebug = "Rx from SR2 message: 0x";
                                while (dtTimeout > DateTime.Now)
                                {
                                    // The code waits until at least 12 bytes are buffered before
                                    // receiving, which is the length it expects for a clock reply.
                                    // A shorter reply ends in the timeout branch.
                                    if (socketSR2.Available >= 12)
                                    {
                                        iRxCount = socketSR2.Receive(bytRx);
                                        break;
                                    }
                                    Thread.Sleep(1);
                                }
                                // continue skips to the next device, but the outer finally still
                                // runs ClearConnection and the sync flag stays set for a later
                                // tick.
                                if (dtTimeout < DateTime.Now)
                                {
                                    CLogIF.WriteDebugLine("Timeout error waiting for reply from: " + SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString());
                                    if (socketSR2.Connected)
                                    {
                                        socketSR2.Shutdown(SocketShutdown.Both);
                                    }
                                    continue;
                                }

                                // The debug line shows at most the first 12 bytes received,
                                // however many arrived.
                                int iMaxData = iRxCount > 12 ? 12 : iRxCount;
                                for (int i = 0; i < iMaxData; i++)
                                {
                                    sDebug += bytRx[i].ToString("X2");
                                }
                                CLogIF.WriteDebugLine(sDebug);
                                
                                DateTime dtSR2Time;

                                dtSR2Time = SR2Command.GetDate(bytRx);

                                // The tolerance is measured against the UTC time when the read
                                // command was sent. For example, a device clock 6 seconds ahead of
                                // that time is reset, while one 5 seconds ahead is left alone.
                                if (dtSR2Time > dtStartTx.AddSeconds(5) || dtSR2Time < dtStartTx.AddSeconds(-5))
                                {
                                    CLogIF.WriteDebugLine("SR2 Set Clock.");

                                    // Clock outside tolerance reset SR2 clock to UTC

                                    bytTx = SR2Command.BuildSetClockCommand();

                                    dtTimeout = DateTime.Now.AddSeconds(socketTimeOut);
                                    iRxCount = 0;
                                    sDebug = "Tx to SR2 message: 0x";
                                    // send each byte one at a time until last one when we send it with LF to terminate message
                                    for (int i = 0; i < bytTx.Length - 1; i++)
                                    {
                                        socketSR2.Send(new byte[] { bytTx[i] });
                                        sDebug += bytTx[i].ToString("X2");
                                        // The receive buffer's first byte is cleared before each
                                        // wait, so a stale 'A' from the previous byte cannot pass
                                        // the check below.
                                        bytRx[0] = 0;
                                        dtTimeout = DateTime.Now.AddSeconds(socketTimeOut);
                                        iRxCount = 0;
                                        while (dtTimeout > DateTime.Now)
                                        {
                                            if (socketSR2.Available > 0)
                                            {
                                                iRxCount = socketSR2.Receive(bytRx);
                                                break;
                                            }
                                            Thread.Sleep(1);
                                        }
                                        if (dtTimeout < DateTime.Now)
                                        {
                                            CLogIF.WriteDebugLine("Timeout error waiting for 'A' from: " + SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString());
                                            break;
                                        }
                                        // The acknowledgement must be exactly one byte with the
                                        // value 0x41 ('A'). Two bytes that arrive together also
                                        // fail this check.
                                        if (iRxCount != 1 || bytRx[0] != 0x41)
                                        {
                                            CLogIF.WriteEventLogEntry("Error sending Request data command to: " + SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString() + " Data: " + bytRx[0].ToString(), EventLogEntryType.Warning, 2012);
                                            break;
                                        }
                                    }

                                    // Repeats the checks from the loop, because break only leaves
                                    // the loop; any failed handshake leaves syncClock set so a
                                    // later tick retries it.
                                    if (dtTimeout < DateTime.Now || iRxCount != 1 || bytRx[0] != 0x41)
                                    {
                                        if (socketSR2.Connected)
                                        {
                                            socketSR2.Shutdown(SocketShutdown.Both);
                                        }
                                        continue;
                                    }

                                    // The final byte is sent without waiting for an
                                    // acknowledgement, and the exchange counts as done once it has
                                    // been sent.
                                    socketSR2.Send(new byte[] { bytTx[bytTx.Length - 1] });
                                    sDebug += bytTx[bytTx.Length - 1].ToString("X2");
                                    CLogIF.WriteDebugLine(sDebug);

                                }

                            }
                            // The first completed sync from any device switches the daily sync
                            // time from the startup time to midnight.
                            startUp = false;
                            SR2IPInfo.syncClock = false;

                        }
                        catch (ArgumentException Ex)
                        {
                            CLogIF.WriteEventLogEntry("SR2: " + SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString() + " Exception: " + Ex.Message, EventLogEntryType.Error, 2007);

                            continue;
                        }
                        catch (SocketException Ex)
                        {
                            // timeout -11002 must catch before less specific ex
                            if (Ex.SocketErrorCode == SocketError.TimedOut ||
                                Ex.SocketErrorCode == SocketError.ConnectionRefused ||
                                Ex.SocketErrorCode == SocketError.HostUnreachable)
                            {
                                // -1 means the device has never succeeded, so its first failure
                                // counts as 1, and the count stops at int.MaxValue. With bounds 5
                                // and 7: failures 1 to 4 are only debug lines, the 5th raises
                                // DeviceError and a warning, the 6th a warning, the 7th the
                                // limit-reached warning, and from the 8th on only debug lines.
                                if (SR2IPInfo.connectionFails < 0)
                                {
                                    SR2IPInfo.connectionFails = 1;
                                }
                                else if (SR2IPInfo.connectionFails < int.MaxValue)
                                {
                                    SR2IPInfo.connectionFails++;
                                }

                                if (SR2IPInfo.connectionFails == iLowerBoundConnectionFails)
                                {
                                    DeviceError(SR2Group.sGroupID, SR2IPInfo.ipAddress, "SR2 error: " + Ex.Message);
                                }
                                if (SR2IPInfo.connectionFails >= iLowerBoundConnectionFails && SR2IPInfo.connectionFails < iUpperBoundConnectionFails)
                                {
                                    CLogIF.WriteEventLogEntry("Consecutive fail: " + SR2IPInfo.connectionFails.ToString()
                                        + System.Environment.NewLine + "SR2: " + SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString() + " Exception: " + Ex.Message, EventLogEntryType.Warning, 2007);
                                }
                                else if (SR2IPInfo.connectionFails == iUpperBoundConnectionFails)
                                {
                                    CLogIF.WriteEventLogEntry("Event log consecutive fail reporting limit reached: " + SR2IPInfo.connectionFails.ToString()
                                        + System.Environment.NewLine + "SR2: " + SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString() + " Exception: " + Ex.Message, EventLogEntryType.Warning, 2107);
                                }
                                else
                                {
                                    CLogIF.WriteDebugLine("Consecutive fail: " + SR2IPInfo.connectionFails.ToString()
                                        + System.Environment.NewLine + "SR2: " + SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString() + " Exception: " + Ex.Message);
                                }
                            }
                            else
                            {
                                // Other socket errors are logged every time and do not change
                                // connectionFails.
                                CLogIF.WriteEventLogEntry("SR2: " + SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString() + " Exception: " + Ex.Message, EventLogEntryType.Error, 2007);
                            }
                        }
                    }
                }
                finally
                {
                    // Releases the device whether the sync worked, timed out or threw.
                    ClearConnection(SR2IPInfo);
                    if (SR2IPInfo.syncClock)
                    {
                        // wait 30 minutes bad time
                        TimeSpan thirtyMinutes = new TimeSpan(0, 0, 30, 0, (int)timerInterval.Interval);
                        // The limit is 30 minutes plus one timer interval, that is 00:30:01. A
                        // sync that failed at 00:10 is retried on later ticks until then; after
                        // that time the flag is cleared on the first failure.
                        if (DateTime.Now.TimeOfDay > thirtyMinutes)
                        {
                            SR2IPInfo.syncClock = false;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Messages gathered in one ReadSR2Group pass, keyed by message ID (PID), that
        /// ConvertMessages turns into XML.
        /// </summary>
        internal class CPIDMessages : Dictionary<int, List<CReceiverMessage.Message>>
        {
        }

        /// <summary>
        /// Makes the device free at once: not connected, and a recovery time that is already
        /// reached.
        /// </summary>
        private void ResetRecovery(CSR2IPInfomation SR2IPInfo)
        {
            lock (SR2IPInfo)
            {
                SR2IPInfo.connected = false;
                SR2IPInfo.recovery = DateTime.Now;
            }
        }

        /// <summary>
        /// Marks the device not connected, with a recovery time one second ahead; WaitRecovery
        /// reports it busy until then.
        /// </summary>
        private void SetRecovery(CSR2IPInfomation SR2IPInfo)
        {
            lock (SR2IPInfo)
            {
                // Let the clear connection recovery expire in 1 seconds time.
                SR2IPInfo.recovery = DateTime.Now.AddSeconds(1);
                SR2IPInfo.connected = false;
            }
        }

        /// <summary>
        /// Reads the fields without taking the lock itself. AwaitAndSetConnection calls it inside
        /// its lock, while SyncClocks calls it without one.
        /// </summary>
        private bool WaitRecovery(CSR2IPInfomation SR2IPInfo)
        {
            return SR2IPInfo.connected || (SR2IPInfo.recovery >= DateTime.Now);
        }

        /// <summary>
        /// A queued command for one endpoint. bWrite selects the write path in CommandHandler, and
        /// iRetryCount is raised before every attempt.
        /// </summary>
        internal class CSR2CommandInfo
        {
            internal bool bWrite;
            internal byte[] bytCmd;
            internal IPEndPoint epSR2;
            internal int iRetryCount;
            internal delegate void DataCallbackDelegate(object odData);
        }

        /// <see cref="SR2CommandPrcesor Exceptions">
        /// System.ArgumentException,
        /// System.Net.Sockets.SocketException,
        /// System.Collections.Generic.KeyNotFoundException,
        /// System.NotImplementedException
        /// </see>
        internal delegate void CommandHandlerDelegate(CSR2CommandInfo SR2CommandInfo);

        /// <see cref="SR2CommandPrcesor Exceptions">
        /// System.ArgumentException,
        /// System.Net.Sockets.SocketException,
        /// System.Collections.Generic.KeyNotFoundException,
        /// System.NotImplementedException
        /// </see>
        internal void CommandHandler(CSR2CommandInfo SR2CommandInfo)
        {
            // Sends one queued command to its endpoint. The device is marked in use while this
            // happens and released in the finally block.
            try
            {

                // Looks up the endpoint among the configured devices to mark it in use; an
                // endpoint that is not configured is only logged, and the command is still sent.
                AwaitAndSetConnection(SR2CommandInfo.epSR2);

                byte[] bytData;
                using (Socket socketSR2 = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    try
                    {
                        // Raised before the attempt, so the first try runs with a count of 1.
                        SR2CommandInfo.iRetryCount++;
                        socketSR2.NoDelay = true;
                        socketSR2.Connect(SR2CommandInfo.epSR2);

                        CLogIF.WriteDebugLine("Socket connected to " + socketSR2.RemoteEndPoint.ToString());

                        if (SR2CommandInfo.bWrite)
                        {
                            // No reply is expected, so SendCommand only needs the byte handshake
                            // to succeed. On failure the command is queued again until its count
                            // passes 3, and the Contains check stops it being queued twice.
                            if (!SendCommand(SR2CommandInfo.bytCmd, socketSR2, SR2CommandInfo.iRetryCount == 0, false, out bytData))
                            {
                                if (SR2CommandInfo.iRetryCount > 3)
                                {
                                    CLogIF.WriteEventLogEntry("Error sending command to: " + SR2CommandInfo.epSR2.ToString() + " exceeded maximum of 3 retries.", EventLogEntryType.Warning, 2016);
                                }
                                else if (!SR2CommandInfoList.Contains(SR2CommandInfo))
                                {
                                    SR2CommandInfoList.Enqueue(SR2CommandInfo);
                                }
                            }
                        }
                        else
                        {
                            // Read commands are not handled here; the exception is not caught in
                            // this method, so it leaves CommandHandler after the finally block has
                            // released the endpoint.
                            throw new NotImplementedException("SR2 Read Commands not implemented.");
                        }

                    }
                    catch (SocketException Ex)
                    {
                        if (SR2CommandInfo.iRetryCount == 0)
                        {
                            CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, EventLogEntryType.Error, 2009);
                        }
                        // Tries 1 to 3 that fail with a socket error are queued again; the 4th
                        // failure drops the command without logging, because the count is then 4.
                        if (SR2CommandInfo.iRetryCount <= 3 && !SR2CommandInfoList.Contains(SR2CommandInfo))
                        {
                            SR2CommandInfoList.Enqueue(SR2CommandInfo);
                        }
                        return;
                    }

                }
            }
            finally
            {
                // Releases the device so that other paths may connect to it again.
                ClearConnection(SR2CommandInfo.epSR2);
            }
        }

        /// <see cref="SR2CommandPrcesor Exceptions">
        /// System.ArgumentException,
        /// System.Net.Sockets.SocketException,
        /// System.Collections.Generic.KeyNotFoundException,
        /// System.NotImplementedException
        /// </see>
        private void ReadSR2Group(CSR2Group SR2Group)
        {
            // Polls every device in the group once, with up to three connection attempts each. A
            // data request is sent byte by byte, each byte answered by 'A', and then the reply and
            // slot data are collected until a terminator appears. Messages from all devices go
            // into one CPIDMessages, which becomes a single XML block per group.
            int iRxCount;
            byte[] bytData;
            Boolean bSent = false;
            byte[] bytRx = new byte[16384];
            byte[] bytReq;
            DateTime dtTimeout;
            CPIDMessages PIDMessages = new CPIDMessages();

            try
            {
                string sDebug;

                foreach (CSR2IPInfomation SR2IPInfo in SR2Group.SR2IPInfo)
                {
                    // Only the connected flag is checked here: a device held by another path is
                    // skipped until that holder's connectionTimeout passes, after which the stale
                    // state is reset.
                    if (SR2IPInfo.connected)
                    {
                        if (SR2IPInfo.connectionTimeout > DateTime.Now)
                        {
                            CLogIF.WriteDebugLine("SR2 " + SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString() + " is already connected.");
                            // is already connected.
                            continue;
                        }
                        else
                        {
                            ResetRecovery(SR2IPInfo);
                        }
                    }

                    AwaitAndSetConnection(SR2IPInfo);

                    try
                    {
                        bSent = false;    // do while flag

                        int iRetry = 0;
                        // Up to three attempts, each on a new socket; continue inside starts the
                        // next attempt, and bSent ends the loop once the data has been fully
                        // received.
                        while ((bSent == false) && (iRetry++ < 3))
                        {
                            bytData = new byte[0]; // this is all the rest of the data from all the requested slots

                            using (Socket socketSR2 = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                            {

                                try
                                {
                                    // Marks the device busy for 30 minutes, so SyncClocks and
                                    // overlapping ticks skip it while the download runs.
                                    SR2IPInfo.connectionTimeout = DateTime.Now.AddMinutes(30);

                                    IPEndPoint epSR2 = new IPEndPoint(SR2IPInfo.ipAddress, (int)SR2IPInfo.port);

                                    socketSR2.Connect(epSR2);

                                    CLogIF.WriteDebugLine("Socket connected to " + socketSR2.RemoteEndPoint.ToString());

                                    sDebug = "Tx to SR2 message: 0x";

                                    if (SR2IPInfo.protocol == 0)
                                    {
                                        // Request data.
                                        bytReq = SR2Command.BuildDataReqCommand(SR2IPInfo.lastData, true);

                                        dtTimeout = DateTime.Now.AddSeconds(socketTimeOut);

                                        iRxCount = 0;
                                        // send each byte one at a time until last one when we send it with LF to terminate message
                                        for (int i = 0; i < bytReq.Length - 1; i++)
                                        {
                                            // Same byte-by-byte handshake as in SendCommand: every
                                            // byte except the last must be answered by exactly one
                                            // 0x41 within socketTimeOut.
                                            socketSR2.Send(new byte[] { bytReq[i] });
                                            sDebug += bytReq[i].ToString("X2");
                                            bytRx[0] = 0;
                                            dtTimeout = DateTime.Now.AddSeconds(socketTimeOut);
                                            iRxCount = 0;
                                            while (dtTimeout > DateTime.Now)
                                            {
                                                if (socketSR2.Available > 0)
                                                {
                                                    iRxCount = socketSR2.Receive(bytRx);
                                                    break;
                                                }
                                                Thread.Sleep(1);
                                            }
                                            if (dtTimeout < DateTime.Now)
                                            {
                                                CLogIF.WriteDebugLine("Timeout error waiting for 'A' from: " + SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString());
                                                break;
                                            }
                                            if (iRxCount != 1 || bytRx[0] != 0x41)
                                            {
                                                CLogIF.WriteEventLogEntry("Error sending Request data command to: " + SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString() + " Data: " + bytRx[0].ToString(), EventLogEntryType.Warning, 2012);
                                                break;
                                            }
                                        }

                                        // A failed handshake abandons this attempt and starts the
                                        // next one on a new socket, without changing
                                        // connectionFails.
                                        if (dtTimeout < DateTime.Now || iRxCount != 1 || bytRx[0] != 0x41)
                                        {
                                            if (socketSR2.Connected)
                                            {
                                                socketSR2.Shutdown(SocketShutdown.Both);
                                            }
                                            continue;
                                        }

                                        socketSR2.Send(new byte[] { bytReq[bytReq.Length - 1] });
                                        sDebug += bytReq[bytReq.Length - 1].ToString("X2");
                                        CLogIF.WriteDebugLine(sDebug);

                                        // Wait for the command reply.
                                        dtTimeout = DateTime.Now.AddSeconds(socketTimeOut);
                                        iRxCount = 0;
                                        // The first chunk after the request holds a two-byte
                                        // command reply, which may be followed directly by slot
                                        // data.
                                        while (dtTimeout > DateTime.Now)
                                        {
                                            if (socketSR2.Available > 0)
                                            {
                                                iRxCount = socketSR2.Receive(bytRx);
                                                break;
                                            }
                                            Thread.Sleep(1);
                                        }
                                        if (dtTimeout < DateTime.Now)
                                        {
                                            CLogIF.WriteDebugLine("Timeout error waiting for reply from: " + SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString());
                                            if (socketSR2.Connected)
                                            {
                                                socketSR2.Shutdown(SocketShutdown.Both);
                                            }
                                            continue;
                                        }

                                        // Only the first two bytes, the command reply, are logged
                                        // as ASCII.
                                        int iMaxData = iRxCount > 2 ? 2 : iRxCount;
                                        CLogIF.WriteDebugLine("Rx from SR2 message: " + Encoding.ASCII.GetString(bytRx, 0, iMaxData).TrimEnd('\0'));

                                        // HasDownloadData decides from the reply whether slot data
                                        // follows; if it does not, no messages are taken but the
                                        // device still counts as reachable below.
                                        if (SR2Command.HasDownloadData(bytRx))
                                        {
                                            sDebug = "Rx from SR2 message: 0x";
                                            // Slot data following the command reply.
                                            if (iRxCount > 2)
                                            {
                                                for (int i = 2; i < iRxCount; i++)
                                                {
                                                    sDebug += bytRx[i].ToString("X2");
                                                }
                                                // Any bytes after the two-byte reply are kept as the
                                                // start of the data. For example, a first chunk of
                                                // 10 bytes puts bytes 2 to 9, eight bytes, into
                                                // bytData.
                                                Array.Resize(ref bytData, iRxCount - 2);
                                                Array.Copy(bytRx, 2, bytData, 0, iRxCount - 2);
                                                CLogIF.WriteDebugLine(sDebug);
                                                sDebug = string.Empty;
                                            }

                                            // Collect data until the terminator is found.
                                            dtTimeout = DateTime.Now.AddSeconds(socketTimeOut);
                                            // Reading goes on until there are at least six bytes
                                            // and the 6th, 5th, 4th and 3rd bytes from the end are
                                            // all 0xFE. For example, data ending in FE FE FE FE 12
                                            // 34 stops the loop; the last two bytes are not
                                            // checked.
                                            while ((bytData.Length < 6) || (bytData[bytData.Length - 6] != 0xfe) || (bytData[bytData.Length - 5] != 0xfe) || (bytData[bytData.Length - 4] != 0xfe) || (bytData[bytData.Length - 3] != 0xfe))
                                            {
                                                if (socketSR2.Available > 0)
                                                {
                                                    iRxCount = socketSR2.Receive(bytRx);
                                                    for (int i = 0; i < iRxCount; i++)
                                                    {
                                                        sDebug += bytRx[i].ToString("X2");
                                                    }
                                                    Array.Resize(ref bytData, bytData.Length + iRxCount);
                                                    Array.Copy(bytRx, 0, bytData, bytData.Length - iRxCount, iRxCount);
                                                    // The deadline restarts after every chunk, so a long
                                                    // download only times out after socketTimeOut
                                                    // seconds of silence.
                                                    dtTimeout = DateTime.Now.AddSeconds(socketTimeOut);
                                                    CLogIF.WriteDebugLine(sDebug);
                                                    sDebug = string.Empty;
                                                }
                                                else
                                                {
                                                    if (DateTime.Now > dtTimeout)
                                                    {
                                                        CLogIF.WriteDebugLine("SR2 data timeout. SR2 terminator not detected in data stream from: " + SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString());
                                                        break;
                                                    }
                                                    Thread.Sleep(1);
                                                }
                                            }

                                            // A deadline still ahead means the terminator ended
                                            // the loop and not the timeout. Only then are the
                                            // messages extracted and the retry loop stopped.
                                            if (dtTimeout > DateTime.Now)
                                            {
                                                bSent = true;   // received so do not retry.
                                                ExtractExtendableMessage(bytData, bytData.Length, SR2Group, SR2IPInfo.ipAddress, ref PIDMessages);
                                            }
                                        }

                                        // On success, a device that had never worked (-1) raises
                                        // DeviceUp, and one that had reached the lower failure
                                        // bound raises DeviceWorking. Counts between 1 and the
                                        // bound are cleared without any status block.
                                        if (SR2IPInfo.connectionFails < 0)
                                        {
                                            DeviceUp(SR2Group.sGroupID, SR2IPInfo.ipAddress);
                                        }
                                        else if (SR2IPInfo.connectionFails >= iLowerBoundConnectionFails)
                                        {
                                            DeviceWorking(SR2Group.sGroupID, SR2IPInfo.ipAddress);
                                        }
                                        SR2IPInfo.connectionFails = 0;
                                    }
                                    // Reached after both the exchange and for UnKnown devices, so
                                    // every attempt that gets this far shuts the socket down
                                    // before it is disposed.
                                    socketSR2.Shutdown(SocketShutdown.Both);
                                }
                                catch (SocketException Ex)
                                {
                                    // timeout -11002 must catch before less specific ex
                                    if (Ex.SocketErrorCode == SocketError.TimedOut ||
                                        Ex.SocketErrorCode == SocketError.ConnectionRefused ||
                                        Ex.SocketErrorCode == SocketError.HostUnreachable)
                                    {
                                        // Same counting and reporting as in SyncClocks, but with
                                        // event IDs 2003 and 2103 so poll failures can be told
                                        // apart from sync failures.
                                        if (SR2IPInfo.connectionFails < 0)
                                        {
                                            SR2IPInfo.connectionFails = 1;
                                        }
                                        else if (SR2IPInfo.connectionFails < int.MaxValue)
                                        {
                                            SR2IPInfo.connectionFails++;
                                        }

                                        if (SR2IPInfo.connectionFails == iLowerBoundConnectionFails)
                                        {
                                            DeviceError(SR2Group.sGroupID, SR2IPInfo.ipAddress, "SR2 error: " + Ex.Message);
                                        }
                                        if (SR2IPInfo.connectionFails >= iLowerBoundConnectionFails && SR2IPInfo.connectionFails < iUpperBoundConnectionFails)
                                        {
                                            CLogIF.WriteEventLogEntry("Consecutive fail: " + SR2IPInfo.connectionFails.ToString()
                                                + System.Environment.NewLine + "SR2: " + SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString() + " Exception: " + Ex.Message, EventLogEntryType.Warning, 2003);
                                        }
                                        else if (SR2IPInfo.connectionFails == iUpperBoundConnectionFails)
                                        {
                                            CLogIF.WriteEventLogEntry("Event log consecutive fail reporting limit reached: " + SR2IPInfo.connectionFails.ToString()
                                                + System.Environment.NewLine + "SR2: " + SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString() + " Exception: " + Ex.Message, EventLogEntryType.Warning, 2103);
                                        }
                                        else
                                        {
                                            CLogIF.WriteDebugLine("Consecutive fail: " + SR2IPInfo.connectionFails.ToString()
                                                + System.Environment.NewLine + "SR2: " + SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString() + " Exception: " + Ex.Message);
                                        }
                                    }
                                    else
                                    {
                                        CLogIF.WriteEventLogEntry("SR2: " + SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString() + " Exception: " + Ex.Message, EventLogEntryType.Error, 2003);
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Releases the device whether its attempts succeeded or not.
                        ClearConnection(SR2IPInfo);
                    }
                }

                // The XML is built once per group after all devices have been read; a group that
                // produced no new messages sends nothing.
                if (PIDMessages.Count > 0)
                {
                    ConvertMessages(SR2Group, PIDMessages);
                }
                else
                {

                    CLogIF.WriteDebugLine("Message has no data!");

                }

                if (SR2Group.SR2IPInfo.Count == 0)
                {
                    CLogIF.WriteDebugLine("SR2 Group: " + SR2Group.sGroupID + " contains no IP addresses.");
                }
            }
            catch (ArgumentNullException Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, EventLogEntryType.Error, 2003);
            }
            catch (SocketException Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, EventLogEntryType.Error, 2003);
            }
            catch (InvalidOperationException Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, EventLogEntryType.Error, 2003);
            }
        }

        /// <see cref="SR2CommandPrcesor Exceptions">
        /// System.ArgumentNullException,
        /// System.Net.Sockets.SocketException,
        /// System.NotSupportedException
        /// </see>
        private bool SendCommand(byte[] bytTx, Socket socketSR2, bool bLogErrors, bool bExpectReply, out byte[] bytReply)
        {
            // Sends bytTx with the 'A' handshake for every byte except the last, and returns true
            // once the last byte is sent. If bExpectReply is true, it also waits for the first
            // reply chunk and copies that into bytReply. A timeout, a bad acknowledgement or a
            // SocketException returns false, with logging only when bLogErrors is set. Every path
            // that returns shuts down the socket, except the reply path.
            byte[] bytRx = new byte[16384];
            IPEndPoint epSR2 = (IPEndPoint)socketSR2.RemoteEndPoint;
            bytReply = null;
            try
            {
                string sDebug = "Tx to SR2 message: 0x";
                DateTime dtTimeout = DateTime.Now.AddSeconds(socketTimeOut);
                int iRxCount = 0;
                for (int i = 0; i < bytTx.Length - 1; i++)
                {
                    // Each byte goes out as its own send, and the next one is only sent after the
                    // device acknowledges it.
                    socketSR2.Send(new byte[] { bytTx[i] });
                    sDebug += bytTx[i].ToString("X2");
                    bytRx[0] = 0;
                    dtTimeout = DateTime.Now.AddSeconds(socketTimeOut);
                    iRxCount = 0;
                    while (dtTimeout > DateTime.Now)
                    {
                        if (socketSR2.Available > 0)
                        {
                            iRxCount = socketSR2.Receive(bytRx);
                            break;
                        }
                        Thread.Sleep(1);
                    }
                    if (dtTimeout < DateTime.Now)
                    {
                        if (bLogErrors)
                        {
                            CLogIF.WriteDebugLine("Timeout error waiting for 'A' from: " + socketSR2.RemoteEndPoint.ToString());
                        }
                        break;
                    }
                    // The acknowledgement must be exactly one byte, 0x41.
                    if (iRxCount != 1 || bytRx[0] != 0x41)
                    {
                        if (bLogErrors)
                        {
                            CLogIF.WriteEventLogEntry("Error sending command to: " + socketSR2.RemoteEndPoint.ToString() + " Data: " + bytRx[0].ToString(), EventLogEntryType.Warning, 2012);
                        }
                        break;
                    }
                }

                // With a one-byte or empty command the loop never runs, iRxCount stays 0, and the
                // method returns false here without sending anything.
                if (dtTimeout < DateTime.Now || iRxCount != 1 || bytRx[0] != 0x41)
                {
                    if (socketSR2.Connected)
                    {
                        socketSR2.Shutdown(SocketShutdown.Both);
                    }
                    return false;
                }

                socketSR2.Send(new byte[] { bytTx[bytTx.Length - 1] });
                sDebug += bytTx[bytTx.Length - 1].ToString("X2");
                CLogIF.WriteDebugLine(sDebug);

                // Write commands expect no reply. The short sleep before shutting down comes right
                // after the final byte is sent.
                if (!bExpectReply)
                {
                    Thread.Sleep(1);
                    socketSR2.Shutdown(SocketShutdown.Both);
                    return true;
                }

                //wait for command trailer, then date time
                dtTimeout = DateTime.Now.AddSeconds(socketTimeOut);
                iRxCount = 0;
                // Only the first chunk that arrives is returned, however much the device sends
                // after it.
                while (dtTimeout > DateTime.Now)
                {
                    if (socketSR2.Available > 0)
                    {
                        iRxCount = socketSR2.Receive(bytRx);
                        break;
                    }
                    Thread.Sleep(1);
                }
                if (dtTimeout < DateTime.Now)
                {
                    if (bLogErrors)
                    {
                        CLogIF.WriteDebugLine("Timeout error waiting for reply from: " + ((IPEndPoint)socketSR2.RemoteEndPoint).Address.ToString());
                    }
                    if (socketSR2.Connected)
                    {
                        socketSR2.Shutdown(SocketShutdown.Both);
                    }
                    return false;
                }

                // bytReply is sized to exactly the bytes received.
                bytReply = new byte[iRxCount];
                Array.Copy(bytRx, bytReply, iRxCount);
                return true;
            }
            catch (SocketException Ex)
            {
                // Socket errors are turned into a false return, so callers see one failure result
                // for timeouts, bad acknowledgements and socket errors alike.
                if (bLogErrors)
                {
                    CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, EventLogEntryType.Error, 2008);
                }
                return false;
            }
        }

        /// <see cref="SR2CommandPrcesor Exceptions">
        /// System.ArgumentException,
        /// System.Net.Sockets.SocketException,
        /// System.Collections.Generic.KeyNotFoundException,
        /// System.NotImplementedException
        /// </see>
        private void ClearConnection(EndPoint sr2EndPoint)
        {
            // Casts to IPEndPoint; an EndPoint of any other type throws InvalidCastException.
            ClearConnection((IPEndPoint) sr2EndPoint);
        }

        /// <see cref="SR2CommandPrcesor Exceptions">
        /// System.ArgumentException,
        /// System.Net.Sockets.SocketException,
        /// System.Collections.Generic.KeyNotFoundException,
        /// System.NotImplementedException
        /// </see>
        private void ClearConnection(IPEndPoint sr2EndPoint)
        {
            // The 100 ms pause runs before the device is released, even when the endpoint matches
            // no configured device.
            Thread.Sleep(100);

            foreach (CSR2Group SR2Group in SR2Groups)
            {
                // Matches on address and port, and releases only the first match across all
                // groups.
                foreach (CSR2IPInfomation SR2IPInfo in from w in SR2Group.SR2IPInfo where w.ipAddress == sr2EndPoint.Address && w.port == sr2EndPoint.Port select w)
                {
                    ClearConnection(SR2IPInfo);
                    return;
                }
            }
        }

        private void ClearConnection(CSR2IPInfomation SR2IPInfo)
        {
            // The lock is taken again in SetRecovery on the same object, which works because
            // Monitor locks are re-entrant on one thread.
            lock (SR2IPInfo)
            {
                SetRecovery(SR2IPInfo);

                // MinValue marks the device as having no live holder. The timeout test in
                // AwaitAndSetConnection is therefore true straight after a release.
                SR2IPInfo.connectionTimeout = DateTime.MinValue;
            }
        }

        /// <exception cref="SR2CommandPrcesor Exceptions">
        /// System.ArgumentException,
        /// System.Net.Sockets.SocketException,
        /// System.Collections.Generic.KeyNotFoundException,
        /// System.NotImplementedException
        /// </exception>
        private void AwaitAndSetConnection(IPEndPoint sr2EndPoint)
        {
            // The first configured device with the same address and port is the one that gets
            // marked in use.
            foreach (CSR2Group SR2Group in SR2Groups)
            {
                foreach (CSR2IPInfomation SR2IPInfo in from w in SR2Group.SR2IPInfo where w.ipAddress == sr2EndPoint.Address && w.port == sr2EndPoint.Port select w)
                {
                    AwaitAndSetConnection(SR2IPInfo);
                    return;
                }
            }
            // An endpoint that is not in the configured groups is only logged, and no waiting
            // takes place.
            CLogIF.WriteDebugLine("Await not found " + sr2EndPoint.Address + "  " + sr2EndPoint.Port);
        }

        private void AwaitAndSetConnection(CSR2IPInfomation SR2IPInfo)
        {
            // Polls every 500 ms until the device can be taken. The check and the update happen
            // under one lock, so two threads cannot both take the device in the same pass.
            while (true)
            {
                lock (SR2IPInfo)
                {
                    // The device can be taken when it is free (not connected and past its recovery
                    // time) or when its connectionTimeout has run out. Because a release sets
                    // connectionTimeout to MinValue, the loop in practice only waits while a
                    // holder's deadline is still ahead.
                    if (!WaitRecovery(SR2IPInfo) || SR2IPInfo.connectionTimeout <= DateTime.Now)
                    {
                        // Extend the connection timeout time, 1 minute.
                        if (SR2IPInfo.connectionTimeout < DateTime.Now.AddMinutes(1))
                        {
                            // The deadline is only ever pushed forward. A deadline 30 seconds away
                            // becomes one minute away, while a 30-minute deadline set by
                            // ReadSR2Group is left as it is.
                            SR2IPInfo.connectionTimeout = DateTime.Now.AddMinutes(1);
                        }

                        SR2IPInfo.connected = true;
                        break;
                    }
                }
                Thread.Sleep(500);
            }
        }

        /// <exception cref="SR2CommandPrcesor Exceptions">
        /// System.ArgumentException
        /// </exception>
        private void ExtractExtendableMessage(byte[] bytRx, int iRxCount, CSR2Group SR2Group, IPAddress IpAddress, ref CPIDMessages PIDMessages)
        {
            // Splits the downloaded bytes into 8-byte messages, or 16-byte ones when bExtendedData
            // is set, and decodes each one with SR2Command.ReadMessage. Messages already seen in
            // this pass, or matching the group's last valid message for the same ID, are dropped.
            // Messages not newer than the device's lastData are also dropped, and the rest go into
            // PIDMessages. At the end, lastData moves forward to the newest message time seen.
            Boolean bDuplicate;

            // need to buffer discard duplicates. check that base station resets will keep the readings flowing
            CSR2IPInfomation SR2IPInfo = (from s in (from w in SR2Group.SR2IPInfo where w.ipAddress == IpAddress select w) select s).FirstOrDefault();
            // Keeps a running maximum. lastData itself stays unchanged until the end, so every
            // message in this batch is compared against the value from before the read.
            DateTime dbDateLast = SR2IPInfo.lastData;

            int iSRByte = 0;
  
            string sDebug = "";

            try
            {
                // A message can start at any offset up to iRxCount - 8. For example, with 24
                // bytes, a normal message at 0 moves to 8, an extended one at 8 moves to 24, and
                // the loop ends because 24 is past 16.
                while (iSRByte <= iRxCount - 8)
                {
                    CReceiverMessage.Message message = new CReceiverMessage.Message();
                    if (SR2Command.ReadMessage(bytRx, iSRByte, SR2IPInfo.ipAddress.ToString(), SR2IPInfo.port, out message))
                    {

                        bDuplicate = false;

                        // IDs already in this pass are compared with every message kept for that
                        // ID; IDs that are new to this pass are compared with the group's last
                        // valid message instead.
                        bool bContains = PIDMessages.ContainsKey(message.iID);
                        if (bContains)
                        {
                            foreach (CReceiverMessage.Message pMessage in PIDMessages[message.iID])
                            {
                                if (IsDuplicate(pMessage, message))
                                {
                                    bDuplicate = true;
                                    sDebug = "Duplicate ID: ";
                                    int iTest = pMessage.iID;
                                    CLogIF.WriteDebugLine(sDebug + iTest.ToString());
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // The first message for an ID in a group is stored as the reference
                            // and is never treated as a duplicate.
                            if (!LastValidMessageMessage.ContainsKey(SR2Group.sGroupID))
                            {
                                LastValidMessageMessage.TryAdd(SR2Group.sGroupID, new SortedList<int, CReceiverMessage.Message>()); 
                                LastValidMessageMessage[SR2Group.sGroupID].Add(message.iID, message);
                            }
                            else if (!LastValidMessageMessage[SR2Group.sGroupID].ContainsKey(message.iID))
                            {
                                LastValidMessageMessage[SR2Group.sGroupID].Add(message.iID, message);
                            }
                            else
                            {
                                bDuplicate = IsDuplicate(LastValidMessageMessage[SR2Group.sGroupID][message.iID], message);
                            }
                        }

                        // The reference for each ID moves to the newest message time, whether or
                        // not that message was a duplicate.
                        if (message.dateTime > LastValidMessageMessage[SR2Group.sGroupID][message.iID].dateTime)
                        {
                            LastValidMessageMessage[SR2Group.sGroupID][message.iID] = message;
                        }

                        if (message.dateTime > dbDateLast)
                        {
                            dbDateLast = message.dateTime;
                        }

                        if (!bDuplicate)
                        {

                            CLogIF.WriteDebugLine("New message from PID: " + message.iID.ToString(CultureInfo.InvariantCulture));

                            // The comparison is strict, so a message dated exactly at lastData is
                            // ignored as old.
                            if (SR2IPInfo.lastData < message.dateTime)
                            { 
                                if (!bContains)
                                {
                                    List<CReceiverMessage.Message> lMessage = new List<CReceiverMessage.Message>();
                                    PIDMessages.Add(message.iID, lMessage);
                                }
                                PIDMessages[message.iID].Add(message);
                            }
                            else
                            {
                                CLogIF.WriteDebugLine("SR2 " + SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString() + " data is dated " + message.dateTime.ToString("G") + " & older than " + SR2IPInfo.lastData.ToString("G") + " so ignoring.");
                            }
                        }
                    }

                    // Move buffer on to next message.
                    iSRByte += message.bExtendedData ? 16 : 8;  // advance 8/16 characters to next msg boundary
                }

                // The newest time is saved only after the whole buffer has been walked; it becomes
                // the starting point for the next request and is written out by Dispose.
                if (dbDateLast > SR2IPInfo.lastData)
                {
                    SR2IPInfo.lastData = dbDateLast;
                }
            }
            catch (ArgumentException Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, EventLogEntryType.Error, 2004);
            }
        }

        /// <see cref="CSR2CommandPrcesor Exceptions">
        /// System.ArgumentException
        /// </see>
        private Boolean IsDuplicate(CReceiverMessage.Message Message1, CReceiverMessage.Message Message2)
        {
            // ignore new duplicates

            // Check data not sample count or u8Clock
            // Area
            // during extended Tx can lose sample StartM2M StopM2M or Samples, but repeat shots area the same as less scatter
            try
            {
                // Two messages count as the same reading when their ID, type, extended flag, time
                // (±5 s for Data, exact for other types) and data bytes all match.
                if (Message1.iID != Message2.iID)
                {
                    return false;
                }

                if (Message1.eMessageType != Message2.eMessageType)
                {
                    return false;
                }

                if (Message1.bExtendedData != Message2.bExtendedData)
                {
                    return false;
                }

                // For example, Data at 12:00:00 and 12:00:04 can match, but 12:00:06 cannot.
                if (Message1.eMessageType == CReceiverMessage.MessageType.Data)
                {
                    // longer SR2 reply time on data, so use (+/- 5 seconds)
                    if (Message1.dateTime < Message2.dateTime.AddSeconds(-5) || Message1.dateTime > Message2.dateTime.AddSeconds(5))
                    {
                        return false;
                    }
                }
                else if (Message1.dateTime != Message2.dateTime)
                {
                    return false;
                }

                // The byte comparison runs over Message1's data length.
                for (int i = 0; i < Message1.bytData.Length; i++)
                {
                    if (Message1.bytData[i] != Message2.bytData[i])
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (ArgumentException Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, EventLogEntryType.Error, 2015);
                return false;
            }
        }

#pragma warning disable 168
        /// <see cref="SR2CommandPrcesor Exceptions">
        /// System.ArgumentException,
        /// System.InvalidOperationException,
        /// System.NullReferenceException,
        /// System.Xml.XmlException
        /// </see>
        private void ConvertMessages(CSR2Group SR2Group, CPIDMessages PIDMessages)
        {


            // Builds one SRDATA document for the group, containing a DATA or STATUS element per
            // message with its time T, its PID and its bytes as C1, C2 and so on. The document is
            // then handed to evProcessXMLData together with the group ID. Errors while writing are
            // logged, and nothing is delivered for that pass.
            if (PIDMessages.Count == 0)
            {
                return;
            }


            MemoryStream memoryStream = null;
            XmlWriterSettings xmlwritersettings;
            XmlWriter xmlwriter = null;
            try
            {
                // The source for all XML sub-conversions
                memoryStream = new MemoryStream();

                // XML conversion settings
                xmlwritersettings = new XmlWriterSettings();
                xmlwritersettings.ConformanceLevel = ConformanceLevel.Auto;
                xmlwritersettings.OmitXmlDeclaration = true;
                // NewLineHandling.Replace makes the writer use "\n\r" for every line break it
                // writes.
                xmlwritersettings.NewLineChars = "\n\r";   // for chart wizard animation
                xmlwritersettings.NewLineHandling = NewLineHandling.Replace;
                xmlwritersettings.Encoding = Encoding.ASCII;

                // Disposing the writer flushes it. The default XmlWriterSettings.CloseOutput is
                // false, so the memory stream stays open for the delegate call below.
                using (xmlwriter = XmlWriter.Create(memoryStream, xmlwritersettings))
                {
                    xmlwriter.WriteStartDocument();
                    xmlwriter.WriteStartElement("SRDATA");
                    xmlwriter.WriteElementString("SRGROUPID", SR2Group.sGroupID);

                    foreach (KeyValuePair<int, List<CReceiverMessage.Message>> pair in PIDMessages)
                    {
                        // Each PID's messages are sorted oldest first, so they appear in time
                        // order in the output.
                        pair.Value.Sort(CompareByDate);

                        foreach (CReceiverMessage.Message message in pair.Value)
                        {
                            if (message.eMessageType == CReceiverMessage.MessageType.Data)
                            {
                                xmlwriter.WriteStartElement("DATA");
                            }
                            else
                            {
                                xmlwriter.WriteStartElement("STATUS");
                            }
                            xmlwriter.WriteStartElement("T");
                            xmlwriter.WriteValue(message.dateTime);
                            xmlwriter.WriteEndElement();

                            xmlwriter.WriteElementString("PID", message.iID.ToString(CultureInfo.InvariantCulture));

                            // Element names are 1-based: bytData[0] is written as C1, and a 4-byte
                            // message gives C1 to C4.
                            for (int i = 0; i < message.bytData.Length; i++)
                            {
                                xmlwriter.WriteElementString("C" + (i + 1).ToString(CultureInfo.InvariantCulture), message.bytData[i].ToString(CultureInfo.InvariantCulture));
                            }

                            xmlwriter.WriteEndElement();
                        }
                    }

                    xmlwriter.WriteEndElement();
                    xmlwriter.WriteEndDocument();
                    xmlwriter.Flush();
                }

                // The stream is handed over after writing without being rewound; the handler
                // receives it in that state together with the group ID.
                evProcessXMLData(memoryStream, SR2Group.sGroupID);
            }
            // thrown when an invalid encoding is specified 
            catch (ArgumentException Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, EventLogEntryType.Error, 2005);
                return;
            }
            // thrown when method cannot be called for current state
            catch (InvalidOperationException Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, EventLogEntryType.Error, 2005);
                return;
            }
            catch (NullReferenceException Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, EventLogEntryType.Error, 2005);
                return;
            }
        }
#pragma warning restore 168

        /// <summary>
        /// Comparison for List.Sort that orders messages by ascending dateTime.
        /// </summary>
        private int CompareByDate(CReceiverMessage.Message Msg1, CReceiverMessage.Message Msg2)
        {
            return Msg1.dateTime.CompareTo(Msg2.dateTime);
        }

        /// <summary>
        /// Per-device state, shared by ticks, SyncClocks, ReadSR2Group and CommandHandler. The
        /// instance itself is the lock object for the connection fields.
        /// </summary>
        internal class CSR2IPInfomation
        {
            /// <summary>
            /// volatile because WaitRecovery and ReadSR2Group read it without taking the lock.
            /// </summary>
            internal volatile Boolean connected;
            internal bool syncClock = false;
            /// <summary>
            /// The deadline until which the current holder keeps the device: one minute from
            /// AwaitAndSetConnection, 30 minutes in ReadSR2Group, and MinValue after a release.
            /// </summary>
            internal DateTime connectionTimeout;
            /// <summary>
            /// The time of the newest message accepted from this device. It is sent in the data
            /// request, persisted by Dispose, and restored on start if it is under a month old.
            /// </summary>
            internal DateTime lastData = DateTime.MinValue;
            internal PROTOCOL protocol;
            /// <summary>
            /// -1 means the device has never succeeded, 0 that it is working, and a positive value
            /// counts consecutive timeouts, refusals or unreachable-host errors.
            /// </summary>
            internal int connectionFails;     // add to datagateway or web xml connection fails
            internal IPAddress ipAddress;
            internal int port;
            /// <summary>
            /// The time until which WaitRecovery reports the device busy after SetRecovery.
            /// </summary>
            internal DateTime recovery;
        }

        internal class CSR2Group
        {
            /// <summary>
            /// The poll interval in ticks (seconds), at least 60 once loaded.
            /// </summary>
            internal int iInterval;
            /// <summary>
            /// The countdown to the next read, decremented once per tick with Interlocked.
            /// </summary>
            internal int iIntervalTimer;
            internal string sGroupID;
            /// <summary>
            /// Devices in this group, with at most one entry per address as checked when loading.
            /// </summary>
            internal List<CSR2IPInfomation> SR2IPInfo = new List<CSR2IPInfomation>();
        }

        /// <summary>
        /// The persisted history: group ID, then "address:port", then the last data time. It is
        /// serialized with DataContractSerializer on dispose and read back on start.
        /// </summary>
        internal class LastGroupDataDictionary: Dictionary<string, Dictionary<string, DateTime>>
        {

        }


        /// <see cref="SR2CommandPrcesor Exceptions">
        /// System.Net.Sockets.SocketException,
        /// System.InvalidOperationException,
        /// System.Security.Authentication.AuthenticationException
        /// </see>
        private void DeviceError(string sGroupID, IPAddress iPAddressSR2, string sError)
        {
            // Status block sent when a device reaches the lower failure bound, carrying the socket
            // error text.
            ServiceStatus(sGroupID, iPAddressSR2, "DeviceError", sError);
        }

        /// <see cref="SR2CommandPrcesor Exceptions">
        /// System.Net.Sockets.SocketException,
        /// System.InvalidOperationException,
        /// System.Security.Authentication.AuthenticationException
        /// </see>
        private void DeviceWorking(string sGroupID, IPAddress iPAddressSR2)
        {
            // Status block for a device that recovers after having reached the lower failure
            // bound.
            ServiceStatus(sGroupID, iPAddressSR2, "DeviceWorking", "SR2 connected.");
        }

        /// <see cref="SR2CommandPrcesor Exceptions">
        /// System.Net.Sockets.SocketException,
        /// System.InvalidOperationException,
        /// System.Security.Authentication.AuthenticationException
        /// </see>
        private void DeviceUp(string sGroupID, IPAddress iPAddressSR2)
        {
            // Status block for a device's first successful poll since startup.
            ServiceStatus(sGroupID, iPAddressSR2, "DeviceUp", "SR2 connected.");
        }

#pragma warning disable 168
        /// <see cref="SR2CommandPrcesor Exceptions">
        /// System.ArgumentException,
        /// System.InvalidOperationException,
        /// System.NullReferenceException,
        /// </see>
        private void ServiceStatus(string sGroupID, IPAddress iPAddressSR2, string sEvent, string sData)
        {

            // Builds an SVC_STATUS document with the service name, group, device address, event
            // name, UTC time and a DATA element. A null or empty sData gives an empty DATA
            // element. The document is delivered through the same delegate as measurement data,
            // and writer errors are logged only.
            try
            {
                // The source for all XML sub-conversions
                MemoryStream memoryStreamStatus = new MemoryStream();

                // XML conversion settings
                XmlWriterSettings xmlwritersettingsStatus = new XmlWriterSettings();
                xmlwritersettingsStatus.ConformanceLevel = ConformanceLevel.Auto;
                xmlwritersettingsStatus.OmitXmlDeclaration = true;
                xmlwritersettingsStatus.NewLineChars = "\n\r";   // for chart wizard animation
                xmlwritersettingsStatus.NewLineHandling = NewLineHandling.Replace;
                xmlwritersettingsStatus.Encoding = Encoding.ASCII;

                using (XmlWriter xmlwriterStatus = XmlWriter.Create(memoryStreamStatus, xmlwritersettingsStatus))
                {
                    xmlwriterStatus.WriteStartDocument();
                    xmlwriterStatus.WriteStartElement("SVC_STATUS");
                    xmlwriterStatus.WriteAttributeString("Name", sServiceName);
                    xmlwriterStatus.WriteElementString("SRGROUPID", sGroupID);
                    xmlwriterStatus.WriteElementString("DEVICEID", iPAddressSR2.ToString());
                    xmlwriterStatus.WriteElementString("EVENT", sEvent);
                    xmlwriterStatus.WriteStartElement("T");
                    xmlwriterStatus.WriteValue(DateTime.UtcNow);
                    xmlwriterStatus.WriteEndElement();
                    if (String.IsNullOrEmpty(sData))
                    {
                        xmlwriterStatus.WriteElementString("DATA", "");
                    }
                    else
                    {

                        xmlwriterStatus.WriteElementString("DATA", sData);
                    }
                    xmlwriterStatus.WriteEndElement();
                }

                // The fixed key takes the place of a group ID, so the handler receives status
                // blocks through the same path as data blocks.
                evProcessXMLData(memoryStreamStatus, "$ervice$tatus##");

            }
            // thrown when an invalid encoding is specified 
            catch (ArgumentException Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, EventLogEntryType.Error, 2016);
            }
            // thrown when method cannot be called for current state
            catch (InvalidOperationException Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, EventLogEntryType.Error, 2016);
            }
            catch (NullReferenceException Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, EventLogEntryType.Error, 2016);
            }
        }
#pragma warning restore 168

        /// <summary>
        /// SuppressFinalize stops the finalizer from saving the history a second time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The bDisposed guard makes the history save run once, whether it is started by
            // Dispose or by the finalizer.
            if (!bDisposed)
            {
                FileStream fileStream = null;
                // The timer is disposed first, so it stops raising ticks before the last data
                // times are collected.
                timerInterval.Dispose();

                // Save the time of the last data read from each SR2
                LastGroupDataDictionary LastGroupData = new LastGroupDataDictionary();
                try
                {
                    // Keys match what InitialiseSR2Groups looks up. A repeated group ID makes Add
                    // throw ArgumentException, which is logged, and then no file is written.
                    foreach (CSR2Group SR2Group in SR2Groups)
                    {
                        Dictionary<string, DateTime> lastData = new Dictionary<string, DateTime>();
                        foreach (CSR2IPInfomation SR2IPInfo in SR2Group.SR2IPInfo)
                        {
                            lastData.Add(SR2IPInfo.ipAddress.ToString() + ":" + SR2IPInfo.port.ToString(), SR2IPInfo.lastData);
                        }
                        LastGroupData.Add(SR2Group.sGroupID, lastData);
                    }

                    // File.Create replaces any existing history file with the current state.
                    fileStream = File.Create(ServicePaths.DataPaths.AppData + "LastGroupData.XML");
                    DataContractSerializer ser = new DataContractSerializer(typeof(LastGroupDataDictionary));
                    ser.WriteObject(fileStream, LastGroupData);
                }
                catch (ArgumentException Ex)
                {
                    CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, EventLogEntryType.Error, 2006);
                }
                catch (IOException Ex)
                {
                    CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, EventLogEntryType.Error, 2006);
                }
                catch (UnauthorizedAccessException Ex)
                {
                    CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, EventLogEntryType.Error, 2006);
                }
                catch (System.Runtime.Serialization.SerializationException Ex)
                {
                    CLogIF.WriteEventLogEntry(Ex.ToString() + " : " + Ex.Message, EventLogEntryType.Error, 2006);
                }
                finally
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                }
            }

            // bDisposed is set even if the save failed, so a second call does not retry it.
            GC.SuppressFinalize(this);
            bDisposed = true;
        }

        #endregion

        #region Private Data
        /// <summary>
        /// Protocol numbers from the settings file: 0 is the only protocol that SyncClocks and
        /// ReadSR2Group talk to, and every other value becomes UnKnown.
        /// </summary>
        internal enum PROTOCOL: byte
        {
            ExtendableMessage = 0,
            UnKnown = 1
        }

        // Auto Reset Event to wait on SR2CommandInfoList so that we can send wait for send an acknowlegde befor sending another character
        private readonly AutoResetEvent areSR2CommandInfoList = new AutoResetEvent(true);

        private const int MAX_RETRIES = 10;

        private Boolean bDisposed = false;

        /// <summary>
        /// Per group ID, the newest message seen for each PID. It lasts across reads, so a message
        /// repeated in a later download is recognised as a duplicate.
        /// </summary>
        private readonly ConcurrentDictionary<string, SortedList<int, CReceiverMessage.Message>> LastValidMessageMessage = new ConcurrentDictionary<string, SortedList<int, CReceiverMessage.Message>>();

        /// <summary>
        /// Consecutive failure counts at which DeviceError fires and event log warnings begin
        /// (lower), and at which warnings stop (upper).
        /// </summary>
        private int iLowerBoundConnectionFails;
        private int iUpperBoundConnectionFails;

        // Commands waiting to be sent or resent to an SR2
        private readonly ConcurrentQueue<CSR2CommandInfo> SR2CommandInfoList = new ConcurrentQueue<CSR2CommandInfo>();

        /// <summary>
        /// Replaced wholesale by InitialiseSR2Groups, and iterated on tick threads and in the
        /// ClearConnection and AwaitAndSetConnection lookups.
        /// </summary>
        private List<CSR2Group> SR2Groups = new List<CSR2Group>();

        /// <summary>
        /// Builds the device commands and decodes replies. It is set only while loading the
        /// settings file.
        /// </summary>
        private CSR2Command SR2Command;

        /// <summary>
        /// Written as the Name attribute of status blocks; Setup.XML can override it.
        /// </summary>
        private string sServiceName = "EMSSR2Service";

        /// <summary>
        /// Fires every 1000 ms; each Elapsed event starts a new thread that runs SR2IntervalTick.
        /// </summary>
        private readonly System.Timers.Timer timerInterval = new System.Timers.Timer();

        /// <summary>
        /// Seconds allowed for each acknowledgement, reply or data chunk. Setup.XML can override
        /// it.
        /// </summary>
        private int socketTimeOut = 15;

        /// <summary>
        /// 30 minutes after construction. Its time of day is used as the clock-sync time until
        /// startUp is cleared.
        /// </summary>
        private DateTime startUpTime = DateTime.Now.AddMinutes(30);
        /// <summary>
        /// Cleared after the first clock sync completes, which moves the daily sync to midnight.
        /// </summary>
        private Boolean startUp = true;
        #endregion


        #region Async Data Delivery to Client
        // Called with each XML data or status block generated from the SR2 data
        private event ProcessXMLDataDelegate evProcessXMLData;
        #endregion
    }
}
