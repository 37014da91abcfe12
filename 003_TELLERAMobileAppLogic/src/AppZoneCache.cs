using System;
using System.Collections.Generic;
using TELLERA.MobileApp.WebAccess;
using System.Threading.Tasks;

namespace TELLERA.MobileApp.Logic
{
    /// <summary>
    /// Zones hang under their sites on the middleware, so they are fetched site by site from the
    /// shared site cache.
    /// </summary>
    public class AppZoneCache: EntityCache<AppZone>
    {
        private readonly AppSiteCache _siteCache;

        public AppZoneCache(IMiddlewareApi middleware, AppSiteCache siteCache) : base(middleware)
        {
            _siteCache = siteCache;
        }

        protected async override Task<bool> GetData()
        {
            var sites = await _siteCache.Get();
            if (sites == null)
            {
                Cache = null;
                return false;
            }

            var zones = new List<AppZone>();
            foreach (var site in sites)
            {
                string zoneUrl = string.Format(Middleware.ZoneEndpoint, site.Id);
                var webResult = await Middleware.GetList<AppZone>(zoneUrl);

                // One failed site fails the whole fetch, so a partial zone list is never cached.
                if (webResult == null || webResult.Content == null)
                {
                    Cache = null;
                    return false;
                }

                zones.AddRange(webResult.Content);
            }

            Cache = zones;
            return true;
        }
    }
}
