/*
 * Wraps the native FTD2XX.dll driver in a class shaped like SerialPort. Devices are listed and
 * opened by their description string. Line settings are cached in fields and sent to the driver by
 * Open, or at once when a property changes while the device is open. Reads and writes go straight
 * through the driver calls. Open starts a background receive thread that registers a native event
 * with the driver and raises DataReceived when characters arrive, and Close stops that thread
 * before releasing the handle. Most driver failures become IOExceptions that are logged through
 * CLogIF and swallowed, so callers see them only as 0, false, an empty value or no effect.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using ServiceLogging;

namespace FTD2xx
{
    /// <summary>
    /// One instance drives one device at a time: the handle, the cached line settings and the
    /// receive thread all belong to the device named by DeviceName.
    /// </summary>
    class CFTD2XX
    {
        #region Publics

        /// <summary>
        /// Managed layout of the Win32 SECURITY_ATTRIBUTES structure, with the fields in native
        /// order for marshalling.
        /// </summary>
        public struct SECURITY_ATTRIBUTES 
        {
            public uint nLength;
            public IntPtr lpSecurityDescriptor;
            public bool bInheritHandle;
        }

        public delegate void DataReceivedDelegate(object sender, SerialDataReceivedEventArgs e); // Delegate to handle data recieved events

        /// <summary>
        /// Values are cast to ushort and passed unchanged to FT_SetFlowControl, so they must match
        /// the driver's flow-control codes; Open and SetFlowControl are where they reach the
        /// device.
        /// </summary>
        public enum FLOWCONTROL
        {
            FT_FLOW_NONE = 0x0000,
            FT_FLOW_RTS_CTS = 0x0100,
            FT_FLOW_DTR_DSR = 0x0200,
            FT_FLOW_XON_XOFF = 0x0400
        }

        public int BaudRate
        {
            get
            {
                return iBaud;
            }
            // The value is cached before anything else, so a rate set while closed is applied
            // later by Open. When open it is also sent at once, and a driver failure is only
            // logged, so the cached value can then differ from the device.
            set
            {
                try
                {
                    iBaud = value;
                    if (IsOpen)
                    {
                        FT_STATUS ftStatus = FT_SetBaudRate(uiPortHandle, (uint) iBaud);
                        if (ftStatus != FT_STATUS.FT_OK)
                        {
                            throw new IOException("Error setting Baud rate, code: " + ftStatus);
                        }
                    }
                }
                catch (IOException Ex)
                {
                    CLogIF.WriteEventLogEntry(Ex.Message, System.Diagnostics.EventLogEntryType.Error, 22002);
                }
            }
        }
        public int BytesToRead
        {
            // Reports the driver's receive queue length. A failed query is logged and reads as 0,
            // the same as an empty queue, which ReadByte and ReadLine treat as no data.
            get
            {
                FT_STATUS ftStatus;
                uint uiBytes = 0;
                try
                {
                    ftStatus = FT_GetQueueStatus(uiPortHandle, ref uiBytes);
                    if (ftStatus != FT_STATUS.FT_OK)
                    {
                        throw new IOException("Error getting bytes to Read, code: " + ftStatus);
                    }
                    return (int) uiBytes;
                }
                catch (IOException Ex)
                {
                    CLogIF.WriteEventLogEntry(Ex.Message, System.Diagnostics.EventLogEntryType.Error, 22003);
                    return 0;
                }
            }
        }
        public int BytesToWrite
        {
            // Takes only the transmit count from FT_GetStatus and discards the receive and event
            // outputs; a failure reads as 0.
            get
            {
                try
                {
                    uint uiTx = 0, uiRx = 0, uiStatus = 0;
                    FT_STATUS ftStatus = FT_GetStatus(uiPortHandle, ref uiRx, ref uiTx, ref uiStatus);
                    if (ftStatus != FT_STATUS.FT_OK)
                    {
                        throw new IOException("Error  getting bytes to Write, code: " + ftStatus);
                    }
                    return (int) uiTx;
                }
                catch (IOException Ex)
                {
                    CLogIF.WriteEventLogEntry(Ex.Message, System.Diagnostics.EventLogEntryType.Error, 22004);
                    return 0;
                }
            }
        }
        public void Close()
        {
            try
            {
                // Raised before the event is signalled, so the woken receive thread sees it and
                // leaves its loop instead of waiting again.
                bThreadExit = true;
                if (IsOpen)
                {
                    if (RecieveEvent != null)
                    {
                        RecieveEvent.Set();
                        // Polls every 50 ms for at most 300 ms. A thread still alive after that is
                        // reported as a ThreadStateException, logged, and then aborted in the
                        // finally block.
                        DateTime dtWait = DateTime.Now.AddMilliseconds(300);
                        while((RecieveThread != null) && (RecieveThread.IsAlive) && ( DateTime.Now < dtWait)) 
                        {
                            Thread.Sleep(50);
                        }
                        if ((RecieveThread != null) && (RecieveThread.IsAlive))
                        {
                            throw new ThreadStateException(RecieveThread.ToString() + " failed to exit");
                        }
                    }
                    FT_STATUS ftStatus = FT_Close(uiPortHandle);
                    if (ftStatus != FT_STATUS.FT_OK)
                    {
                        throw new IOException("Error Closing device, code: " + ftStatus);
                    }
                }
            }
            catch (ThreadStateException Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.Message, System.Diagnostics.EventLogEntryType.Error, 22005);
            }
            catch (IOException Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.Message, System.Diagnostics.EventLogEntryType.Error, 22005);
            }
            finally
            {
                // Runs even when closing failed, so the thread reference and handle are cleared
                // either way, IsOpen reports false and a later Open starts fresh.
                if ((RecieveThread != null ) && (RecieveThread.IsAlive))
                {
                    RecieveThread.Abort();
                }
                RecieveThread = null;
                if (IsOpen)  FT_Close(uiPortHandle);
                uiPortHandle = 0;
            }          
        }
        public int DataBits
        {
            get
            {
                return iDataBits;
            }
            // Cached and, when open, sent together with the current stop bits and parity, because
            // FT_SetDataCharacteristics sets all three in one call.
            set
            {
                try
                {
                    iDataBits = value;
                    if (IsOpen)
                    {
                        FT_STATUS ftStatus = FT_SetDataCharacteristics(uiPortHandle, (byte) iDataBits, (byte) ftStopBits, (byte) ftParity);
                        if (ftStatus != FT_STATUS.FT_OK)
                        {
                            throw new IOException("Error setting Data Bits, code: " + ftStatus);
                        }
                    }
                }
                catch (IOException Ex)
                {
                    CLogIF.WriteEventLogEntry(Ex.Message, System.Diagnostics.EventLogEntryType.Error, 22006);
                }
            }
        }
        /// <summary>
        /// Open passes this text to FT_OpenEx with FT_OPEN_BY_DESCRIPTION, so it must match a key
        /// from GetDeviceNames. Changing it while open has no effect until the next Open; it also
        /// becomes part of the receive event's name.
        /// </summary>
        public string DeviceName
        {           
            get 
            {
                return sDeviceName;
            }
            set 
            {
                sDeviceName = value;
            }
        }
        /// <summary>
        /// Purges only the driver's receive buffer; a driver failure is logged and otherwise
        /// ignored.
        /// </summary>
        public void DiscardInBuffer()
        {
            try
            {
                FT_STATUS ftStatus = FT_Purge(uiPortHandle, FT_PURGE_RX);
                if (ftStatus != FT_STATUS.FT_OK)
                {
                    throw new IOException("Error discarding device in buffer, code: " + ftStatus);
                }
            }
            catch (IOException Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.Message, System.Diagnostics.EventLogEntryType.Error, 22008);
            }
        }
        public void DiscardOutBuffer()
        {
            try
            {
                FT_STATUS ftStatus = FT_Purge(uiPortHandle, FT_PURGE_TX);
                if (ftStatus != FT_STATUS.FT_OK)
                {
                    throw new IOException("Error discarding device out buffer, code: " + ftStatus);
                }
            }
            catch (IOException Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.Message, System.Diagnostics.EventLogEntryType.Error, 22009);
            }
        }
        /// <summary>
        /// Builds a map from device description to serial number. The count comes from
        /// FT_ListDevices with FT_LIST_NUMBER_ONLY, then each index is queried twice, once for the
        /// description and once for the serial. A missing driver library or a failed count gives an
        /// empty map instead of an exception.
        /// </summary>
        public Dictionary<string, string> GetDeviceNames()
        {
            uint iNumDevs;
            FT_STATUS ftStatus;
            Dictionary<string, string> dIDs = new Dictionary<string, string>();
            
            try
            {
                ftStatus = FT_ListDevices(out iNumDevs, IntPtr.Zero, FT_LIST_NUMBER_ONLY);
                if (ftStatus != FT_STATUS.FT_OK)
                {
                    throw new IOException("GetDeviceNames: FT_GetNumDevices returned: " + ftStatus);
                }
                
                for (int i = 0; i < iNumDevs; i++)
                {
                    string sName = GetDeviceName(i);
                    string sSerialNumber = GetDeviceSerialNumber(i);
                    //Check device is not empty or chance to get virgin device before placing
                    if ((sName != String.Empty) && ((sName != FTDI_VIRGIN_DEVICE_NAME)) && (!dIDs.ContainsKey(sName)))
                    {
                        dIDs.Add(sName, sSerialNumber);
                    }
                }
                return dIDs;
            }
            catch(DllNotFoundException)
            {
                return new Dictionary<string, string>(); 
            }
            catch (IOException)
            {
                return new Dictionary<string, string>(); 
            }
        }
        /// <summary>
        /// The driver writes the description into a 64-byte buffer, and bytes it leaves unused stay
        /// zero. After UTF-8 decoding, TrimEnd removes them: a 10-character description leaves 54
        /// NULs to strip. A failure returns an empty string.
        /// </summary>
        public string GetDeviceName(int iFTDIDeviceIndex)
        {
            byte[] bytData = new byte[64];
            try
            {
                FT_STATUS ftStatus = FT_ListDevices((uint) iFTDIDeviceIndex, bytData, FT_OPEN_BY_DESCRIPTION | FT_LIST_BY_INDEX);
                if (ftStatus != FT_STATUS.FT_OK)
                {
                    throw new IOException("GetDeviceName: FT_ListDevices returned: " + ftStatus);
                }
                return System.Text.Encoding.UTF8.GetString(bytData).TrimEnd('\0');
            }
            catch (IOException)
            {
                return string.Empty; 
            }
        }
        /// <summary>
        /// Works like GetDeviceName but asks for the serial number through
        /// FT_OPEN_BY_SERIAL_NUMBER. The index is expected to be below the count from
        /// FT_LIST_NUMBER_ONLY.
        /// </summary>
        public string GetDeviceSerialNumber(int iFTDIDeviceIndex)
        {
            byte[] bytData = new byte[64];
            try
            {
                FT_STATUS ftStatus = FT_ListDevices((uint) iFTDIDeviceIndex, bytData, FT_OPEN_BY_SERIAL_NUMBER | FT_LIST_BY_INDEX);
                if (ftStatus != FT_STATUS.FT_OK)
                {
                    throw new IOException("GetDeviceSerialNumber: FT_ListDevices returned: " + ftStatus);
                }
                return System.Text.Encoding.UTF8.GetString(bytData).TrimEnd('\0');
            }
            catch (IOException)
            {
                return string.Empty; 
            }
        }
        /// <summary>
        /// A nonzero handle is not enough: the device counts as open only if FT_GetStatus succeeds
        /// on it. That costs one driver call every time a setter or Write checks this property.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                if (uiPortHandle == 0)
                {
                    return false;
                }
                else
                {
                    uint uiT = 0, uiTx = 0, uiRx = 0;
                    return FT_GetStatus(uiPortHandle, ref uiRx, ref uiTx, ref uiT) == FT_STATUS.FT_OK; 
                }
            }
        }
        public string NewLine
        {
            get
            {
                return sNewLine;
            }
            // Null and empty are rejected because ReadLine searches for this text. An empty
            // separator would match at once, since Contains("") is true and IndexOf gives 0, so
            // every line would come back empty.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("NewLine cannot be null.");
                }
                if (value == string.Empty)
                {
                    throw new ArgumentException("NewLine cannot be empty string.");
                }
                sNewLine = value;
            }
        }
        /// <summary>
        /// Opens by description, then sends the cached baud rate, clears both buffers, and applies
        /// the data format and flow control. Any failed step ends up as an IOException, whose
        /// handler zeroes the handle and returns false.
        /// </summary>
        public bool Open()
        {
            try
            {
                FT_STATUS ftStatus = FT_OpenEx(DeviceName, FT_OPEN_BY_DESCRIPTION, ref uiPortHandle);
                if (ftStatus == FT_STATUS.FT_OK)
                {
                    ftStatus = FT_SetBaudRate(uiPortHandle, (uint) iBaud);
                    // Statuses are OR-ed together. Because FT_OK is 0, the result stays FT_OK only
                    // if every call returned FT_OK, and any failure then closes the handle.
                    // FT_PURGE_TX | FT_PURGE_RX is 3, which clears both directions in one call.
                    ftStatus |= FT_Purge(uiPortHandle, FT_PURGE_TX | FT_PURGE_RX);
                    ftStatus |= FT_SetDataCharacteristics(uiPortHandle, (byte) iDataBits, (byte) ftStopBits, (byte) ftParity);
                    ftStatus |= FT_SetFlowControl(uiPortHandle, (ushort) eFlowControl, bytXOn, bytXOff);
                    if (ftStatus != FT_STATUS.FT_OK)
                    {
                        FT_Close(uiPortHandle);
                    }
                }
                if (ftStatus == FT_STATUS.FT_OK)
                {
                    // Cleared before the thread starts. A flag left set by an earlier Close would
                    // otherwise make the new receive loop end before its first wait.
                    bThreadExit = false;
                    RecieveThread = new System.Threading.Thread(Recieve);
                    RecieveThread.Start();
                    // Gives up the rest of this time slice, which lets the new receive thread
                    // start running.
                    Thread.Sleep(0);
                    return true;
                }
                else
                {
                    throw new IOException("Error Opening device, code: " + ftStatus);
                }
            }
            catch (IOException)
            {
                uiPortHandle = 0;
                return false;
            }
        }
        /// <summary>
        /// Maps between System.IO.Ports.Parity and the driver's byte codes. The getter falls back
        /// to None for an unknown code. In the setter, a value matching no case leaves the cached
        /// parity unchanged, but the current settings are still resent when open.
        /// </summary>
        public Parity Parity
        {
            get
            {
                switch (ftParity)
                {
                    case FT_PARITY.FT_PARITY_EVEN:
                        return Parity.Even;
                    case FT_PARITY.FT_PARITY_MARK:
                        return Parity.Mark;
                    case FT_PARITY.FT_PARITY_NONE:
                        return Parity.None;
                    case FT_PARITY.FT_PARITY_ODD:
                        return Parity.Odd;
                    case FT_PARITY.FT_PARITY_SPACE:
                        return Parity.Space;
                    default: 
                        return Parity.None;                    
                }
            }
            set
            {
                try
                {
                    switch (value)
                    {
                        case Parity.Even:
                            ftParity = FT_PARITY.FT_PARITY_EVEN;
                            break;
                        case Parity.Mark:
                            ftParity = FT_PARITY.FT_PARITY_MARK;
                            break;
                        case Parity.None:
                            ftParity = FT_PARITY.FT_PARITY_NONE;
                            break;
                        case Parity.Odd:
                            ftParity = FT_PARITY.FT_PARITY_ODD;
                            break;
                        case Parity.Space:
                            ftParity = FT_PARITY.FT_PARITY_SPACE;
                            break;
                    }
                    if (IsOpen)
                    {
                        FT_STATUS ftStatus = FT_SetDataCharacteristics(uiPortHandle, (byte) iDataBits, (byte) ftStopBits, (byte) ftParity);
                        if (ftStatus != FT_STATUS.FT_OK)
                        {
                            throw new IOException("Error setting Parity, code: " + ftStatus);
                        }
                    }
                }
                catch (IOException Ex)
                {
                    CLogIF.WriteEventLogEntry(Ex.Message, System.Diagnostics.EventLogEntryType.Error, 22015);
                }
            }
        }
        /// <summary>
        /// The driver fills a scratch buffer the size of bytData from index 0, then iCount bytes
        /// are copied into bytData at iOffset. Returns the byte count the driver reported, or 0
        /// after a logged failure. An iOffset + iCount past the end of bytData makes Array.Copy
        /// throw, and that exception is not caught here.
        /// </summary>
        public int Read(ref byte[] bytData, int iOffset, int iCount)
        {
            byte[] bytTempBuf;
            FT_STATUS ftStatus;
            uint uiRead = 0;
            try
            {
                bytTempBuf = new byte[bytData.Length];
                ftStatus = FT_Read(uiPortHandle, bytTempBuf, (uint) iCount, ref uiRead);
                if (ftStatus != FT_STATUS.FT_OK)
                {
                    throw new IOException("Error Reading device, code: " + ftStatus);
                }
                Array.Copy(bytTempBuf, 0, bytData, iOffset, iCount);
                return (int) uiRead;
            }
            catch (IOException Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.Message, System.Diagnostics.EventLogEntryType.Error, 22016);
                return 0;
            }
        }
        /// <summary>
        /// Returns -1 when the queue is empty or its length could not be read, otherwise the next
        /// byte as a value from 0 to 255. If the read itself fails, the buffer's initial 0 is
        /// returned.
        /// </summary>
        public int ReadByte()
        {
            byte[] bytData = new byte[1];

            if (BytesToRead <= 0)
            {
                return -1;
            }

            Read(ref bytData, 0, 1);

            return bytData[0];
        }
        /// <summary>
        /// Reads one byte at a time, decoding each as ASCII, until the collected text contains
        /// NewLine. It returns the text before the separator, and the separator itself is consumed.
        /// With NewLine "\r\n" and queued bytes "OK\r\n", after the fourth byte IndexOf gives 2 and
        /// Remove(2) returns "OK". Bytes after the separator stay queued, and if the queue empties
        /// first the partial text is returned.
        /// </summary>
        public string ReadLine()
        {
            byte[] bytData = new byte[1];
            string sTemp = "";

            //Check for data
            if (BytesToRead <= 0)
            {
                return string.Empty;
            }

            //Keep reading until we find the NewLine Char
            do
            {
                Read(ref bytData, 0, 1);
                sTemp += System.Text.Encoding.ASCII.GetString(bytData);
                if (sTemp.Contains(NewLine))
                {
                    return sTemp.Remove(sTemp.IndexOf(NewLine));
                }
            } while (BytesToRead > 0);
            //Loop till BytesToRead == 0, also handles timeout 
            return sTemp;
        }
        /// <summary>
        /// Caches the mode and XON/XOFF characters for Open to reuse, and applies them at once if
        /// the device is open. Returns false only when an open device rejects them; while closed it
        /// returns true without any check.
        /// </summary>
        public bool SetFlowControl( FLOWCONTROL eFlowControl, byte bytXOn, byte bytXOff)
        {
            this.eFlowControl = eFlowControl;
            this.bytXOff = bytXOff;
            this.bytXOn = bytXOn;
            //Set if device is open
            if (IsOpen)
            {
                try
                {
                    FT_STATUS ftStatus = FT_SetFlowControl(uiPortHandle, (ushort) eFlowControl, bytXOn, bytXOff);
                    if (ftStatus != FT_STATUS.FT_OK)
                    {
                        throw new IOException("Error setting flow control, code: " + ftStatus);
                    }
                }
                catch (IOException Ex)
                {
                    CLogIF.WriteEventLogEntry(Ex.Message, System.Diagnostics.EventLogEntryType.Error, 22016);
                    return false;
                }
            }
            return true;
        }
        public StopBits StopBits
        {
            get
            {
                switch (ftStopBits)
                {
                    case FT_STOPBITS.FT_STOP_BITS_1:
                        return StopBits.One;
                    case FT_STOPBITS.FT_STOP_BITS_1_5:
                        return StopBits.OnePointFive;
                    case FT_STOPBITS.FT_STOP_BITS_2:
                        return StopBits.Two;
                    default:
                        return StopBits.One;
                }
            }
            // Follows the same mapping pattern as Parity. StopBits.None matches no case and leaves
            // the cached value unchanged, and the getter reports One for any unknown code.
            set
            {
                try
                {
                    switch (value)
                    {
                        case StopBits.One:
                            ftStopBits = FT_STOPBITS.FT_STOP_BITS_1;
                            break;
                        case StopBits.OnePointFive:
                            ftStopBits = FT_STOPBITS.FT_STOP_BITS_1_5;
                            break;
                        case StopBits.Two:
                            ftStopBits = FT_STOPBITS.FT_STOP_BITS_2;
                            break;
                    }
                    if (IsOpen)
                    {
                        FT_STATUS ftStatus = FT_SetDataCharacteristics(uiPortHandle, (byte) iDataBits, (byte) ftStopBits, (byte) ftParity);
                        if (ftStatus != FT_STATUS.FT_OK)
                        {
                            throw new IOException("Error setting Stop Bits, code: " + ftStatus);
                        }
                    }
                }
                catch (IOException Ex)
                {
                    CLogIF.WriteEventLogEntry(Ex.Message, System.Diagnostics.EventLogEntryType.Error, 22017);
                }
            }
        }
        /// <summary>
        /// Opens the device on demand with the cached settings and returns silently if that fails.
        /// The slice is copied to the start of a scratch buffer because the driver reads from index
        /// 0. A driver error is logged and the device is closed, so the next Write reopens it.
        /// </summary>
        public void Write(byte[] bytData, int iOffset, int iCount)
        {
            byte[] bytTempBuf;
            FT_STATUS ftStatus;
            uint uiWritten = 0;
            try
            {
                if ((!IsOpen) && (!Open()))
                {
                    return;
                }
                bytTempBuf = new byte[bytData.Length];
                Array.Copy(bytData, iOffset, bytTempBuf, 0, iCount);
                ftStatus = FT_Write(uiPortHandle, bytTempBuf, (uint) iCount, ref uiWritten);
                if (ftStatus != FT_STATUS.FT_OK)
                {
                    throw new IOException("Error Writing device, code: " + ftStatus);
                }
            }
            catch (IOException Ex)
            {
                CLogIF.WriteEventLogEntry(Ex.Message, System.Diagnostics.EventLogEntryType.Error, 22018);
                Close();
            }
        }
        /// <summary>
        /// The whole array is encoded as UTF-8 first, so iOffset and iCount count encoded bytes,
        /// not characters. The two counts differ once a character needs more than one byte, as "é"
        /// does with 2.
        /// </summary>
        public void Write(char[] chrData, int iOffset, int iCount)
        {
            System.Text.Encoding encoder = System.Text.Encoding.UTF8;
            byte[] bytData = encoder.GetBytes(chrData);
            Write(bytData, iOffset, iCount);
        }
        /// <summary>
        /// Sends the whole string as UTF-8, and NewLine is not appended.
        /// </summary>
        public void Write(string sData)
        {
            System.Text.Encoding encoder = System.Text.Encoding.UTF8;
            byte[] bytData = encoder.GetBytes(sData);
            Write(bytData, 0, bytData.Length);
        }
        #endregion
        #region Imports

        //General
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_OpenEx([MarshalAs(UnmanagedType.LPStr)] string sArg1, uint dwFlags, ref uint ftHandle);
        /// <summary>
        /// Each driver import identifies the device by the 32-bit handle kept in uiPortHandle and
        /// returns an FT_STATUS, with FT_OK meaning success.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_Close(uint ftHandle);
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_Read(uint ftHandle, [MarshalAs(UnmanagedType.LPArray)] byte[] bytBuffer, uint dwBytesToRead, ref uint lpdwBytesReturned);
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_Write(uint ftHandle, [MarshalAs(UnmanagedType.LPArray)] byte[] bytBuffer, uint dwBytesToWrite, ref uint lpdwBytesWritten);
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_SetBaudRate(uint ftHandle, uint dwBaudRate);
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_SetDataCharacteristics(uint ftHandle, byte uWordLength, byte uStopBits, byte uParity);
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_SetFlowControl(uint ftHandle, ushort usFlowControl, byte uXon, byte uXoff);
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_SetDtr(uint ftHandle);
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_ClrDtr(uint ftHandle);
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_SetRts(uint ftHandle);
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_ClrRts(uint ftHandle);
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_Purge(uint ftHandle, uint dwMask);
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_SetEventNotification(uint ftHandle, uint dwEventMask, IntPtr Handle);
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_GetQueueStatus(uint ftHandle, ref uint lpdwAmountInRxQueue);
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_GetStatus(uint ftHandle, ref uint lpdwAmountInRxQueue, ref uint lpdwAmountInTxQueue, ref uint lpdwEventStatus);
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_GetLatencyTimer(uint ftHandle, ref byte bytTimer);
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_SetLatencyTimer(uint ftHandle, byte bytTimer);
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_SetUSBParameters(uint ftHandle, uint dwInTransferSize, uint dwOutTransferSize);

        /// <summary>
        /// Count form used with FT_LIST_NUMBER_ONLY: the number of devices comes back in the first
        /// argument, and the second is passed as IntPtr.Zero.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_ListDevices(out uint lpdwCount, IntPtr NullPtr, uint dwFlags);
        /// <summary>
        /// Index form used with FT_LIST_BY_INDEX: the driver writes a string into the buffer,
        /// either the description or the serial as chosen by the FT_OPEN_BY flag.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        static extern FT_STATUS FT_ListDevices(uint dwIndex, [MarshalAs(UnmanagedType.LPArray)] byte[] bytBuffer, uint dwFlags);

        // Event threads
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern SafeWaitHandle CreateEvent(IntPtr lpEventAttributes, bool isManualReset, bool initialState, string sName);  
        #endregion
        #region Privates.

        // Private variables
        private string sDeviceName = "";
        /// <summary>
        /// Shared by the calling thread and the receive thread. It is volatile so the receive loop
        /// reads the value Close wrote and not a cached copy.
        /// </summary>
        private volatile bool bThreadExit = false;
        private byte bytXOn, bytXOff;
        private CFTD2XX.FLOWCONTROL eFlowControl;
        /// <summary>
        /// Start at 0 until set, and Open sends whatever these fields hold at that moment.
        /// </summary>
        private int iBaud, iDataBits;
        private FT_PARITY ftParity;
        private FT_STOPBITS ftStopBits;
        private string sNewLine = Environment.NewLine;
        /// <summary>
        /// Created by the receive thread itself and set to null when that thread exits; Close
        /// signals it to wake the thread.
        /// </summary>
        private System.Threading.ManualResetEvent RecieveEvent;
        private System.Threading.Thread RecieveThread;
        /// <summary>
        /// Driver handle; 0 means no device, and Open, Close and IsOpen all rely on that.
        /// </summary>
        private uint uiPortHandle;
 
        // Private methods.
        private void Recieve()
        {
            // Runs as the receive thread started by Open. It builds a ManualResetEvent whose
            // handle is replaced by a native auto-reset event from CreateEvent, and hands that
            // handle to the driver for FT_EVENT_RXCHAR. The event name joins application company,
            // product, device name and a random number, which keeps names apart between instances.
            SafeWaitHandle hTemp = null;
            Random rRand = new Random();

            System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.AboveNormal;
            RecieveEvent = new System.Threading.ManualResetEvent(false);
            uint uiEventMask, uiRX, uiTX;

            // h and hTemp refer to the same native handle, and the using block disposes it once
            // the loop ends.
            using (SafeWaitHandle h = hTemp = CreateEvent(System.IntPtr.Zero, false, false, System.Windows.Forms.Application.CompanyName + System.Windows.Forms.Application.ProductName + DeviceName + rRand.Next().ToString(System.Globalization.CultureInfo.InvariantCulture) + "_FTD2XX"))
            {
                RecieveEvent.SafeWaitHandle = hTemp; 
                uiEventMask = FT_EVENT_RXCHAR;
                FT_SetEventNotification(this.uiPortHandle, uiEventMask, hTemp.DangerousGetHandle());
                while (bThreadExit == false)
                {
                    // Wakes when the driver signals arriving characters or when Close sets the
                    // event; Reset re-arms it for the next signal.
                    RecieveEvent.WaitOne();
                    RecieveEvent.Reset();
                    uiRX = uiTX = 0;
                    if (bThreadExit == false)
                    {
                        FT_GetStatus(this.uiPortHandle, ref uiRX, ref uiTX, ref uiEventMask);
                    }
                    // Handlers run on this receive thread and get null event args, so they must
                    // not read e. The flag is checked again so that no event is raised once Close
                    // has begun.
                    if (this.DataReceived != null && uiRX > 0 && bThreadExit == false)
                    {
                        this.DataReceived(this, null);
                    }
                }
                // Set to null so that Close does not signal a thread that has already finished.
                RecieveEvent.Close();
                RecieveEvent = null;
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// Raised only from the receive thread, once per wake-up that finds bytes queued, not once
        /// per byte.
        /// </summary>
        public event SerialDataReceivedEventHandler DataReceived;

        #endregion


        #region Constants

        /// <summary>
        /// Flag bits for FT_ListDevices, combined with OR. LIST_NUMBER_ONLY asks for the device
        /// count. LIST_BY_INDEX together with one OPEN_BY bit asks for a single device's
        /// description or serial.
        /// </summary>
        private const uint FT_LIST_NUMBER_ONLY = 0x80000000;
        private const uint FT_LIST_BY_INDEX = 0x40000000;
        private const uint FT_LIST_ALL = 0x20000000;
        private const uint FT_OPEN_BY_SERIAL_NUMBER = 0x00000001;
        private const uint FT_OPEN_BY_DESCRIPTION = 0x00000002;
        /// <summary>
        /// Purge mask bits; Open ORs them to clear both buffers in one call.
        /// </summary>
        public const byte FT_PURGE_RX = 1;
        public const byte FT_PURGE_TX = 2;
        /// <summary>
        /// Event mask bit the receive thread registers, so the driver signals its event when
        /// characters are received.
        /// </summary>
        public const uint FT_EVENT_RXCHAR = 1;
        public const uint FT_EVENT_MODEM_STATUS = 2;
        /// <summary>
        /// Description treated as an unprogrammed device, so GetDeviceNames leaves such devices
        /// out.
        /// </summary>
        private const string FTDI_VIRGIN_DEVICE_NAME = "USB <-> Serial";
        #endregion

        #region enums

        //Status
        private enum FT_STATUS
        {
            /// <summary>
            /// Values count up from 0 in declaration order and must match the driver's return
            /// codes. Open's OR of statuses depends on FT_OK being 0.
            /// </summary>
            FT_OK,
            FT_INVALID_HANDLE,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
            FT_IO_ERROR,
            FT_INSUFFICIENT_RESOURCES,
            FT_INVALID_PARAMETER,
            FT_INVALID_BAUD_RATE,
            FT_DEVICE_NOT_OPENED_FOR_ERASE,
            FT_DEVICE_NOT_OPENED_FOR_WRITE,
            FT_FAILED_TO_WRITE_DEVICE,
            FT_EEPROM_READ_FAILED,
            FT_EEPROM_WRITE_FAILED,
            FT_EEPROM_ERASE_FAILED,
            FT_EEPROM_NOT_PRESENT,
            FT_EEPROM_NOT_PROGRAMMED,
            FT_INVALID_ARGS,
            FT_OTHER_ERROR
        }
        
        //Parity
         private enum FT_PARITY : byte
        {
            /// <summary>
            /// Byte values 0 to 4 in this order are cast and sent as the parity argument of
            /// FT_SetDataCharacteristics.
            /// </summary>
            FT_PARITY_NONE,
            FT_PARITY_ODD,
            FT_PARITY_EVEN,
            FT_PARITY_MARK,
            FT_PARITY_SPACE
        }

        //Stop Bits
        private enum FT_STOPBITS : byte
        {
            /// <summary>
            /// Values 0, 1 and 2 are sent as the stop-bit argument of FT_SetDataCharacteristics.
            /// </summary>
            FT_STOP_BITS_1,
            FT_STOP_BITS_1_5,
            FT_STOP_BITS_2
        }    
        #endregion
    }
}
