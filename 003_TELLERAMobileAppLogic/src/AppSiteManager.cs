/*
 * Manages site entities between the local database and the middleware. Local site ids get the
 * middleware SystemId and an underscore as a prefix, both for the site itself and for its parent.
 * Each update is filled with red/amber/green counts and the last alarm time from the database. It
 * is then applied through the site cache taken from the caches dictionary.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Selmetra.Diagnostics;
using TELLERA.MobileApp.DataAccess;
using TELLERA.MobileApp.WebAccess;


namespace TELLERA.MobileApp.Logic
{
    /// <summary>
    /// The entity manager for managing sites.
    /// </summary>
    public class AppSiteManager : AppSyncableEntityManager<AppSite>
    {
        private readonly AppSiteCache _siteCache;

        public AppSiteManager(IMiddlewareApi middlewareApi, Dictionary<MiddlewareEntity, IEntityCache> caches)
            : base(middlewareApi)
        {
            Comparer = new AppSiteComparer();
            // Throws KeyNotFoundException if no Site cache was registered, or InvalidCastException
            // if that cache is not an AppSiteCache.
            _siteCache = (AppSiteCache) caches[MiddlewareEntity.Site];
        }

        protected override UpdateInfo<AppSite> FindAppUpdate(AppSite item, IEnumerable<UpdateInfo<AppSite>> updates)
        {
            // Returns null when no update carries this site's Id.
            return updates.FirstOrDefault(u => u.Content.Id == item.Id);
        }

        protected override AppSite SetContentId(UpdateInfo<AppSite> u)
        {
            AppSite siteEntity = u.Content;
            // Rewrites the Id from the update's SourceId; for example, SystemId "S1" and SourceId
            // "42" give "S1_42".
            siteEntity.Id = GetMiddlewareSiteId(u.SourceId);
            return siteEntity;
        }

        protected override async Task<IEnumerable<AppSite>> GetWebEntities()
        {
            IEnumerable<AppSite> auditSites =
                (await _siteCache.Get())?.ToList().OrderByDescending(x => x.ParentSiteId);
            return auditSites;
        }

        protected override async Task<IEnumerable<UpdateInfo<AppSite>>> GetAppUpdates(TelleraAppContext db)
        {
            // Orders updates by numeric SourceId, so "10" follows "9"; a non-numeric SourceId
            // throws FormatException.
            IEnumerable<UpdateInfo<AppSite>> updates = (await base.GetAppUpdates(db))?.ToList().OrderBy(x => int.Parse(x.SourceId));
            return updates;
        }

        protected override async Task<bool> UpdateEntity(TelleraAppContext db, UpdateInfo<AppSite> siteUpdate, bool isSync)
        {
            RedAmberGreenState state = await db.GetSiteState(int.Parse(siteUpdate.SourceId));
            string siteId = GetMiddlewareSiteId(siteUpdate.SourceId);

            // LastAlarm is converted only when the database supplies a time zone; otherwise the
            // content's LastAlarm is left as received.
            if (!string.IsNullOrWhiteSpace(state.TimeZone))
            {
                TimeZoneInfo siteTimeZone = TimeZoneInfo.FindSystemTimeZoneById(state.TimeZone.Trim());
                siteUpdate.Content.LastAlarm = SetTimeZone(state.LastAlarm, siteTimeZone);
            }

            siteUpdate.TargetId = new[] { siteId };
            siteUpdate.Content.Id = siteId;
            siteUpdate.Content.SystemId = Middleware.SystemId;
            siteUpdate.Content.ParentSiteId = siteUpdate.Content.ParentSiteId != null ? GetMiddlewareSiteId(siteUpdate.Content.ParentSiteId) : null;
            siteUpdate.Content.CountRed = state.Red;
            siteUpdate.Content.CountAmber = state.Amber;
            siteUpdate.Content.CountGreen = state.Green;
            siteUpdate.Content.Name = StripEmojis(siteUpdate.Content.Name);

            return await ApplyUpdate(db, siteUpdate, _siteCache);
        }

        private string GetMiddlewareSiteId(string telleraSiteId)
        {
            return Middleware.SystemId + '_' + telleraSiteId;
        }
    }
}
