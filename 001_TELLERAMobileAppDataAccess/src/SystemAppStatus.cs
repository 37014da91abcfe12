/*
 * Holds one application status record: an int Id, an Enabled flag, a last update time, an app key,
 * an app id and a target URL. AppKey, AppId and TargetUrl are stored in fields named _statusType,
 * _statusType0 and _statusType1, so the field names do not match the properties that expose them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELLERA.MobileApp.DataAccess
{
    public class SystemAppStatus
    {
        private int _id;
        private bool _enabled;
        private DateTime? _lastUpdate;
        private string _statusType;
        private string _statusType0;
        private string _statusType1;

        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }

        /// <summary>
        /// LastUpdate is a nullable datetime2 column, so a record that was never updated can hold
        /// null.
        /// </summary>
        [Column(TypeName = "datetime2")]
        public DateTime? LastUpdate
        {
            get
            {
                return _lastUpdate;
            }
            set
            {
                _lastUpdate = value;
            }
        }

        /// <summary>
        /// AppKey allows up to 255 characters and AppId up to 150; TargetUrl has no StringLength,
        /// so this type puts no length limit on it.
        /// </summary>
        [StringLength(255)]
        public string AppKey
        {
            get
            {
                return _statusType;
            }
            set
            {
                _statusType = value;
            }
        }

        [StringLength(150)]
        public string AppId
        {
            get
            {
                return _statusType0;
            }
            set
            {
                _statusType0 = value;
            }
        }

        public string TargetUrl
        {
            get
            {
                return _statusType1;
            }
            set
            {
                _statusType1 = value;
            }
        }
    }
}
