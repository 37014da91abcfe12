using TELLERA.MobileApp.WebAccess;
using System.Collections.Generic;

namespace TELLERA.MobileApp.Logic
{
    /// <summary>
    /// Class AppGroupComparer.
    /// </summary>
    /// <seealso cref="System.Collections.Generic.IEqualityComparer{TELLERA.MobileApp.WebAccess.AppGroup}" />
    public class AppGroupComparer : IEqualityComparer<AppGroup>
    {
        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first object of type <paramref name="T" /> to compare.</param>
        /// <param name="y">The second object of type <paramref name="T" /> to compare.</param>
        /// <returns>true if the specified objects are equal; otherwise, false.</returns>
        public bool Equals(AppGroup x, AppGroup y)
        {
            // Check whether the compared objects reference the same data.
            if (ReferenceEquals(x, y)) return true;

            // Check whether any of the compared objects is null.
            if (x is null || y is null)
                return false;

            // Groups are equal when their Id values are equal, regardless of any other property,
            // so a local and a server copy of the same group match.
            return x.Id == y.Id;
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <param name="group">The <see cref="T:System.Object" /> for which a hash code is to be returned.</param>
        /// <returns>A hash code for the specified object.</returns>
        /// <exception cref="T:System.ArgumentNullException">The type of <paramref name="obj" /> is a reference type and <paramref name="obj" /> is null.</exception>
        public int GetHashCode(AppGroup group)
        {
            // Null hashes to 0 rather than throwing, consistent with Equals treating two nulls as
            // equal.
            if (group is null) return 0;

            // Get hash code for the Id field.
            int hashGroupId = group.Id.GetHashCode();

            // The hash uses Id alone, so equal groups always hash alike as Except and Intersect
            // require.
            return hashGroupId;
        }
    }
}
