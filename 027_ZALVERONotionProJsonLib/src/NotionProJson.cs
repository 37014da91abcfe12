using System;
using System.Collections.Generic;

namespace ZALVERO.NotionProJsonLib
{
    public enum JsonCommand
    {
        /// <summary>
        /// As the first member, Unknown is the default value (0), so an unset command is treated as
        /// Unknown. Appending new members at the end keeps the existing numeric values stable.
        /// </summary>
        Unknown,  
        dt,       //Device Time **not used from server to spherion***
        pu,       //"Power Up"
        gs,       //Get Settings
        id,       //"Ini Download" (Settings limits to spherion)
        ad,       //"Alarm Dump"
        lg,       //"Log Download" << not used currently >>
        sl,       //"Sensor List"
        bf,       //"Back Fill"
        nr,       //"Number Alarms Request"
        /// <summary>
        /// The @ prefix is needed because "as" and "or" are C# keywords. The enum names themselves
        /// are "as" and "or", so parsing works on the plain codes.
        /// </summary>
        @as,      //"Alarm Screens"
        aa,       //"Alarm Acknowledge"
        me,       //"Mass Erase" << not used currently >>
        nm,       //"Number Messages"
        mr,       //"Messages Request"
        mz,       //"Messages Sent"
        ms,       //"Messages Send"
        @or,      //"Outputs Request"
        ls,       //"LED Status" or "Locking"
        bb,       //"Bluetooth"
        pv,       //"Power up with Version" a version of PU command
        // Long names that the listener (025) and the connection (026) use: aliases of the wire codes above,
        // so the codes stay what Enum.Parse reads.
        POWERUP = pu,
        GET_SETTINGS = gs,
        GET_DATE_TIME = dt,
        INTERVAL = id,
        ALARMS_DATA = ad,
        SENSOR_LIST = sl,
        BACKFILL = bf,
        NUMBER_ALARMS_SCREENS = nr,
        ALARMS_SCREEN = @as,
        ALARMS_ACK = aa,
        NUMBERSMSREQ = nm,
        SMSCONTENTREQ = mr,
        SMSCONTENT = mz,
        SMSRECEIVED = ms,
        OUTPUTS_REQ = @or,
        BLUETOOTH_BACKFILL = bb,
        CHANGESETTINGS = pv,
        // No complete JSON received yet: wait for more bytes.
        NONE,
        Post = NONE,
        // Has no wire code.
        SMSFAILDELIVERYREQ,
    }

    public class Responce
    {
        /// <summary>
        /// Last command recived.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("r", Order = -2)]
        public string result { get; set; }
    }

    /// <summary>
    /// Security Wrapper 
    /// </summary>
    /// <typeparam name="T">Object</typeparam>
    [Serializable]
    public class SecurityWrapper<T>
    {
        /// <summary>
        /// Message
        /// </summary>
        [Newtonsoft.Json.JsonProperty("m")]
        public T Message { get; set; }

        /// <summary>
        /// CRC of Message
        /// </summary>
        [Newtonsoft.Json.JsonProperty("r")]
        public string Crc { get; set; }

        /// <summary>Version Picaxe</summary>
        [Newtonsoft.Json.JsonProperty("VP")]
        public String VersionPic { get; set; }

        /// <summary>Version Texas</summary>
        [Newtonsoft.Json.JsonProperty("VT")]
        public String VersionTexas { get; set; }
    }

    public class LimitsData : Responce
    {
        /// <summary>
        /// settings data
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ts")]
        public byte[] data { get; set; }
    }

    /// <summary>
    /// Json Transmitter data node
    /// </summary>
    [Serializable]
    public class ChannelData
    {
        /// <summary>
        /// Channel number
        /// </summary>
        [Newtonsoft.Json.JsonProperty("c")]
        public int Channel { get; set; }

        /// <summary>
        /// Channel Sensor type
        /// </summary>
        [Newtonsoft.Json.JsonProperty("t")]
        public int ChannelType { get; set; }

        /// <summary>
        /// Channel data
        /// </summary>
        [Newtonsoft.Json.JsonProperty("d")]
        public string Data { get; set; }
    }

    /// <summary>
    /// JSON transmitter data
    /// </summary>
    [Serializable]
    public class TransmitterData : TranmitterSNObject
    {
        /// <summary>
        /// Date/time of readding
        /// </summary>
        [Newtonsoft.Json.JsonProperty("dt")]
        public DateTime DeviceTime { get; set; }

        /// <summary>
        /// Battery level
        /// </summary>
        [Newtonsoft.Json.JsonProperty("bt")]
        public int Battery { get; set; }

        /// <summary>
        /// Signal strength
        /// </summary>
        [Newtonsoft.Json.JsonProperty("sg")]
        public int SignalStrength { get; set; }

        /// <summary>
        /// Channel array
        /// </summary>
        [Newtonsoft.Json.JsonProperty("cs")]
        public IEnumerable<ChannelData> Channels { get; set; }
    }

