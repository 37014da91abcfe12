/*
 * Data annotations map one note row onto the alarmNotes table, renaming every property's column
 * and capping the length of the two required text fields.
 */
namespace TELLERA.MobileApp.DataAccess {
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("alarmNotes")]
    public class AlarmNote
    {
        [Column("idAlarmNotes")] public int AlarmNoteId { get; set; }
        /// <summary>
        /// Nullable, so a note can exist without a linked alarm log entry.
        /// </summary>
        [Column("idAlarmLog")]
        public Nullable<int> AlarmLogId { get; set; }
        [Required, StringLength(200), Column("noteDescription")]
        public string Description { get; set; }

        /// <summary>
        /// Stored as datetime2 and may be null.
        /// </summary>
        [Column("noteEntryDateTime", TypeName="datetime2")]
        public Nullable<System.DateTime> EntryTime { get; set; }
        [Required, StringLength(50), Column("noteBy")]
        public string NoteBy { get; set; }
    }
    
}
