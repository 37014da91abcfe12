/*
 * Describes one archive schedule that clients read through GetSchedule and send back through
 * WriteSchedule; unlike the job log entry, all of its properties are freely settable.
 */
using System;
using System.Runtime.Serialization;

namespace ZALVERO.ArchiveCommandInterface
{
    [DataContract]
    public class CScheduleEntry
    {
        [DataMember]
        public bool Archive { get; set; }
        [DataMember]
        public DateTime ArchiveOverlap { get; set; }
        [DataMember]
        public DateTime ScheduleInterval { get; set; }
        [DataMember]
        public DateTime NextScheduledRun { get; set; }
        [DataMember]
        public string ScheduleName { get; set; }
        [DataMember]
        public bool OverwriteFile { get; set; }
        [DataMember]
        public int ID { get; set; }

        public CScheduleEntry( )
        {
            DateTime dtMinValue;
            // The chained assignment sets NextScheduledRun, ScheduleInterval and ArchiveOverlap to
            // DateTime.MinValue; Archive and OverwriteFile stay false and ScheduleName stays null.
            NextScheduledRun = ScheduleInterval = dtMinValue = System.DateTime.MinValue;
            ArchiveOverlap = dtMinValue;
            // The default ID is -1 rather than 0, so a fresh entry differs from one given ID 0.
            ID = -1;
        }
    }
}
