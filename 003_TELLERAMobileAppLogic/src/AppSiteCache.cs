using System;
using TELLERA.MobileApp.WebAccess;
using System.Threading.Tasks;
using System.Linq;

namespace TELLERA.MobileApp.Logic
{
    public class AppSiteCache: EntityCache<AppSite>
    {
        public AppSiteCache(IMiddlewareApi middleware) : base(middleware)
        {
        }

        protected async override Task<bool> GetData()
        {
            string siteUrl = string.Format(Middleware.SiteEndpoint, Middleware.SystemId);
            var webResult = await Middleware.GetList<AppSite>(siteUrl);

            // A failed request leaves Cache null, so Get keeps retrying instead of serving stale
            // sites.
            Cache = webResult != null && webResult.Content != null ? webResult.Content.ToList() : null;

            return Cache != null;
        }
    }
}
