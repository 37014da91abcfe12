/*
 * Defines the Json.NET message shapes exchanged over the link, one class per request or reply.
 * Most requests extend BaseSNObject, so they carry the inherited command code ("cd") and the base
 * serial number ("bs"). TranmitterSNObject instead carries a transmitter serial and derives a
 * corrected form of it. The short JsonProperty keys are the wire names: renaming a C# property is
 * harmless, but changing a key changes the format. Several request types add no fields and differ
 * only by their type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ZALVERO.NotionProJsonLib
{
    /// <summary>
    /// Every type derived from this one serializes both "cd" and "bs" at the top level of its
    /// object.
    /// </summary>
    [Serializable]
    public class BaseSNObject : CommandObject
    {
        /// <summary>
        /// Base serial number
        /// </summary>
        [Newtonsoft.Json.JsonProperty("bs")]
        public string BaseSerialNumer { get; set; }
    }

    /// <summary>
    /// Does not derive from CommandObject, so it has no "cd" key; derived types nest under other
    /// messages.
    /// </summary>
    [Serializable]
    public class TranmitterSNObject
    {
        /// <summary>
        /// Serial Number
        /// </summary>
        [Newtonsoft.Json.JsonProperty("sn")]
        public string RawSerialNumber { get; set; }

        /// <summary>
        /// Corrected serial nummber for APTCR-350
        /// </summary>
        public string SerialNumber
        {
            get
            {
                // Only raw serials starting with FF, in either case, are rewritten;
                // RawSerialNumber must not be null, or ToUpper throws.
                if (RawSerialNumber.ToUpper(CultureInfo.InvariantCulture).StartsWith("FF"))
                {
                    string temp = string.Empty;
                    // Reads the three hex byte pairs at positions 2, 4 and 6, so the raw string
                    // needs at least 8 characters or Substring throws; characters after position 7
                    // are dropped.
                    for (int i = 2; i < 8; i += 2)
                    {
                        byte value = byte.Parse(RawSerialNumber.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                        // Each byte is written in decimal with at least two digits: "FF0A1B2C"
                        // gives 10, 27 and 44, so "102744"; a byte over 99, such as 0xC8, adds
                        // three digits ("200").
                        temp += value.ToString("00", CultureInfo.InvariantCulture);
                    }
                    return temp;
                }
                else
                {
                    // Any serial without the FF prefix passes through unchanged.
                    return RawSerialNumber;
                }
            }
        }
    }

    public class PowerUp : BaseSNObject
    {
        /// <summary>
        /// Request
        /// </summary>
        [Newtonsoft.Json.JsonProperty("rq")]
        public bool Request { get; set; }

        /// <summary>
        /// UTC date and time
        /// </summary>
        [Newtonsoft.Json.JsonProperty("utc")]
        public DateTime Date { get; set; }
    }

    /// <summary>
    /// Adds the two version strings under "VP" and "VT", the same keys that SecurityWrapper uses.
    /// </summary>
    public class PowerUpVersion : PowerUp
    {
        /// <summary>Version Picaxe</summary>
        [Newtonsoft.Json.JsonProperty("VP")] 
        public String VersionPic { get; set; }

        /// <summary>Version Texas</summary>
        [Newtonsoft.Json.JsonProperty("VT")]
        public String VersionTexas { get; set; }
    }

    /// <summary>
    /// One numbered block of data: "bn" numbers the block, "lb" marks the last one, and "bd"
    /// carries the bytes, which Json.NET writes as a Base64 string.
    /// </summary>
    public class BackFill : BaseSNObject
    {
        /// <summary>
        /// Sequence number
        /// </summary>
        [Newtonsoft.Json.JsonProperty("sq")]
        public int sequence { get; set; }

        /// <summary>
        /// Block number
        /// </summary>
        [Newtonsoft.Json.JsonProperty("bn")]
        public int blockNumber { get; set; }

        /// <summary>
        /// Is last block
        /// </summary>
        [Newtonsoft.Json.JsonProperty("lb")]
        public bool lastBlock { get; set; }

        /// <summary>
        /// Data
        /// </summary>
        [Newtonsoft.Json.JsonProperty("bd")]
        public byte[] data { get; set; }
    }

    /// <summary>
    /// Has no fields of its own; the command code and base serial are the whole request.
    /// </summary>
    public class GetSettings : BaseSNObject
    {

    }

    public class OutputsRequest : BaseSNObject
    {
    }

    public class LedStatusRequest : BaseSNObject
    {
    }

    public class NumberAlarmsRequest : BaseSNObject
    {
    }

    /// <summary>
    /// "id" picks the stack and "ns" the sub screen, the same pair that AlarmScreenNumb returns.
    /// </summary>
    public class AlarmScreensRequest : BaseSNObject
    {
        /// <summary>
        /// Stack ID
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id")]
        public int id { get; set; }

        /// <summary>
        /// Sub Screens
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ns")]
        public int subScreen { get; set; }
    }

    /// <summary>
    /// Unlike AlarmScreensRequest, "id" here is a collection, written as a JSON array, so one
    /// message can name several screens.
    /// </summary>
    public class AlarmAcknowledge : BaseSNObject
    {
        /// <summary>
        /// Alarm screen id
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id")]
        public IEnumerable<int> id { get; set; }
    }

    /// <summary>
    /// Derives directly from CommandObject, so it has no base serial; the bytes travel as Base64
    /// under "bd".
    /// </summary>
    public class BluetoothData : CommandObject
    {
        /// <summary>
        /// Data
        /// </summary>
        [Newtonsoft.Json.JsonProperty("bd")]
        public byte[] data { get; set; }
    }

    public class SMSPowerAndCommsFailRequest : BaseSNObject
    {
    }

    public class SMSNoMessagesRequest : BaseSNObject
    {
    }

    /// <summary>
    /// "nm" is the same key as the count returned in SMSNoMessages.
    /// </summary>
    public class SMSMessageRequest : BaseSNObject
    {
        /// <summary>
        /// Number of messages queued
        /// </summary>
        [Newtonsoft.Json.JsonProperty("nm")]
        public int numberOfMessages { get; set; }
    }

    public class SMSMessageSend : BaseSNObject
    {
        /// <summary>
        /// Messages
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ms")]
        public IEnumerable<string> messages { get; set; }
    }

    /// <summary>
    /// Not sent on its own: each instance is one item of SMSMessageResonses.responses. Its "id" is
    /// unsigned, like SMSOutgoingMessage.id.
    /// </summary>
    public class SMSMessageResonse
    {
        /// <summary>
        /// Message Id
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id")]
        public uint id { get; set; }

        /// <summary>
        /// Error Code
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ec")]
        public int errorCode { get; set; }

        /// <summary>
        /// Error Text
        /// </summary>
        [Newtonsoft.Json.JsonProperty("et")]
        public string errorText { get; set; }
    }

    public class SMSMessageResonses : BaseSNObject
    {
        /// <summary>
        /// Error messages
        /// </summary>
        [Newtonsoft.Json.JsonProperty("mr")]
        public IEnumerable<SMSMessageResonse> responses { get; set; }
    }
}
