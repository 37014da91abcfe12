namespace TELLERA.MobileApp.WebAccess
{
    using System.Collections.Generic;

    /// <summary>
    /// Treats two permissions as equal when they grant the same user the same entity, whatever
    /// server id or timestamps they carry.
    /// </summary>
    public class AppPermissionComparer : IEqualityComparer<AppPermission>
    {
        public bool Equals(AppPermission x, AppPermission y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            return x.EntityId == y.EntityId && x.Username == y.Username;
        }

        public int GetHashCode(AppPermission permission)
        {
            if (permission == null)
            {
                return 0;
            }

            return new { permission.EntityId, permission.Username }.GetHashCode();
        }
    }
}
