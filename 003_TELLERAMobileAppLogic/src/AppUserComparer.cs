/*
 * Compares users by Name alone, so distinct instances with the same Name count as equal.
 */
using System.Collections.Generic;
using TELLERA.MobileApp.WebAccess;

namespace TELLERA.MobileApp.Logic
{
    public class AppUserComparer : IEqualityComparer<AppUser>
    {
        public bool Equals(AppUser x, AppUser y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;
            return x.Name == y.Name;
        }

        public int GetHashCode(AppUser user)
        {
            // A null user hashes to 0, matching two nulls being equal.
            if (user == null)
                return 0;
            return user.Name.GetHashCode();
        }
    }
}
