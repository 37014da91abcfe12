/*
 * Synchronises local app data with a middleware service over an HTTP API. The constructor builds
 * per-entity caches and managers that share them. CheckChanges works through pending AppUpdate
 * records in priority order and dispatches each to its manager. It then refreshes permissions,
 * re-runs the full syncs for Command records and stamps the status row's LastUpdate. Static
 * helpers register a new system remotely, logging in with bearer-token auth first.
 */
using TELLERA.MobileApp.DataAccess;
using TELLERA.MobileApp.PPS;
using TELLERA.MobileApp.WebAccess;
using Selmetra.Diagnostics;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace TELLERA.MobileApp.Logic
{
    public class MiddlewareUpdater
    {
        private string TargetUrl { get; set; }
        private IMiddlewareApi HttpApi { get; set; }
        /// <summary>
        /// Keyed by entity kind and passed whole to the site, group, zone, sensor and link
        /// managers, so those managers work over the same cache instances.
        /// </summary>
        private Dictionary<MiddlewareEntity, IEntityCache> EntityCaches { get; set; }

        /// <summary>
        /// The system, user and permission managers take only the API and never see the caches.
        /// </summary>
        private AppSystemManager AppSystem { get; set; }
        private AppUserManager AppUser { get; set; }
        private AppSiteManager AppSite { get; set; }
        private AppGroupManager AppGroup { get; set; }
        private AppZoneManager AppZone { get; set; }
        private AppSensorManager AppSensor { get; set; }
        private ZoneSensorManager ZoneSensor { get; set; }
        private GroupSensorSyncManager GroupSensorSync { get; set; }
        private AppPermissionManager AppPermission { get; set; }

        public static SystemAppStatus GetMiddlewareConfiguration(TelleraAppContext db)
        {
            // Returns null when the SystemAppStatus table is empty.
            return db.SystemAppStatus.FirstOrDefault();
        }

        public MiddlewareUpdater(IMiddlewareApi middlewareApi)
        {
            HttpApi = middlewareApi;
            EntityCaches = new Dictionary<MiddlewareEntity, IEntityCache>
            {
                { MiddlewareEntity.Site, new AppSiteCache(HttpApi) },
                { MiddlewareEntity.Group, new AppGroupCache(HttpApi) },
                { MiddlewareEntity.Sensor, new AppSensorCache(HttpApi) }
            };
            // Added after the initializer because the zone cache is built around the site cache
            // instance, which must already be in the dictionary.
            EntityCaches.Add(MiddlewareEntity.Zone, new AppZoneCache(HttpApi, (AppSiteCache)EntityCaches[MiddlewareEntity.Site]));

            AppSystem = new AppSystemManager(HttpApi);
            AppUser = new AppUserManager(HttpApi);
            AppSite = new AppSiteManager(HttpApi, EntityCaches);
            AppGroup = new AppGroupManager(HttpApi, EntityCaches);
            AppZone = new AppZoneManager(HttpApi, EntityCaches);
            AppSensor = new AppSensorManager(HttpApi, EntityCaches);
            ZoneSensor = new ZoneSensorManager(HttpApi, EntityCaches);
            GroupSensorSync = new GroupSensorSyncManager(HttpApi, EntityCaches);
            AppPermission = new AppPermissionManager(HttpApi);
        }

        async public Task<bool> CheckChanges(TelleraAppContext db)
        {
            bool systemStatusChange = false;
            bool reverseCommand = false;
            int failedUpdates = 0;

            // A record is pending when it has never been checked (CheckedAt null) or when any of
            // its create, update or delete times is later than its last check.
            var updates = await db.AppUpdates
                .Where(u => u.CreatedAt > u.CheckedAt || u.DeletedAt > u.CheckedAt || u.UpdatedAt > u.CheckedAt || u.CheckedAt == null)
                .OrderBy(c => c.Priority)
                .ThenBy(s => s.SourceId)
                .ToListAsync();

            foreach (var update in updates)
            {
                // Enum.Parse in this check throws on an unknown TargetType, so one bad record
                // aborts the whole pass before anything is dispatched.
                if (ShouldUpdateSystemStatus(update))
                    systemStatusChange = true;

                // Command records are not dispatched one by one; they are collected here and
                // handled together after the loop.
                if (ShouldExecuteCommand(update))
                {
                    reverseCommand = true;
                    continue;
                }

                if (! await CheckUpdate(db, update))
                {
                    failedUpdates++;
                    // failedUpdates counts consecutive failures, because a success resets it. The
                    // pass gives up on the third failure in a row, or sooner if every record has
                    // failed. With 5 records failing, failing, failing, it returns after the
                    // third. With 2 records both failing, it returns when the count reaches 2.
                    // Count() includes Command records. An early return skips the permission
                    // refresh, command handling and the LastUpdate stamp.
                    if (failedUpdates == updates.Count() || failedUpdates > 2)
                        return false;
                }
                else
                {
                    failedUpdates = 0;
                }
            }

            if (systemStatusChange)
            {
                // Runs once per pass, however many sensor or user create or update records were
                // seen.
                await AppPermission.UpdateEntityAsync(db);
            }

            if (reverseCommand)
            {
                await SyncSystem(db);
                await SyncSites(db);
                await SyncZones(db);
                await SyncGroups(db);
                // Commands are stamped as checked once the four syncs have run, whatever those
                // syncs returned.
                foreach (var command in updates.Where(u => ShouldExecuteCommand(u)))
                    command.CheckedAt = DateTime.UtcNow;
                await db.SaveChangesAsync();
            }

            await UpdateSystemStatus(db);

            return true;
        }

        async Task<bool> CheckUpdate(TelleraAppContext db, AppUpdate update)
        {
            // Enum.Parse throws on a TargetType that is not a MiddlewareEntity name. A name that
            // parses but has no handler, such as Command, returns false. CheckChanges handles
            // Command records before calling this method.
            return (MiddlewareEntity)Enum.Parse(typeof(MiddlewareEntity), update.TargetType) switch
            {
                MiddlewareEntity.Site => await AppSite.Update(db, update),
                MiddlewareEntity.Zone => await AppZone.Update(db, update),
                MiddlewareEntity.Group => await AppGroup.Update(db, update),
                MiddlewareEntity.Sensor => await AppSensor.Update(db, update),
                MiddlewareEntity.User => await AppUser.Update(db, update),
                MiddlewareEntity.ZoneSensor => await ZoneSensor.Update(db, update),
                MiddlewareEntity.GroupSensor => await GroupSensorSync.Update(db, update),
                MiddlewareEntity.Permission => await AppPermission.Update(db, update),
                _ => false
            };
        }

        public static async Task<bool> RegisterSystem(TelleraAppContext db, RegistrationConfig config, SystemAppStatus appStatus)
        {
            // Starts unauthenticated. Login switches this same client to bearer auth, so the calls
            // below depend on Login running first.
            var restClient = new HttpRest(AuthenticationType.None, null, false, null);

            // A failed login returns before the try block, so the closing Ping is not sent in that
            // case.
            if (!await Login(restClient, config.Credentials))
                return false;

            try
            {
                // Creates the remote system record as not yet validated, with all three counters
                // at zero.
                var systemResult = await restClient.Post<AppSystem>(appStatus.TargetUrl + StringResources.Lookup(12828), new AppSystem
                {
                    Id = appStatus.AppId,
                    CompanyName = config.CurrentCustomerId,
                    ShortName = config.CurrentLicenseId,
                    IsValidated = false,
                    CountGreen = 0,
                    CountAmber = 0,
                    CountRed = 0
                });

                if (systemResult.Success)
                {
                    // Only reached once the system record exists, because the access key is posted
                    // under that system's id.
                    var keyResult = await restClient.Post<AppSystemAccessKey>(appStatus.TargetUrl + StringResources.Lookup(12837) + appStatus.AppId + StringResources.Lookup(12845), new AppSystemAccessKey
                    {
                        Key = appStatus.AppKey,
                        Enabled = true,
                        SystemId = appStatus.AppId
                    });

                    if (keyResult.Success)
                    {
                        // The status row is stored locally only after both remote calls succeed.
                        // Success also needs the save to report at least one affected row.
                        db.SystemAppStatus.Add(appStatus);
                        if (await db.SaveChangesAsync() > 0)
                        {
                            SelmetraDiagnostics.Information(StringResources.Lookup(12857), false);
                            return true;
                        }
                    }
                }
            }
            finally
            {
                // Sent on every path through the try block, including failures and exceptions.
                await Ping(restClient, appStatus.TargetUrl);
            }

            return false;
        }

        private static async Task<bool> Login(HttpRest restClient, NetworkCredential credential)
        {
            // Trailing slashes are trimmed from the base so the appended path does not double
            // them: "host//" becomes "host".
            string url = credential.Domain.TrimEnd(new char[] { '/' }) + StringResources.Lookup(13012);
            var result = await restClient.Post<AppAuthToken, AppSuperUserAuth>(url, new AppSuperUserAuth
            {
                EMail = credential.UserName,
                Password = credential.Password
            });

            if (result.Success)
            {
                restClient.Authentication = AuthenticationType.Bearer;
                // Mutates the caller's client, so any later request on it carries the token.
                restClient.AuthDetail = result.Content.GetToken();
            }

            return result.Success;
        }

        private static async Task<bool> Ping(HttpRest restClient, string url)
        {
            var result = await restClient.Get<object>(url + StringResources.Lookup(13034));
            return result.Success;
        }

        private bool ShouldUpdateSystemStatus(AppUpdate update)
        {
            var type = (MiddlewareEntity)Enum.Parse(typeof(MiddlewareEntity), update.TargetType);

            // Only Create and Update records on Sensor or User trigger the permission refresh; a
            // Delete never does.
            if ((update.UpdateType != UpdateType.Create) && (update.UpdateType != UpdateType.Update)) return false;
            if (type == MiddlewareEntity.Sensor) return true;
            if (type == MiddlewareEntity.User) return true;

            return false;
        }

        private bool ShouldExecuteCommand(AppUpdate update)
        {
            return (MiddlewareEntity)Enum.Parse(typeof(MiddlewareEntity), update.TargetType) == MiddlewareEntity.Command;
        }

        public async Task<bool> MiddlewareSync(TelleraAppContext db)
        {
            // Runs the full sync in a fixed order: system, users, sites, groups, zones, sensors,
            // then the zone-sensor and group-sensor links, then permissions. It stops at the first
            // step that returns false, leaving later steps unrun.
            if (!await AppSystem.Update(db)) return false;
            if (!await AppUser.SyncEntity(db)) return false;
            if (!await AppSite.SyncEntity(db)) return false;
            if (!await AppGroup.SyncEntity(db)) return false;
            if (!await AppZone.SyncEntity(db)) return false;
            if (!await AppSensor.SyncEntity(db)) return false;
            if (!await ZoneSensor.SyncEntity(db)) return false;
            if (!await GroupSensorSync.SyncEntity(db)) return false;
            return await AppPermission.UpdateEntityAsync(db);
        }

        public async Task<bool> UpdateSensorData(TelleraAppContext db)
        {
            // Delegates to the sensor manager, which applies pending sensor changes separately
            // from the AppUpdate queue.
            return await AppSensor.ApplyPendingUpdatesAsync(db);
        }

        public async Task<bool> SyncSystem(TelleraAppContext db)
        {
            return await AppSystem.Update(db);
        }

        public async Task<bool> SyncUsers(TelleraAppContext db)
        {
            return await AppUser.SyncEntity(db);
        }

        public async Task<bool> SyncSites(TelleraAppContext db)
        {
            return await AppSite.SyncEntity(db);
        }

        public async Task<bool> SyncGroups(TelleraAppContext db)
        {
            return await AppGroup.SyncEntity(db);
        }

        public async Task<bool> SyncZones(TelleraAppContext db)
        {
            return await AppZone.SyncEntity(db);
        }

        public async Task<bool> SyncSensors(TelleraAppContext db)
        {
            return await AppSensor.SyncEntity(db);
        }

        private async Task UpdateSystemStatus(TelleraAppContext db)
        {
            // Does nothing when no status row exists, for example before RegisterSystem has stored
            // one.
            SystemAppStatus status = await db.SystemAppStatus.FirstOrDefaultAsync();
            if (status != null)
            {
                status.LastUpdate = DateTime.UtcNow;
                await db.SaveChangesAsync();
            }
        }

    }
}
