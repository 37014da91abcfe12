namespace TELLERAConfig
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using ZALVERO.WebLogDatabaseTypes;

    /// <summary>The site, device group and time zone a RadioLog network is imported into.</summary>
    public class CONTROLDEVICEGROUP
    {
        public int iSiteID;
        public int iSRGroupID;
        public TimeZoneInfo timeZoneInfo;
    }

    /// <summary>
    /// RadioLog network IDs and the device groups they map to, for one kind of control device.
    /// </summary>
    public class CRLogNetToControlDevice : Dictionary<int, CONTROLDEVICEGROUP>
    {
        private readonly CONTROLDEVICETYPE controlDevice;

        public CRLogNetToControlDevice(CONTROLDEVICETYPE controlDevice)
        {
            this.controlDevice = controlDevice;
        }

        public CONTROLDEVICETYPE ControlDevice
        {
            get { return controlDevice; }
        }

        /// <summary>
        /// Only MS1000 networks drive alarm outputs through their smart receivers (net.def), so
        /// only their grids get a local alarm group.
        /// </summary>
        public bool HasLocalAlarmCapability
        {
            get { return controlDevice == CONTROLDEVICETYPE.MS1000; }
        }

        /// <summary>
        /// Devices the data service connects to have a controldevice row, found by address: the
        /// MS1000's smart receiver by its net.def address, a PPP gateway as "GPRS" and a Leakfinder
        /// ST as "USB". The others have none.
        /// </summary>
        public bool IsConnectableDevice
        {
            get
            {
                return controlDevice == CONTROLDEVICETYPE.MS1000 ||
                       controlDevice == CONTROLDEVICETYPE.PPPGateway ||
                       controlDevice == CONTROLDEVICETYPE.LeakfinderST;
            }
        }
    }

    /// <summary>A RadioLog grid from the layout file, and the rows made for it.</summary>
    public class CRLogGrid
    {
        public int iGridIndex;
        public int iColumns;
        public int iAlarmChannel;
        public int iIdGrid = -1;
        public int iIdLogicalGroups;
        public IPAddress ipSR2;
        public string[] sColumns;
    }

    /// <summary>One channel of a sensor type in SensorDefs.XML.</summary>
    public struct CHANNEL
    {
        public int iOutChannelNo;
        public bool bControlChannel;
        public bool bCompensation;
        public string sChanType;

        public int OutChannelIndex
        {
            get { return iOutChannelNo - 1; }
        }
    }

    public delegate void VoidCtlDelegate();
}