    /// <summary>
    /// Interval data
    /// </summary>
    [Serializable]
    public class IntervalData : BaseSNObject
    {
        /// <summary>
        /// request for data?
        /// </summary>
        [Newtonsoft.Json.JsonProperty("rq")]
        public bool Request { get; set; }

        /// <summary>
        /// Transmitter data
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id")]
        public SecurityWrapper<IEnumerable<TransmitterData>> Transmitters { get; set; }
    }

    /// <summary>
    /// SerialNumber has no JsonProperty attribute, but as a public read-only property
    /// Newtonsoft.Json still writes it when serializing, using the corrected value.
    /// </summary>
    public class SensorSigStr : TranmitterSNObject
    {
        /// <summary>
        /// Received Signal Strength Indication for the Sensor
        /// </summary>
        [Newtonsoft.Json.JsonProperty("sg")]
        public int SignalStrength { get; set; }
    }

    public class SensorList : BaseSNObject
    {
        /// <summary>
        /// request for data?
        /// </summary>
        [Newtonsoft.Json.JsonProperty("rq")]
        public bool Request { get; set; }

        /// <summary>
        /// Sensors Signal strength
        /// </summary>
        [Newtonsoft.Json.JsonProperty("sl")]
        public SecurityWrapper<IEnumerable<SensorSigStr>> SensorsSigStrs { get; set; }
    }

    public class Outputs : Responce
    {
        /// <summary>
        /// Outputs
        /// </summary>
        [Newtonsoft.Json.JsonProperty("or")]
        public byte[] outputs { get; set; }
    }

    public class LedStatus : Responce
    {
        /// <summary>
        /// LED Status
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ls")]
        public string ledStatus { get; set; }
    }

    public class AlarmScreenNumb
    {
        /// <summary>
        /// Stack ID
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id")]
        public int id { get; set; }

        /// <summary>
        /// Sub screens
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ns")]
        public int subScreens { get; set; }

        /// <summary>
        /// Changed
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ch")]
        public bool changed { get; set; }
    }

    public class NumberAlarmScreens : Responce
    {
        /// <summary>
        /// Number of Sensors in alarm
        /// </summary>
        [Newtonsoft.Json.JsonProperty("nt")]
        public int sensorsInAlarm { get; set; }

        /// <summary>
        /// Alarm screens and stack ids
        /// </summary>
        [Newtonsoft.Json.JsonProperty("as")]
        public List<AlarmScreenNumb> screens { get; set; }
    }

    public class AlarmScreen : Responce
    {
        /// <summary>
        /// Single alarm screen
        /// </summary>
        [Newtonsoft.Json.JsonProperty("bm")]
        public byte[] displayStruct { get; set; }
    }

    public class SMSPowerAndCommsFailMessages : Responce
    {
        /// <summary>
        /// Band setting
        /// </summary>
        [Newtonsoft.Json.JsonProperty("bd")]
        public int band { get; set; }

        /// <summary>
        /// Encoding
        /// </summary>
        [Newtonsoft.Json.JsonProperty("en")]
        public int encoding { get; set; }

        /// <summary>
        /// Power fail message
        /// </summary>
        [Newtonsoft.Json.JsonProperty("mp")]
        public string powerFailMessage { get; set; }

        /// <summary>
        /// Comunication fail message
        /// </summary>
        [Newtonsoft.Json.JsonProperty("mc")]
        public string commsFailMessage { get; set; }

        /// <summary>
        /// Time out for fail messages
        /// </summary>
        [Newtonsoft.Json.JsonProperty("to")]
        public int timeOut { get; set; }

        /// <summary>
        /// Round robin time
        /// </summary>
        [Newtonsoft.Json.JsonProperty("rt")]
        public int roundRobinTime { get; set; }

        /// <summary>
        /// Phone numbers
        /// </summary>
        [Newtonsoft.Json.JsonProperty("pn")]
        public List<string> phoneNumbers { get; set; }
    }

    public class SMSNoMessages : Responce
    {
        /// <summary>
        /// Number of messages
        /// </summary>
        [Newtonsoft.Json.JsonProperty("nm")]
        public int numberMessages { get; set; }
    }

    public class SMSOutgoingMessage
    {
        /// <summary>
        /// Message Id
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id")]
        public uint id { get; set; }

        /// <summary>
        /// Phone Number
        /// </summary>
        [Newtonsoft.Json.JsonProperty("pn")]
        public string phoneNumber { get; set; }

        /// <summary>
        /// Message
        /// </summary>
        [Newtonsoft.Json.JsonProperty("mg")]
        public string message { get; set; }
    }

    public class SMSMessages : Responce
    {
        /// <summary>
        /// Band setting
        /// </summary>
        [Newtonsoft.Json.JsonProperty("bd")]
        public int band { get; set; }

        /// <summary>
        /// Encoding
        /// </summary>
        [Newtonsoft.Json.JsonProperty("en")]
        public int encoding { get; set; }

        /// <summary>
        /// Messages
        /// </summary>
        [Newtonsoft.Json.JsonProperty("mr")]
        public List<SMSOutgoingMessage> messages { get; set; }
    }
}
