/*
 * Holds the internal state of one backup run tied to a schedule: its status, message, file and
 * time.
 */
using System;
using ZALVERO.ArchiveDatabaseTypes;

namespace ZALVERO.ArchiveDatabaseTypes
{
    internal class BackupState
    {
        public int ScheduleId { get; set; }
        public string ScheduleName { get; set; }
        public JOBSTATUS Status { get; set; }
        public string Message { get; set; }
        public string FileName { get; set; }
        public DateTime Time { get; set; }

        /// <summary>
        /// Derived from FileName, so "db.bak" gives "db.zip"; every ".bak" occurrence is replaced,
        /// and a null FileName throws.
        /// </summary>
        public string ZipFileName 
        { 
            get { return FileName.Replace(".bak", ".zip"); }
        }
    }
}
