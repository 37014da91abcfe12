/*
 * Syncs monitoring zones. AppZoneComparer identifies zones by Id alone. AppZoneManager reads zones
 * from the zone cache in the shared cache dictionary and scopes each source id to the system as
 * "SystemId:sourceId". It applies updates through the base manager together with the zone and
 * sensor caches. Before applying, it loads the zone's stored state to shift the last alarm time
 * into the zone's time zone, prefixes the site id and strips emojis from the name.
 * SensorZoneComparer treats zone-sensor links as equal when both ZoneId and SensorId match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TELLERA.MobileApp.DataAccess;
using TELLERA.MobileApp.WebAccess;

namespace TELLERA.MobileApp.Logic
{
    public class AppZoneComparer : IEqualityComparer<AppZone>
    {
        public bool Equals(AppZone x, AppZone y)
        {
            if (ReferenceEquals(x, y))
                return true;

            if (x == null || y == null)
                return false;

            return x.Id == y.Id;
        }

        public int GetHashCode(AppZone zone)
        {
            if (zone == null) return 0;
            // Hashes Id only, so equal zones always produce equal hashes.
            return zone.Id.GetHashCode();
        }
    }

    public class AppZoneManager : AppSyncableEntityManager<AppZone>
    {
        private readonly AppSiteCache _siteCache;
        private readonly AppZoneCache _zoneCache;
        private readonly AppSensorCache _sensorCache;

        public AppZoneManager(IMiddlewareApi middlewareApi, Dictionary<MiddlewareEntity, IEntityCache> caches)
            : base(middlewareApi)
        {
            Comparer = new AppZoneComparer();
            // The dictionary must contain Site, Zone and Sensor entries of these cache types. A
            // missing key throws KeyNotFoundException and a wrong type throws
            // InvalidCastException.
            _siteCache = (AppSiteCache)(object)caches[MiddlewareEntity.Site];
            _zoneCache = (AppZoneCache)(object)caches[MiddlewareEntity.Zone];
            _sensorCache = (AppSensorCache)(object)caches[MiddlewareEntity.Sensor];
        }

        protected override UpdateInfo<AppZone> FindAppUpdate(AppZone item, IEnumerable<UpdateInfo<AppZone>> updates)
        {
            // Unlike the user manager, this does not check Content for null, so an update with
            // null content throws here.
            return updates.FirstOrDefault(u => u.Content.Id == item.Id);
        }

        protected override AppZone SetContentId(UpdateInfo<AppZone> u)
        {
            var zone = u.Content;
            // Worked example: SystemId "7" with SourceId "42" gives the Id "7:42".
            zone.Id = GetSystemAppZoneId(u.SourceId);
            return zone;
        }

        protected override async Task<IEnumerable<AppZone>> GetWebEntities()
        {
            return await _zoneCache.Get();
        }

        protected override async Task<bool> UpdateEntity(TelleraAppContext db, UpdateInfo<AppZone> zoneUpdate, bool isSync)
        {
            // SiteId and SourceId must be plain integers or int.Parse throws. This lookup must run
            // before SiteId is rewritten with the system prefix further down.
            var state = await db.GetZoneState(int.Parse(zoneUpdate.Content.SiteId), int.Parse(zoneUpdate.SourceId));

            var id = GetSystemAppZoneId(zoneUpdate.SourceId);

            // LastAlarm is converted only when the state names a time zone. An id unknown to the
            // host makes FindSystemTimeZoneById throw.
            if (!string.IsNullOrWhiteSpace(state.TimeZone))
            {
                var timeZone = TimeZoneInfo.FindSystemTimeZoneById(state.TimeZone);
                zoneUpdate.Content.LastAlarm = SetTimeZone(state.LastAlarm, timeZone);
            }

            zoneUpdate.Content.Id = id;
            // Because SiteId is prefixed here, parsing it again would fail.
            zoneUpdate.Content.SiteId = Middleware.SystemId + StringResources.Lookup(13260) + zoneUpdate.Content.SiteId;
            zoneUpdate.Content.Name = StripEmojis(zoneUpdate.Content.Name);
            zoneUpdate.TargetId = new[] { id };
            return await ApplyUpdate(db, zoneUpdate, _zoneCache, _sensorCache);
        }

        private string GetSystemAppZoneId(string sourceId)
        {
            return Middleware.SystemId + ":" + sourceId;
        }
    }
}

class SensorZoneComparer : IEqualityComparer<AppZoneSensor>
{
    public bool Equals(AppZoneSensor x, AppZoneSensor y)
    {
        if (ReferenceEquals(x, y))
            return true;

        if (x == null || y == null)
            return false;

        if (x.ZoneId == y.ZoneId && x.SensorId == y.SensorId)
            return true;

        return false;
    }

    public int GetHashCode(AppZoneSensor zoneSensor)
    {
        if (zoneSensor == null) return 0;
        // The anonymous type combines both fields, matching what Equals compares.
        return new { zoneSensor.SensorId, zoneSensor.ZoneId }.GetHashCode();
    }
}
