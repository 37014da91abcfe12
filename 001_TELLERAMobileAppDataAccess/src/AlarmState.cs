/*
 * Holds the state of one alarm log entry: when it was raised and acknowledged, who acknowledged
 * it, and the channel reading with its units, decimal places, level, time zone, channel type and
 * instructions.
 */
namespace TELLERA.MobileApp.DataAccess {
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public class AlarmState
    {
        public int AlarmLogId { get; set; }
        public int AlarmType { get; set; }
        /// <summary>
        /// The datetime2 columns keep the full range and precision of .NET DateTime; raised and
        /// acknowledged times may be null, while CreatedAt is always required.
        /// </summary>
        [Column(TypeName="datetime2")]
        public Nullable<System.DateTime> AlarmRaisedAt { get; set; }
        [Column(TypeName="datetime2")]
        public Nullable<System.DateTime> AlarmAcknowledgedAt { get; set; }
        [Column(TypeName="datetime2")]
        public System.DateTime CreatedAt { get; set; }
        public string AlarmAcknowledgedBy { get; set; }
        public Nullable<int> ChannelNumber { get; set; }
        public string Units { get; set; }
        public Nullable<int> DecimalPlaces { get; set; }
        /// <summary>
        /// Maps the single-precision reading to a SQL real column.
        /// </summary>
        [Column(TypeName="real")]
        public Nullable<float> Data { get; set; }
        public string Level { get; set; }
        public string TimeZone { get; set; }
        public string ChannelType { get; set; }
        public string AlarmInstructions { get; set; }
    }
}
