/*
 * Carries one job record across the WCF service boundary, as returned in the list from GetJobLog.
 * Every value is set once by the constructor, and the private setters keep the object read-only to
 * callers while DataContract serialization can still fill the members.
 */
using System;
using System.Runtime.Serialization;

using ZALVERO.ArchiveDatabaseTypes;

namespace ZALVERO.ArchiveCommandInterface
{
    [DataContract]
    public class CJobLogEntry
    {
        [DataMember]
        public bool Archive { get; private set; }
        [DataMember]
        public String ArchiveFileName { get; private set; }
        [DataMember]
        public String ArchiveJobName { get; private set; }
        [DataMember]
        public DateTime ArchiveOverlap { get; private set; }
        [DataMember]
        public DateTime JobTime { get; private set; }
        [DataMember]
        public bool ArchiveRestored { get; private set; }
        [DataMember]
        public JOBSTATUS JobStatus { get; private set; }

        /// <summary>
        /// Arguments map one to one onto the properties with no checks, so null file or job names
        /// pass through unchanged.
        /// </summary>
        public CJobLogEntry(bool bArchive, JOBSTATUS eJobStatus, string sArchiveFileName, string sArchiveJobName, DateTime tsArchiveOverlap, DateTime dtJobTime, bool bRestored)
        {
            Archive = bArchive;
            JobStatus = eJobStatus;
            ArchiveFileName = sArchiveFileName;
            ArchiveJobName = sArchiveJobName;
            ArchiveOverlap = tsArchiveOverlap;
            JobTime = dtJobTime;
            ArchiveRestored = bRestored;
        }
    }
}
