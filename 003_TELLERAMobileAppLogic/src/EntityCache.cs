using System;
using TELLERA.MobileApp.WebAccess;
using System.Threading.Tasks;
using System.Collections.Generic;
using Selmetra.Diagnostics;

namespace TELLERA.MobileApp.Logic
{
    public abstract class EntityCache<T>: IEntityCache
        where T : class
    {
        /// <summary>
        /// 600 seconds, so data older than ten minutes is refetched on the next Get.
        /// </summary>
        const int CacheValidityTime = 600;      // minimum time (sec) in between off-line cache checks
        bool mustRefreshCache = false;
        protected IMiddlewareApi Middleware { get; set; }
        protected IEnumerable<T> Cache { get; set; }
        private DateTime LastCached = DateTime.MinValue;
        protected abstract Task<bool> GetData();

        public EntityCache(IMiddlewareApi middleware)
        {
            Middleware = middleware;
        }

        public void InvalidateCache()
        {
            mustRefreshCache = true;
        }

        public async Task<IEnumerable<T>> Get()
        {
            // Cache client-side for CacheValidityTime seconds - there's little chance of middleware changing and it stops us
            // hammering the server during the more frequent off-line cache checks.
            if (mustRefreshCache || Cache == null || LastCached < DateTime.UtcNow.Subtract(TimeSpan.FromSeconds(CacheValidityTime)))
            {
                if (await GetData())
                {
                    LastCached = DateTime.UtcNow;
                    mustRefreshCache = false;
                }
            }
            // Returns null if the cached sequence is not a List, not just when fetching failed.
            return Cache as List<T>;
        }

    }
}
