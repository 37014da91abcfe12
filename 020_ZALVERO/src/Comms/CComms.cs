/*
 * Wraps two serial backends, an FTD2XX instance and a System.IO.Ports SerialPort, behind one set
 * of read, write, buffer and settings members, and bFTD2xxDevice decides which backend each member
 * uses. Device(string) chooses the backend: a name equal to the configured USB device name takes
 * the FTD2XX path, and any other name is matched against port names and opens a SerialPort.
 * DeviceList lists the candidates either from the FTD2XX device names or through the Windows
 * SetupAPI, and keeps the result in sFriendlyNames until ClearDeviceList is called. Both backends
 * share one data-received handler passed to the constructor. Most forwarding members use the
 * selected backend without a null check, so Device(string) must have set one up before they are
 * called.
 */
using FTD2xx;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;

namespace Comms
{
    internal class CComms
    {
        /// <summary>
        /// Managed layout of the SetupAPI SP_DEVINFO_DATA record, passed by ref to the enumeration
        /// and property calls. cbSize must be set to its marshalled size before the first
        /// SetupDiEnumDeviceInfo call, as DeviceList does each time it starts an enumeration.
        /// </summary>
        public struct SP_DEVINFO_DATA
        {
            public int cbSize;
            public Guid ClassGuid;
            public int DevInst;
            public IntPtr Reserved;
        }

        /// <summary>
        /// Returns a device information set handle for one device class. DeviceList passes
        /// DIGCF_PRESENT so that only devices currently present are listed, and it releases each
        /// handle with SetupDiDestroyDeviceInfoList.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SetupDiGetClassDevs(ref Guid ClassGuid,
           IntPtr Enumerator, IntPtr hWndParent, int Flags);

