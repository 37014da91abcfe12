/*
 * Compares sites by Id alone, so two distinct instances with the same Id count as equal.
 */
using System.Collections.Generic;
using TELLERA.MobileApp.WebAccess;

namespace TELLERA.MobileApp.Logic
{
    public class AppSiteComparer : IEqualityComparer<AppSite>
    {
        public bool Equals(AppSite x, AppSite y)
        {
            if (ReferenceEquals(x, y))
                return true;

            if (x == null || y == null)
                return false;

            return x.Id == y.Id;
        }

        public int GetHashCode(AppSite site)
        {
            // A null site hashes to 0, matching two nulls being equal in Equals.
            if (site == null)
                return 0;
            return site.Id.GetHashCode();
        }
    }
}
