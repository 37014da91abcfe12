/*
 * Treats two AppSensor objects as equal when their Id values match, so sensors can be matched or
 * deduplicated by Id rather than by reference.
 */
namespace TELLERA.MobileApp.Logic
{
    using System.Collections.Generic;

    using WebAccess;

    public class AppSensorComparer : IEqualityComparer<AppSensor>
    {
        public bool Equals(AppSensor x, AppSensor y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            return x.Id == y.Id;
        }

        public int GetHashCode(AppSensor sensor)
        {
            // A null sensor hashes to 0, consistent with Equals treating two nulls as equal.
            if (ReferenceEquals(sensor, null))
            {
                return 0;
            }

            return sensor.Id.GetHashCode();
        }
    }
}
