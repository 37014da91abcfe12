/*
 * Pairs a username with a site id and a zone id as plain get/set properties. Both ids are ints
 * that default to zero, and nothing here checks that the zone belongs to the site.
 */
namespace TELLERA.MobileApp.DataAccess
{
    public class ZonePermission
    {
        private string _username;
        private int _siteId;
        private int _zoneId;

        public string Username
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
            }
        }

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

        public int ZoneId
        {
            get
            {
                return _zoneId;
            }
            set
            {
                _zoneId = value;
            }
        }
    }
}
