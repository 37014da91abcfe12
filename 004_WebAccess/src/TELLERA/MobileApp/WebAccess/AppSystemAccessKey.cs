/*
 * Holds one access key record for a system and maps it to and from JSON through Newtonsoft.Json,
 * using snake_case member names such as "system_id". Each property reads and writes its backing
 * field directly, with no validation or defaulting.
 */
namespace TELLERA.MobileApp.WebAccess
{
    using System;
    using Newtonsoft.Json;

    public class AppSystemAccessKey
    {
        private string key;
        private bool enabled;
        private string systemId;
        /// <summary>
        /// Nullable, so a record can carry no creation or update time at all; both stay null until
        /// set.
        /// </summary>
        private DateTime? createdAt;
        private DateTime? updatedAt;

        [JsonProperty(PropertyName = "key")]
        public string Key
        {
            get
            {
                return this.key;
            }
            set
            {
                this.key = value;
            }
        }

        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }

        /// <summary>
        /// The C# name and the JSON name differ here, so JSON must use "system_id" for this value
        /// to be read or written.
        /// </summary>
        [JsonProperty(PropertyName = "system_id")]
        public string SystemId
        {
            get
            {
                return this.systemId;
            }
            set
            {
                this.systemId = value;
            }
        }

        /// <summary>
        /// When CreatedAt is null, serialization leaves out "created_at" rather than writing null,
        /// and a JSON null for it is skipped on reading, leaving the property null.
        /// </summary>
        [JsonProperty(PropertyName = "created_at", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? CreatedAt
        {
            get
            {
                return this.createdAt;
            }
            set
            {
                this.createdAt = value;
            }
        }

        /// <summary>
        /// Same null handling as CreatedAt: a null UpdatedAt omits "updated_at" from the output.
        /// </summary>
        [JsonProperty(PropertyName = "updated_at", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? UpdatedAt
        {
            get
            {
                return this.updatedAt;
            }
            set
            {
                this.updatedAt = value;
            }
        }
    }
}