        /// <summary>
        /// Fills DeviceInfoData for the member at a zero-based index. It returns false once the
        /// index passes the last member, which ends the while loops in DeviceList.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        public static extern Boolean SetupDiEnumDeviceInfo(IntPtr DeviceInfoSet,
           UInt32 Supplies, ref SP_DEVINFO_DATA DeviceInfoData);

        /// <summary>
        /// Copies one registry property of a device into PropertyBuffer as ANSI bytes. RequiredSize
        /// counts the string terminator, which DeviceList drops by subtracting one.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Ansi)]
        public static extern Boolean SetupDiGetDeviceRegistryProperty(
            IntPtr DeviceInfoSet,
            ref SP_DEVINFO_DATA DeviceInfoData,
            uint Property,
            out UInt32 PropertyRegDataType,
            byte[] PropertyBuffer,
            uint PropertyBufferSize,
            out UInt32 RequiredSize);

        [DllImport("setupapi.dll")]
        public static extern Boolean SetupDiDestroyDeviceInfoList(
                       IntPtr DeviceInfoSet);

        public const int DIGCF_PRESENT = 0x00000002;
        /// <summary>
        /// Used both as the property buffer size in bytes and as the millisecond pause in
        /// InitFTD2xx.
        /// </summary>
        public const int MAX_DEV_LEN = 1000;
        public const int SPDRP_FRIENDLYNAME = (0x0000000C);
        public const int SPDRP_DEVICEDESC = (0x00000000);
        /// <summary>
        /// Class GUIDs passed to SetupDiGetClassDevs: the first is enumerated for COM port friendly
        /// names, the second for USB device descriptions that contain the configured USB name.
        /// </summary>
        Guid GUID_DEVCLASS_COMM = new Guid("{4D36E978-E325-11CE-BFC1-08002BE10318}");
        Guid GUID_DEVCLASS_USB = new Guid("{36FC9E60-C465-11CF-8056-444553540000}");
        private FTD2xx.CFTD2XX FTD2XX;
        private SerialPort CommPort;

        /// <summary>
        /// Parallel arrays. sPortNames holds the names that Device(string) matches and opens, and
        /// sFriendlyNames holds the display names DeviceList returns at the same indices. A null
        /// sFriendlyNames means the list is rebuilt on the next read.
        /// </summary>
        private string[] sPortNames;
        private string[] sFriendlyNames;
        /// <summary>
        /// True after Device(string) picks the FTD2XX path and false after it picks a COM port.
        /// Every forwarding member branches on this field.
        /// </summary>
        private bool bFTD2xxDevice;
        private DEVICE_SETTINGS DeviceSettings;

        private const int DBT_DEVICEREMOVECOMPLETE = 0x00008004;
        private const int WM_DEVICECHANGE = 0x00000219;

        private const int PACKETTIMEOUT = 2;
        private const int EXPIRECHECKTIME = 10;

        public const string USB_CR2_DEVICE_NAME = "Selmetra CR2";
        public const string USB_SENSOR_DEVICE_NAME = "Selmetra USB";
        public const string DEVICE_CLASS_GUID = "{4D36E978-E325-11CE-BFC1-08002BE10318}";
        public const string USB_SMSWATCH_DEVICE_NAME = "Selmetra SMSWatch";

        /// <summary>
        /// Settings applied when Device(string) sets up a backend. iUSBBaud is used for FTD2XX and
        /// iSerialBaud for SerialPort. eFlowControl either configures FTD2XX flow control or drives
        /// the SerialPort DTR and RTS lines.
        /// </summary>
        internal struct DEVICE_SETTINGS
        {
            internal const byte DEFUALT_XON = 0x11;
            internal const byte DEFUALT_XOFF = 0x13;

            internal string sUSBDeviceName;
            internal bool bGenericDriver;
            internal int iUSBBaud;
            internal int iSerialBaud;
            internal int iDataBits;
            internal Parity eParity;
            internal StopBits eStopBits;
            internal CFTD2XX.FLOWCONTROL eFlowControl;
            internal byte bytXOn;
            internal byte bytXOff;
        }

        // Delegates
        private SerialDataReceivedEventHandler delelgateDataReceived;

        /// <summary>
        /// Stores the shared receive handler and the settings without opening anything. A null
        /// sUSBDeviceName is replaced by an empty string so the upper-casing comparisons in
        /// Device(string) and DeviceList can call ToUpper on it, and an empty name skips the USB
        /// search in DeviceList.
        /// </summary>
        internal CComms(SerialDataReceivedEventHandler delelgateDataReceived, DEVICE_SETTINGS DeviceSettings)
        {
            this.delelgateDataReceived = delelgateDataReceived;
            // Save settings
            this.DeviceSettings = DeviceSettings;

            if (this.DeviceSettings.sUSBDeviceName == null)
            {
                this.DeviceSettings.sUSBDeviceName = string.Empty;
            }
        }
        /// <summary>
        /// The finalizer closes whichever backend is still open.
        /// </summary>
        ~CComms()
        {
            // Close device if it's open
            CloseDevice();

            // Delgate everything so GC can clean up
            CommPort = null;
            FTD2XX = null;
        }

        /// <summary>
        /// Creates a new FTD2XX instance, subscribes the shared handler and then blocks the calling
        /// thread for MAX_DEV_LEN, that is 1000 ms. The FTD2XX field is overwritten with the new
        /// instance.
        /// </summary>
        internal void InitFTD2xx()
        {
            FTD2XX = new CFTD2XX();
            FTD2XX.DataReceived += this.delelgateDataReceived;
            System.Threading.Thread.Sleep(MAX_DEV_LEN);
        }
        internal int BytesToRead
        {
            get
            {
                if (bFTD2xxDevice)
                {
                    return FTD2XX.BytesToRead;
                }
                else
                {
                    return CommPort.BytesToRead;
                }
            }
        }
        internal int BytesToWrite
        {
            get
            {
                if (bFTD2xxDevice)
                {
                    return FTD2XX.BytesToWrite;
                }
                else
                {
                    return CommPort.BytesToWrite;
                }
            }
        }
        /// <summary>
        /// Pairs with SetReceivedHandlers. Calling SetReceivedHandlers twice without a Clear in
        /// between subscribes the handler twice, and it then runs twice for each event.
        /// </summary>
        internal void ClearReceivedHandlers()
        {
            if (FTD2XX != null)
            {
                FTD2XX.DataReceived -= this.delelgateDataReceived;
            }
            if (CommPort != null)
            {
                CommPort.DataReceived -= this.delelgateDataReceived;
            }
        }

        internal void SetReceivedHandlers()
        {
            if (FTD2XX != null)
            {
                FTD2XX.DataReceived += this.delelgateDataReceived;
            }
            if (CommPort != null)
            {
                CommPort.DataReceived += this.delelgateDataReceived;
            }
        }

        /// <summary>
        /// Closes and drops both backends. Afterwards IsOpen is false, and members that use the
        /// backend without a null check throw until Device(string) runs again.
        /// </summary>
        internal void CloseDevice()
        {
            if (FTD2XX != null)
            {
                if (FTD2XX.IsOpen)
                {
                    FTD2XX.Close();
                }
                FTD2XX = null;
            }
            if (CommPort != null)
            {
                if (CommPort.IsOpen)
                {
                    CommPort.Close();
                }
                CommPort = null;
            }
        }

        internal void DiscardInBuffer()
        {
            if (bFTD2xxDevice)
            {
                FTD2XX.DiscardInBuffer();
            }
            else
            {
                CommPort.DiscardInBuffer();
            }
        }

        internal void DiscardOutBuffer()
        {
            if (bFTD2xxDevice)
            {
                FTD2XX.DiscardOutBuffer();
            }
            else
            {
                CommPort.DiscardOutBuffer();
            }
        }

        internal bool IsComPort
        {
            get { return !bFTD2xxDevice; }
        }
        internal bool IsOpen
        {
            get
            {
                if (bFTD2xxDevice)
                {
                    return ((FTD2XX != null) && FTD2XX.IsOpen);
                }
                else
                {
                    return ((CommPort != null) && CommPort.IsOpen);
                }
            }
        }

        /// <summary>
        /// Both Read overloads hand the buffer to the selected backend. SerialPort.Read may return
        /// fewer than iLength bytes, and the count it returns is not passed on.
        /// </summary>
        internal void Read(ref byte[] bytData, int iLength)
        {
            if (bFTD2xxDevice)
            {
                FTD2XX.Read(ref bytData, 0, iLength);
            }
            else
            {
                CommPort.Read(bytData, 0, iLength);
            }
        }
        internal void Read(ref byte[] bytData, int iOffset, int iLength)
        {
            if (bFTD2xxDevice)
            {
                FTD2XX.Read(ref bytData, iOffset, iLength);
            }
            else
            {
                CommPort.Read(bytData, iOffset, iLength);
            }
        }

        internal int ReadByte()
        {
            if (bFTD2xxDevice)
            {
                return FTD2XX.ReadByte();
            }
            else
            {
                return CommPort.ReadByte();
            }
        }

        /// <summary>
        /// Reads up to the backend's NewLine value, which is set through the NewLine property
        /// below.
        /// </summary>
        internal string ReadLine()
        {
            if (bFTD2xxDevice)
            {
                return FTD2XX.ReadLine();
            }
            else
            {
                return CommPort.ReadLine();
            }
        }

        /// <summary>
        /// Logs the payload as ASCII with CR and LF shown as escapes before sending. For the bytes
        /// A, T and CR, the log reads "Comms write: AT\r ".
        /// </summary>
        internal void Write(byte[] bytData)
        {
            ServiceLogging.CLogIF.WriteDebugLine("Comms write: " + Encoding.ASCII.GetString(bytData).Replace("\r", "\\r").Replace("\n", "\\n") + " ");
            if (bFTD2xxDevice)
            {
                FTD2XX.Write(bytData, 0, bytData.Length);
            }
            else
            {
                CommPort.Write(bytData, 0, bytData.Length);
            }
        }
        /// <summary>
        /// Sends one byte at a time and waits at least 20 ms before each one, polling the clock in
        /// 5 ms sleeps. A 4-byte array therefore takes at least 80 ms and writes four log lines
        /// through Write.
        /// </summary>
        internal void SpacedWrite(byte[] bytData)
        {
            foreach (var b in bytData)
            {
                DateTime end = DateTime.Now.AddMilliseconds(20);
                while (end >= DateTime.Now)
                {
                    System.Threading.Thread.Sleep(5);
                }

                this.Write(new byte[] { b });
            }
        }

        /// <summary>
        /// Builds the list once and keeps it in sFriendlyNames. ClearDeviceList makes the next read
        /// rebuild it.
        /// </summary>
        internal string[] DeviceList
        {
            get
            {
                if (sFriendlyNames == null)
                {
                    byte[] Buffer = new byte[MAX_DEV_LEN];
                    uint iIndex = 0;
                    uint RequiredSize;
                    uint PropertyRegDataType;
                    int i = 0;
                    string sFriendlyName;
                    Encoding ascii;
                    SP_DEVINFO_DATA DeviceInfoData = new SP_DEVINFO_DATA();

                    // Generic-driver mode returns the keys of the FTD2XX device-name dictionary
                    // and leaves sPortNames unchanged. If a NullReferenceException occurs, an
                    // empty array is returned and sFriendlyNames stays null, so the next read
                    // tries again.
                    if (DeviceSettings.bGenericDriver)
                    {
                        if (FTD2XX == null)
                        {
                            InitFTD2xx();
                        }
                        try
                        {
                            Dictionary<string, string> List = FTD2XX.GetDeviceNames();
                            sFriendlyNames = new string[List.Keys.Count];
                            List.Keys.CopyTo(sFriendlyNames, 0);
                            return sFriendlyNames;

                        }
                        catch (NullReferenceException)
                        {
                            // Device not ready
                            return new string[0];
                        }
                    }
                    else
                    {
                        // Starts from the .NET port names so that every port appears even when it
                        // has no friendly name, then overwrites each entry whose SetupAPI friendly
                        // name contains that port in parentheses.
                        ascii = Encoding.ASCII;

                        // Use .net to get com port names
                        sPortNames = SerialPort.GetPortNames();
                        // Resize friendly names array to match
                        sFriendlyNames = new string[sPortNames.Length];
                        sPortNames.CopyTo(sFriendlyNames, 0);

                        // Use win32 to get friendly names
                        // Get device information
                        IntPtr hDevInfo = SetupDiGetClassDevs(ref GUID_DEVCLASS_COMM, IntPtr.Zero, IntPtr.Zero, DIGCF_PRESENT);
                        DeviceInfoData = new SP_DEVINFO_DATA();
                        DeviceInfoData.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
                        while (SetupDiEnumDeviceInfo(hDevInfo, iIndex++, ref DeviceInfoData))
                        {
                            // Example: port COM3 with the friendly name "USB Serial Port (COM3)"
                            // contains "(COM3)", so the entry at COM3's index in sFriendlyNames
                            // becomes that full name while sPortNames keeps "COM3".
                            if (SetupDiGetDeviceRegistryProperty(hDevInfo, ref DeviceInfoData, SPDRP_FRIENDLYNAME, out PropertyRegDataType, Buffer, MAX_DEV_LEN, out RequiredSize))
                            {
                                // Valid friendly name
                                sFriendlyName = ascii.GetString(Buffer, 0, (int)RequiredSize - 1);
                                // Find any commport which matches this id (will place friendly name at end of name)
                                int iCount = 0;
                                for (; iCount < sPortNames.Length; iCount++)
                                {
                                    if (sFriendlyName.Contains("(" + sPortNames[iCount] + ")"))
                                    {
                                        sFriendlyNames[iCount] = sFriendlyName;
                                    }
                                }
                            }
                        }
                        SetupDiDestroyDeviceInfoList(hDevInfo);

                        if (DeviceSettings.sUSBDeviceName != string.Empty)
                        {
                            // Find any USB serial convertors (they may not have allocated a port number yet)
                            hDevInfo = SetupDiGetClassDevs(ref GUID_DEVCLASS_USB, IntPtr.Zero, IntPtr.Zero, DIGCF_PRESENT);
                            // Make sure we clean the count first time through
                            DeviceInfoData = new SP_DEVINFO_DATA();
                            DeviceInfoData.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
                            // Matches are appended after the COM port entries, and the counter i
                            // starts at the port count. Each match grows both arrays by one and
                            // stores the description in both, which keeps their indices aligned.
                            i = sPortNames.Length;
                            iIndex = 0;
                            while (SetupDiEnumDeviceInfo(hDevInfo, iIndex++, ref DeviceInfoData))
                            {
                                if (SetupDiGetDeviceRegistryProperty(hDevInfo, ref DeviceInfoData, SPDRP_DEVICEDESC, out PropertyRegDataType, Buffer, MAX_DEV_LEN, out RequiredSize))
                                {
                                    // Valid friendly name
                                    sFriendlyName = ascii.GetString(Buffer, 0, (int)RequiredSize - 1);
                                    // Find device which matches the configured USB device name
                                    if (sFriendlyName.ToUpper(CultureInfo.InvariantCulture).Contains(DeviceSettings.sUSBDeviceName.ToUpper(CultureInfo.InvariantCulture)))
                                    {
                                        // Resize as we've found more
                                        Array.Resize(ref sFriendlyNames, ++i);
                                        Array.Resize(ref sPortNames, i);
                                        sFriendlyNames[i - 1] = sFriendlyName;
                                        sPortNames[i - 1] = sFriendlyName;
                                    }
                                }
                            }
                            SetupDiDestroyDeviceInfoList(hDevInfo);
                        }
                    }
                }
                return sFriendlyNames;
            }
        }

        /// <summary>
        /// Returns the display name of the current device: either the FTD2XX DeviceName, or the
        /// DeviceList entry at the index where sPortNames equals the open port's name. It returns
        /// an empty string when FTD2XX is null, when CommPort is null or when no port name matches.
        /// </summary>
        internal string Device()
        {
            // Returns current device name
            try
            {
                if (bFTD2xxDevice)
                {
                    if (FTD2XX == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return FTD2XX.DeviceName;
                    }
                }
                else
                {
                    if (CommPort != null)
                    {
                        for (int i = 0; i < sPortNames.Length; i++)
                        {
                            if (sPortNames[i] == CommPort.PortName)
                            {
                                // Relies on DeviceList keeping the same index order as sPortNames.
                                // Reading DeviceList here rebuilds both arrays if the cache has
                                // been cleared.
                                return DeviceList[i];
                            }
                        }
                    }
                    throw new ArgumentOutOfRangeException("Could not find Device/Port name");
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                return "";
            }
        }

        /// <summary>
        /// Closes any open backend, then sets up the named device. It returns true only when
        /// SerialPort.Open completes or FTD2XX.Open reports true. An UnauthorizedAccessException,
        /// which SerialPort.Open throws when the port cannot be opened for access, becomes false.
        /// </summary>
        internal bool Device(string sDevice)
        {
            // Search for device name
            // If FTD2xx generic device
            try
            {
                if (IsOpen)
                {
                    CloseDevice();
                }

                int i;

                // A name that equals the configured USB device name, ignoring case, selects the
                // FTD2XX path.
                if (sDevice.ToUpper(CultureInfo.InvariantCulture) == this.DeviceSettings.sUSBDeviceName.ToUpper(CultureInfo.InvariantCulture))
                {
                    // Create a new FTD2xx instance
                    InitFTD2xx();

                    bFTD2xxDevice = true;
                    FTD2XX.DeviceName = DeviceSettings.sUSBDeviceName;
                    FTD2XX.BaudRate = DeviceSettings.iUSBBaud;
                    FTD2XX.Parity = DeviceSettings.eParity;
                    FTD2XX.DataBits = DeviceSettings.iDataBits;
                    FTD2XX.StopBits = DeviceSettings.eStopBits;
                    // FT_FLOW_NONE skips SetFlowControl, so the new instance keeps whatever flow
                    // setting it starts with.
                    if (DeviceSettings.eFlowControl != CFTD2XX.FLOWCONTROL.FT_FLOW_NONE)
                    {
                        FTD2XX.SetFlowControl(DeviceSettings.eFlowControl, DeviceSettings.bytXOn, DeviceSettings.bytXOff);
                    }
                    // The device is opened only if DeviceList holds exactly the configured name,
                    // ignoring case. Otherwise the FTD2XX instance stays configured but closed,
                    // bFTD2xxDevice stays true and the method returns false.
                    foreach(string dev in DeviceList)
                    {
                        if (dev.ToUpper(CultureInfo.InvariantCulture) == this.DeviceSettings.sUSBDeviceName.ToUpper(CultureInfo.InvariantCulture))
                        {
                            return FTD2XX.Open();
                        }
                    }
                }
                // Else it must be a standard ComPort
                else
                {
                    bFTD2xxDevice = false;
                    // Port names are fetched only when DeviceList has not filled them, so entries
                    // that DeviceList appended for USB devices can also be matched here.
                    if ((sPortNames == null) || (sPortNames.Length == 0))
                    {
                        sPortNames = SerialPort.GetPortNames();
                    }
                    for (i = 0; i < sPortNames.Length; i++)
                    {
                        // See if we have the same devicename as before (just comPort for com ports)
                        if ((sDevice.ToUpper(CultureInfo.InvariantCulture) == sPortNames[i].ToUpper(CultureInfo.InvariantCulture))
                            || sDevice.ToUpper(CultureInfo.InvariantCulture).Contains("(" + sPortNames[i].ToUpper() + ")"))
                        {
                            // Create a new comport
                            if (CommPort == null)
                            {
                                // The handler is subscribed only when the SerialPort is created,
                                // so reusing an existing port does not add a second subscription.
                                CommPort = new SerialPort();
                                CommPort.DataReceived += this.delelgateDataReceived;
                            }
                            CommPort.PortName = sPortNames[i];
                            CommPort.BaudRate = DeviceSettings.iSerialBaud;
                            CommPort.Parity = DeviceSettings.eParity;
                            CommPort.DataBits = DeviceSettings.iDataBits;
                            CommPort.StopBits = DeviceSettings.eStopBits;
                            // DataReceived is raised as soon as one byte is buffered.
                            CommPort.ReceivedBytesThreshold = 1;
                            // DTR and RTS are driven high when eFlowControl contains the matching
                            // flag. The SerialPort Handshake property itself is left unset.
                            CommPort.DtrEnable = (DeviceSettings.eFlowControl & FTD2xx.CFTD2XX.FLOWCONTROL.FT_FLOW_DTR_DSR) != 0;
                            CommPort.RtsEnable = (DeviceSettings.eFlowControl & FTD2xx.CFTD2XX.FLOWCONTROL.FT_FLOW_RTS_CTS) != 0;
                            CommPort.Open();

                            return true;
                        }
                    }
                }
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates a D2XX instance when none exists, even when the serial backend is selected, because
        /// Device may not have been called first.
        /// </summary>
        internal void Open()
        {
            // Need to initialise as Device may not have been called (may have set in manual mode to create device)
            if (FTD2XX == null)
            {
                InitFTD2xx();
            }

            if (bFTD2xxDevice)
            {
                if (!FTD2XX.IsOpen)
                {
                    FTD2XX.Open();
                }
                return;
            }
            else if (CommPort != null)
            {
                CommPort.Open();
                return;
            }

            // When Device(string) has chosen neither backend, only the FTD2XX instance is created
            // and nothing is opened.
            return;
        }

        /// <summary>
        /// Drops only the cached display names. sPortNames is kept until the next non-generic
        /// DeviceList rebuild replaces it.
        /// </summary>
        internal void ClearDeviceList()
        {
            this.sFriendlyNames = null;
        }

        /// <summary>
        /// The setter only changes the SerialPort. On the FTD2XX path, the rate that Device(string)
        /// took from iUSBBaud stays in effect.
        /// </summary>
        internal int BaudRate
        {
            get
            {
                if (bFTD2xxDevice)
                {
                    return FTD2XX.BaudRate;
                }
                else
                {
                    return CommPort.BaudRate;
                }
            }
            set
            {
                if (!bFTD2xxDevice)
                {
                    CommPort.BaudRate = value;
                }
            }
        }

        internal string NewLine
        {
            get
            {
                if (bFTD2xxDevice)
                {
                    return FTD2XX.NewLine;
                }
                else
                {
                    return CommPort.NewLine;
                }
            }
            set
            {
                if (bFTD2xxDevice)
                {
                    FTD2XX.NewLine = value;
                }
                else
                {
                    CommPort.NewLine = value;
                }
            }
        }
    }
}
