/*
 * Maps one row of the logicalgroupssites table through data-annotation attributes, linking a group
 * id and a sensor serial number to a site id and a grid id. GroupId and SensorId together form a
 * composite key, and the other two columns are ordinary data.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELLERA.MobileApp.DataAccess
{
    [Table("logicalgroupssites")]
    public class GroupSensor
    {
        private int _groupId;
        private int _sensorId;
        private int _siteId;
        private int _gridId;

        /// <summary>
        /// Order = 1 on this key and Order = 2 on SensorId fix the sequence of the composite key
        /// columns, so a key lookup gives the group id first and the sensor id second.
        /// </summary>
        [Key, Column("idLogicalGroups", Order = 1)]
        public int GroupId
        {
            get
            {
                return _groupId;
            }
            set
            {
                _groupId = value;
            }
        }

        [Key, Column("sensorSerialNo", Order = 2)]
        public int SensorId
        {
            get
            {
                return _sensorId;
            }
            set
            {
                _sensorId = value;
            }
        }

        /// <summary>
        /// SiteId and GridId are not part of the key, so each group and sensor pair maps to a
        /// single site and grid.
        /// </summary>
        [Column("idSites")]
        public int SiteId
        {
            get
            {
                return _siteId;
            }
            set
            {
                _siteId = value;
            }
        }

        [Column("idGrid")]
        public int GridId
        {
            get
            {
                return _gridId;
            }
            set
            {
                _gridId = value;
            }
        }
    }
}
