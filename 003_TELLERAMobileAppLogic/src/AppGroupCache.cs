/*
 * Loads the group list for the current system from the middleware into the base class cache.
 */
using System;
using System.Web;
using TELLERA.MobileApp.WebAccess;
using System.Threading.Tasks;
using Selmetra.Diagnostics;

namespace TELLERA.MobileApp.Logic
{
    public class AppGroupCache: EntityCache<AppGroup>
    {
        public AppGroupCache(IMiddlewareApi middleware) : base(middleware)
        {

        }
        protected async override Task<bool> GetData()
        {
            string groupUrl = string.Format(Middleware.GroupEndPoint, Middleware.SystemId);
            var webResult = await Middleware.GetList<AppGroup>(groupUrl);

            Cache = webResult != null ? webResult.Content : null;

            // False when nothing came back, so the base Get leaves its timestamp unchanged and
            // retries next call.
            return Cache != null;  // sometimes we get an empty result, so must cope here
        }
    }
}
