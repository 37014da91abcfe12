/*
 * Keeps zone-to-sensor links, each a zone id and sensor id pair, in step with the middleware. The
 * web-side list flattens each cached zone's Sensors into pairs. An update's SourceId deserializes
 * to an int array of zone number then sensor number, formatted into string ids with the middleware
 * SystemId. Before applying, the pair is checked against the cached zones and sensors, and a pair
 * missing from either becomes a completed removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TELLERA.MobileApp.WebAccess;
using TELLERA.MobileApp.DataAccess;
using Selmetra.Diagnostics;
using System.Globalization;
using System.Data.Entity;


namespace TELLERA.MobileApp.Logic
{
    internal class ZoneSensorManager : AppSyncableEntityManager<AppZoneSensor>
    {
        private string _lastSensorUrl;
        private readonly AppZoneCache zoneCache;
        private readonly AppSensorCache sensorCache;

        private string LastSensorUrl
        {
            get { return _lastSensorUrl; }
            set { _lastSensorUrl = value; }
        }

        /// <summary>
        /// Both caches must already sit in the dictionary under Zone and Sensor, or the lookup or
        /// cast throws.
        /// </summary>
        public ZoneSensorManager(IMiddlewareApi middleware, Dictionary<MiddlewareEntity, IEntityCache> caches)
            : base(middleware)
        {
            Comparer = new SensorZoneComparer();
            zoneCache = (AppZoneCache)caches[MiddlewareEntity.Zone];
            sensorCache = (AppSensorCache)caches[MiddlewareEntity.Sensor];
        }

        protected override UpdateInfo<AppZoneSensor> FindAppUpdate(AppZoneSensor item, IEnumerable<UpdateInfo<AppZoneSensor>> updates)
        {
            return updates.FirstOrDefault(u => u.Content.ZoneId == item.ZoneId && u.Content.SensorId == item.SensorId);
        }

        /// <summary>
        /// Null here means the zone cache could not load; zones with no sensors give an empty list
        /// instead.
        /// </summary>
        protected override async Task<IEnumerable<AppZoneSensor>> GetWebEntities()
        {
            var zones = await zoneCache.Get();
            if (zones != null)
            {
                var sensors = new List<AppZoneSensor>();
                foreach (var zone in zones)
                {
                    foreach (var sensor in zone.Sensors)
                    {
                        sensors.Add(new AppZoneSensor { ZoneId = zone.Id, SensorId = sensor.Id });
                    }
                }
                return sensors;
            }
            return null;
        }

        protected override AppZoneSensor SetContentId(UpdateInfo<AppZoneSensor> update)
        {
            AppZoneSensor sensor = update.Content;
            // For example a SourceId that deserializes to {3, 7} yields the formatted zone id for
            // 3 and the sensor id for 7.
            int[] zsIds = HttpRest.DeSerialize<int[]>(update.SourceId);
            if (zsIds == null)
            {
                return update.Content;
            }
            // Only an array of exactly two rewrites the ids; any other length returns the content
            // unchanged.
            if (zsIds.Count() == 2)
            {
                sensor.ZoneId = CreateZoneId(zsIds[0]);
                sensor.SensorId = CreateSensorId(zsIds[1]);
                return sensor;
            }
            return update.Content;
        }

        protected override async Task<bool> UpdateEntity(TelleraAppContext db, UpdateInfo<AppZoneSensor> zoneSensorUpdate, bool isSync)
        {
            int[] zsIds = HttpRest.DeSerialize<int[]>(zoneSensorUpdate.SourceId);
            // A null or one-element array skips to returning false; elements beyond the second are
            // ignored.
            if (zsIds != null && zsIds.Count() > 1)
            {
                zoneSensorUpdate.Content.ZoneId = CreateZoneId(zsIds[0]);
                zoneSensorUpdate.Content.SensorId = CreateSensorId(zsIds[1]);
                zoneSensorUpdate.TargetId = new string[] { zoneSensorUpdate.Content.ZoneId, zoneSensorUpdate.Content.SensorId };
                // During sync a create is reported as done without touching the database;
                // otherwise it is applied as a Copy.
                if (zoneSensorUpdate.UpdateType == UpdateType.Create && isSync)
                {
                    return true;
                }
                if (zoneSensorUpdate.UpdateType == UpdateType.Create)
                {
                    zoneSensorUpdate.UpdateType = UpdateType.Copy;
                }

                var zones = await zoneCache.Get();
                var sensors = await sensorCache.Get();
                // A null sensor list falls through to the error branch below.
                if (zones != null && sensors != null &&
                    zones.Any(z => z.Id == zoneSensorUpdate.Content.ZoneId) &&
                    sensors.Any(s => s.Id == zoneSensorUpdate.Content.SensorId))
                {
                    return await ApplyUpdate(db, zoneSensorUpdate);
                }

                // Both lists loaded but the pair is absent, so the update becomes a Remove, is
                // marked complete and counts as success.
                if (zones != null && sensors != null)    // must be an orphaned zone sensor
                {
                    SelmetraDiagnostics.Warning("Found reference to zone/sensor that no longer exists: " + zoneSensorUpdate.SourceId, false);
                    zoneSensorUpdate.UpdateType = UpdateType.Remove;
                    await SetUpdateComplete(db, zoneSensorUpdate);
                    return true;
                }
                // Reaching here means a cache failed to load; Zone is named when zones is null,
                // else Sensor.
                string property = zones == null ? "Zone" : "Sensor";
                SelmetraDiagnostics.Error("Error getting web " + property, true);
                zones = null;
            }
            return false;
        }

        /// <summary>
        /// Invariant culture keeps the id text the same under any device locale.
        /// </summary>
        private string CreateSensorId(int sensorId)
        {
            return string.Format(CultureInfo.InvariantCulture, PpsPropertyConstants.Sensor_Id_Format, Middleware.SystemId, sensorId);
        }

        private string CreateZoneId(int zoneId)
        {
            return string.Format(CultureInfo.InvariantCulture, PpsPropertyConstants.Zone_Id_Format, Middleware.SystemId, zoneId);
        }

    }
}
