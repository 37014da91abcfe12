/*
 * Loads the current system's sensor list from the middleware into the base class cache.
 */
using TELLERA.MobileApp.WebAccess;
using System;
using System.Threading.Tasks;

namespace TELLERA.MobileApp.Logic
{
    public class AppSensorCache: EntityCache<AppSensor>
    {
        public AppSensorCache(IMiddlewareApi middleware) : base(middleware)
        {
        }

        protected async override Task<bool> GetData()
        {
            string sensorUrl = string.Format(Middleware.SensorEndpoint, Middleware.SystemId);
            var webResult = await Middleware.GetList<AppSensor>(sensorUrl);

            // A missing result or content leaves Cache null, so the base Get refetches on its next
            // call.
            Cache = webResult != null ? webResult.Content : null;

            return Cache != null;  // sometimes we get an empty result, so must cope here
        }
    }
}
