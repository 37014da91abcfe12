/*
 * Records an update addressed to a target type and id, with content, priority and lifecycle
 * timestamps, and derives from those timestamps whether the change counts as a creation, update or
 * deletion relative to the last check.
 */
namespace TELLERA.MobileApp.DataAccess {
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class AppUpdate
    {
        public int AppUpdateId { get; set; }
        [StringLength(50)]
        public string SourceId { get; set; }
        [StringLength(50), Required]
        public string TargetType { get; set; }
        [StringLength(255)]
        public string TargetId { get; set; }
        public string Content { get; set; }
        [Column(TypeName="datetime2")]
        public Nullable<System.DateTime> CreatedAt { get; set; }
        [Column(TypeName="datetime2")]
        public Nullable<System.DateTime> UpdatedAt { get; set; }
        [Column(TypeName="datetime2")]
        public Nullable<System.DateTime> DeletedAt { get; set; }
        [Column(TypeName = "datetime2")]
        public Nullable<System.DateTime> CheckedAt { get; set; }
        public Nullable<short> Priority { get; set; }

        /// <summary>
        /// Computed only from timestamps, so NotMapped keeps it out of the columns.
        /// </summary>
        [NotMapped]
        public UpdateType UpdateType {
            get {
                // Never checked: a deleted record reports Deleted, anything else Created.
                if (CheckedAt == null) {
                    if (DeletedAt != null) {
                        return UpdateType.Deleted;
                    }
                    else {
                        return UpdateType.Created;
                    }
                } else { 
                    // After a check, a newer deletion wins over a newer creation; a lifted
                    // comparison with null is false. For example, CheckedAt 10:00, CreatedAt 09:00
                    // and a null DeletedAt give Updated.
                    if (DeletedAt > CheckedAt) {
                        return UpdateType.Deleted;
                    }
                    else if (CreatedAt > CheckedAt) {
                        return UpdateType.Created;
                    }
                    else { 
                        return UpdateType.Updated;
                    }
                }
            }
        }
    }
}
