/*
 * Holds one pairing of a group id and a username as plain get/set properties; nothing here checks
 * either value, so a null or empty username is kept as given.
 */
namespace TELLERA.MobileApp.DataAccess
{
    public class GroupPermission
    {
        private int _groupId;
        private string _username;
        public int GroupId
        {
            get
            {
                return this._groupId;
            }
            set
            {
                this._groupId = value;
            }
        }
        public string Username
        {
            get
            {
                return this._username;
            }
            set
            {
                this._username = value;
            }
        }
    }
}
