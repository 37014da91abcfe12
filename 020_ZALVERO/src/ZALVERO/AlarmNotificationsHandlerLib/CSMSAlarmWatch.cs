/*
 * Drives a USB-attached SMS modem over a serial link owned by a Comms.CComms object, using text AT
 * commands to configure it, poll and delete stored incoming messages, and send outgoing texts.
 * Received bytes are appended by the serial receive callback to a shared buffer with a running
 * count, and each command routine clears that count, writes a command, then polls the buffer until
 * an expected reply appears or a deadline passes. An AutoResetEvent lets one exchange use the
 * modem at a time: initialisation, inbox polling and sending each wait on it, and a one-shot
 * release timer sets it again some seconds after each exchange ends. Windows device-change
 * notifications and a once-a-minute timer trigger reconnection and inbox polling, while failed
 * sends go onto a retry list that is replayed every 15 seconds until each entry expires. Results
 * and status changes reach the owner through the comms-status event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Collections;
using System.Threading;
using System.Security.Permissions;
using System.Timers;
using System.Diagnostics;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Globalization;
using Microsoft.Win32.SafeHandles;

namespace ZALVERO.AlarmNotificationsHandlerLib {

    /// <summary>
    /// Implements ISMSHardware for one modem; the public entry points are the SendSMS overloads,
    /// SendTestSMS, CancelSMS, DeviceEvent and Dispose, and most work runs on worker or timer
    /// threads that share the fields below.
    /// </summary>
    public class CSMSAlarmWatch : ISMSHardware, IDisposable
    {
        /// <summary>
        /// Matched against the uppercased device-interface name in DeviceEvent, so the comparison
        /// ignores case in the broadcast name.
        /// </summary>
        private const string FTDI_ID_STRING = "USB#VID_0403&PID_6001";
        private const string SHOCKLOG_ID_STRING = "USB#VID_0403&PID_B960";
        /// <summary>
        /// On device-interface removal, a broadcast counts only when its class GUID is neither this
        /// one nor COMPORT_DEV_GUID.
        /// </summary>
        private readonly Guid PORTS_CLASS_GUID = new Guid("{4D36E978-E325-11CE-BFC1-08002BE10318}");
        private readonly Guid COMPORT_DEV_GUID = new Guid("{86e0d1e0-8089-11d0-9ce4-08003e301f73}");
        private const int DIGCF_PRESENT = 0x00000002;
        /// <summary>
        /// Compared with the WParam passed to DeviceEvent; pending and complete removal share one
        /// branch.
        /// </summary>
        private const int DBT_DEVICEREMOVEPENDING = 0x8003;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVNODES_CHANGED = 0x0007;
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DEVICE_NOTIFY_WINDOW_HANDLE = 0x00000000;
        private const int DEVICE_NOTIFY_ALL_INTERFACE_CLASSES = 0x00000004;
        /// <summary>
        /// Largest number of pending bytes one DataReceived call will take; more than this raises
        /// an overflow error and discards everything buffered so far.
        /// </summary>
        private const int MAX_BUFFER = 8192;  //Read Buffer size
        /// <summary>
        /// Passed to the CSMSMessage base constructor for every retry message and returned by
        /// MaxMessageLength.
        /// </summary>
        internal const int MAX_MSG_LENGTH = 200;
        /// <summary>
        /// Written only by ErrorReceived, which builds a new instance for each report.
        /// </summary>
        private CCommsStatusEventArgs commsStatusEventArgs;
        /// <summary>
        /// Debounce state for DeviceEvent: a notification with the same WParam as iLastWndMsg is
        /// ignored while dtLastWndMsg is still in the future, and each handled branch pushes
        /// dtLastWndMsg two seconds ahead.
        /// </summary>
        private int iLastWndMsg;
        private DateTime dtLastWndMsg = DateTime.MinValue;
        /// <summary>
        /// Starts signalled so the first waiter gets through at once. InititialiseConnection,
        /// SendMessage and ProcessReceivedSMS (outside initialisation) consume it;
        /// CommsReleaseTimeoutCallback, Disconnect, DelayedInititialiseConnection and Dispose set
        /// it again.
        /// </summary>
        private AutoResetEvent areComms = new AutoResetEvent(true);
        /// <summary>
        /// Also used as the lock object; every read or change of the list happens inside
        /// lock(RetryMessages), except the empty check at the top of CancelSMS.
        /// </summary>
        private List<CRetryMessage> RetryMessages = new List<CRetryMessage>();
        private Comms.CComms Comms;
        /// <summary>
        /// Used as seconds both for the AT_OKCommand reply deadline and for the release-timer delay
        /// after a successful exchange; halved by integer division it gives the 5-second waits in
        /// ProcessReceivedSMS.
        /// </summary>
        private const Int32 COMMAND_DELAY = 10;  //duration of timer waiting for response to AT commands. Start on command send, stop on response.
        /// <summary>
        /// Used as seconds for the release-timer delay after an error, but AT_OKCommand also uses
        /// it as the millisecond sleep between checks of the receive buffer.
        /// </summary>
        private const Int32 COMMAND_ERR_DELAY = 100;  //duration of timer waiting for response to AT commands. Start on command send, stop on response.
        private const Int32 SMS_SEND_DELAY = 10;  //duration of timer waiting for AT+CMGS response after send SMS command.
        /// <summary>
        /// Compared as iErrorCount &gt; ERR_LMT, so event-log writes and Failed reports start only
        /// at the sixth consecutive failure.
        /// </summary>
        private const Int32 ERR_LMT = 5;  //If a maximum of iErrLmt subsequent errors happen. Assume AlarmWatch fault.  Write error to event log
        private Boolean bAlarmWatchError = false;
        /// <summary>
        /// Setting true adds one to iErrorCount and setting false zeroes it, so iErrorCount counts
        /// consecutive failures; CommsReleaseTimeoutCallback writes the backing field directly and
        /// so clears the flag without resetting that count.
        /// </summary>
        private Boolean AlarmWatchError
        {
            get
            {
                return bAlarmWatchError;
            }
            set
            {
                bAlarmWatchError = value;
                if (value)
                {
                    iErrorCount++;
                }
                else
                {
                    iErrorCount = 0;
                }
            }
        }
        /// <summary>
        /// Shared receive buffer: DataReceived appends at iRxCount under lock(bytRxData), while
        /// command routines read the first iRxCount bytes without taking the lock. Also serves as
        /// the lock object itself.
        /// </summary>
        private byte[] bytRxData = new byte[65552]; //RF serial port data buffer.
        private Boolean bDisposed = false;
        private Boolean bInitialised = false;      
        private System.Globalization.CultureInfo culture;
        private AW04RADIOBAND eRadioBand;
        private int iErrorCount = 0;
        /// <summary>
        /// Number of valid bytes in bytRxData. Volatile so polling threads see the receive
        /// callback's updates; every command routine sets it to zero before writing, which discards
        /// earlier replies.
        /// </summary>
        private volatile int iRxCount = 0;
        /// <summary>
        /// One-shot timer that hands areComms back after an exchange; each exchange creates a new
        /// one and overwrites this field.
        /// </summary>
        private System.Threading.Timer timerCommsRelease;
        /// <summary>
        /// Fires every minute once enabled; InititialiseConnection enables it only after a
        /// successful setup and disables it at the start of every attempt.
        /// </summary>
        private System.Timers.Timer timerRxSMSCheck;
        /// <summary>
        /// Created disabled; SendMessage enables it the first time a message is queued for retry.
        /// </summary>
        private System.Timers.Timer timerRetries;
        
                /// <summary>
                /// Mirrors the Windows DEV_BROADCAST_HDR header; DeviceEvent marshals it from
                /// LParam only to read dbch_devicetype.
                /// </summary>
                [StructLayout(LayoutKind.Sequential)]
                private struct DEV_BROADCAST_HDR
                {
                    public uint dbch_size;
                    public DeviceType dbch_devicetype;
                    public uint dbch_reserved;
                }

                [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
                private struct DEV_BROADCAST_DEVICEINTERFACE
                {
                    public int dbch_size;
                    public int dbch_devicetype;
                    public int dbch_reserved;
                    public Guid dbcc_classguid;
                    public short dbcc_name;
                }

                /// <summary>
                /// Same layout without the trailing name field, so its marshalled size is the
                /// offset at which the Unicode device name begins; DeviceEvent adds that size to
                /// LParam to read the name.
                /// </summary>
                [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
                private struct DEV_BROADCAST_DEVICEINTERFACE_Fixed
                {
                    public int dbch_size;
                    public int dbch_devicetype;
                    public int dbch_reserved;
                    public Guid dbcc_classguid;
                }

                //Indicates the type of DBT event from DEV_BROADCAST_HDR.dbch_devicetype
                private enum DeviceType
                {
                    DBT_DEVTYP_OEM = 0,
                    DBT_DEVTYP_DEVNODE = 1,
                    DBT_DEVTYP_VOLUME = 2,
                    /// <summary>
                    /// DBT_DEVTYP_PORT and DBT_DEVTYP_DEVICEINTERFACE are the only values
                    /// DeviceEvent branches on; other device types fall through untouched.
                    /// </summary>
                    DBT_DEVTYP_PORT = 3,
                    DBT_DEVTYP_NET = 4,
                    DBT_DEVTYP_DEVICEINTERFACE = 5,
                }

        private delegate void DeviceEventDelegate(IntPtr WParam, System.IntPtr lParam);

        /// <summary>
        /// Carries the handler supplied to the constructor and is raised with status, error and
        /// message arguments for the owner.
        /// </summary>
        internal event CommsStatusEventDelegate evCommsStatusEventDelegate;
        /// <summary>
        /// Internal channel: DeviceEvent raises it and the constructor subscribes
        /// CommsEventHandler, so arrivals and removals are handled synchronously on the thread that
        /// called DeviceEvent.
        /// </summary>
        internal event CommsStatusEventDelegate evDeviceStatusEventDelegate;

        /// <summary>
        /// Serial receive handler registered with CComms in the constructor. It reads all pending
        /// bytes into a fresh scratch array and appends them to bytRxData at iRxCount, all under
        /// lock(bytRxData) so concurrent callbacks cannot interleave their copies.
        /// </summary>
        internal void DataReceived(object sender, SerialDataReceivedEventArgs e)
        {           
            lock(bytRxData)
            {

                // Sized MAX_BUFFER so the check below guarantees the read fits the scratch array.
                byte[] data = new byte[MAX_BUFFER];

                try
                {
                    int iBytesToRead = Comms.BytesToRead;

                    if (iBytesToRead > MAX_BUFFER)
                    {
                        throw new IOException("Rx read data buffer overflow!");
                    }


                    Comms.Read(ref data, iBytesToRead);

                    // Example: with 65000 bytes already buffered and 600 pending, 65600 exceeds
                    // 65552, so the batch is rejected and the buffer reset.
                    if (iRxCount + iBytesToRead > bytRxData.Length)
                        //This can only occur if received data becomes jammed in buffer while processing received data into messages.
                    {
                        throw new IOException("Rx data buffer overflow!");
                    }

                    System.Array.Copy(data, 0, bytRxData, iRxCount, iBytesToRead);

                    iRxCount += iBytesToRead;
                }
                catch (IOException ex)
                {
                    // Zeroing the count drops any partial reply, so a command waiting on this
                    // buffer will time out or see only bytes received after the reset.
                    iRxCount = 0;
                    evCommsStatusEventDelegate(new CCommsStatusEventArgs(CCommsStatusEventArgs.ERRORCODE.ProtocolError, ex.Message));
                    return;
                }
            }
        }

        private void ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            try
            {
                switch (e.EventType)
                {
                    case SerialError.Overrun:
                        throw new IOException("Overrun Error");
                    case SerialError.RXOver:
                        throw new IOException("Receive Buffer Overflow");
                    case SerialError.RXParity:
                        throw new IOException("Parity Error");
                    case SerialError.TXFull:
                        throw new IOException("Transmit Buffer Full");
                    default:
                        throw new IOException("unknown Serial Error");
                    case SerialError.Frame:
                        break;
                }
            }
            catch (IOException ex)
            {
                commsStatusEventArgs = new CCommsStatusEventArgs(CCommsStatusEventArgs.ERRORCODE.ProtocolError, ex.Message);
                evCommsStatusEventDelegate(commsStatusEventArgs);
                return;
            }
        }

        /// <summary>
        /// Takes the wParam and lParam of a device-change notification and reacts to arrival and
        /// removal of the modem. Because CommsEventHandler runs synchronously, an arrival can keep
        /// the caller busy through the 2.1-second delay and the whole initialisation, including its
        /// waits on areComms. ArgumentException from marshalling is passed on to the caller.
        /// </summary>
        public void DeviceEvent(int WParam, System.IntPtr LParam)
        {
            DEV_BROADCAST_HDR hdr;

            try
            {
                // Example: a handled removal at time t sets dtLastWndMsg to t+2s, so a second
                // removal notification at t+1s returns here without effect, while one at t+3s is
                // processed.
                if ((WParam == iLastWndMsg) && dtLastWndMsg > DateTime.Now)
                {
                    return;                    
                }

                switch (WParam)
                {
                    //Device arrival.
                    case DBT_DEVICEARRIVAL:

                        // Recorded even when the arriving device does not match; the debounce
                        // still needs dtLastWndMsg to lie in the future.
                        iLastWndMsg = WParam;

                        //Indicates the type of device data.
                        hdr = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(LParam, typeof(DEV_BROADCAST_HDR));

                        if (hdr.dbch_devicetype == ZALVERO.AlarmNotificationsHandlerLib.CSMSAlarmWatch.DeviceType.DBT_DEVTYP_DEVICEINTERFACE)
                        {
                            // The name string starts right after the fixed header fields, located
                            // by adding the fixed structure's size to the pointer.
                            string sShortName = Marshal.PtrToStringUni((System.IntPtr)(LParam.ToInt32()
                                + Marshal.SizeOf(typeof(DEV_BROADCAST_DEVICEINTERFACE_Fixed))));
                            //e.g. USB#VID_0403&PID_6001#00008

                            if (sShortName.ToUpper(CultureInfo.InvariantCulture).Contains(FTDI_ID_STRING))
                            {                                                              
                                // Clearing the cached device list lets the next lookup see the new
                                // device.
                                Comms.ClearDeviceList();
                                // Goes to CommsEventHandler, which starts a delayed initialisation
                                // unless the port is already open.
                                this.evDeviceStatusEventDelegate((CCommsStatusEventArgs)CCommsStatusEventArgs.COMMSSTATUS.USBArrival);
                                dtLastWndMsg = DateTime.Now.AddSeconds(2.0);
                                iLastWndMsg = WParam;
                            }
                        }
                        break;

                    //Hardware removal.
                    case DBT_DEVICEREMOVEPENDING:
                    case DBT_DEVICEREMOVECOMPLETE:
                        
                        //Indicates the type of device data.
                        hdr = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(LParam, typeof(DEV_BROADCAST_HDR));

                        // For port broadcasts the port name follows the plain header, so the
                        // header size is the offset used here.
                        if (hdr.dbch_devicetype == ZALVERO.AlarmNotificationsHandlerLib.CSMSAlarmWatch.DeviceType.DBT_DEVTYP_PORT)
                        {

                            string portName = System.Runtime.InteropServices.Marshal.PtrToStringUni((System.IntPtr)((int)LParam + System.Runtime.InteropServices.Marshal.SizeOf(typeof(DEV_BROADCAST_HDR))));
                            // Acts only when the removed port is the one the connection currently
                            // has open; removal of other ports only clears the device list.
                            if (this.Comms.Device() == portName)
                            {
                                // Closes the port and releases areComms before the owner is told
                                // about the removal.
                                Disconnect();

                                this.evCommsStatusEventDelegate((CCommsStatusEventArgs)CCommsStatusEventArgs.COMMSSTATUS.USBRemoval);
                                dtLastWndMsg = DateTime.Now.AddSeconds(2.0);
                                iLastWndMsg = WParam;
                            }

                            Comms.ClearDeviceList();

                        }
                        else if (hdr.dbch_devicetype == ZALVERO.AlarmNotificationsHandlerLib.CSMSAlarmWatch.DeviceType.DBT_DEVTYP_DEVICEINTERFACE)
                        {

                            string deviceName = Marshal.PtrToStringUni((System.IntPtr)((int)LParam + Marshal.SizeOf(typeof(DEV_BROADCAST_DEVICEINTERFACE_Fixed))));

                            DEV_BROADCAST_DEVICEINTERFACE_Fixed bdi = (DEV_BROADCAST_DEVICEINTERFACE_Fixed)Marshal.PtrToStructure(LParam, typeof(DEV_BROADCAST_DEVICEINTERFACE_Fixed));

                            // An interface removal is reported only for a device whose name
                            // contains the ID string and whose class GUID is neither of the two
                            // port GUIDs.
                            if (bdi.dbcc_classguid != COMPORT_DEV_GUID && bdi.dbcc_classguid != PORTS_CLASS_GUID &&
                                deviceName.ToUpper(CultureInfo.InvariantCulture).Contains(FTDI_ID_STRING))
                            {
                                dtLastWndMsg = DateTime.Now.AddSeconds(2.0);
                                iLastWndMsg = WParam;
                                this.Comms.ClearDeviceList();
                                // CommsEventHandler re-runs initialisation on this when the device
                                // was plugged in and the port is already closed.
                                this.evDeviceStatusEventDelegate((CCommsStatusEventArgs)CCommsStatusEventArgs.COMMSSTATUS.USBRemoval);
                                dtLastWndMsg = DateTime.Now.AddSeconds(2.0);
                                iLastWndMsg = WParam;
                            }
                        }
                        break;
                    default:
                        break;
                }

            }
            catch (ArgumentException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Finaliser; goes through the same disposal path as Dispose, since Dispose(bool) does not
        /// look at its argument.
        /// </summary>
        ~CSMSAlarmWatch()
        {
            Dispose(false);
        }

        /// <summary>
        /// Subscribed to evDeviceStatusEventDelegate in the constructor, so it runs on the thread
        /// that called DeviceEvent.
        /// </summary>
        private void CommsEventHandler(CCommsStatusEventArgs commsStatusEventArgs)
        {           

            switch ((CCommsStatusEventArgs.COMMSSTATUS)commsStatusEventArgs)
            {
                case CCommsStatusEventArgs.COMMSSTATUS.USBArrival:

                    // Skips a repeated arrival while a connection is already open, so an open
                    // session is not torn down and reopened.
                    if (Comms.IsOpen)
                    {
                        // added because, reported smswatch.dll firing USBArrival twice when unplugging and replugging USB cable
                        ServiceLogging.CLogIF.WriteDebugLine("USB Arrival - comms already open.");
                        break;
                    }               

                    ServiceLogging.CLogIF.WriteDebugLine("USB Arrival Inititialise Connection.");
                    DelayedInititialiseConnection();
                    break;

                // Re-running initialisation after a removal lets it check the device list again
                // and either reconnect or report the removal to the owner and close the
                // connection.
                case CCommsStatusEventArgs.COMMSSTATUS.USBRemoval:
                    if (PluggedIn && !Comms.IsOpen)
                    {                        
                        // moved this here so the event log entries happen in the right order
                        ServiceLogging.CLogIF.WriteEventLogEntry("SMS Alarm Watch unplugged.", System.Diagnostics.EventLogEntryType.Warning, 23002);                        

                        InititialiseConnection();
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets up 9600 baud, 8 data bits, no parity, one stop bit and no flow control, creates the
        /// CComms link with DataReceived as its receive handler, and starts the first connection
        /// attempt on a new thread so construction does not wait for the modem. Both timers are
        /// created disabled here.
        /// </summary>
        internal CSMSAlarmWatch(AW04RADIOBAND eRadioBand, CommsStatusEventDelegate evCommsStatusEventDelegate)
        {
            Comms.CComms.DEVICE_SETTINGS devSettings = new Comms.CComms.DEVICE_SETTINGS();
            this.eRadioBand = eRadioBand;
            // Routes device-change results back into this object through CommsEventHandler.
            this.evDeviceStatusEventDelegate += new CommsStatusEventDelegate(CommsEventHandler);
            this.evCommsStatusEventDelegate += evCommsStatusEventDelegate;

            devSettings.bGenericDriver = true;
            devSettings.eParity = Parity.None;
            devSettings.eStopBits = StopBits.One;
            devSettings.iDataBits = 8;
            devSettings.iUSBBaud = devSettings.iSerialBaud = 9600;
            devSettings.sUSBDeviceName = "Selmetra SMSWatch";
            devSettings.eFlowControl = FTD2xx.CFTD2XX.FLOWCONTROL.FT_FLOW_NONE;
            devSettings.bytXOn = 0x11;
            devSettings.bytXOff = 0x13;

            // Captured here and applied to every timer and worker thread, which otherwise would
            // run with their own culture settings.
            culture = System.Threading.Thread.CurrentThread.CurrentCulture;  

            Comms = new Comms.CComms(new SerialDataReceivedEventHandler(DataReceived), devSettings);  //FTDI FT232RL
           Comms.InitFTD2xx();

            PluggedIn = false;
            // Created before the initialisation thread starts because InititialiseConnection
            // writes its Enabled property.
            timerRxSMSCheck = new System.Timers.Timer(1000 * 60);  
            timerRxSMSCheck.Elapsed += new System.Timers.ElapsedEventHandler(timerRxSMSCheck_Elapsed);
                        
            // Runs InititialiseConnection in the background; PluggedIn stays false until it finds
            // the device and gets areComms.
            new Thread(new ThreadStart(InititialiseConnection)).Start();

            timerRetries = new System.Timers.Timer(15000);
            timerRetries.Elapsed += new System.Timers.ElapsedEventHandler(timerRetries_Elapsed);

        }


        /// <summary>
        /// Fires once, 10 seconds after a successful exchange or 100 seconds after a failed one,
        /// and returns control of the modem by setting areComms. While the error flag is still set,
        /// the minute timer and retry timer skip their work, so a failure pauses all modem traffic
        /// for the longer delay.
        /// </summary>
        private void CommsReleaseTimeoutCallback(object ob)
        {
            // Writing the backing field clears the flag but keeps iErrorCount, so the next failure
            // continues counting toward ERR_LMT.
            bAlarmWatchError = false;
            ServiceLogging.CLogIF.WriteDebugLine("CommsReleaseTimeoutCallback");
            if (!bDisposed)
            {
                if (areComms == null)
                {
                    ServiceLogging.CLogIF.WriteEventLogEntry("areComms NULL on TimeoutCallback.", System.Diagnostics.EventLogEntryType.Error, 23101);
                }
                else
                {
                    areComms.Set();
                }

                if (timerCommsRelease == null)
                {
                    ServiceLogging.CLogIF.WriteEventLogEntry("timerCommsRelease.", System.Diagnostics.EventLogEntryType.Error, 23101);
                }
                else
                {
                    // The timer disposes itself from its own callback and the field is cleared so
                    // Disconnect and Dispose do not dispose it again.
                    timerCommsRelease.Dispose();
                }

                timerCommsRelease = null;
            }

        }

        /// <summary>
        /// Runs on a thread-pool thread every minute: polls the inbox when setup has succeeded, or
        /// retries setup when the device is known to be plugged in but setup failed. Nothing
        /// happens while the error flag is set, i.e. until the release callback clears it.
        /// </summary>
        private void timerRxSMSCheck_Elapsed(object sender, ElapsedEventArgs e)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            ServiceLogging.CLogIF.WriteDebugLine("SMS Check timer callback");
            ServiceLogging.CLogIF.WriteDebugLine("AlarmWatchError " + AlarmWatchError.ToString() + " bInitialised " + bInitialised.ToString() + " PluggedIn " + PluggedIn.ToString() + " timerRxSMSCheck != null " + (timerRxSMSCheck != null).ToString());
             
            if (!bDisposed && !AlarmWatchError)
            {
                if (bInitialised)
                {
                    ProcessReceivedSMS();
                }
                else if (PluggedIn)
                {
                    InititialiseConnection();
                }
            }
        }

        /// <summary>
        /// Every 15 seconds, retries each queued message to its single contact. A message leaves
        /// the queue when it is sent (Finished is raised) or when its hour has passed (Failed is
        /// raised and logged); others stay for the next tick. The list stays locked for the whole
        /// pass, so SendMessage and CancelSMS calls on other threads wait until every retry in this
        /// pass has finished.
        /// </summary>
        private void timerRetries_Elapsed(object sender, ElapsedEventArgs e)
        {
            CCommsStatusEventArgs.ERRORCODE iReturn;
            List<CRetryMessage> lsttmp;

            if (bDisposed || !PluggedIn || AlarmWatchError)
            {
                return;
            }

            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = culture;

            lock (RetryMessages)
            {
                if (RetryMessages.Count > 0)
                {
                    lsttmp = new List<CRetryMessage>();

                    foreach (CRetryMessage Message in RetryMessages)
                    {
                        // Each CRetryMessage is built with exactly one contact in SendMessage, so
                        // index zero is that contact.
                        iReturn = SendMessage(Message.Message, Message.Contacts[0]);

                        if (iReturn == CCommsStatusEventArgs.ERRORCODE.OK)
                        {

                            ServiceLogging.CLogIF.WriteDebugLine("SMS text: " + Message.Message + " sent to: " + Message.Contacts[0] + " ERRORCODE: " + iReturn.ToString());

                            lsttmp.Add(Message);
                            this.evCommsStatusEventDelegate(new CCommsStatusEventArgs(CCommsStatusEventArgs.COMMSSTATUS.Finished, Message));
                        }
                        else if (Message.MessageExpires < DateTime.UtcNow)
                        {
                            lsttmp.Add(Message);
                            this.evCommsStatusEventDelegate(new CCommsStatusEventArgs(CCommsStatusEventArgs.COMMSSTATUS.Failed, iReturn, Message));
                            ServiceLogging.CLogIF.WriteEventLogEntry("Sending SMS Message: " + Message.Message + " to: " + Message.Contacts[0] + " failed.", System.Diagnostics.EventLogEntryType.Error, 23010);
                        }
                    }

                    // Removal happens after the loop because changing a List<T> while it is being
                    // enumerated with foreach throws InvalidOperationException.
                    foreach (CRetryMessage messages in lsttmp)
                    {
                        RetryMessages.Remove(messages);
                    }
                }
            }
        }

        /// <summary>
        /// Closes the port and sets areComms so any thread waiting on it can go on and find the
        /// port closed. The pending release timer is dropped because the event has already been set
        /// here.
        /// </summary>
        private void Disconnect()
        {
            Comms.CloseDevice();

            // wake up another thread
            areComms.Set();

            if (timerCommsRelease != null)
            {
                timerCommsRelease.Dispose();
                timerCommsRelease = null;
            }
           
            ServiceLogging.CLogIF.WriteEventLogEntry("SMS Alarm Watch connection closed.", System.Diagnostics.EventLogEntryType.Information, 23200);
        }

        /// <summary>
        /// Waits at least 2.1 seconds in 250 ms steps, then sets areComms so the WaitOne in
        /// InititialiseConnection returns at once instead of waiting for a release timer.
        /// </summary>
        private void DelayedInititialiseConnection() // extra delay on re-initialise during fail
        {
            DateTime dtWait = System.DateTime.Now.AddSeconds(2.1);

            while (dtWait > System.DateTime.Now)
            {
                Thread.Sleep(250);
            }
            
            areComms.Set(); //we're not waiting for GSM/GPRS response, so allow other bits to run.

            InititialiseConnection();
        }

        /// <summary>
        /// Looks for the modem in the device list, takes areComms, and if the port is not open
        /// makes up to five attempts to open it and send six setup commands. On success it enables
        /// the minute timer, reports arrival once and clears stored inbox messages via
        /// ProcessReceivedSMS(true), which also arms the release timer. If the device is not listed
        /// it reports removal and disconnects.
        /// </summary>
        private void InititialiseConnection()
        {
            int iTries = 5;

            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = culture;

                // The chained assignment clears all three, and clearing AlarmWatchError also
                // zeroes the consecutive error count.
                bInitialised = timerRxSMSCheck.Enabled = AlarmWatchError = false;

                if (Comms.DeviceList.Contains("Selmetra SMSWatch"))
                {
                    ServiceLogging.CLogIF.WriteDebugLine("SMS Alarm Watch InititialiseConnection");

                    // Waits up to 5 minutes; on timeout nothing is done and areComms stays with
                    // whichever exchange holds it.
                    if (areComms.WaitOne(1000 * 60 * 5))
                    {

                        if (!Comms.IsOpen)
                        {
                            // Trace of iTries: the first pass leaves it at 4, so no delay; later
                            // passes see 3, 2, 1, 0 and sleep 100 s each first. If all five passes
                            // fail, the final test takes it to -1. Success on the first pass
                            // leaves 4, which lets ProcessReceivedSMS(true) run below.
                            while (iTries-- > 0)
                            {
                                if (iTries < 4)  //delay subsequent retries
                                {
                                    // Before each retry the device list is checked again; if the
                                    // modem has gone, the attempt stops, PluggedIn is cleared and
                                    // the connection closed.
                                    if (!Comms.DeviceList.Contains("Selmetra SMSWatch"))
                                    {
                                        ServiceLogging.CLogIF.WriteDebugLine("AW04 dropped out of friendly names device list.");
                                        PluggedIn = false;                                        
                                        Disconnect();
                                        return;                                        
                                    }

                                    System.Threading.Thread.Sleep(1000 * 100);
                                }

                                Comms.Device("Selmetra SMSWatch");                             
                                // Gives the device 1.5 seconds to settle, then discards any bytes
                                // received while opening so the first command sees only its own
                                // reply.
                                Thread.Sleep(1500);
                                iRxCount = 0;

                                // Each command must get an OK within COMMAND_DELAY seconds; any
                                // failure closes the port and the next pass reopens it. ATV1
                                // requests text result codes and ATE0 turns off echo, so replies
                                // contain OK rather than numeric codes or the command text.
                                if (!AT_OKCommand("ATV1"))
                                {
                                    Comms.CloseDevice();
                                }
                                else if (!AT_OKCommand("ATE0"))
                                {
                                    Comms.CloseDevice();
                                }
                                else if (!AT_OKCommand("AT+CNMI=0,0"))
                                {
                                    Comms.CloseDevice();
                                }
                                else if (!AT_OKCommand("AT#BND=" + ((int)eRadioBand).ToString(CultureInfo.InvariantCulture)))
                                {
                                    Comms.CloseDevice();
                                }
                                else if (!AT_OKCommand("ATS53=30")) // Radio module S53 defines the timeout in seconds for completion of a serial message.
                                {
                                    Comms.CloseDevice();
                                }
                                else if (!AT_OKCommand("ATS57=80"))
                                {
                                    Comms.CloseDevice();
                                }
                                else
                                {
                                    ServiceLogging.CLogIF.WriteEventLogEntry("SMS Alarm Watch connection opened.", System.Diagnostics.EventLogEntryType.Information, 23100);
                                    bInitialised = timerRxSMSCheck.Enabled = true;
                                    break;  //go for it.
                                }
                            }

                            // Reached with iTries at -1 only after all five attempts failed; a
                            // successful attempt exits early with iTries still above zero.
                            if (iTries <= 0)
                            {
                                ServiceLogging.CLogIF.WriteEventLogEntry("SMS Alarm Watch connection failed.", System.Diagnostics.EventLogEntryType.Warning, 23004);
                            }
                        }

                        // The device counts as plugged in once it is listed and areComms is held,
                        // even if setup failed, so the minute timer later retries setup.
                        if (!PluggedIn)
                        {
                            this.evCommsStatusEventDelegate(new CCommsStatusEventArgs(CCommsStatusEventArgs.COMMSSTATUS.USBArrival, "Selmetra SMSWatch"));
                            PluggedIn = true;
                        }

                        // process sms on initialisation of SMSWatchService
                        if (iTries > 0)
                        {
                            // The initialisation flag skips the wait on areComms, which this
                            // thread already holds, and deletes stored messages without reading
                            // them.
                            ProcessReceivedSMS(true);
                        }
                    }
                }
                else
                {
                    ServiceLogging.CLogIF.WriteDebugLine("AW04 not in friendly names device list.");

                    // Removal is reported only after a previous arrival, so repeated attempts with
                    // no device raise no further events.
                    if (PluggedIn)
                    {
                        this.evCommsStatusEventDelegate(new CCommsStatusEventArgs(CCommsStatusEventArgs.COMMSSTATUS.USBRemoval, "Selmetra SMSWatch"));
                        PluggedIn = false;
                    }

                    Disconnect();
                }
            }
            catch (NullReferenceException ex)
            {
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 23004);
                throw ex;
            }
            catch (ArgumentException ex)
            {
                // Closes the port and logs the message and stack trace, then returns; the finally
                // block still runs.
                Comms.CloseDevice();
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 23004);
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.StackTrace, System.Diagnostics.EventLogEntryType.Error, 23004);
                return;
            }
            finally
            {
                // Only an exhausted retry loop arms the release timer here; the success path
                // relies on ProcessReceivedSMS to do it.
                if (iTries <= 0)
                {
                    if (!bDisposed)
                    {
                        timerCommsRelease = new System.Threading.Timer(this.CommsReleaseTimeoutCallback, null, TimeSpan.FromSeconds(AlarmWatchError ? COMMAND_ERR_DELAY : COMMAND_DELAY), TimeSpan.FromMilliseconds(-1));                    
                    }

                }
            }
        }

        /// <summary>
        /// Writes the command with a carriage return and polls bytRxData every 100 ms for up to 10
        /// seconds until the buffered text contains OK anywhere. It does not take areComms; callers
        /// already hold it. Returns false at once when the port is closed or the object is
        /// disposed.
        /// </summary>
        private Boolean AT_OKCommand(string sCommand)
        {
            Boolean bResult = false;

            if (!Comms.IsOpen || bDisposed)
            {
                return false;
            }

            try
            {
                Comms.Write(Encoding.ASCII.GetBytes(sCommand + "\r"));

                DateTime TimeOut = DateTime.Now.AddSeconds(COMMAND_DELAY);

                while (!bResult && (TimeOut > DateTime.Now))
                {
                    Thread.Sleep(COMMAND_ERR_DELAY);  

                    if (bDisposed)
                    {
                        return false;
                    }

                    // Nothing is inspected until at least 4 bytes have arrived, which is the size
                    // of the smallest complete reply.
                    if (iRxCount >= 4) //4 = the size of the smallest possible response, "[1]OK[2]"
                    {
                        if (Encoding.ASCII.GetString(bytRxData, 0, iRxCount).Contains("OK"))
                        {
                            bResult = true;
                        }
                    }
                }

                if (!bResult)
                {
                    ServiceLogging.CLogIF.WriteDebugLine("AT command error: " + sCommand);
                }

                return bResult;
            }
            finally
            {
                // Runs on every return, so each reply is consumed and the next command starts from
                // an empty buffer.
                iRxCount = 0;
            }
        }


        /// <summary>
        /// Asks the modem how many messages it has stored (AT+N?), reads the first number from the
        /// reply, and then for each message either reads it with AT+N1 and raises NewMessage, or
        /// during initialisation skips reading, and deletes it with AT+D1. Success clears the error
        /// flag; an IOException sets it and sends Ctrl-Z. The finally block arms the release timer,
        /// which is how areComms is returned after polling.
        /// </summary>
        private void ProcessReceivedSMS(Boolean bInitialisation = false)
        {
            Boolean bOK = false;
            DateTime TimeOut;
            int iNumber;
            string sResponse = string.Empty;
            int iIndex = 0;

            if (!Comms.IsOpen || !PluggedIn || bDisposed || AlarmWatchError)
            {
                return;
            }

            try
            {
                // During initialisation the caller already holds areComms, so the 10-minute wait
                // is skipped.
                if (bInitialisation || areComms.WaitOne(1000 * 60 * 10))
                {
                    if (!Comms.IsOpen || !PluggedIn || bDisposed)
                    {
                        return;
                    }

                    iRxCount = 0;     //reset serial port internal buffer and local buffer pointer.
                    Comms.Write(Encoding.ASCII.GetBytes("AT+N?\r"));   //test for waiting messages with SW component AT command.

                    TimeOut = DateTime.Now.AddSeconds(COMMAND_DELAY / 2);

                    while (!bOK && (TimeOut > DateTime.Now))
                    {
                        // The reply is not examined until more than 8 bytes have arrived.
                        if (iRxCount > 8)
                        {
                            sResponse = Encoding.ASCII.GetString(bytRxData, 0, iRxCount);
                            //Response should be something like: BUS:xxx OTA:xxx EXT:xxx\r\nOK\r\n.  We're only interested it it ends with "\r\nOK\r\n".
                            if (sResponse.Contains("\r\nOK\r\n"))
                            {
                                bOK = true;
                            }
                        }

                        Thread.Sleep(50);

                        if (bDisposed || !PluggedIn)
                        {
                            return;
                        }

                    }


                    ServiceLogging.CLogIF.WriteDebugLine("AT+N?\\r reply: " + sResponse);

                    // An empty buffer after the 5-second wait ends polling without counting an
                    // error; AlarmWatchError keeps its earlier value because the reset at the end
                    // of the try is skipped.
                    if (iRxCount == 0)
                    {
                        return;  //No message in flash buffer.
                    }

                    if (!bOK)
                    {
                        throw new IOException("Unexpected SMS Alarm Watch response: " + Encoding.ASCII.GetString(bytRxData, 0, iRxCount) + " to AT+N?");
                    }

                    //extract preceeding "BUS:xx " from response
                    //Extract number n in preceeding "BUS:xx n "

                    for (iIndex = 0; iIndex < sResponse.Length; iIndex++)
                    {
                        //if the current character is a number,...
                        if (char.IsDigit((sResponse.ToCharArray())[iIndex]))
                        {
                            break;
                        }
                    }

                    // If no space follows the first digit, or the reply holds no digit at all, the
                    // reply is treated as malformed.
                    if (sResponse.IndexOf(" ", iIndex) > 0)
                    {                        
                        if (!int.TryParse(sResponse.Substring(iIndex).Remove(sResponse.IndexOf(" ", iIndex) - iIndex), out iNumber))
                        {
                            throw new IOException("SMS Alarm Watch AT+N? response: " + sResponse + " is not a number.");
                        }
                        
                        // The disposed check lets Dispose stop the loop between messages.
                        while (iNumber-- > 0 && !bDisposed)  //Decrement after test.
                        {
                            Thread.Sleep(50);

                            iRxCount = 0; //get next message

                            if (!bInitialisation)
                            {
                                Comms.Write(Encoding.ASCII.GetBytes("AT+N1\r"));   //process first message.

                                TimeOut = DateTime.Now.AddSeconds(COMMAND_DELAY);
                                sResponse = string.Empty;

                                // Waits up to 10 seconds for the full reply ending with OK,
                                // rebuilding the string from the buffer on each check.
                                while (!sResponse.Contains("\r\nOK\r\n") && TimeOut > DateTime.Now)
                                {
                                    Thread.Sleep(50);

                                    if (iRxCount > 0)
                                    {
                                        sResponse = Encoding.ASCII.GetString(bytRxData, 0, iRxCount);
                                    }

                                    if (bDisposed)
                                    {
                                        return;
                                    }

                                }

                                sResponse = Encoding.ASCII.GetString(bytRxData, 0, iRxCount);

                                if (iRxCount == 0)
                                {
                                    throw new IOException("SMS Alarm Watch did not respond to AT+N1 command.");
                                }

                                // Six bytes is the length of the bare OK terminator, so any
                                // shorter reply cannot be complete.
                                if (iRxCount < 6 || !sResponse.Contains("\r\nOK\r\n"))  //minimum message: "\r\nOK\r\n"
                                {
                                    throw new IOException("Unexpected SMS Alarm Watch response: " + sResponse + " to AT+N1");
                                }

                                ServiceLogging.CLogIF.WriteDebugLine(sResponse.Replace("\r", @"\r").Replace("\n", @"\n"));
                                iRxCount = 0;

                                // Subscribers receive the raw reply text, including the modem's
                                // line terminators and trailing OK.
                                evCommsStatusEventDelegate(new CCommsStatusEventArgs(CCommsStatusEventArgs.COMMSSTATUS.NewMessage, sResponse));
                            }

                            // Each message is deleted after it is read, or unread during
                            // initialisation; a failed delete ends the batch with an IOException.
                            if (!AT_OKCommand("AT+D1\r"))
                            {
                                throw new IOException("Unexpected SMS Alarm Watch response to AT+D1");
                            }
                        }
                    }
                    else
                    { //no preceeding "\r "
                        throw new IOException("Unexpected SMS Alarm Watch response: " + sResponse + " to AT+N?");
                    }
                }
                else
                {
                    // A 10-minute wait without getting areComms is counted as a modem error like
                    // any protocol failure.
                    throw new IOException("Auto Reset Event timeout in ProcessReceivedSMS");
                }

                AlarmWatchError = false;
            }
            catch (IOException ex)
            {
                AlarmWatchError = true;
                // Only consecutive failures beyond ERR_LMT reach the event log, so short runs of
                // errors are not logged.
                if (iErrorCount > ERR_LMT)  //5 errors before reporting error.
                {
                    ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 23006);
                }

                Comms.Write(Encoding.ASCII.GetBytes(new char[] { '\u001A' })); //abort command
            }
            finally
            {
                if (!bDisposed)
                {
                    // Holds the modem for 10 s after success or 100 s after an error before the
                    // release callback sets areComms.
                    timerCommsRelease = new System.Threading.Timer(this.CommsReleaseTimeoutCallback, null, TimeSpan.FromSeconds(AlarmWatchError ? COMMAND_ERR_DELAY : COMMAND_DELAY), TimeSpan.FromMilliseconds(-1));
                }
            }
        }

        private void SigStr()
        {
            iRxCount = 0;

            Comms.Write(Encoding.ASCII.GetBytes("AT+CSQ\r"));

            DateTime TimeOut = DateTime.Now.AddSeconds(COMMAND_DELAY / 2);

            while ((iRxCount < 12) && (TimeOut > DateTime.Now))
            {
                Thread.Sleep(50);
            }

            ServiceLogging.CLogIF.WriteEventLogEntry("AW sig' strength read result: " + Encoding.ASCII.GetString(bytRxData, 0, iRxCount), System.Diagnostics.EventLogEntryType.FailureAudit, 23100);
        }

        /// <summary>
        /// One queued resend for a single contact, with an expiry fixed at creation to one hour
        /// later in UTC; timerRetries_Elapsed compares it with DateTime.UtcNow.
        /// </summary>
        private class CRetryMessage : CSMSMessage
        {
            private DateTime dtMessageExpires = DateTime.UtcNow.AddHours(1.0);
            
            internal CRetryMessage(string sMessage, List<CContact> Contacts, int iSIteID) : base(sMessage, Contacts, iSIteID, MAX_MSG_LENGTH)
            {
            }

            internal CRetryMessage(string sMessage, Int32 maxlenght, List<CContact> Contacts) : base(sMessage, Contacts, MAX_MSG_LENGTH)
            {

            }

            internal DateTime MessageExpires
            {
                get
                {
                    return dtMessageExpires;
                }
            }
        }


        /// <summary>
        /// Removes every queued retry whose ConfirmCode matches; matches are collected first and
        /// removed after the enumeration, because the list cannot change during foreach.
        /// </summary>
        public void CancelSMS(int iConfirmCode)
        {
            List<CRetryMessage> Removemsg;

            if (RetryMessages.Count == 0)
            {
                return;
            }

            Removemsg = new List<CRetryMessage>();

            lock (RetryMessages)
            {
                foreach (CRetryMessage Message in RetryMessages)
                {
                    if (Message.ConfirmCode == iConfirmCode)
                    {
                        Removemsg.Add(Message);
                    }
                }

                foreach (CRetryMessage message in Removemsg)
                {
                    RetryMessages.Remove(message);
                }
            }

        }

        /// <summary>
        /// True from the point InititialiseConnection finds the device and gets areComms until a
        /// device-list check finds it gone; SendMessage refuses to send while it is false.
        /// </summary>
        public Boolean PluggedIn { get; private set; }

        public Int32 MaxMessageLength
        {
            get
            {
                return MAX_MSG_LENGTH;
            }
        }
        
        /// <summary>
        /// Returns at once; the send runs on its own thread and results are reported through
        /// evCommsStatusEventDelegate.
        /// </summary>
        public void SendSMS(CSMSMessage SMSMessage)
        {
            Thread th = new Thread(() => SendMessage(SMSMessage));
            th.Start();
        }

        /// <summary>
        /// Sends one message to each contact in turn. While the error flag is set no attempt is
        /// made and the contact is queued for retry. NotConnected results are dropped without
        /// retry; every other failure is queued, and Failed is raised only after more than ERR_LMT
        /// consecutive errors. Each successful contact raises Finished with the whole message.
        /// </summary>
        private void SendMessage(CSMSMessage SMSMessage)
        {
            CCommsStatusEventArgs.ERRORCODE iReturn = CCommsStatusEventArgs.ERRORCODE.Unavailable;            
            
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = culture;

                foreach (string sContact in SMSMessage.Contacts)
                {
                    if (bDisposed)
                    {
                        return;
                    }

                    // Queuing here keeps this thread from waiting on a modem that is still in its
                    // error pause.
                    if (AlarmWatchError)
                    {
                        lock (RetryMessages)
                        {
                            List<CContact> Contacts = new List<CContact>();
                            Contacts.Add(new CContact(SMSMessage.UserID(sContact), sContact));

                            // Each retry holds one contact with the user ID looked up for that
                            // number, so the retry timer can resend per recipient.
                            RetryMessages.Add(new CRetryMessage(SMSMessage.Message, Contacts, SMSMessage.Site));

                            if (!bDisposed && !timerRetries.Enabled)
                            {
                                timerRetries.Enabled = true;
                            }
                        }
                        continue;
                    }

                    iReturn = SendMessage(SMSMessage.Message, sContact);

                    switch (iReturn)
                    {
                        case CCommsStatusEventArgs.ERRORCODE.OK:
                            break;

                        case CCommsStatusEventArgs.ERRORCODE.NotConnected:
                            break;

                        default:

                            // Example: with iErrorCount at 6 the owner gets Failed for this
                            // contact, and the message is still queued for retry below.
                            if (iErrorCount > ERR_LMT)
                            {
                                this.evCommsStatusEventDelegate(new CCommsStatusEventArgs(CCommsStatusEventArgs.COMMSSTATUS.Failed, iReturn, SMSMessage));
                            }
                            
                            // Resend later..!

                            lock (RetryMessages)
                            {
                                List<CContact> Contacts = new List<CContact>();
                                Contacts.Add(new CContact(SMSMessage.UserID(sContact), sContact));

                                RetryMessages.Add(new CRetryMessage(SMSMessage.Message, Contacts, SMSMessage.Site));

                                if (!bDisposed && !timerRetries.Enabled)
                                {
                                    timerRetries.Enabled = true;
                                }
                            }
                            break;
                    }

                    // Logged for every contact that was actually attempted, whatever the result.
                    ServiceLogging.CLogIF.WriteDebugLine("SMS text: " + SMSMessage.Message + " sent to: " + sContact + " ERRORCODE: " + iReturn.ToString());

                    if (iReturn == CCommsStatusEventArgs.ERRORCODE.OK)
                    {
                        this.evCommsStatusEventDelegate(new CCommsStatusEventArgs(CCommsStatusEventArgs.COMMSSTATUS.Finished, SMSMessage));
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 23007);
            }
        }

        /// <summary>
        /// Sends one text to one number and returns a status code. Not plugged in gives
        /// NotConnected and disposed gives Unavailable before anything is written; failing to get
        /// areComms within 10 minutes gives Busy. The send has three phases: get the input prompt,
        /// write the text with Ctrl-Z, then poll ATLEFT? until it reports zero. The finally block
        /// arms the release timer on every return from inside the try, including NotConnected and
        /// Busy.
        /// </summary>
        private CCommsStatusEventArgs.ERRORCODE SendMessage(string sMessage, string sPhoneNumber)
        {
            Boolean bOK = false;
            byte[] bytCommand;
            DateTime TimeOut;
            string sCommand = "";

            if (!PluggedIn)
            {
                ServiceLogging.CLogIF.WriteDebugLine("Attempt to send SMS message, when SMS Alarm Watch not plugged in.");
                return CCommsStatusEventArgs.ERRORCODE.NotConnected;
            }

            if (bDisposed)
            {
                return CCommsStatusEventArgs.ERRORCODE.Unavailable;
            }

            if (!Comms.IsOpen)
            {
                Comms.Open();
            }

            try
            {
                if (areComms.WaitOne(1000 * 60 * 10)) // extended timeout as multiple send sms can overlap under weak signal and delays
                {
                    if (!PluggedIn)
                    {
                        return CCommsStatusEventArgs.ERRORCODE.NotConnected;
                    }

                    iRxCount = 0;

                    // Keeps only digits and '+'. Example: "+12 345-678" becomes "+12345678", which
                    // starts with '+' and so is sent with type 145 (international); a number
                    // without '+' gets 129.
                    string sNumber = new string(sPhoneNumber.Where(c => char.IsDigit(c) || c == '+').ToArray());

                    bytCommand = Encoding.ASCII.GetBytes("AT+CMGS=\"" + sNumber + "\"" + (sNumber.StartsWith("+") ? @",145" : @",129") + "\r\n"); // Message format  \r\n > sent message time\r\n CMGS: mem1, room1, total1 \r\n OK                                  
                    Comms.Write(bytCommand);

                    TimeOut = DateTime.Now.AddSeconds(SMS_SEND_DELAY);

                    // Waits up to SMS_SEND_DELAY seconds for the "\r\n>" prompt that lets the text
                    // be written.
                    while (!bOK && (TimeOut > DateTime.Now))
                    {
                        if (iRxCount >= 4) //Wait to write text message to SMSWatch
                        {
                            sCommand = Encoding.ASCII.GetString(bytRxData, 0, iRxCount);
                            if (sCommand.Contains("\r\n>"))
                            {
                                bOK = true;
                            }
                        }

                        Thread.Sleep(50);

                        if (!PluggedIn)
                        {
                            return CCommsStatusEventArgs.ERRORCODE.NotConnected;
                        }

                        if (bDisposed)
                        {
                            return CCommsStatusEventArgs.ERRORCODE.Unavailable;
                        }
                    }

                    if (!bOK)
                    {
                        // ESC cancels the pending prompt so the modem is not left waiting for
                        // text.
                        Comms.Write(new byte[] { 0x1B, 0x0D }); //ESC CR
                    }

                    // Fewer than 4 bytes counts as no response; otherwise the reply arrived but
                    // lacked the prompt.
                    if (iRxCount < 4)
                    {
                        throw new IOException("SMS Alarm Watch did not respond to " + Encoding.ASCII.GetString(bytCommand) + " command.");
                    }

                    if (!bOK)
                    {
                        throw new IOException("Unexpected SMS Alarm Watch response: " + sCommand + " to " + Encoding.ASCII.GetString(bytCommand) + " command.");
                    }

                    ServiceLogging.CLogIF.WriteDebugLine(Encoding.ASCII.GetString(bytCommand) + "  AW04 response: " + sCommand);

                    // Short pause, then the prompt bytes are discarded so the next wait sees only
                    // the reply to the text.
                    Thread.Sleep(50);

                    iRxCount = 0;

                    // The text is sent as ASCII followed by a single 0x1A byte; characters outside
                    // ASCII are replaced by the encoder.
                    byte[] bytSMSMessage = new byte[Encoding.ASCII.GetBytes(sMessage).Length + 1];
                    System.Array.Copy(Encoding.ASCII.GetBytes(sMessage), bytSMSMessage, bytSMSMessage.Length - 1); //the text message.
                    bytSMSMessage[bytSMSMessage.Length - 1] = 0x1A; //Ctrl Z to terminate command prompt

                    Comms.Write(bytSMSMessage);

                    bOK = false;
                    sCommand = string.Empty;
                    TimeOut = DateTime.Now.AddSeconds(15);

                    // Waits up to 15 seconds. Once 7 bytes are in, a reply containing "+CMGS:"
                    // ends the wait; otherwise the threshold rises to 12 and any reply of 12 or
                    // more bytes ends it. Example: 7 bytes without "+CMGS:" set the threshold to
                    // 12, and at 12 bytes the reply is accepted whatever it contains.
                    int iMinResponseLength = 7;
                    while (!bOK && (TimeOut > DateTime.Now))
                    {
                        Thread.Sleep(50);

                        if (iRxCount >= iMinResponseLength) //7 minimum message len - "\r\nOK\r\n"
                        {
                            if (Encoding.ASCII.GetString(bytRxData, 0, iRxCount).Contains("+CMGS:")
                                || iMinResponseLength > 7)
                            {
                                ServiceLogging.CLogIF.WriteDebugLine(Encoding.ASCII.GetString(bytRxData, 0, iRxCount));
                                bOK = true;
                            }
                            else
                            {
                                iMinResponseLength = 12; 
                            }
                        }
                    }

                    // The outcome of the previous wait is only logged; success is decided by the
                    // ATLEFT? polling below.
                    bOK = false;
                    // Polling may continue until 60 seconds after the previous deadline. Each
                    // round sleeps 5 seconds in 1-second steps, checking for unplug and disposal,
                    // then waits up to 5 more seconds for an ATLEFT? reply, so about six rounds
                    // fit.
                    DateTime LeftTime = TimeOut.AddSeconds(60);
                    while (!bOK && (LeftTime > DateTime.Now))
                    {
                        TimeOut = DateTime.Now.AddSeconds(5);
                        while (TimeOut > DateTime.Now)
                        {
                            if (!PluggedIn)
                            {
                                return CCommsStatusEventArgs.ERRORCODE.NotConnected;
                            }

                            if (bDisposed)
                            {
                                return CCommsStatusEventArgs.ERRORCODE.Unavailable;
                            }

                            Thread.Sleep(1000);
                        }

                        sCommand = string.Empty;

                        iRxCount = 0;

                        Comms.Write(Encoding.ASCII.GetBytes("ATLEFT?\r"));

                        TimeOut = DateTime.Now.AddSeconds(5);
                        while (TimeOut > DateTime.Now)
                        {
                            Thread.Sleep(50);

                            if (iRxCount >= 3)//minimum response "0OK"
                            {
                                sCommand = Encoding.ASCII.GetString(bytRxData, 0, iRxCount);

                                if (sCommand.Contains("OK"))
                                {
                                    // A reply containing OK whose first non-blank character is "0"
                                    // ends polling with success. Example: "2\r\nOK" leaves the
                                    // loop early and starts another round, while "0\r\nOK" sets
                                    // bOK.
                                    if (sCommand.Trim().Substring(0, 1) != "0")
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        bOK = true;
                                        break;
                                    }
                                }
                            }
                        }
                        ServiceLogging.CLogIF.WriteDebugLine("ATLEFT? REPLY: " + sCommand);
                    }
                }
                else
                {
                    return CCommsStatusEventArgs.ERRORCODE.Busy;
                }

                // Success clears the error flag and its count. Failure sets it, so the release
                // timer waits 100 s, and the result is Timeout when nothing arrived after the last
                // reset, otherwise ProtocolError.
                if (bOK)
                {
                    AlarmWatchError = false;
                    return CCommsStatusEventArgs.ERRORCODE.OK;
                }
                else
                {
                    AlarmWatchError = true;

                    if (iRxCount == 0)
                    {
                        return CCommsStatusEventArgs.ERRORCODE.Timeout;
                    }
                    else
                    {
                        return CCommsStatusEventArgs.ERRORCODE.ProtocolError;
                    }
                }
            }
            catch (IOException ex)
            {
                AlarmWatchError = true;

                // Ctrl-Z ends any text entry left pending at the modem before the error is
                // reported.
                Comms.Write(Encoding.ASCII.GetBytes(new char[] { '\u001A' })); //abort command

                if (iErrorCount > ERR_LMT)  //Wait for desired number of errors in succession before reporting error.
                {
                    ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, System.Diagnostics.EventLogEntryType.Error, 23008);
                }

                // The same rule as the normal failure path: no bytes since the last reset means
                // Timeout, any bytes mean ProtocolError.
                return ((iRxCount == 0) ? CCommsStatusEventArgs.ERRORCODE.Timeout : CCommsStatusEventArgs.ERRORCODE.ProtocolError);
            }
            finally
            {
                if (!bDisposed)
                {
                    timerCommsRelease = new System.Threading.Timer(this.CommsReleaseTimeoutCallback, null, TimeSpan.FromSeconds(AlarmWatchError ? COMMAND_ERR_DELAY : COMMAND_DELAY), TimeSpan.FromMilliseconds(-1));
                }
            }
        }
        /// <summary>
        /// One background thread sends the messages in list order, each through the per-message
        /// path.
        /// </summary>
        public void SendSMS(List<CSMSMessage> SMSMessages)
        {
            Thread th = new Thread(() => SendMessage(SMSMessages));
            th.Start();
        }

        /// <summary>
        /// Uses the same send path as SendSMS for a single message.
        /// </summary>
        public void SendTestSMS(CSMSMessage SMSMessage)
        {
            Thread th = new Thread(() => SendMessage(SMSMessage));
            th.Start();
        }

        private void SendMessage(List<CSMSMessage> SMSMessages)
        {
            foreach (CSMSMessage SMSMessage in SMSMessages)
            {
                SendMessage(SMSMessage);
            }
        }

        public int SMSMaxQueueSize
        {
            get { return (50); }
        } //Let other objects know what this class' Queue size is.


        #region IDisposable Members

        /// <summary>
        /// Disposes through the shared path and removes this object from finalisation, since its
        /// resources are already released.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// bDisposed is set first so that polling loops on other threads see it and return. Timers
        /// are disposed before the event so no release callback can set it after it is closed;
        /// areComms is set to wake a waiter, then closed, and finally the device is closed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!bDisposed)
            {
                bDisposed = true;

                if (timerCommsRelease != null) timerCommsRelease.Dispose();
                timerCommsRelease = null;
                if (timerRxSMSCheck != null) timerRxSMSCheck.Dispose();
                timerRxSMSCheck = null;
                if (timerRetries != null) timerRetries.Dispose();
                timerRetries = null;
                if (areComms != null)
                {
                    areComms.Set();
                    // A short pause lets a thread released by Set return from WaitOne before the
                    // handle is closed.
                    Thread.Sleep(50);
                    areComms.Close();
                }
                areComms = null;
                if (Comms != null) Comms.CloseDevice();
                Comms = null;
            }
        }
        #endregion
    }
}
